/*
 * Lays out one group in one of four size states. Large, Medium and Small show the content inside
 * the main group panel, while Collapsed moves it into a popup panel and shows a toggle button
 * instead. ChangeResizeState is the entry point: it adjusts the requested state by IsAutoLayout
 * and IsCollapsedEnabled, stores it in CurrentState, moves the content panel, and records the
 * matching width in CurrentWidth. MeasureOverride then sizes the control to the fixed group height
 * and the width of the current state. OnApplyTemplate must run first, since the panels it looks up
 * are what the content moves between.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
    /// <summary>
    /// GroupView部品の動作を定義しています。
    /// </summary>
    internal class GroupView : Control
    {
        #region Variables

        private Border groupBorder;
        private StackPanel groupPanel;
        private StackPanel popupPanel;
        private Grid contentPanel;
        private ToggleButton collapsedGroupButton;

        /// <summary>
        /// Each state's width starts from a RibbonConstant default; the setters ignore 0 but accept
        /// any other value.
        /// </summary>
        private double largeWidth = RibbonConstant.DefaultGroupLargeWidth;
        private double mediumWidth = RibbonConstant.DefaultGroupMediumWidth;
        private double smallWidth = RibbonConstant.DefaultGroupSmallWidth;
        private double collapsedWidth = RibbonConstant.CollapsedGroupWidth;

        /// <summary>
        /// Tracks which layout the template currently has, using only Large (content in groupPanel)
        /// or Collapsed (content in popupPanel); Medium and Small share the Large layout.
        /// UpdateStateLayout uses it to skip repeat moves so contentPanel is never added to a panel
        /// it is already in.
        /// </summary>
        private GroupSizeState stateUsing;

        #endregion

        public static readonly DependencyProperty CurrentStateProperty;

        public static readonly DependencyProperty IsAutoLayoutProperty;

        /// <summary>
        /// Updated only by ChangeResizeState, so until the first call it holds the Large width even
        /// though CurrentState defaults to Collapsed.
        /// </summary>
        private double currentWidth = RibbonConstant.DefaultGroupLargeWidth;//取り合えずLargeで

        private bool isCollapsedEnabled = true;

        #region Constructors

        static GroupView()
        {
            CurrentStateProperty = DependencyProperty.Register(
                "CurrentState",
                typeof(GroupSizeState),
                typeof(GroupView),
                new FrameworkPropertyMetadata(GroupSizeState.Collapsed, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

            IsAutoLayoutProperty = DependencyProperty.Register(
                "IsAutoLayout",
                typeof(bool),
                typeof(GroupView),
                new PropertyMetadata(true, null));
            //上書き
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(GroupView),
                new FrameworkPropertyMetadata(typeof(GroupView)));
        }

        #endregion

        #region Protected/Internal Properties

        /// <summary>
        /// 自動レイアウトするか否かを取得、または設定しています。
        /// </summary>
        public bool IsAutoLayout
        {
            get { return (bool)GetValue(IsAutoLayoutProperty); }
            set { SetValue(IsAutoLayoutProperty, value); }
        }

        /// <summary>
        /// CurrentStateプロパティを取得しています。
        /// </summary>
        public GroupSizeState CurrentState
        {
            get { return (GroupSizeState)GetValue(CurrentStateProperty); }
        }

        /// <summary>
        /// 大きい状態時の横の幅を取得、または設定しています。
        /// </summary>
        public double LargeWidth
        {
            get { return largeWidth; }
            set { if (value != 0d) largeWidth = value; }
        }
        /// <summary>
        /// 中サイズ時の横の幅を取得、または設定しています。
        /// </summary>
        public double MediumWidth
        {
            get { return mediumWidth; }
            set { if (value != 0d) mediumWidth = value; }
        }
        /// <summary>
        /// 小サイズ時の横の幅を取得、または設定しています。
        /// </summary>
        public double SmallWidth
        {
            get { return smallWidth; }
            set { if (value != 0d) smallWidth = value; }
        }
        /// <summary>
        /// 折りたたみ時の横の幅を取得、または設定しています。
        /// </summary>
        public double CollapsedWidth
        {
            get { return collapsedWidth; }
            set { if (value != 0d) collapsedWidth = value; }
        }

        /// <summary>
        /// 折りたたみの可否を取得、または設定しています。
        /// </summary>
        public bool IsCollapsedEnabled
        {
            get { return isCollapsedEnabled; }
            set { isCollapsedEnabled = value; }
        }

        /// <summary>
        /// 現在の幅を取得します。
        /// </summary>
        public double CurrentWidth
        {
            get { return currentWidth; }
        }


        #endregion

        #region Protected/Internal Methods

        /// <summary>
        /// 引数で指定した状態に表示されるように設定しています。
        /// </summary>
        /// <param name="state">小さくなった時の状態</param>
        public void ChangeResizeState(GroupSizeState state)
        {
            // Worked cases: with IsAutoLayout false, Medium or Small become Collapsed and only
            // Large stays; if collapsing is also disabled, that Collapsed then becomes Large. With
            // IsAutoLayout true and collapsing disabled, Collapsed becomes Small and other states
            // pass unchanged.
            if (!IsAutoLayout)
            {
                if (state != GroupSizeState.Large)
                {
                    state = GroupSizeState.Collapsed;
                }
            }

            if (!IsCollapsedEnabled)
            {
                if (state == GroupSizeState.Collapsed)
                {
                    if (!IsAutoLayout)
                    {
                        state = GroupSizeState.Large;
                    }
                    else
                    {
                        state = GroupSizeState.Small;
                    }
                }
            }

            // Set before UpdateStateLayout because that method reads CurrentState; when the value
            // changes, AffectsMeasure triggers a new measure, which picks the width again through
            // SelectWidth.
            SetValue(CurrentStateProperty, state);

            UpdateStateLayout();

            SelectWidth(state, ref currentWidth);
        }
      
        /// <summary>
        /// テンプレートから各パーツを取得しています。
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Missing parts leave their fields null, which UpdateStateLayout's null checks skip.
            // stateUsing is reset to Large below whatever CurrentState is, so a freshly applied
            // template is treated as having the content in groupPanel.
            groupPanel = this.GetTemplateChild("GroupPanel") as StackPanel;
            popupPanel = this.GetTemplateChild("PopupPanel") as StackPanel;
            contentPanel = this.GetTemplateChild("ContentPanel") as Grid;
            collapsedGroupButton = this.GetTemplateChild("CollapsedGroupButton") as ToggleButton;
            groupBorder = this.GetTemplateChild("MainBorder") as Border;

            //とりあえず初期化
            stateUsing = GroupSizeState.Large;
        }

        #region Size Methods

        /// <summary>
        /// コントロールが子コントロールのサイズを決定する
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {

            // The offered size is overridden. Height is always RibbonConstant.GroupHeight and
            // width is whatever SelectWidth picks for CurrentState; for example, Small gives
            // SmallWidth whatever the parent offered. A local copy is passed by ref, so the
            // currentWidth field is untouched here.
            availableSize.Height = RibbonConstant.GroupHeight;
            double width = availableSize.Width;
            SelectWidth(CurrentState, ref width);
            availableSize.Width = width;

            return base.MeasureOverride(availableSize);
        }

        #endregion

        #endregion

        #region Private Methods

        //状態によって，幅を選択する．
        private void SelectWidth(GroupSizeState state, ref double currentWidth)
        {
            // Any state other than Large, Medium and Small, Collapsed included, yields
            // CollapsedWidth.
            switch (state)
            {
                case GroupSizeState.Large:
                    currentWidth = LargeWidth;
                    break;
                case GroupSizeState.Medium:
                    currentWidth = MediumWidth;
                    break;
                case GroupSizeState.Small:
                    currentWidth = SmallWidth;
                    break;
                default:
                    currentWidth = CollapsedWidth;
                    break;
            }
        }


        private void UpdateStateLayout()
        {
            #region 折りたたまれた時の状態の制御

            if (CurrentState == GroupSizeState.Collapsed)
            {
                if (stateUsing == GroupSizeState.Collapsed)
                {
                    return;
                }

                if (groupPanel != null)
                {
                    // contentPanel leaves groupPanel before joining popupPanel, since WPF rejects
                    // adding an element that is still the child of another panel.
                    groupPanel.Children.Remove(contentPanel);
                }
                if (collapsedGroupButton != null)
                {
                    collapsedGroupButton.Visibility = Visibility.Visible;
                }
                if (popupPanel != null)
                {
                    popupPanel.Children.Add(contentPanel);
                }

                stateUsing = GroupSizeState.Collapsed;
            }
            #endregion

            #region 通常サイズの時の状態の制御
            else
            {
                if (stateUsing == GroupSizeState.Large)
                {
                    return;
                }
                if (popupPanel != null)
                {
                    // Clear empties the popup panel entirely, not only of contentPanel; the
                    // content then goes back at index 0 of groupPanel, ahead of any other
                    // children.
                    popupPanel.Children.Clear();
                }
                if (collapsedGroupButton != null)
                {
                    collapsedGroupButton.Visibility = Visibility.Collapsed;
                }
                if (groupPanel != null)
                {
                    groupPanel.Children.Insert(0, contentPanel);
                }

                stateUsing = GroupSizeState.Large;
            }
            #endregion
        }

        #endregion
    }
}
