namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
    /// <summary>
    /// A control that a Group holds; ControlGrid lays it out by these members
    /// </summary>
    public interface IRibbonControl
    {
        /// <summary>
        /// Gets or sets the size that ControlGrid gives the control
        /// </summary>
        ControlSizeStyle AutoState { get; set; }

        /// <summary>
        /// Gets the size the control keeps when its group has no auto layout
        /// </summary>
        ControlSizeStyle MannualState { get; }

        /// <summary>
        /// Gets the control's type name; "RibbonSeparator" starts a new sub group
        /// </summary>
        string TypeName { get; }

        /// <summary>
        /// Gets a value indicating whether the control keeps one row's height
        /// </summary>
        bool IsHeightFixed { get; }

        /// <summary>
        /// Gets the control's width when large
        /// </summary>
        double LargeWidth { get; }

        /// <summary>
        /// Gets the control's width when medium
        /// </summary>
        double MediumWidth { get; }

        /// <summary>
        /// Gets the control's width when small
        /// </summary>
        double SmallWidth { get; }
    }
}
