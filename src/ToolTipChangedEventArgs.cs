namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
    using System.Windows;

    /// <summary>
    /// The data of RibbonCommonConstant.ToolTipChangedEvent
    /// </summary>
    internal class ToolTipChangedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Create instance of ToolTipChangedEventArgs class
        /// </summary>
        /// <param name="routedEvent">The routed event</param>
        /// <param name="tooltipContent">The tooltip to show, or null</param>
        /// <param name="posToScreen">The mouse position on screen</param>
        public ToolTipChangedEventArgs(RoutedEvent routedEvent, RibbonToolTip tooltipContent, Point posToScreen)
            : base(routedEvent)
        {
            // The setters are private, so every handler on the bubble route sees the same values.
            // PosToScreen is (0, 0) when the raising element is no longer shown.
            this.TooltipContent = tooltipContent;
            this.PosToScreen = posToScreen;
        }

        /// <summary>
        /// Gets the tooltip to show, or null to hide it
        /// </summary>
        public RibbonToolTip TooltipContent { get; private set; }

        /// <summary>
        /// Gets the mouse position on screen
        /// </summary>
        public Point PosToScreen { get; private set; }
    }
}
