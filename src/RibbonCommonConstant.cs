namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
    using System;
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// This class holds the routed events and helpers that the ribbon's parts share
    /// </summary>
    internal static class RibbonCommonConstant
    {
        /// <summary>
        /// Raised by a ControlGrid when its controls change; bubbles up to the GroupStackPanel
        /// </summary>
        public static readonly RoutedEvent SizeChangedEvent = EventManager.RegisterRoutedEvent("SizeChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RibbonCommonConstant));

        /// <summary>
        /// Raised by a part of the ribbon when the ribbon's tooltip must change; bubbles up to the Ribbon
        /// </summary>
        public static readonly RoutedEvent ToolTipChangedEvent = EventManager.RegisterRoutedEvent("ToolTipChanged", RoutingStrategy.Bubble, typeof(ToolTipChangedEventHandler), typeof(RibbonCommonConstant));

        /// <summary>
        /// Handles the ToolTipChanged routed event
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="args">The tooltip and where the mouse is</param>
        public delegate void ToolTipChangedEventHandler(object sender, ToolTipChangedEventArgs args);

        /// <summary>
        /// Raises ToolTipChangedEvent from the element, with the tooltip to show (null hides it) and the mouse position on screen
        /// (0, 0 when the element is no longer shown, as after its group collapsed under the mouse)
        /// </summary>
        /// <param name="e">The mouse event args</param>
        /// <param name="element">The element the mouse is on</param>
        /// <param name="toolTip">The tooltip to show, or null</param>
        public static void ProcessMouseEnter(MouseEventArgs e, UIElement element, RibbonToolTip toolTip)
        {
            // PointToScreen throws when the element is not connected to a PresentationSource, so
            // an element no longer shown reports (0, 0).
            Point posToScreen = PresentationSource.FromVisual(element) != null ? element.PointToScreen(e.GetPosition(element)) : new Point();
            // Raised on the element itself so the event bubbles through its ancestors up to
            // whatever handles it.
            element.RaiseEvent(new ToolTipChangedEventArgs(ToolTipChangedEvent, toolTip, posToScreen));
        }

        /// <summary>
        /// Limits each side of the thickness to max
        /// </summary>
        /// <param name="max">The largest side allowed</param>
        /// <param name="thickness">The thickness to limit</param>
        public static void RestrictBorderThickness(double max, ref Thickness thickness)
        {
            // Each side is clamped on its own. For example, max 2 turns (5, 1, 3, 0) into (2, 1,
            // 2, 0). Thickness is a struct, so ref is what lets the caller's value change.
            thickness.Left = Math.Min(thickness.Left, max);
            thickness.Top = Math.Min(thickness.Top, max);
            thickness.Right = Math.Min(thickness.Right, max);
            thickness.Bottom = Math.Min(thickness.Bottom, max);
        }
    }
}
