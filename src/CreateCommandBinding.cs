namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// This class is used to create command binding in the ribbon.
    /// </summary>
    internal static class CreateCommandBinding
    {
        /// <summary>
        /// Create dependency property "Command"
        /// </summary>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.RegisterAttached("Command", typeof(BaseCommand), typeof(CreateCommandBinding), new PropertyMetadata(new PropertyChangedCallback(OnCommandInvalidated)));

        /// <summary>
        /// Gets the command.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <returns>
        /// Return Command dependency property of sender
        /// </returns>
        public static BaseCommand GetCommand(DependencyObject sender)
        {
            return (BaseCommand)sender.GetValue(CommandProperty);
        }

        /// <summary>
        /// Sets the command.
        /// </summary>
        /// <param name="sender">The send dependency object.</param>
        /// <param name="command">The base command instance.</param>
        public static void SetCommand(DependencyObject sender, BaseCommand command)
        {
            sender.SetValue(CommandProperty, command);
        }

        /// <summary>
        /// Called when command invalidated.
        /// </summary>
        /// <param name="dependencyObject">The dependency object.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void OnCommandInvalidated(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            // The cast throws when the property is set on an object that is not a UIElement,
            // because only UIElement carries CommandBindings.
            UIElement element = (UIElement)dependencyObject;
            // Clearing first keeps at most one binding from this property on the element. It also
            // removes any other command bindings the element already had.
            element.CommandBindings.Clear();
            BaseCommand command = e.NewValue as BaseCommand;
            // A null or non-BaseCommand value leaves the element with no command bindings at all.
            if (command != null)
            {
                element.CommandBindings.Add(new CommandBinding(command.Command, command.OnExecute, command.OnQueryEnabled));
            }

            // Asks WPF to re-query CanExecute, so controls refresh their enabled state for the new
            // command.
            CommandManager.InvalidateRequerySuggested();
        }
    }
}
