/*
 * Drives the title strip of a group. After its template is applied, it keeps the template's title
 * TextBlock and launch button. It reports mouse-over changes through the title text's binding. It
 * hands mouse enter, mouse leave and launch-button clicks to
 * RibbonCommonConstant.ProcessMouseEnter, with or without the cloned tooltip. Both template fields
 * stay null until OnApplyTemplate has run, so nothing but the tooltip handling takes effect before
 * that.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;

namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
    /// <summary>
    /// グループのタイトル部分（タイトルと起動ボタン）の動作を定義しています。
    /// </summary>
    [TemplatePart(Name = "PART_LaunchButton", Type = typeof(Button))]
    internal class GroupTitleView : Control
    {
        #region Variables

        private TextBlock titleText;
        private Button launchButton;
        public static readonly DependencyProperty RibbonToolTipCloneProperty;

        #endregion

        #region Constructors

        public GroupTitleView()
            : base()
        { }

        static GroupTitleView()
        {
            // Defaults to null, and OnMouseEnter passes its value on, so a title without a clone
            // hands over null just as OnMouseLeave does.
            RibbonToolTipCloneProperty = DependencyProperty.Register("RibbonToolTipClone", typeof(RibbonToolTip),
                typeof(GroupTitleView), new PropertyMetadata(null, null));

            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(GroupTitleView), new FrameworkPropertyMetadata(typeof(GroupTitleView)));
        }

        #endregion
        public RibbonToolTip RibbonToolTipClone
        {
            get { return GetValue(RibbonToolTipCloneProperty) as RibbonToolTip; }
            set { SetValue(RibbonToolTipCloneProperty, value); }
        }
        /// <summary>
        /// 現在のパーツにApply TemplateテンプレートをApply します。
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            //ここで指定しているデフォルトスタイルでのパーツの名前とぶつかる名前を使うと
            //バグが出る

            titleText = GetTemplateChild("TitleText") as TextBlock;
            //unhook the previous template's button, so that a new template's button is the one handled, once
            if (launchButton != null)
            {
                launchButton.Click -= new RoutedEventHandler(OnLaunchButtonClick);
            }
            // The fields are replaced on every template application; if a template lacks a part,
            // its field becomes null and the mouse-over and click handling below skip it.
            launchButton = GetTemplateChild("PART_LaunchButton") as Button;
            if (launchButton != null)
            {
                launchButton.Click += new RoutedEventHandler(OnLaunchButtonClick);
            }
        }

        /// <summary>
        ///  プロパティが変更された時に発生します。
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.Property == IsMouseOverProperty)
            {
                ChangeIsMouseOver();
            }
        }

        #region ToolTip

        /// <summary>
        /// ツールチップを表示させるための制御です。
        /// </summary>
        protected override void OnMouseEnter(MouseEventArgs e)
        {

            RibbonCommonConstant.ProcessMouseEnter(e, this, RibbonToolTipClone);
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
     
            // Uses the same entry point as OnMouseEnter but passes null in place of the tooltip
            // clone.
            RibbonCommonConstant.ProcessMouseEnter(e, this, null);
            base.OnMouseLeave(e);
        }

        #endregion

        private void ChangeIsMouseOver()
        {
            if (titleText != null)
            {
                // The binding expression is null when the title's Text is not bound, and it is
                // passed on as it is.
                BindingExpression be = titleText.GetBindingExpression(TextBlock.TextProperty);
                RibbonConstant.SetIsMouseOver(be, IsMouseOver);
            }
        }

        private void OnLaunchButtonClick(object sender, RoutedEventArgs args)
        {
            // Builds a left-button press so the click goes through the same mouse path as the
            // other handlers. Its timestamp is DateTime.Now.Ticks cast to int. RoutedEvent is set
            // to MouseDownEvent because a newly built args object carries no routed event.
            MouseButtonEventArgs e
                = new MouseButtonEventArgs(Mouse.PrimaryDevice, (int)DateTime.Now.Ticks, MouseButton.Left);
            if (launchButton != null)
            {
                e.RoutedEvent = Mouse.MouseDownEvent;
                RibbonCommonConstant.ProcessMouseEnter(e, launchButton, null);
            }
        }
    }
}
