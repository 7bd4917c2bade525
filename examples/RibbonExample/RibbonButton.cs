namespace RibbonExample
{
    using System.Windows.Controls;
    using Welbetor.IA.iPCS.Platform.View.CWF.Ribbon;

    /// <summary>
    /// The example's own ribbon control: a Button that a Group can lay out
    /// </summary>
    public class RibbonButton : Button, IRibbonControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonButton"/> class
        /// </summary>
        public RibbonButton()
        {
            this.TypeName = "RibbonButton";
            this.MannualState = ControlSizeStyle.Large;
            this.LargeWidth = 60;
            this.MediumWidth = 80;
            this.SmallWidth = 30;
        }

        /// <summary>
        /// Gets or sets the size the group's layout gives the button
        /// </summary>
        public ControlSizeStyle AutoState { get; set; }

        /// <summary>
        /// Gets or sets the size the button keeps in a group without auto layout
        /// </summary>
        public ControlSizeStyle MannualState { get; set; }

        /// <summary>
        /// Gets or sets the type name; "RibbonSeparator" makes the button a separator
        /// </summary>
        public string TypeName { get; set; }

        /// <summary>
        /// Gets a value indicating whether the button keeps one row's height
        /// </summary>
        public bool IsHeightFixed
        {
            get { return false; }
        }

        /// <summary>
        /// Gets or sets the button's width when large
        /// </summary>
        public double LargeWidth { get; set; }

        /// <summary>
        /// Gets or sets the button's width when medium
        /// </summary>
        public double MediumWidth { get; set; }

        /// <summary>
        /// Gets or sets the button's width when small
        /// </summary>
        public double SmallWidth { get; set; }
    }
}
