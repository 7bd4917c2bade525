namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
    using System.Windows.Input;

    /// <summary>
    /// This class is base class for command in ribbon
    /// </summary>
    public abstract class BaseCommand
    {
        /// <summary>
        /// routedCommand member
        /// </summary>
        private RoutedCommand routedCommand;

        /// <summary>
        /// Create instance of "BaseCommand" class.
        /// </summary>
        public BaseCommand()
        {
            // Each instance creates its own RoutedCommand, so two command objects never share
            // routing, even when they are of the same derived type.
            this.routedCommand = new RoutedCommand();
        }
                        
        /// <summary>
        /// Gets the command.
        /// </summary>
        /// <value>The command.</value>
        public RoutedCommand Command
        {
            // The same RoutedCommand instance is returned on every call, so bindings made from it
            // stay matched to this command.
            get { return this.routedCommand; }
        }

        /// <summary>
        /// When overridden in a derived class, provides the means to determine
        /// whether the associated element is in a state that allows the command to
        /// be invoked.
        /// </summary>
        /// <param name="sender">The element on which to execute the command.</param>
        /// <param name="e">Provides data for <see cref="E:System.Windows.Input.CommandBinding.CanExecute"/> events.</param>
        public virtual void OnQueryEnabled(object sender, CanExecuteRoutedEventArgs e)
        {
            // By default the command is always available. Setting Handled stops the CanExecute
            // query from routing further up the tree.
            e.CanExecute = true;
            e.Handled = true;
        }

        /// <summary>
        /// When overridden in a derived class, defines the class of logic that
        /// will be used to determine how a command operates when invoked.
        /// </summary>
        /// <param name="sender">The target of the command.</param>
        /// <param name="e">Provides data for <see cref="E:System.Windows.Input.CommandBinding.Executed"/> events.</param>
        public abstract void OnExecute(object sender, ExecutedRoutedEventArgs e);
    }
}
