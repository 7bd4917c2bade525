namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
    using System.Windows;

    /// <summary>
    /// This class is used to define default values
    /// </summary>
    internal static class GroupOuterConstant
    {
        /// <summary>
        /// Gets Margin group default value
        /// </summary>
        public static Thickness Margin = new Thickness(2, 4, 2, 4);

        /// <summary>
        /// Gets Corner Radius Group default value
        /// </summary>
        public static CornerRadius CornerRadius = new CornerRadius(3);

        /// <summary>
        /// Gets Border Thickness Group default value
        /// </summary>        
        public static Thickness BorderThickness = new Thickness(1);
    }

    /// <summary>
    /// This class is used to define default values
    /// </summary>
    internal static class GroupContentConstant
    {
        /// <summary>
        /// Gets Group Corner Radius Default value
        /// </summary>
       public static CornerRadius CornerRadius = new CornerRadius(3, 3, 0, 0);

        /// <summary>
        /// Gets Group border thickness default value
        /// </summary>
        public static Thickness BorderThickness = new Thickness(1, 1, 0, 0);

        /// <summary>
        /// Gets Group padding default value
        /// </summary>
        public static Thickness Padding = new Thickness(2, 1, 2, 0);

        /// <summary>
        /// Gets Group Item Panel Margin default value
        /// </summary>
          public static Thickness ItemPanelMargin = new Thickness(2);
    }

    /// <summary>
    /// This class is used to define default values
    /// </summary>
    internal static class GroupTitleConstant
    {
        /// <summary>
        /// Gets Title Group Margin default value
        /// </summary>
        public static Thickness Margin = new Thickness(-1);

        /// <summary>
        /// Gets Title Group Corner Radius default value
        /// </summary>
        public static CornerRadius CornerRadius = new CornerRadius(0, 0, 3, 3);

        /// <summary>
        /// Gets Title Group Border Thickness default value
        /// </summary>
        public static Thickness BorderThickness = new Thickness(1, 1, 1, 1);

        /// <summary>
        /// Gets Title Group Launch Border Thickness default value
        /// </summary>
        public static Thickness LaunchBorderThickness = new Thickness(0);
    }
}
