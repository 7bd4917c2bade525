/*
 * Defines a ribbon tab as a model element holding a header, a selection flag and its collection of
 * groups, each registered as a dependency property in the static constructor. The constructor
 * gives each tab its own group collection and applies the style found under the key typeof(Tab).
 * OnPropertyChanged turns header and selection changes into HeaderChangedEvent and
 * IsSelectedChangedEvent.
 */
using System.Windows;
using System.Windows.Markup;

namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
    /// <summary>
    /// タブの定義を行っています。
    /// </summary>
    [ContentProperty("Groups")]//XMLにタグを追加したときの既定のプロパティ
    public class Tab : BaseModel
    {
        #region Dependency Properties

        public static readonly DependencyProperty HeaderProperty;
        public static readonly DependencyProperty IsSelectedProperty;
        public static readonly DependencyProperty GroupsProperty;

        #endregion

        #region Events

        public event DependencyPropertyChangedEventHandler HeaderChangedEvent;
        public event DependencyPropertyChangedEventHandler IsSelectedChangedEvent;

        #endregion

        #region Constructors

        /// <summary>
        /// 初期化しています。
        /// </summary>
        public Tab()
            : base()
        {
            // Initialize the properties and collections.
            InitializeProperties();
        }

        /// <summary>
        /// Header defaults to "NewTab" and IsSelected to false; neither property is flagged to
        /// affect layout.
        /// </summary>
        static Tab()
        {
            //ここで上書きしておいて
            FrameworkContentElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(Tab),
            new FrameworkPropertyMetadata(typeof(Tab)));

            //ヘッダのデフォルトを指定しておく
            HeaderProperty = DependencyProperty.Register(
                "Header",
                typeof(string),
                typeof(Tab),
                new PropertyMetadata("NewTab", null));

            //選択されたか否かのフラグ
            IsSelectedProperty = DependencyProperty.Register(
                "IsSelected",
                typeof(bool),
                typeof(Tab),
                new PropertyMetadata(false, null));

            //管轄のグループコレクション
            GroupsProperty = DependencyProperty.Register(
                "Groups",
                typeof(GroupCollection),
                typeof(Tab),
                new PropertyMetadata(null, null));
        }

        #endregion

        #region Private Methods

        //プロパティの初期化
        private void InitializeProperties()
        {
            // Groups is created per tab rather than as a shared metadata default, which is null;
            // as the ContentProperty it receives groups written inside a Tab element in XAML. It
            // is filled before the style is applied, and FindResource throws when no resource
            // exists under the key typeof(Tab).
            SetValue(GroupsProperty, new GroupCollection());
            Style = (Style)FindResource(DefaultStyleKey);
        }

        #endregion

        #region APIs

        /// <summary>
        ///タブのヘッダーを取得、または設定しています。
        /// </summary>
        public string Header
        {
            get { return ((string)GetValue(HeaderProperty)); }
            set { SetValue(HeaderProperty, value); }
        }

        /// <summary>
        ///タブが選択されているか否かを取得、または設定しています。
        /// </summary>
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        /// <summary>
        ///Groupsコレクションを取得しています。
        /// </summary>
        public GroupCollection Groups
        {
            get { return (GroupCollection)GetValue(GroupsProperty); }
        }
        #endregion

        #region Overrides

        // One of the BaseModel dependency properties.
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // Matches by the name that DependencyProperty.ToString returns; Groups and base-class
            // properties raise no event here, and the base call follows the events.
            switch (e.Property.ToString())
            {
                //ラベルの内容変更のイベント
                case "Header":
                    if (HeaderChangedEvent != null)
                    {
                        HeaderChangedEvent(this, e);
                    }
                    break;
                //選択状態変更のイベント
                case "IsSelected":
                    if (IsSelectedChangedEvent != null)
                    {
                        IsSelectedChangedEvent(this, e);
                    }
                    break;
            }
            base.OnPropertyChanged(e);
        }

        #endregion
    }
}
