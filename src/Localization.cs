namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
    using Welbetor.IA.iPCS.Platform.View.CWF.Ribbon.Properties;

    /// <summary>
    /// Reads the library's localized strings
    /// </summary>
    internal static class Localization
    {
        /// <summary>
        /// Gets the string of the given name for Resources.Culture
        /// </summary>
        /// <param name="name">The resource name</param>
        /// <returns>The localized string</returns>
        public static string GetString(string name)
        {
            // A null Resources.Culture makes ResourceManager use the current UI culture. An
            // unknown name returns null.
            return Resources.ResourceManager.GetString(name, Resources.Culture);
        }
    }
}
