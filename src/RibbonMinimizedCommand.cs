namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
    using System.Windows.Input;

    /// <summary>
    /// This class is used to minimize ribbon command menu
    /// </summary>
    internal class RibbonMinimizedCommand : BaseCommand
    {
        /// <summary>
        /// ribbon member
        /// </summary>
        private Ribbon ribbon;

        /// <summary>
        /// Create instance of RibbonMinimizedCommand class
        /// </summary>
        /// <param name="ribbon">The ribbon instance</param>
        public RibbonMinimizedCommand(Ribbon ribbon)
        {
            this.ribbon = ribbon;
        }

        /// <summary>
        /// Execute command.
        /// </summary>
        /// <param name="sender">The source object</param>
        /// <param name="e">Parameter that can be checked</param>
        public override void OnExecute(object sender, ExecutedRoutedEventArgs e)
        {
            // This toggles rather than sets, so two executions restore the original state.
            // OnQueryEnabled is not overridden, so the command is always enabled.
            this.ribbon.IsMinimized = !this.ribbon.IsMinimized;
        }
    }
}
