namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
    using System;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// Simplifying the process of creating a GroupLaunchButton
    /// </summary>
    public class GroupLaunchButton : BaseModel
    {
        /// <summary>
        /// Identifies the ImageSource dependency property.        
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty;
        /// <summary>
        /// Registered with Direct routing, so only handlers attached to this button receive it.
        /// Ancestors never see it bubble or tunnel.
        /// </summary>
        public static readonly RoutedEvent LaunchedButtonClickedEvent;        
        private BaseCommand groupLaunchCommand;
        /// <summary>
        /// This is the plain delegate behind ImageSourceChangedEvent. It is invoked from
        /// OnPropertyChanged, not through event routing.
        /// </summary>
        private DependencyPropertyChangedEventHandler imageSourceChanged;

        /// <summary>
        /// Initializes static members of the <see cref="GroupLaunchButton"/> class.
        /// </summary>
        static GroupLaunchButton()
        {
            ImageSourceProperty = DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(GroupLaunchButton), new PropertyMetadata(null, null));
            LaunchedButtonClickedEvent = EventManager.RegisterRoutedEvent("LaunchedButtonClicked", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(GroupLaunchButton));            
            
            // Makes the button look up its default style by its own type instead of inheriting the
            // base type's style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GroupLaunchButton), new FrameworkPropertyMetadata(typeof(GroupLaunchButton)));
        }

        /// <summary>
        /// Create instance of GroupLaunchButton class
        /// </summary>
        public GroupLaunchButton()
        {
            // Every new button starts with the packaged default image. Callers replace it by
            // setting ImageSource after construction.
            this.ImageSource = new BitmapImage(new Uri(RibbonConstant.LaunchButtonImageDefault, UriKind.Relative));            
            // One command is created per button and is given this button.
            this.groupLaunchCommand = new GroupLaunchCommand(this);
        }

        /// <summary>
        /// ImageSourceChanged event handler
        /// </summary>
        public event DependencyPropertyChangedEventHandler ImageSourceChangedEvent
        {
            add
            {
                this.imageSourceChanged += value;
            }

            remove
            {
                this.imageSourceChanged -= value;
            }
        }
        
        /// <summary>
        /// LaunchedButtonClicked event handler
        /// </summary>
        public event RoutedEventHandler LaunchedButtonClicked
        {
            add
            {
                this.AddHandler(GroupLaunchButton.LaunchedButtonClickedEvent, value);
            }

            remove
            {
                this.RemoveHandler(GroupLaunchButton.LaunchedButtonClickedEvent, value);
            }
        }

        /// <summary>
        /// Gets or sets the ImageSource of GroupLaunchButton
        /// </summary>
        public ImageSource ImageSource
        {
            get
            {
                return this.GetValue(ImageSourceProperty) as ImageSource;
            }

            set
            {
                this.SetValue(ImageSourceProperty, value);
            }
        }

        /// <summary>
        /// Gets the launch command of GroupLaunchButton
        /// </summary>
        public BaseCommand GroupLaunchCommand
        {
            get
            {
                return this.groupLaunchCommand;
            }
        }

        /// <summary>
        /// This method is called when a property changed event occurs
        /// </summary>
        /// <param name="e">Dependency property changed event args</param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // This matches on the property's name, so renaming the "ImageSource" registration
            // would silently stop the handler from firing.
            switch (e.Property.ToString())
            {
                case "ImageSource":  // call image source changed event handler if image source changed
                    {
                        if (this.imageSourceChanged == null)
                        {
                            return;
                        }

                        this.imageSourceChanged(this, e);
                        break;
                    }
            }
        }

        /// <summary>
        /// Raises the LaunchedButtonClicked routed event
        /// </summary>
        internal void RaiseLaunchedButtonClickedEvent()
        {
            // Once raised, the args carry this button as the event source.
            RoutedEventArgs eventArgs = new RoutedEventArgs(GroupLaunchButton.LaunchedButtonClickedEvent);
            this.RaiseEvent(eventArgs);
        }
    }
}
