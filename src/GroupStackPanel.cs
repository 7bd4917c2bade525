using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections;
using System.Windows.Media;

namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
    /// <summary>
    /// Lays groups out left to right and picks a size state for each one from the arranged width.
    /// </summary>
    internal class GroupStackPanel : StackPanel
    {
        #region Constructors

        static GroupStackPanel()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
            typeof(GroupStackPanel), new FrameworkPropertyMetadata(typeof(GroupStackPanel)));
        }

        #endregion

        #region Variables

        private double largeWidth = RibbonConstant.DefaultGroupLargeWidth;
        private double mediumWidth = RibbonConstant.DefaultGroupMediumWidth;
        private double smallWidth = RibbonConstant.DefaultGroupSmallWidth;
        private double collapsedWidth = RibbonConstant.CollapsedGroupWidth;
        private ArrayList ResizeMatrixArray = new ArrayList();

        #endregion

        #region Initialize

        /// <summary>
        /// 構築しています。
        /// </summary>
        public GroupStackPanel()
        {
            // The routed size event raised by children is handled on this panel.
            ChildSizeChanged += new RoutedEventHandler(OnChildSizeChanged);
        }
        ~GroupStackPanel()
        {
            ChildSizeChanged -= new RoutedEventHandler(OnChildSizeChanged);
        }

        #endregion

        #region For Resizing

        /// <summary>
        /// 子コントロールのサイズが変更されたとき発行するイベントです。
        /// </summary>
        protected event RoutedEventHandler ChildSizeChanged
        {
            add { AddHandler(RibbonCommonConstant.SizeChangedEvent, value); }
            remove { RemoveHandler(RibbonCommonConstant.SizeChangedEvent, value); }
        }

        /// <summary>
        /// 子コントロールのサイズが変更されたとき実行するメソッドです。
        /// </summary>
        protected void OnChildSizeChanged(object sender, RoutedEventArgs args)
        {
            // For a routed event, the sender is the element the handler is attached on, which is
            // this panel. The cast throws for any other type, so the check only catches null.
            GroupStackPanel panel = (GroupStackPanel)sender;

            if (panel == null)
            {
                return;
            }
            //Rearrange子コントロールの位置を再配置する。
            panel.InvalidateArrange();
        }

        #endregion

        /// <summary>
        /// コントロールサイズの要求と登録しています。
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {

            UIElementCollection children = InternalChildren;
            int cnt = children.Count;

            double finalWidth = 0;
            for (int i = 0; i < cnt; i++)
            {
                FrameworkElement hContent = (FrameworkElement)children[i];
                // An infinite size lets each child report its natural size.
                hContent.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));


                // A child without a visual child ends measurement here. The offered size is
                // returned unchanged and later children go unmeasured.
                if (VisualTreeHelper.GetChildrenCount(hContent) <= 0)
                {
                    return availableSize;
                }

                DependencyObject child = VisualTreeHelper.GetChild(hContent, 0);
                Type childType = child.GetType();

                // Only the exact type GroupView counts, since GetType skips subclasses, and only
                // the first visual child is examined.
                if (childType == typeof(GroupView))
                {
                    GroupView groupView = (GroupView)child;

                    // The minimum is every group collapsed plus one margin each. For example,
                    // collapsed widths 40 and 60 with margin 4 give 108.
                    finalWidth += groupView.CollapsedWidth + RibbonConstant.GroupMargin;
                }
            }

            if (availableSize.Width == Double.PositiveInfinity)
            {
                availableSize.Width = Math.Max(RibbonConstant.MinGroupWidth, finalWidth);
            }
            else
            {
                // Takes all of the offered width, but never less than the collapsed total.
                availableSize.Width = Math.Max(availableSize.Width, finalWidth);
            }


            if (availableSize.Height == Double.PositiveInfinity)
            {
                availableSize.Height = RibbonConstant.GroupHeight;
            }

            return availableSize;
        }

        /// <summary>
        /// 子コントロールの位置を再配置しています。
        /// </summary>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            UIElementCollection children = InternalChildren;
            int cnt = children.Count;

            // Fills ResizeMatrixArray with one state per child, indexed like InternalChildren. It
            // must run before the loop reads ResizeMatrixArray[i].
            CalculateArrangeMatrix(arrangeBounds);

            double offset = 0;
            for (int i = 0; i < cnt; i++)
            {
                FrameworkElement hContent = (FrameworkElement)children[i];
                if (VisualTreeHelper.GetChildrenCount(hContent) <= 0)
                {
                    return arrangeBounds;
                }

                DependencyObject child = VisualTreeHelper.GetChild(hContent, 0);
                Type childType = child.GetType();

                if (childType == typeof(GroupView))
                {
                    GroupView groupView = (GroupView)child;

                    //サイズ状態を変更
                    groupView.ChangeResizeState((GroupSizeState)ResizeMatrixArray[i]);

                    // Read after ChangeResizeState, so the width matches the new state.
                    double width = groupView.CurrentWidth;

                    groupView.Arrange(new Rect(offset, 0, width, arrangeBounds.Height));
                    // One margin follows each group, matching the totals in
                    // InitializeTotalGroupWidth.
                    offset += width + RibbonConstant.GroupMargin;
                }
            }
            return arrangeBounds;
        }

        private void CalculateArrangeMatrix(Size arrangeBounds)
        {
            UIElementCollection children = this.InternalChildren;

            int childrenCount = children.Count;
            // With no children the array keeps its old entries, but ArrangeOverride then reads
            // none of them.
            if (childrenCount <= 0) return;

            // Totals are recomputed every pass and must be current before the threshold
            // comparisons below.
            InitializeTotalGroupWidth();

            ResizeMatrixArray.Clear();

            // At or below the all-collapsed total every group collapses. At or above the all-large
            // total every group is large.
            if (arrangeBounds.Width <= collapsedWidth)
            {
                for (int i = 0; i < childrenCount; i++)
                {
                    ResizeMatrixArray.Add(GroupSizeState.Collapsed);
                }

                return;
            }
            else if (arrangeBounds.Width >= largeWidth)
            {
                for (int i = 0; i < childrenCount; i++)
                {
                    ResizeMatrixArray.Add(GroupSizeState.Large);
                }
                return;
            }

            // Otherwise every group starts one tier below the target, then groups are upgraded
            // from the first child on.
            if (arrangeBounds.Width < smallWidth)
            {
                SelectBiggerGroup(GroupSizeState.Small, arrangeBounds);
            }
            else if (arrangeBounds.Width < mediumWidth)
            {
                SelectBiggerGroup(GroupSizeState.Medium, arrangeBounds);
            }

            else
            {
                SelectBiggerGroup(GroupSizeState.Large, arrangeBounds);
            }
        }

        /// <summary>
        /// Upgrades a leading run of children one tier, in child order, while the running total
        /// fits. Example: with width 500, an all-medium total of 420 and large-minus-medium gaps of
        /// 50 and 40, the first group becomes Large at 470. The second would reach 510, so it stays
        /// Medium and the loop stops.
        /// </summary>
        private void SelectBiggerGroup(GroupSizeState state, Size arrangeBounds)
        {
            UIElementCollection children = InternalChildren;

            int limit = children.Count;

            double currentWidth = 0;
            GroupView groupView;

            FrameworkElement hContent;
            DependencyObject child;

            switch (state)
            {
                case GroupSizeState.Large:
                    InitializeBaseState(limit, GroupSizeState.Medium, mediumWidth, ref currentWidth);
                    break;
                case GroupSizeState.Medium:
                    InitializeBaseState(limit, GroupSizeState.Small, smallWidth, ref currentWidth);
                    break;
                default:
                    InitializeBaseState(limit, GroupSizeState.Collapsed, collapsedWidth, ref currentWidth);
                    break;
            }


            // Unlike the other passes, there is no child-count or type check here. Every child
            // must have a GroupView as its first visual child.
            for (int i = 0; i < limit; i++)
            {

                hContent = (FrameworkElement)children[i];
                child = VisualTreeHelper.GetChild(hContent, 0);


                groupView = (GroupView)child;


                switch (state)
                {
                    case GroupSizeState.Large:
                        // Margins cancel out, because both tiers count one margin per group.
                        currentWidth += (groupView.LargeWidth) - (groupView.MediumWidth);
                        break;
                    case GroupSizeState.Medium:
                        currentWidth += (groupView.MediumWidth) - (groupView.SmallWidth);
                        break;
                    default:
                        currentWidth += (groupView.SmallWidth) - (groupView.CollapsedWidth);
                        break;
                }


                if (currentWidth <= arrangeBounds.Width)
                {
                    ResizeMatrixArray[i] = state;
                }

                // Also stops on an exact fit. A child that overshoots stays at the base state and
                // no later child is tried.
                if (currentWidth >= arrangeBounds.Width)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Appends entries, so the array must be cleared first. currentWidth starts at the
        /// all-base-state total, margins included.
        /// </summary>
        private void InitializeBaseState(int count, GroupSizeState state, double baseWidth, ref double currentWidth)
        {
            for (int i = 0; i < count; i++)
            {
                ResizeMatrixArray.Add(state);
            }

            currentWidth = baseWidth;

        }


        private void InitializeTotalGroupWidth()
        {
            UIElementCollection children = InternalChildren;
            int count = children.Count;
            largeWidth = 0;
            mediumWidth = 0;
            smallWidth = 0;
            collapsedWidth = 0;

            for (int i = 0; i < count; i++)
            {
                FrameworkElement hContent = (FrameworkElement)children[i];
                if (VisualTreeHelper.GetChildrenCount(hContent) <= 0)
                {
                    // Stops summing at a child without a visual child, leaving totals for the
                    // earlier children only.
                    return;
                }

                DependencyObject child = VisualTreeHelper.GetChild(hContent, 0);
                Type childType = child.GetType();

                if (childType == typeof(GroupView))
                {
                    GroupView groupView = (GroupView)child;

                    // Example: large widths 100 and 80 with margin 5 give 190.
                    largeWidth += groupView.LargeWidth + RibbonConstant.GroupMargin;
                    mediumWidth += groupView.MediumWidth + RibbonConstant.GroupMargin;
                    smallWidth += groupView.SmallWidth + RibbonConstant.GroupMargin;
                    collapsedWidth += groupView.CollapsedWidth + RibbonConstant.GroupMargin;
                }
            }
        }
    }
}
