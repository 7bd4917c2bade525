namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
    using System.Windows;

    /// <summary>
    /// This class is used to define default values
    /// </summary>
    internal static class TabItemConstant
    {                
        /// <summary>
        /// Gets Item Padding variable
        /// </summary>
        public static Thickness ItemPadding = new Thickness(3, 2, 3, 5);

        /// <summary>
        /// Gets Item Margin variable
        /// </summary>
        public static Thickness ItemMargin = new Thickness(2, 0, 2, -1);

        /// <summary>
        /// Gets Item Border Thickness variable
        /// </summary>
        public static Thickness ItemBorderThickness = new Thickness(1, 1, 1, 1);

        /// <summary>
        /// Gets Item Corner Radius variable
        /// </summary>
        public static CornerRadius ItemCornerRadius = new CornerRadius(3, 3, 0, 0);

        /// <summary>
        /// Gets Header Margin variable
        /// </summary>
        public static Thickness HeaderMargin = new Thickness(7, 2, 12, 0);

        /// <summary>
        /// Gets Content panel Margin variable
        /// </summary>
        public static Thickness ContentPanelMargin = new Thickness(2, 2, 2, 2);

        /// <summary>
        /// Gets Content Border Thickness variable
        /// </summary>
        public static Thickness ContentBorderThickness = new Thickness(1, 1, 1, 1);
    }
}
