namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// This class implement from FrameContentElement and used to derive all model of RibbonCore
    /// </summary>
    public class BaseModel : FrameworkContentElement
    {
        /// <summary>
        /// BackgroundProperty dependency property
        /// </summary>
        public static readonly DependencyProperty BackgroundProperty;

        /// <summary>
        /// ForegroundProperty dependency property
        /// </summary>
        public static readonly DependencyProperty ForegroundProperty;

        /// <summary>
        /// BorderBrushProperty dependency property
        /// </summary>
        public static readonly DependencyProperty BorderBrushProperty;

        /// <summary>
        /// BorderThicknessProperty dependency property
        /// </summary>
        public static readonly DependencyProperty BorderThicknessProperty;

        /// <summary>
        /// VisibilityProperty dependency property
        /// </summary>
        public static readonly DependencyProperty VisibilityProperty;

        /// <summary>
        /// FontFamilyProperty dependency property
        /// </summary>
        public static readonly DependencyProperty FontFamilyProperty;

        /// <summary>
        /// FontSizeProperty dependency property
        /// </summary>
        public static readonly DependencyProperty FontSizeProperty;

        /// <summary>
        /// FontStretchProperty dependency property
        /// </summary>
        public static readonly DependencyProperty FontStretchProperty;

        /// <summary>
        /// FontStyleProperty dependency property
        /// </summary>
        public static readonly DependencyProperty FontStyleProperty;

        /// <summary>
        /// FontWeightProperty dependency property
        /// </summary>
        public static readonly DependencyProperty FontWeightProperty;

        /// <summary>
        /// IsMouseOverReflectorProperty dependency property
        /// </summary>
        public static readonly DependencyProperty IsMouseOverReflectorProperty;

        /// <summary>
        /// handle background changed event
        /// </summary>
        private DependencyPropertyChangedEventHandler backgroundChanged;

        /// <summary>
        /// handle foreground changed event
        /// </summary>
        private DependencyPropertyChangedEventHandler foregroundChanged;

        /// <summary>
        /// handle borderbrush changed event
        /// </summary>
        private DependencyPropertyChangedEventHandler borderBrushChanged;

        /// <summary>
        /// handle borderthickness changed event
        /// </summary>
        private DependencyPropertyChangedEventHandler borderThicknessChanged;

        /// <summary>
        /// handle visibility changed event
        /// </summary>
        private DependencyPropertyChangedEventHandler visibilityChanged;

        /// <summary>
        /// handle fontFamily changed event
        /// </summary>
        private DependencyPropertyChangedEventHandler fontFamilyChanged;

        /// <summary>
        /// handle fontSize changed event
        /// </summary>
        private DependencyPropertyChangedEventHandler fontSizeChanged;

        /// <summary>
        /// handle fontStretch changed event
        /// </summary>
        private DependencyPropertyChangedEventHandler fontStretchChanged;

        /// <summary>
        /// handle fontStyle changed event
        /// </summary>
        private DependencyPropertyChangedEventHandler fontStyleChanged;

        /// <summary>
        /// handle fontWeight changed event
        /// </summary>
        private DependencyPropertyChangedEventHandler fontWeightChanged;

       /// <summary>
        /// Create instance of BaseModel class
        /// </summary>
        public BaseModel()
        {
        }
        
        /// <summary>
        /// Initializes static members of the <see cref="BaseModel"/> class.
        /// </summary>
        static BaseModel()
        {
            // AddOwner reuses the existing property instead of registering a new one.
            // BaseModel.BorderBrushProperty and Control.BorderBrushProperty are therefore the same
            // identifier and carry the same name, and that name is what OnPropertyChanged switches
            // on.
            BorderBrushProperty = Control.BorderBrushProperty.AddOwner(typeof(BaseModel));
            BorderThicknessProperty = Control.BorderThicknessProperty.AddOwner(typeof(BaseModel));
            // Visibility comes from UIElement rather than Control. FrameworkContentElement has no
            // visual of its own, so this value, like the brushes and fonts, changes nothing on
            // screen until a view reads or binds it.
            VisibilityProperty = UIElement.VisibilityProperty.AddOwner(typeof(BaseModel));
            BackgroundProperty = Control.BackgroundProperty.AddOwner(typeof(BaseModel));
            ForegroundProperty = Control.ForegroundProperty.AddOwner(typeof(BaseModel));
            // No metadata is passed to AddOwner, so defaults such as the font size come from the
            // property's original registration. Nothing in BaseModel sets them.
            FontFamilyProperty = Control.FontFamilyProperty.AddOwner(typeof(BaseModel));
            FontSizeProperty = Control.FontSizeProperty.AddOwner(typeof(BaseModel));
            FontStretchProperty = Control.FontStretchProperty.AddOwner(typeof(BaseModel));
            FontStyleProperty = Control.FontStyleProperty.AddOwner(typeof(BaseModel));
            FontWeightProperty = Control.FontWeightProperty.AddOwner(typeof(BaseModel));
            // This property is registered here rather than shared, and its default is false.
            // Inherits lets a value set on an ancestor in the logical tree reach child models.
            // BindsTwoWayByDefault makes a binding with no explicit Mode write back to its source.
            // The wrapper below has no setter, so the value arrives only through SetValue, a
            // binding or inheritance.
            IsMouseOverReflectorProperty = DependencyProperty.Register("IsMouseOverReflector", typeof(bool), typeof(BaseModel), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        }

        /// <summary>
        /// background changed event handler
        /// </summary>
        public event DependencyPropertyChangedEventHandler BackgroundChangedEvent
        {
            // Handlers are kept in a private delegate field and invoked only from
            // OnPropertyChanged, after the base class has handled the change. The other events
            // below follow the same pattern.
            add
            {
                this.backgroundChanged += value;
            }

            remove
            {
                this.backgroundChanged -= value;
            }
        }

        /// <summary>
        /// foreground changed event handler
        /// </summary>
        public event DependencyPropertyChangedEventHandler ForegroundChangedEvent
        {
            add
            {
                this.foregroundChanged += value;
            }

            remove
            {
                this.foregroundChanged -= value;
            }
        }

        /// <summary>
        /// borderbrush changed handler
        /// </summary>
        public event DependencyPropertyChangedEventHandler BorderBrushChangedEvent
        {
            add
            {
                this.borderBrushChanged += value;
            }

            remove
            {
                this.borderBrushChanged -= value;
            }
        }

        /// <summary>
        /// border thickness changed handler
        /// </summary>
        public event DependencyPropertyChangedEventHandler BorderThicknessChangedEvent
        {
            add
            {
                this.borderThicknessChanged += value;
            }

            remove
            {
                this.borderThicknessChanged -= value;
            }
        }

        /// <summary>
        /// visibility changed handler
        /// </summary>
        public event DependencyPropertyChangedEventHandler VisibilityChangedEvent
        {
            add
            {
                this.visibilityChanged += value;
            }

            remove
            {
                this.visibilityChanged -= value;
            }
        }

        /// <summary>
        /// font family changed handler
        /// </summary>
        public event DependencyPropertyChangedEventHandler FontFamilyChangedEvent
        {
            add
            {
                this.fontFamilyChanged += value;
            }

            remove
            {
                this.fontFamilyChanged -= value;
            }
        }

        /// <summary>
        /// font size changed handler
        /// </summary>
        public event DependencyPropertyChangedEventHandler FontSizeChangedEvent
        {
            add
            {
                this.fontSizeChanged += value;
            }

            remove
            {
                this.fontSizeChanged -= value;
            }
        }

        /// <summary>
        /// font stretch changed handler
        /// </summary>
        public event DependencyPropertyChangedEventHandler FontStretchChangedEvent
        {
            add
            {
                this.fontStretchChanged += value;
            }

            remove
            {
                this.fontStretchChanged -= value;
            }
        }

        /// <summary>
        /// font style changed handler
        /// </summary>
        public event DependencyPropertyChangedEventHandler FontStyleChangedEvent
        {
            add
            {
                this.fontStyleChanged += value;
            }

            remove
            {
                this.fontStyleChanged -= value;
            }
        }

        /// <summary>
        /// font weight changed handler
        /// </summary>
        public event DependencyPropertyChangedEventHandler FontWeightChangedEvent
        {
            add
            {
                this.fontWeightChanged += value;
            }

            remove
            {
                this.fontWeightChanged -= value;
            }
        }
       
        /// <summary>
        /// Gets or sets font family
        /// </summary>
        public FontFamily FontFamily
        {
            get
            {
                return (FontFamily)this.GetValue(FontFamilyProperty);
            }
            
            set
            {
                this.SetValue(FontFamilyProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets font size
        /// </summary>
        public double FontSize
        {
            get
            {
                // The unboxing cast holds because the property system accepts only values of the
                // registered type. An unset value reads as the registered default rather than
                // zero.
                return (double)this.GetValue(FontSizeProperty);
            }

            set
            {
                this.SetValue(FontSizeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets font stretch
        /// </summary>
        public FontStretch FontStretch
        {
            get
            {
                return (FontStretch)this.GetValue(FontStretchProperty);
            }

            set
            {
                this.SetValue(FontStretchProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets font style
        /// </summary>
        public FontStyle FontStyle
        {
            get
            {
                return (FontStyle)this.GetValue(FontStyleProperty);
            }

            set
            {
                this.SetValue(FontStyleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets font weight
        /// </summary>
        public FontWeight FontWeight
        {
            get
            {
                return (FontWeight)this.GetValue(FontWeightProperty);
            }

            set
            {
                this.SetValue(FontWeightProperty, value);
            }
        }

        /// <summary>
        /// Gets a value indicating whether is mouse over reflector
        /// </summary>
        public bool IsMouseOverReflector
        {
            get
            {
                return (bool)this.GetValue(IsMouseOverReflectorProperty);
            }
        }

        /// <summary>
        /// Gets or sets Ribbon element visibility
        /// </summary>
        public Visibility Visibility
        {
            get
            {
                return (Visibility)this.GetValue(VisibilityProperty);
            }

            set
            {
                this.SetValue(VisibilityProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets ribbon element brush background
        /// </summary>
        public Brush Background
        {
            get
            {
                // This uses as instead of a cast, so an unset or cleared brush reads as null
                // instead of throwing. Foreground and BorderBrush follow the same rule.
                return this.GetValue(BackgroundProperty) as Brush;
            }

            set
            {
                this.SetValue(BackgroundProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets ribbon element foreground color
        /// </summary>
        public Brush Foreground
        {
            get
            {
                return this.GetValue(ForegroundProperty) as Brush;
            }

            set
            {
                this.SetValue(ForegroundProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets ribbon element border brush
        /// </summary>
        public Brush BorderBrush
        {
            get
            {
                return this.GetValue(BorderBrushProperty) as Brush;
            }

            set
            {
                this.SetValue(BorderBrushProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets ribbon element border thickness
        /// </summary>
        public Thickness BorderThickness
        {
            get
            {
                // Any value set on this element has already been passed through
                // RestrictBorderThickness by OnPropertyChanged.
                return (Thickness)this.GetValue(BorderThicknessProperty);
            }

            set
            {
                // Setting this re-enters OnPropertyChanged, which may store a limited value in
                // place of the one given.
                this.SetValue(BorderThicknessProperty, value);
            }
        }
        
        /// <summary>
        /// This method is called when a property changed event occurs
        /// </summary>
        /// <param name="e">Dependency property changed event args</param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
	    {
		    // The base call comes first, so the property system finishes its own handling of the
		    // change before any handler below sees it.
		    base.OnPropertyChanged(e);
	        // DependencyProperty.ToString returns the property name, so these labels must match
	        // the names under which the original owners registered the properties. Renaming a
	        // label silently stops that event. Properties with no case, IsMouseOverReflector among
	        // them, raise nothing here.
	        switch (e.Property.ToString())
	        {
	            case "Background":  // call background property changed event handler if background changed
	                {
	                // With no subscribers the method returns. Return and break have the same
	                // effect here because nothing follows the switch.
	                if(this.backgroundChanged == null)
	                {
	                    return;
	                }

	                // Handlers receive the original event args, so OldValue and NewValue are
	                // exactly what the property system reported.
	                this.backgroundChanged(this, e);
	                break;
	                }

	            case "Foreground":  // call foreground property changed event handler if foreground changed
	                {
	                if (this.foregroundChanged == null)
	                {
	                    return;
	                }

	                this.foregroundChanged(this, e);
	                break;
	                }

	            case "BorderBrush":  // call border brush property changed event handler if border brush changed
	                {
	                if (this.borderBrushChanged == null)
	                {
	                    return;
	                }

	                this.borderBrushChanged(this, e);
	                break;
	                }
	 
	            case "BorderThickness":  // call border thickness property changed event handler if border thickness changed
	                {
	                // th is a copy of the stored value. RestrictBorderThickness may change it by
	                // reference against MaxBorderThickness, and only writing it back stores the
	                // limited value.
	                Thickness th = this.BorderThickness;
	                RibbonCommonConstant.RestrictBorderThickness(RibbonConstant.MaxBorderThickness, ref  th);
	                this.BorderThickness = th;
	                // a clamped value re-enters this method, which hands it on; the value it replaced is not handed on
	                if (this.borderThicknessChanged == null || th != (Thickness)e.NewValue)
	                {
	                    return;
	                }

	                // This is reached only when the stored value was already within
	                // MaxBorderThickness, so the handler runs once for each value that is actually
	                // kept.
	                this.borderThicknessChanged(this, e);
	                break;
	                }

	            case "Visibility":  // call visibility property changed event handler if visibility changed
	                {
	                if (this.visibilityChanged == null)
	                {
	                    return;
	                }

	                this.visibilityChanged(this, e);
	                break;
	                }

	            case "FontFamily":  // call font family property changed event handler if font family changed
	                {
	                if (this.fontFamilyChanged == null)
	                {
	                    return;
	                }

	                this.fontFamilyChanged(this, e);
	                break;
	                }

	            case "FontSize":  // call font size property changed event handler if font size changed
	                {
	                if (this.fontSizeChanged == null)
	                {
	                    return;
	                }

	                this.fontSizeChanged(this, e);
	                break;
	                }

	            case "FontStretch":  // call font stretch property changed event handler if font stretch changed
	                {
	                if (this.fontStretchChanged == null)
	                {
	                    return;
	                }

	                this.fontStretchChanged(this, e);
	                break;
	                }

	            case "FontStyle":  // call font style property changed event handler if font style changed
	                {
	                if (this.fontStyleChanged == null)
	                {
	                    return;
	                }

	                this.fontStyleChanged(this, e);
	                break;
	                }

	            case "FontWeight": // call font weight property changed event handler if font weight changed
	                {
	                if (this.fontWeightChanged == null)
	                {
	                    return;
	                }

	                this.fontWeightChanged(this, e);
	                break;
	                }
	        }
	    }	    
    }
}
