namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
    using System.Windows.Input;

    /// <summary>
    /// This class is used to arrange launch command button from model in RibbonGroup.
    /// </summary>
    internal class GroupLaunchCommand : BaseCommand
    {
        /// <summary>
        /// launch button member
        /// </summary>
        private GroupLaunchButton launchButton;

        /// <summary>
        /// Create instance of GroupLaunchCommand class
        /// </summary>
        /// <param name="launchButton">The group launch button instance</param>
        public GroupLaunchCommand(GroupLaunchButton launchButton)
        {
            // No null check is made here. OnExecute dereferences this field, so executing with a
            // null button throws.
            this.launchButton = launchButton;
        }

        /// <summary>
        /// Check the command can execute or not.
        /// </summary>
        /// <param name="sender">The source object</param>
        /// <param name="e">Parameter that can be checked</param>
        public override void OnQueryEnabled(object sender, CanExecuteRoutedEventArgs e)
        {
            // Always enabled. Handled stops the CanExecute query from routing further.
            e.CanExecute = true;
            e.Handled = true;
        }

        /// <summary>
        /// Execute command.
        /// </summary>
        /// <param name="sender">The source object</param>
        /// <param name="e">Parameter that can be checked</param>
        public override void OnExecute(object sender, ExecutedRoutedEventArgs e)
        {
            this.launchButton.RaiseLaunchedButtonClickedEvent();
        }
    }
}
