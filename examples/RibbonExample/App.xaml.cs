namespace RibbonExample
{
    using System.Windows;

    /// <summary>
    /// The example's application; it opens MainWindow
    /// </summary>
    public partial class App : Application
    {
    }
}
