namespace RibbonExample
{
    using System.Windows;
    using System.Windows.Controls;
    using Welbetor.IA.iPCS.Platform.View.CWF.Ribbon;

    /// <summary>
    /// The window that holds the ribbon; it shows in its title what the ribbon reports
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MainWindow"/> class
        /// </summary>
        public MainWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Shows the tab the ribbon selected
        /// </summary>
        /// <param name="sender">The ribbon</param>
        /// <param name="e">The selection change</param>
        private void OnRibbonSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Tab tab = e.AddedItems.Count > 0 ? e.AddedItems[0] as Tab : null;
            this.Title = "Selected tab: " + (tab != null ? tab.Header : "none");
        }

        /// <summary>
        /// Shows whether the ribbon is minimized
        /// </summary>
        /// <param name="sender">The ribbon</param>
        /// <param name="e">The change of IsMinimized</param>
        private void OnRibbonIsMinimizedChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this.Title = "Ribbon minimized: " + e.NewValue;
        }

        /// <summary>
        /// Shows that a group's launch button was clicked
        /// </summary>
        /// <param name="sender">The group launch button</param>
        /// <param name="e">The click</param>
        private void OnLaunchedButtonClicked(object sender, RoutedEventArgs e)
        {
            this.Title = "Group launch button clicked";
        }
    }
}
