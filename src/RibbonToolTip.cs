namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
    using System.Windows.Media;

    /// <summary>
    /// The content of the ribbon's tooltip
    /// </summary>
    public class RibbonToolTip
    {
        /// <summary>
        /// Gets or sets the tooltip's header
        /// </summary>
        public string Header { get; set; }

        /// <summary>
        /// Gets or sets the tooltip's image
        /// </summary>
        public ImageSource ImageSource { get; set; }

        /// <summary>
        /// Gets or sets the tooltip's description
        /// </summary>
        public string Description { get; set; }
    }
}
