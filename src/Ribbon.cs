/*
 * Wraps a RibbonTabControl template part in a control that adds a minimized mode, tooltip
 * placement and its own tab selection event. Setting IsMinimized runs ChangeHeight, which clears
 * or restores the selected tab, switches RibbonHeight between its minimum and maximum, and pushes
 * the index into the tab control. Selection made in the tab control flows back through
 * RaiseSelectionChangedEvent, which raises the Ribbon's SelectionChanged, copies the index and
 * remembers the last real tab for the next restore. Until OnApplyTemplate runs, the tab control
 * and tooltip fields are null and selection stays on the Ribbon alone. Deactivating the hosting
 * window clears the selection of a minimized ribbon.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using Welbetor.IA.iPCS.Platform.View.CWF.Ribbon.Properties;
using System.Resources;
namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
    [TemplatePart(Name = "PART_RibbonTabControl", Type = typeof(RibbonTabControl))]
    [ContentProperty("Tabs")]
    public class Ribbon : Control
    {
        /// <summary>
        /// Null until OnApplyTemplate finds PART_RibbonTabControl; each use checks for null before
        /// touching it.
        /// </summary>
        private RibbonTabControl mainTabControl;
        /// <summary>
        /// Found by name in the template; OnToolTipChanged opens it and sets its vertical offset.
        /// </summary>
        private ToolTip mainToolTip;
        /// <summary>
        /// Last non-negative selected index, saved so that restoring from minimized reselects it;
        /// it starts at 0, so a ribbon minimized before any selection restores to the first tab.
        /// </summary>
        private int previousSelectIndex;
        private Window ribbonWindow;


        #region
        /// <summary>
        /// Changes run OnIsMinimizedChanged, so IsMinimized drives height and selection rather than
        /// the reverse.
        /// </summary>
        public static readonly DependencyProperty IsMinimizedProperty = DependencyProperty.Register("IsMinimized",
                                                              typeof(Boolean),
                                                              typeof(Ribbon),
                                                              new PropertyMetadata(false, new PropertyChangedCallback(OnIsMinimizedChanged)));
        /// <summary>
        /// Starts at the maximum height; only ChangeHeight writes it, because the public property
        /// has no setter.
        /// </summary>
        public static readonly DependencyProperty RibbonHeightProperty = DependencyProperty.Register("RibbonHeight",
                                                              typeof(double),
                                                              typeof(Ribbon),
                                                              new PropertyMetadata(RibbonConstant.MaxRibbonHeight, null));
        /// <summary>
        /// Reuses Selector's SelectedIndex identity; OnPropertyChanged matches it by the name
        /// SelectedIndex and mirrors it into the tab control.
        /// </summary>
        public static readonly DependencyProperty SelectedIndexProperty = Selector.SelectedIndexProperty.AddOwner(typeof(Ribbon));
        /// <summary>
        /// The metadata default stays null and each Ribbon gets its own TabCollection in
        /// InitializeComponents, because a reference-type default in metadata would be one object
        /// shared by every instance.
        /// </summary>
        public static readonly DependencyProperty TabsProperty = DependencyProperty.Register("Tabs",
                                                    typeof(TabCollection),
                                                    typeof(Ribbon),
                                                    new PropertyMetadata(null, null));
        public static readonly DependencyProperty RibbonToolTipProperty = DependencyProperty.Register("RibbonToolTip",
                                                    typeof(RibbonToolTip),
                                                    typeof(Ribbon),
                                                    new PropertyMetadata(null, null));
        /// <summary>
        /// Holds the tooltip's X in the ribbon's own coordinates, set by OnToolTipChanged; the
        /// coerce callback passes values through unchanged.
        /// </summary>
        public static readonly DependencyProperty ToolTipXPosProperty = DependencyProperty.Register("ToolTipXPos",
                                                    typeof(double),
                                                    typeof(Ribbon),
                                                    new PropertyMetadata(0.0, null, new CoerceValueCallback(EvaluateToolTipXPos)));
        private BaseCommand ribbonMinimizedCommand;
        /// <summary>
        /// Direct routing means only handlers attached to the Ribbon itself receive it;
        /// RaiseSelectionChangedEvent raises it with the tab control's own arguments.
        /// </summary>
        public static readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent
                                                                   ("SelectionChanged",
                                                                    RoutingStrategy.Direct,
                                                                    typeof(SelectionChangedEventHandler),
                                                                    typeof(Ribbon));

        #endregion

        /// <summary>
        /// Loaded is subscribed here and then swapped with Unloaded on each load and unload, so the
        /// window hook is attached once for each time the ribbon sits in a window.
        /// </summary>
        public Ribbon()
        {
            InitializeComponents();
            this.Loaded += OnRibbonLoaded;
        }

        static Ribbon()
        {
            // The coerce callback turns every value into true, so the Ribbon stays focusable and
            // the Focus call in RaiseSelectionChangedEvent can take focus when no tab is selected.
            UIElement.FocusableProperty.OverrideMetadata(typeof(Ribbon), new FrameworkPropertyMetadata(true,
                                                                                                      null,
                                                                                                      new CoerceValueCallback(CoerceFocusableValue)));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(Ribbon),
                                                                      new FrameworkPropertyMetadata(typeof(Ribbon)));
        }

        ~Ribbon()
        {
            this.ToolTipChanged -= new RibbonCommonConstant.ToolTipChangedEventHandler(OnToolTipChanged);
            if (mainTabControl != null)
            {
                mainTabControl.SelectionChanged -= mainTabControl_SelectionChanged;
            }
        }


        #region

        private void InitializeComponents()
        {
            // The Ribbon is kept out of Tab-key navigation even though it stays focusable.
            this.SetValue(Control.IsTabStopProperty, false);
            ribbonMinimizedCommand = new RibbonMinimizedCommand(this);
            this.SetValue(Ribbon.TabsProperty, new TabCollection());
            // Any ToolTipChangedEvent that reaches this element is handled by OnToolTipChanged.
            this.ToolTipChanged += new RibbonCommonConstant.ToolTipChangedEventHandler(OnToolTipChanged);
        }



        public RibbonToolTip RibbonToolTip
        {
            get
            {
                return (RibbonToolTip)this.GetValue(Ribbon.RibbonToolTipProperty);
            }
        }

        public double ToolTipXPos
        {
            get
            {
                return (double)this.GetValue(Ribbon.ToolTipXPosProperty);
            }
        }


        public Boolean IsMinimized
        {
            get
            {
                return (bool)this.GetValue(Ribbon.IsMinimizedProperty);
            }
            set
            {
                this.SetValue(Ribbon.IsMinimizedProperty, value);
            }
        }

        public double RibbonHeight
        {
            get
            {
                return (double)this.GetValue(Ribbon.RibbonHeightProperty);
            }
        }

        public int SelectedIndex
        {
            get
            {
                return (int)this.GetValue(Ribbon.SelectedIndexProperty);
            }
            set
            {
                this.SetValue(Ribbon.SelectedIndexProperty, value);
            }
        }

        public TabCollection Tabs
        {
            get
            {
                return this.GetValue(Ribbon.TabsProperty) as TabCollection;
            }
        }

        private static void OnIsMinimizedChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            Ribbon ribbon = (Ribbon)sender;
            if (ribbon == null)
            {
                return;
            }

            if (args.NewValue != null)
            {
                ribbon.ChangeHeight(args);
            }
        }

        private static object EvaluateToolTipXPos(DependencyObject d, object value)
        {
            return value;
        }

        #endregion

        #region
        
           public BaseCommand RibbonMinimizedCommand
           {
               get { return ribbonMinimizedCommand; }
           }

        public event DependencyPropertyChangedEventHandler IsMinimizedChangedEvent;

        public event SelectionChangedEventHandler SelectionChanged
        {
            add { AddHandler(Ribbon.SelectionChangedEvent, value); }
            remove { RemoveHandler(Ribbon.SelectionChangedEvent, value); }
        }

        /// <summary>
        /// Acts only when already minimized: clearing SelectedIndex reaches the tab control, which
        /// closes its popup on a selection of -1, while an expanded ribbon keeps its tab.
        /// </summary>
        public void SetMinimized()
        {
            if (this.IsMinimized == true)
            {
                this.SelectedIndex = -1;
            }
        }
        #endregion

        #region

        private event RibbonCommonConstant.ToolTipChangedEventHandler ToolTipChanged
        {
            add { this.AddHandler(RibbonCommonConstant.ToolTipChangedEvent, value); }
            remove { this.RemoveHandler(RibbonCommonConstant.ToolTipChangedEvent, value); }
        }

        /// <summary>
        /// The tooltip is opened first, then the method stops if the Ribbon has no presentation
        /// source, because PointToScreen throws for an element not connected to one.
        /// </summary>
        private void OnToolTipChanged(object sender, ToolTipChangedEventArgs args)
        {
            this.mainToolTip.IsOpen = true;

            PresentationSource source = PresentationSource.FromVisual(this);
            if (source == null)
            {
                return;
            }

            RibbonToolTip resultToolTip = args.TooltipContent;

            // toolTipPoint is the event's screen point relative to the ribbon's top-left and is
            // used only for the height test below; the X for display is converted back with
            // PointFromScreen so it is in the ribbon's own units rather than raw screen pixels.
            Point ribbonPoint = PointToScreen(new Point(0, 0));
            Point toolTipPoint = new Point(args.PosToScreen.X - ribbonPoint.X, args.PosToScreen.Y - ribbonPoint.Y);
            double posXScreen = args.PosToScreen.X;
            Point toolTipPointFromScreen = this.PointFromScreen(new Point(posXScreen, 0));

            this.SetValue(RibbonToolTipProperty, resultToolTip);
            this.SetValue(ToolTipXPosProperty, toolTipPointFromScreen.X);

            // A minimized ribbon uses a fixed offset of 102, an expanded one
            // ToolTipConstant.VerticalOffset.
            if (this.IsMinimized == true)
            {
                mainToolTip.VerticalOffset = 102;
            }
            else
            {
                mainToolTip.VerticalOffset = ToolTipConstant.VerticalOffset;
            }

            // A source point at or below RibbonConstant.MaxRibbonHeight from the ribbon's top lies
            // past the expanded ribbon's height, so the offset grows by the group height less the
            // group and content-panel margins.
            if (toolTipPoint.Y >= RibbonConstant.MaxRibbonHeight)
            {
                mainToolTip.VerticalOffset += RibbonConstant.GroupHeight - (2 * GroupOuterConstant.Margin.Bottom) - GroupOuterConstant.Margin.Top - TabItemConstant.ContentPanelMargin.Bottom;
            }
        }
        #endregion

        #region
        private static object CoerceFocusableValue(DependencyObject d, object baseValue)
        {
            return true;
        }

        /// <summary>
        /// SelectionChanged bubbles, so selectors inside tab content such as list or combo boxes
        /// also reach this handler; only changes whose original source is the tab control itself
        /// are passed on.
        /// </summary>
        private void mainTabControl_SelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            TabControl tabControl = sender as TabControl;
            if (tabControl == null || args.OriginalSource != tabControl)
            {
                return;
            }

            RaiseSelectionChangedEvent(args);
        }

        /// <summary>
        /// Example: with tab 2 last selected, minimizing sets SelectedIndex to -1 and the height to
        /// RibbonConstant.MinRibbonHeight; restoring sets SelectedIndex back to 2 and the height to
        /// RibbonConstant.MaxRibbonHeight. The index is also written to the tab control directly,
        /// then IsMinimizedChangedEvent receives the original change arguments.
        /// </summary>
        private void ChangeHeight(DependencyPropertyChangedEventArgs args)
        {
            if (this.IsMinimized == true)
            {
                this.SelectedIndex = -1;
                this.SetValue(Ribbon.RibbonHeightProperty, RibbonConstant.MinRibbonHeight);
            }
            else
            {
                this.SelectedIndex = previousSelectIndex;
                this.SetValue(Ribbon.RibbonHeightProperty, RibbonConstant.MaxRibbonHeight);
            }

            if (mainTabControl != null)
            {
                mainTabControl.SelectedIndex = this.SelectedIndex;
            }

            if (IsMinimizedChangedEvent != null)
            {
                IsMinimizedChangedEvent(this, args);
            }
        }

        /// <summary>
        /// The tab control's arguments are relabeled and raised again on the Ribbon, then
        /// SelectedIndex is copied from the tab control; OnPropertyChanged then finds both indexes
        /// equal and writes nothing back, which keeps the two from looping. A non-negative index is
        /// saved for ChangeHeight, while -1, as in minimized mode, moves keyboard focus to the
        /// Ribbon instead.
        /// </summary>
        private void RaiseSelectionChangedEvent(SelectionChangedEventArgs args)
        {
            args.RoutedEvent = Ribbon.SelectionChangedEvent;
            this.RaiseEvent(args);

            if (mainTabControl != null)
            {
                this.SelectedIndex = mainTabControl.SelectedIndex;
            }

            if (this.SelectedIndex >= 0)
            {
                this.previousSelectIndex = this.SelectedIndex;
            }
            else
            {
                this.Focus();
            }
        }

        /// <summary>
        /// Runs on each load: it detaches itself and hooks Unloaded so the two alternate, then
        /// subscribes to the hosting window's Deactivated; a ribbon outside any window gets no hook
        /// and stores null.
        /// </summary>
        private void OnRibbonLoaded(object sender, RoutedEventArgs e)
        {
            this.Loaded -= OnRibbonLoaded;
            this.Unloaded += OnRibbonUnloaded;

            Window window = Window.GetWindow(this);
            if (window != null)
            {
                window.Deactivated += OnRibbonContainerDeactivated;
            }

            // kept for Unloaded, where a ribbon already taken out of the tree finds no window
            this.ribbonWindow = window;
        }

        /// <summary>
        /// Reverses OnRibbonLoaded through the stored window and re-arms Loaded, so a ribbon put
        /// back into a tree hooks its new window.
        /// </summary>
        private void OnRibbonUnloaded(object sender, RoutedEventArgs e)
        {
            this.Unloaded -= OnRibbonUnloaded;
            this.Loaded += OnRibbonLoaded;

            Window window = this.ribbonWindow;
            if (window != null)
            {
                window.Deactivated -= OnRibbonContainerDeactivated;
            }
        }

        /// <summary>
        /// Losing window activation clears the selection of a minimized ribbon, which closes its
        /// tab popup.
        /// </summary>
        private void OnRibbonContainerDeactivated(object sender, EventArgs e)
        {
            this.SetMinimized();
        }

        #endregion

        #region
        /// <summary>
        /// Both parts are looked up by name; a template missing either leaves that field null.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            this.mainTabControl = this.GetTemplateChild("PART_RibbonTabControl") as RibbonTabControl;
            this.mainToolTip = this.GetTemplateChild("MainToolTip") as ToolTip;

            if (mainTabControl != null)
            {
                mainTabControl.SelectionChanged += mainTabControl_SelectionChanged;
            }
        }

        /// <summary>
        /// DependencyProperty.ToString returns the property name, so these checks match any
        /// property called BorderThickness or SelectedIndex.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.Property.ToString() == "BorderThickness")
            {
                Thickness borderThickness = BorderThickness;
                // The current thickness is passed by reference with
                // RibbonConstant.MaxBorderThickness, and the result is written back.
                RibbonCommonConstant.RestrictBorderThickness(RibbonConstant.MaxBorderThickness, ref borderThickness);
                BorderThickness = borderThickness;
            }
            else if (e.Property.ToString() == "SelectedIndex")
            {
                if (mainTabControl != null)
                {
                    // Writing only on a difference breaks the loop with
                    // RaiseSelectionChangedEvent, which copies the tab control's index into this
                    // property.
                    if (mainTabControl.SelectedIndex != this.SelectedIndex)
                    {
                        mainTabControl.SelectedIndex = this.SelectedIndex;
                    }
                }
            }
        }

        #endregion

    }
}
