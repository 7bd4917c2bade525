/*
 * Defines a ribbon group as a content element that holds a title, an icon, a launch button, a
 * tooltip, two background brushes, an auto-layout flag and a collection of child controls. Each of
 * these is a dependency property registered in the static constructor. The instance constructor
 * gives every group its own control collection and default icon, then applies the style found
 * under its default style key. When one of these properties changes, OnPropertyChanged finds the
 * property by name and raises the matching ...ChangedEvent so that views can follow the model,
 * then hands the change on to the base class.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Markup;
using System.Windows.Media.Imaging;

namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
    /// <summary>
    /// 独自コントロールであるGroupの定義を行っています。
    /// </summary>
    [ContentProperty("Controls")]
    public class Group : BaseModel
    {
        #region Dependency Properties

        /// <summary>
        /// Assigned once in the static constructor rather than inline, so they are registered in
        /// the order of the statements there, after the DefaultStyleKey override.
        /// </summary>
        public static readonly DependencyProperty TitleBackgroundProperty;
        public static readonly DependencyProperty ContentBackgroundProperty;
        public static readonly DependencyProperty TitleProperty;
        public static readonly DependencyProperty GroupLaunchButtonProperty;
        public static readonly DependencyProperty ControlsProperty;
        public static readonly DependencyProperty RibbonToolTipProperty;
        public static readonly DependencyProperty GroupImageSourceProperty;
        public static readonly DependencyProperty IsAutoLayoutProperty;


        #endregion

        #region Events

        /// <summary>
        /// Raised only from OnPropertyChanged, after the new value is already stored, with this
        /// group as sender; changes to Controls are not reported through any of these events.
        /// </summary>
        public event DependencyPropertyChangedEventHandler TitleBackgroundChangedEvent;
        public event DependencyPropertyChangedEventHandler ContentBackgroundChangedEvent;
        public event DependencyPropertyChangedEventHandler TitleChangedEvent;
        public event DependencyPropertyChangedEventHandler GroupImageSourceChangedEvent;
        public event DependencyPropertyChangedEventHandler IsAutoLayoutChangedEvent;
        public event DependencyPropertyChangedEventHandler GroupLaunchButtonChangedEvent;
        /// <summary>
        /// ツールチップが変更されたときに起こるイベントです。
        /// </summary>
        public event DependencyPropertyChangedEventHandler RibbonToolTipChangedEvent;
        #endregion

        #region Constructors

        /// <summary>
        /// InitializeProperties runs before the style is applied, so the style already sees a
        /// non-null Controls collection and the default icon. FindResource throws when no resource
        /// is found under the default style key typeof(Group), so constructing a Group needs that
        /// style to be reachable.
        /// </summary>
        public Group()
            : base()
        {
            // Initialize the properties and collections.
            InitializeProperties();

            // Apply the default style.
            Style = (Style)FindResource(DefaultStyleKey);
        }
        /// <summary>
        /// TitleBackground and ContentBackground each default to one AntiqueWhite brush created
        /// here, so every group that leaves them unset shares that instance; both are inherited by
        /// descendants and bind two-way by default. Title defaults to "NewGroup" and, like
        /// Controls, invalidates measure and arrange when it changes, since a different title or
        /// control set can change the group's size.
        /// </summary>
        static Group()
        {
            //まずここで上書きしておいて
            FrameworkContentElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(Group),
            new FrameworkPropertyMetadata(typeof(Group)));

            //いろいろ上書き
            TitleProperty = DependencyProperty.Register(
                "Title",
                typeof(string),
                typeof(Group),
                new FrameworkPropertyMetadata("NewGroup", FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange)
                );

            //タイトル領域の背景色
            TitleBackgroundProperty = DependencyProperty.Register(
                "TitleBackground",
                typeof(Brush),
                typeof(Group),
                new FrameworkPropertyMetadata(new SolidColorBrush(Colors.AntiqueWhite),
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

            // Registered without metadata, so its default is null and setting it schedules no
            // layout pass.
            GroupLaunchButtonProperty = DependencyProperty.Register("GroupLaunchButton", typeof(GroupLaunchButton), typeof(Group));

            //コンテンツ領域の背景色
            ContentBackgroundProperty = DependencyProperty.Register(
                "ContentBackground",
                typeof(Brush),
                typeof(Group),
                new FrameworkPropertyMetadata(new SolidColorBrush(Colors.AntiqueWhite),
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

            //管轄のコントロールコレクション
            ControlsProperty = DependencyProperty.Register("Controls",
                typeof(ControlCollection), typeof(Group),
                new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));
            //グループのアイコン
            GroupImageSourceProperty = DependencyProperty.Register("GroupImageSource",
                typeof(ImageSource), typeof(Group), new PropertyMetadata(null, null));
            //ツールチップ用
            RibbonToolTipProperty = DependencyProperty.Register("RibbonToolTip",
                   typeof(RibbonToolTip), typeof(Group),
                   new PropertyMetadata(null, null));
            //自動レイアウトか否か
            IsAutoLayoutProperty = DependencyProperty.Register("IsAutoLayout",
                 typeof(bool), typeof(Group), new PropertyMetadata(true, null));
           
        }

        #endregion

        #region Private Methods

        // Initializes the properties and collections.
        private void InitializeProperties()
        {
            // Every new group starts with the image at the relative URI in
            // RibbonConstant.ImageDefault; this goes through OnPropertyChanged, but no handler can
            // be attached yet inside the constructor.
            GroupImageSource = new BitmapImage(new Uri(RibbonConstant.ImageDefault, UriKind.Relative));

            // The collection is created per instance instead of as the metadata default, which is
            // null, so groups never share one control list. Controls has no setter, so within this
            // class this SetValue is what fills it. Because of ContentProperty, XAML children of a
            // Group land here.
            SetValue(ControlsProperty, new ControlCollection());
        }

        #endregion

        #region APIs

        /// <summary>
        /// グループのアイコンを取得、または設定しています。
        /// </summary>
        public ImageSource GroupImageSource
        {
            get { return (ImageSource)GetValue(GroupImageSourceProperty); }
            set { SetValue(GroupImageSourceProperty, value); }
        }

        /// <summary>
        /// タイトルのテキストを取得、または設定しています。
        /// </summary>
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
        /// <summary>
        /// さらなる詳細リンクボタンを取得、または設定しています。
        /// 利用可能なリンクがGroupLaunchButtonでないと
        /// タイトル部分のとこには表示されないので，ここでも設定する
        /// </summary>
        public GroupLaunchButton GroupLaunchButton
        {
            get { return (GroupLaunchButton)GetValue(GroupLaunchButtonProperty); }
            set { SetValue(GroupLaunchButtonProperty, value); }
        }

        /// <summary>
        /// Controlsコレクションを取得しています。
        /// </summary>
        public ControlCollection Controls
        {
            get { return (ControlCollection)GetValue(ControlsProperty); }
        }
        /// <summary>
        /// ツールチップを取得または設定しています。
        /// </summary>
        public RibbonToolTip RibbonToolTip
        {
            get { return (RibbonToolTip)GetValue(RibbonToolTipProperty); }
            set { SetValue(RibbonToolTipProperty, value); }
        }
        /// <summary>
        /// コンテンツ領域の背景色を取得、または設定しています。
        /// </summary>
        public Brush ContentBackground
        {
            get { return (Brush)GetValue(ContentBackgroundProperty); }
            set { SetValue(ContentBackgroundProperty, value); }
        }
        /// <summary>
        /// タイトル領域の背景色を取得、または設定しています。
        /// </summary>
        public Brush TitleBackground
        {
            get { return (Brush)GetValue(TitleBackgroundProperty); }
            set { SetValue(TitleBackgroundProperty, value); }
        }
        /// <summary>
        /// IsAutoLayoutを取得、または、設定します。
        /// </summary>
        public bool IsAutoLayout
        {
            get { return (bool)GetValue(IsAutoLayoutProperty); }
            set { SetValue(IsAutoLayoutProperty, value);}
        }

        #endregion

        #region Overrides

        // One of the BaseModel dependency properties.
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // DependencyProperty.ToString returns the registered name, so each case must match the
            // name passed to Register; renaming one side only would stop that event. Names not
            // listed, such as Controls or base-class properties, raise nothing here.
            switch (e.Property.ToString())
            {
                case "TitleBackground":
                    if (TitleBackgroundChangedEvent != null)
                    {
                        TitleBackgroundChangedEvent(this, e);
                    }
                    break;
                case "ContentBackground":
                    if (ContentBackgroundChangedEvent != null)
                    {
                        ContentBackgroundChangedEvent(this, e);
                    }
                    break;
                case "Title":
                    if (TitleChangedEvent != null)
                    {
                        TitleChangedEvent(this, e);
                    }
                    break;
                case "RibbonToolTip":
                    if (RibbonToolTipChangedEvent != null)
                    {
                        RibbonToolTipChangedEvent(this, e);
                    }
                    break;
                case "GroupImageSource":
                    if (GroupImageSourceChangedEvent != null)
                    {
                        GroupImageSourceChangedEvent(this, e);
                    }
                    break;
                case "IsAutoLayout":
                    if (IsAutoLayoutChangedEvent != null)
                    {
                        IsAutoLayoutChangedEvent(this, e);
                    }
                    break;
                case "GroupLaunchButton":
                    if (GroupLaunchButtonChangedEvent != null)
                    {
                        GroupLaunchButtonChangedEvent(this, e);
                    }
                    break;
            }

            // Called after the event, so handlers of the group's own events run before the base
            // class processes the change.
            base.OnPropertyChanged(e);
        }

        #endregion
    }



}
