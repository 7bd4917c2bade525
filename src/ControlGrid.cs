/*
 * Lays out ribbon controls in a three-row grid and works out the widths a ribbon group needs at
 * each size. When a size-change routed event reaches the grid after its visual children have
 * changed, ChangeLayoutStyle rebuilds the layouts. In automatic mode it splits the children into
 * subgroups and precomputes column widths and per-control positions for the large, medium and
 * small layouts. In manual mode it builds one layout from each control's own chosen state. The
 * resulting widths are pushed to a GroupView a fixed number of levels up, and at arrange time the
 * current state picks one stored layout, resizes the columns and places each child.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
    internal class ControlGrid : Grid
    {
        /// <summary>
        /// Number of rows in the grid. A control spanning all three is full height, and a run of
        /// non-separator controls is closed into a subgroup after this many.
        /// </summary>
        private const int FullRowSpan = 3;
        private const int NormalRowSpan = 1;

        /// <summary>
        /// Indices into columnWidthArray and controlPositionArray, one per stored layout.
        /// MannualIndex holds the layout built by AdjustGrid when IsAutoLayout is false.
        /// </summary>
        private const int LargeIndex = 0;
        private const int MediumIndex = 1;
        private const int SmallIndex = 2;
        private const int MannualIndex = 3;
        /// <summary>
        /// Must equal the number of index constants above, because the constructor creates one pair
        /// of lists per index.
        /// </summary>
        private const int TotalLayoutTypes = 4;

        /// <summary>
        /// ChangeLayoutStyle looks at the ancestor exactly this many parents up, not at the nearest
        /// GroupView within that distance.
        /// </summary>
        private const int MaxUpSearchLayers = 9;

        static ControlGrid()
        {
            // force default style key.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ControlGrid), new FrameworkPropertyMetadata(typeof(ControlGrid)));
        }

        /// <summary>
        /// Defaults to true. A change invalidates measure and arrange and, through
        /// OnIsAutoLayoutChange, raises the size-changed event so the layout is rebuilt in the
        /// other mode.
        /// </summary>
        public static readonly DependencyProperty IsAutoLayoutProperty =
                                                        DependencyProperty.Register(
                                                        "IsAutoLayout",
                                                        typeof(bool),
                                                        typeof(ControlGrid),
                                                        new FrameworkPropertyMetadata(
                                                            true,
                                                            FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                            FrameworkPropertyMetadataOptions.AffectsArrange, OnIsAutoLayoutChange));

        /// <summary>
        /// These registered width properties are separate from the LargeWidth, MediumWidth,
        /// SmallWidth and CollapsedWidth CLR properties below, which return fields filled by the
        /// layout pass.
        /// </summary>
        public static readonly DependencyProperty LargeWidthProperty =
                                                        DependencyProperty.Register(
                                                        "LargeWidth",
                                                        typeof(double),
                                                        typeof(ControlGrid),
                                                        new PropertyMetadata(
                                                            0.0));

        public static readonly DependencyProperty MediumWidthProperty =
                                                        DependencyProperty.Register(
                                                        "MediumWidth",
                                                        typeof(double),
                                                        typeof(ControlGrid),
                                                        new PropertyMetadata(
                                                            0.0));

        public static readonly DependencyProperty SmallWidthProperty =
                                                        DependencyProperty.Register(
                                                        "SmallWidth",
                                                        typeof(double),
                                                        typeof(ControlGrid),
                                                        new PropertyMetadata(
                                                            0.0));

        public static readonly DependencyProperty CollapsedWidthProperty =
                                                        DependencyProperty.Register(
                                                        "CollapsedWidth",
                                                        typeof(double),
                                                        typeof(ControlGrid),
                                                        new PropertyMetadata(
                                                            0.0));

        /// <summary>
        /// Selects which stored layout ArrangeOverride uses. Changing it only re-arranges; the
        /// positions come from the last ChangeLayoutStyle run.
        /// </summary>
        public static readonly DependencyProperty CurrentStateProperty =
                                                        DependencyProperty.Register(
                                                        "CurrentState",
                                                        typeof(GroupSizeState),
                                                        typeof(ControlGrid),
                                                        new FrameworkPropertyMetadata(
                                                            GroupSizeState.Large,
                                                            FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                            FrameworkPropertyMetadataOptions.AffectsArrange));

        public GroupSizeState CurrentState
        {
            get { return (GroupSizeState)GetValue(CurrentStateProperty); }
            set { SetValue(CurrentStateProperty, value); }
        }

        public bool IsAutoLayout
        {
            get { return (bool)GetValue(IsAutoLayoutProperty); }
            set { SetValue(IsAutoLayoutProperty, value); }
        }

        /// <summary>
        /// Raises the event on the grid itself, so OnChildSizeChanged runs ChangeLayoutStyle and
        /// rebuilds the positions for the new mode.
        /// </summary>
        protected static void OnIsAutoLayoutChange(DependencyObject element,
                                            DependencyPropertyChangedEventArgs e)
        {
            ControlGrid grid = element as ControlGrid;
            if (grid == null)
            {
                return;
            }
            grid.RaiseEvent(new RoutedEventArgs(RibbonCommonConstant.SizeChangedEvent));
        }

        /// <summary>
        /// Width the group needs in the large state, including borders and padding. It holds the
        /// default until the first layout pass.
        /// </summary>
        public double LargeWidth
        {
            get { return largeWidth; }
        }

        public double MediumWidth
        {
            get { return mediumWidth; }
        }

        public double SmallWidth
        {
            get { return smallWidth; }
        }

        /// <summary>
        /// After an automatic layout pass this never exceeds SmallWidth, because CalculateGroupInfo
        /// caps it.
        /// </summary>
        public double CollapsedWidth
        {
            get { return collapsedWidth; }
        }

        #region Field

        private double largeWidth = RibbonConstant.DefaultGroupLargeWidth;
        private double mediumWidth = RibbonConstant.DefaultGroupMediumWidth;
        private double smallWidth = RibbonConstant.DefaultGroupSmallWidth;
        private double collapsedWidth = RibbonConstant.CollapsedGroupWidth;

        /// <summary>
        /// Number of subgroups from the last IsolateSubGroups run. CalculateGroupInfo refreshes it
        /// before use.
        /// </summary>
        private int subGroupsCount = 0;

        /// <summary>
        /// Kept in child order: subgroup k covers the next ElementCount children after those of the
        /// earlier subgroups.
        /// </summary>
        private List<SubGroup> subGroups = new List<SubGroup>();
        /// <summary>
        /// One list of column widths per layout type, indexed by the index constants.
        /// RearrangeColumns copies the selected list into ColumnDefinitions.
        /// </summary>
        private List<Double>[] columnWidthArray = new List<Double>[TotalLayoutTypes];
        /// <summary>
        /// One ControlPosition per child, in child order, for each layout type. ArrangeOverride
        /// reads entry i for child i.
        /// </summary>
        private List<ControlPosition>[] controlPositionArray = new List<ControlPosition>[TotalLayoutTypes];

        /// <summary>
        /// Set by SelectLayoutIndex at the start of each arrange.
        /// </summary>
        private int currentLayoutIndex = 0;

        /// <summary>
        /// Stays false until the first visual child change, so size events raised before that do
        /// not start a layout pass.
        /// </summary>
        private bool IsVisualTreeBuilded = false;
        #endregion

        #region Constructor
        public ControlGrid()
        {
            // Each layout slot needs its own lists before any layout method clears them or appends
            // to them.
            for (int i = 0; i < TotalLayoutTypes; i++)
            {
                columnWidthArray[i] = new List<Double>();
                controlPositionArray[i] = new List<ControlPosition>();
            }
            // Every size-changed routed event that reaches this grid, whether raised here or by a
            // child, reruns ChangeLayoutStyle.
            this.ChildSizeChanged += new RoutedEventHandler(OnChildSizeChanged);

            // Three fixed-height rows. Controls are placed on them by row index and span, and
            // ArrangeOverride derives each y position from the same one-third height.
            for (int i = 0; i < FullRowSpan; i++)
            {
                RowDefinition rowDefinition = new RowDefinition();
                rowDefinition.Height = new GridLength(RibbonConstant.ControlOneThirdHeight);
                this.RowDefinitions.Add(rowDefinition);
            }
        }

        ~ControlGrid()
        {
            this.ChildSizeChanged -= new RoutedEventHandler(OnChildSizeChanged);
        }
        #endregion

        #region public method
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }

        /// <summary>
        /// Does not call the base Grid arrangement. Each child is placed directly at the XPos and
        /// row offset stored for the current layout, and the grid reports the full bounds it was
        /// given.
        /// </summary>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            SelectLayoutIndex();

            UIElementCollection children = this.InternalChildren;
            int count = children.Count;

            if (count <= 0)
            {
                return arrangeBounds;
            }

            // Positions are indexed by child. If the stored layout was built for a different
            // number of children, nothing is arranged until a later layout pass makes the counts
            // match.
            if (controlPositionArray[currentLayoutIndex].Count != count)
            {
                return arrangeBounds;
            }

            // Columns must match the chosen layout before FillCell assigns column indices to the
            // children.
            RearrangeColumns();

            for (int i = 0; i < count; i++)
            {
                var uiElement = (FrameworkElement)children[i];
                var uiElementType = uiElement.GetType().GetInterface("IRibbonControl");
                Debug.Assert(uiElementType != null && uiElementType == typeof(IRibbonControl));

                IRibbonControl control = uiElement as IRibbonControl;
                // Sets the control's AutoState before it is arranged, so it takes the size its
                // stored width and span were computed for.
                SetControlState(i, control);

                // Keeps the Grid attached properties in step with the explicit Rect below.
                FillCell(uiElement, controlPositionArray[currentLayoutIndex][i].RowIndex, controlPositionArray[currentLayoutIndex][i].RowSpan, controlPositionArray[currentLayoutIndex][i].ColumnIndex);

                // Example: a control at row 1 with span 1 is placed at y equal to one
                // ControlOneThirdHeight and given that same height. A full-span control starts at
                // y 0 and gets three times that height.
                uiElement.Arrange(
                         new Rect(controlPositionArray[currentLayoutIndex][i].XPos,
                                  controlPositionArray[currentLayoutIndex][i].RowIndex * RibbonConstant.ControlOneThirdHeight,
                                  controlPositionArray[currentLayoutIndex][i].ControlWidth,
                                  controlPositionArray[currentLayoutIndex][i].RowSpan * RibbonConstant.ControlOneThirdHeight));
            }

            return arrangeBounds;
        }

        /// <summary>
        /// The flag is set before the event is raised so that this first change passes the guard in
        /// ChangeLayoutStyle; adding or removing children therefore always starts a layout pass.
        /// </summary>
        protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved)
        {
            base.OnVisualChildrenChanged(visualAdded, visualRemoved);
            IsVisualTreeBuilded = true;
            this.RaiseEvent(new RoutedEventArgs(RibbonCommonConstant.SizeChangedEvent));
        }
        #endregion

        #region Event

        /// <summary>
        ///     Event fired when a Element's size change
        /// </summary>
        protected event RoutedEventHandler ChildSizeChanged
        {
            // Subscribing adds the handler to this element's routed SizeChangedEvent, not to a
            // delegate field.
            add
            {
                AddHandler(RibbonCommonConstant.SizeChangedEvent, value);
            }

            remove
            {
                RemoveHandler(RibbonCommonConstant.SizeChangedEvent, value);
            }
        }

        /// <summary>
        /// The sender and arguments are not used; any size event leads to a full recomputation.
        /// </summary>
        protected void OnChildSizeChanged(object sender, RoutedEventArgs args)
        {
            ChangeLayoutStyle();
        }
        #endregion

        #region Private Method

        /// <summary>
        /// In automatic mode the size follows the span and the group state: a full-span position
        /// means Large, a single-row position in the Small group state means Small, and any other
        /// single-row position means Medium. In manual mode the control's own MannualState is
        /// copied.
        /// </summary>
        private void SetControlState(int index, IRibbonControl control)
        {
            int rowSpan = controlPositionArray[currentLayoutIndex][index].RowSpan;

            if (IsAutoLayout)
            {
                if (rowSpan == FullRowSpan)
                {
                    control.AutoState = ControlSizeStyle.Large;
                }
                else if (CurrentState == GroupSizeState.Small)
                {
                    control.AutoState = ControlSizeStyle.Small;
                }
                else
                {
                    control.AutoState = ControlSizeStyle.Medium;
                }
            }
            else
            {
                control.AutoState = control.MannualState;
            }
        }

        /// <summary>
        /// Recomputes widths and positions for the current mode, then reports the four widths to
        /// the owning GroupView.
        /// </summary>
        private void ChangeLayoutStyle()
        {
            if (!IsVisualTreeBuilded)
            {
                return;
            }

            // Automatic mode builds the subgroups first, because CalculateGroupInfo walks
            // subGroups alongside the children in order.
            if (IsAutoLayout)
            {
                IsolateSubGroups();
                CalculateGroupInfo();
            }
            else
            {
                AdjustGrid();
            }

            DependencyObject dependencyObject = this;
            int i;
            // After the loop, dependencyObject is the ninth ancestor. If the tree is shorter, the
            // walk ends at a debug assertion and the widths are not reported.
            for (i = 0; i < MaxUpSearchLayers; i++)
            {
                dependencyObject = VisualTreeHelper.GetParent(dependencyObject);
                if (dependencyObject == null)
                {
                    Debug.Assert(false, "The max layer to find Groupview in the ControlGrid cannot less than " + MaxUpSearchLayers);
                    return;
                }
            }

            var type = dependencyObject.GetType();
            // The type comparison is exact, so a subclass of GroupView at that level is not
            // updated.
            if (type != typeof(GroupView))
            {
                return;
            }

            var groupView = (GroupView)dependencyObject;
            groupView.LargeWidth = LargeWidth;
            groupView.MediumWidth = MediumWidth;
            groupView.SmallWidth = SmallWidth;
            groupView.CollapsedWidth = CollapsedWidth;

            // A group whose small width is below the collapsed width is given no collapsed state.
            if (SmallWidth < RibbonConstant.CollapsedGroupWidth)
            {
                groupView.IsCollapsedEnabled = false;
            }
            else
            {
                groupView.IsCollapsedEnabled = true;
            }

        }

        /// <summary>
        /// Walks the children from last to first and inserts each new subgroup at the front, so
        /// subGroups ends up in child order. A separator always forms its own one-element subgroup,
        /// and other controls fill subgroups of up to three counted from the end. Example: children
        /// A, B, C and D with no separator give [A] and [B, C, D], because D, C and B fill the
        /// first group found.
        /// </summary>
        private void IsolateSubGroups()
        {
            subGroups.Clear();
            UIElementCollection children = this.InternalChildren;

            int i, seqInSubGroup;

            bool isSeparator = false;
            SubGroup subGroup;

            int childrenLength = children.Count;

            if (childrenLength <= 0)
            {
                return;
            }

            seqInSubGroup = 0;

            for (i = childrenLength - 1; i >= 0; i--)
            {
                var element = (FrameworkElement)children[i];
                if (element == null)
                {
                    continue;
                }
                // Children whose type does not implement IRibbonControl under that name are left
                // out of every subgroup.
                var iRibbonControlType = element.GetType().GetInterface("IRibbonControl");
                if (iRibbonControlType != typeof(IRibbonControl))
                {
                    continue;
                }

                IRibbonControl iRControl = element as IRibbonControl;

                isSeparator = (iRControl.TypeName == "RibbonSeparator");

                if (isSeparator)
                {
                    subGroup = new SubGroup();
                    subGroups.Insert(0, subGroup);

                    // With one element and full-height fixed set, CalculateSubGroupInfo sends this
                    // subgroup to CalculateSingleSubGroup.
                    subGroups[0].ElementCount = 1;
                    subGroups[0].IsFullHeightFixed = true;

                    // Resets the count so the controls before the separator start a new subgroup
                    // instead of joining the one after it.
                    seqInSubGroup = 0;
                }
                else
                {
                    // A count of zero means the previous subgroup is full or a separator ended it,
                    // so a new subgroup is opened.
                    if (seqInSubGroup == 0)
                    {
                        subGroup = new SubGroup();
                        subGroups.Insert(0, subGroup);
                    }

                    subGroups[0].ElementCount += 1;
                    // One height-fixed control makes the whole subgroup stack in a single column
                    // in every layout.
                    if (iRControl.IsHeightFixed)
                    {
                        subGroups[0].IsOneColumnRestricted = true;
                    }

                    seqInSubGroup++;
                    if (seqInSubGroup == FullRowSpan)
                    {
                        seqInSubGroup = 0;
                    }
                }
            }

            subGroupsCount = subGroups.Count;
        }

        /// <summary>
        /// Rebuilds the large, medium and small layouts from the subgroups and sums their widths;
        /// the manual slot is left untouched. The column x positions are passed by reference
        /// through every subgroup, so positions accumulate across the whole grid. controlIndex
        /// advances by each subgroup's element count to stay aligned with the children.
        /// </summary>
        private void CalculateGroupInfo()
        {
            int i;
            for (i = 0; i < (TotalLayoutTypes - 1); i++)
            {
                columnWidthArray[i].Clear();
                controlPositionArray[i].Clear();
            }

            subGroupsCount = subGroups.Count;

            if (subGroupsCount <= 0)
            {
                // no controls left: the widths of an empty grid, as it starts
                largeWidth = RibbonConstant.DefaultGroupLargeWidth;
                mediumWidth = RibbonConstant.DefaultGroupMediumWidth;
                smallWidth = RibbonConstant.DefaultGroupSmallWidth;
                collapsedWidth = RibbonConstant.CollapsedGroupWidth;
                return;
            }

            largeWidth = 0;
            mediumWidth = 0;
            smallWidth = 0;
            collapsedWidth = 0;

            int controlIndex = 0;
            double largeColumnXPos = 0;
            double mediumColumnXPos = 0;
            double smallColumnXPos = 0;

            for (i = 0; i < subGroupsCount; i++)
            {
                CalculateSubGroupInfo(i, controlIndex, ref largeColumnXPos, ref mediumColumnXPos, ref smallColumnXPos);
                largeWidth += subGroups[i].LargeWidth;
                mediumWidth += subGroups[i].MediumWidth;
                smallWidth += subGroups[i].SmallWidth;
                controlIndex += subGroups[i].ElementCount;
            }
            // Horizontal borders, margins and padding around the item panel, added once to every
            // computed width.
            var innerBorderPadding = GroupOuterConstant.BorderThickness.Left + GroupOuterConstant.BorderThickness.Right + GroupOuterConstant.Margin.Left
                                 + GroupOuterConstant.Margin.Right + GroupContentConstant.BorderThickness.Left + GroupContentConstant.BorderThickness.Right
                                 + GroupContentConstant.Padding.Left + GroupContentConstant.Padding.Right + GroupContentConstant.ItemPanelMargin.Left + GroupContentConstant.ItemPanelMargin.Right;

            largeWidth += innerBorderPadding;
            mediumWidth += innerBorderPadding;
            smallWidth += innerBorderPadding;

            // Example: with padding of 10 and subgroup small widths totalling 30, smallWidth
            // becomes 40 and collapsedWidth becomes CollapsedGroupWidth plus 10, but no more than
            // 40.
            collapsedWidth = RibbonConstant.CollapsedGroupWidth + innerBorderPadding;
            if (collapsedWidth >= smallWidth)
            {
                collapsedWidth = smallWidth;
            }
            Trace.WriteLine("Large:" + LargeWidth + "Medium:" + MediumWidth + "Small:" + SmallWidth + "Collapsed:" + CollapsedWidth);
        }

        /// <summary>
        /// Picks a layout routine by subgroup shape, checked in this order: one element, a
        /// height-fixed subgroup of any size, two elements, and otherwise three, which is the most
        /// IsolateSubGroups puts in one subgroup.
        /// </summary>
        private void CalculateSubGroupInfo(int index, int controlIndex, ref double largeColumnXPos, ref double mediumColumnXPos, ref double smallColumnXPos)
        {

            bool isSingleColumnRestricted = subGroups[index].IsOneColumnRestricted;
            if (subGroups[index].ElementCount <= 1)
            {
                CalculateSingleSubGroup(index, controlIndex, ref largeColumnXPos, ref mediumColumnXPos, ref smallColumnXPos);
            }
            else if (isSingleColumnRestricted)
            {
                CalculateOneColumnSubGroup(index, controlIndex, ref largeColumnXPos, ref mediumColumnXPos, ref smallColumnXPos);
            }
            else if (subGroups[index].ElementCount <= 2)
            {
                CalculateDoubleSubGroup(index, controlIndex, ref largeColumnXPos, ref mediumColumnXPos, ref smallColumnXPos);
            }
            else
            {
                CalculateOtherSubGroup(index, controlIndex, ref largeColumnXPos, ref mediumColumnXPos, ref smallColumnXPos);
            }
        }

        /// <summary>
        /// Three-element subgroup. In the large layout each control gets its own full-height column
        /// of its LargeWidth. In the medium and small layouts all three stack in rows 0 to 2 of one
        /// column as wide as the widest of them. Example: medium widths of 40, 55 and 30 give a
        /// single medium column of 55.
        /// </summary>
        private void CalculateOtherSubGroup(int index, int controlIndex, ref double largeColumnXPos, ref double mediumColumnXPos, ref double smallColumnXPos)
        {
            UIElementCollection children = this.InternalChildren;

            subGroups[index].LargeWidth = 0.0;
            subGroups[index].MediumWidth = 0.0;
            subGroups[index].SmallWidth = 0.0;

            // New columns continue the numbering after the columns already added for earlier
            // subgroups.
            int largeColumnIndex = columnWidthArray[LargeIndex].Count;
            int mediumColumnIndex = columnWidthArray[MediumIndex].Count;
            int smallColumnIndex = columnWidthArray[SmallIndex].Count;

            double controlWidth = 0.0;
            double mediumColumnWidth = 0.0;
            double smallColumnWidth = 0.0;

            for (int i = 0; i < subGroups[index].ElementCount; i++)
            {
                var uiElement = (FrameworkElement)children[controlIndex];
                if (uiElement == null)
                {
                    continue;
                }
                var uiElementType = uiElement.GetType().GetInterface("IRibbonControl");
                Debug.Assert(uiElementType != null && uiElementType == typeof(IRibbonControl));
                IRibbonControl iRControl = uiElement as IRibbonControl;

                int rowIndex = 0;
                int rowSpan = FullRowSpan;

                controlWidth = iRControl.LargeWidth;
                controlPositionArray[LargeIndex].Add(new ControlPosition(rowIndex, largeColumnIndex, rowSpan, controlWidth, largeColumnXPos));
                // Large columns are closed one per control, while the medium and small columns are
                // closed once after the loop with the widest width.
                FixColumn(LargeIndex, index, controlWidth, ref largeColumnIndex, ref largeColumnXPos);

                rowIndex = i;
                rowSpan = NormalRowSpan;

                controlWidth = iRControl.MediumWidth;
                mediumColumnWidth = (controlWidth > mediumColumnWidth) ? controlWidth : mediumColumnWidth;
                controlPositionArray[MediumIndex].Add(new ControlPosition(rowIndex, mediumColumnIndex, rowSpan, controlWidth, mediumColumnXPos));

                rowIndex = i;
                rowSpan = NormalRowSpan;

                controlWidth = iRControl.SmallWidth;
                smallColumnWidth = (controlWidth > smallColumnWidth) ? controlWidth : smallColumnWidth;
                controlPositionArray[SmallIndex].Add(new ControlPosition(rowIndex, smallColumnIndex, rowSpan, controlWidth, smallColumnXPos));

                controlIndex++;
            }

            FixColumn(MediumIndex, index, mediumColumnWidth, ref mediumColumnIndex, ref mediumColumnXPos);
            FixColumn(SmallIndex, index, smallColumnWidth, ref smallColumnIndex, ref smallColumnXPos);

        }

        /// <summary>
        /// Height-fixed subgroup: every layout stacks the controls one per row in a single column.
        /// The large and medium layouts both use each control's MediumWidth and a column as wide as
        /// the widest of them; the small layout uses SmallWidth.
        /// </summary>
        private void CalculateOneColumnSubGroup(int index, int controlIndex, ref double largeColumnXPos, ref double mediumColumnXPos, ref double smallColumnXPos)
        {
            UIElementCollection children = this.InternalChildren;

            subGroups[index].LargeWidth = 0.0;
            subGroups[index].MediumWidth = 0.0;
            subGroups[index].SmallWidth = 0.0;

            int largeColumnIndex = columnWidthArray[LargeIndex].Count;
            int mediumColumnIndex = columnWidthArray[MediumIndex].Count;
            int smallColumnIndex = columnWidthArray[SmallIndex].Count;

            double controlWidth = 0.0;
            double smallColumnWidth = 0.0;
            double mediumColumnWidth = 0.0;

            int rowSpan = NormalRowSpan;

            for (int i = 0; i < subGroups[index].ElementCount; i++)
            {
                var uiElement = (FrameworkElement)children[controlIndex];
                if (uiElement == null)
                {
                    continue;
                }
                var uiElementType = uiElement.GetType().GetInterface("IRibbonControl");
                Debug.Assert(uiElementType != null && uiElementType == typeof(IRibbonControl));
                IRibbonControl iRControl = uiElement as IRibbonControl;

                int rowIndex = i;

                controlWidth = iRControl.MediumWidth;
                mediumColumnWidth = (controlWidth > mediumColumnWidth) ? controlWidth : mediumColumnWidth;
                controlPositionArray[LargeIndex].Add(new ControlPosition(rowIndex, largeColumnIndex, rowSpan, controlWidth, largeColumnXPos));
                controlPositionArray[MediumIndex].Add(new ControlPosition(rowIndex, mediumColumnIndex, rowSpan, controlWidth, mediumColumnXPos));

                controlWidth = iRControl.SmallWidth;
                smallColumnWidth = (controlWidth > smallColumnWidth) ? controlWidth : smallColumnWidth;
                controlPositionArray[SmallIndex].Add(new ControlPosition(rowIndex, smallColumnIndex, rowSpan, controlWidth, smallColumnXPos));

                controlIndex++;
            }

            // The large column uses the medium width, matching the MediumWidth values stored for
            // its controls.
            FixColumn(LargeIndex, index, mediumColumnWidth, ref largeColumnIndex, ref largeColumnXPos);
            FixColumn(MediumIndex, index, mediumColumnWidth, ref mediumColumnIndex, ref mediumColumnXPos);
            FixColumn(SmallIndex, index, smallColumnWidth, ref smallColumnIndex, ref smallColumnXPos);

        }

        /// <summary>
        /// Two-element subgroup. In both the large and medium layouts each control gets its own
        /// full-height column of its LargeWidth. Only the small layout stacks the two in rows 0 and
        /// 1 of one column, sized to the wider SmallWidth.
        /// </summary>
        private void CalculateDoubleSubGroup(int index, int controlIndex, ref double largeColumnXPos, ref double mediumColumnXPos, ref double smallColumnXPos)
        {
            UIElementCollection children = this.InternalChildren;

            subGroups[index].LargeWidth = 0.0;
            subGroups[index].MediumWidth = 0.0;
            subGroups[index].SmallWidth = 0.0;

            int largeColumnIndex = columnWidthArray[LargeIndex].Count;
            int mediumColumnIndex = columnWidthArray[MediumIndex].Count;
            int smallColumnIndex = columnWidthArray[SmallIndex].Count;

            double controlWidth = 0.0;
            double smallColumnWidth = 0.0;

            for (int i = 0; i < subGroups[index].ElementCount; i++)
            {
                var uiElement = (FrameworkElement)children[controlIndex];
                if (uiElement == null)
                {
                    continue;
                }
                var uiElementType = uiElement.GetType().GetInterface("IRibbonControl");
                Debug.Assert(uiElementType != null && uiElementType == typeof(IRibbonControl));
                IRibbonControl iRControl = uiElement as IRibbonControl;

                int rowIndex = 0;
                int rowSpan = FullRowSpan;

                controlWidth = iRControl.LargeWidth;
                controlPositionArray[LargeIndex].Add(new ControlPosition(rowIndex, largeColumnIndex, rowSpan, controlWidth, largeColumnXPos));
                FixColumn(LargeIndex, index, controlWidth, ref largeColumnIndex, ref largeColumnXPos);

                rowIndex = 0;
                rowSpan = FullRowSpan;

                controlWidth = iRControl.LargeWidth;
                controlPositionArray[MediumIndex].Add(new ControlPosition(rowIndex, mediumColumnIndex, rowSpan, controlWidth, mediumColumnXPos));
                FixColumn(MediumIndex, index, controlWidth, ref mediumColumnIndex, ref mediumColumnXPos);

                rowIndex = i;
                rowSpan = NormalRowSpan;

                controlWidth = iRControl.SmallWidth;
                smallColumnWidth = (controlWidth > smallColumnWidth) ? controlWidth : smallColumnWidth;
                controlPositionArray[SmallIndex].Add(new ControlPosition(rowIndex, smallColumnIndex, rowSpan, controlWidth, smallColumnXPos));

                controlIndex++;
            }

            FixColumn(SmallIndex, index, smallColumnWidth, ref smallColumnIndex, ref smallColumnXPos);

        }

        /// <summary>
        /// One-control subgroup: the control keeps its LargeWidth in one column in all three
        /// layouts. It spans the full height unless the subgroup is height-fixed, in which case it
        /// takes only row 0. Its AutoState is set to Large here, and ArrangeOverride sets it again
        /// from the span.
        /// </summary>
        private void CalculateSingleSubGroup(int index, int controlIndex, ref double largeColumnXPos, ref double mediumColumnXPos, ref double smallColumnXPos)
        {
            bool isSingleColumnRestricted = subGroups[index].IsOneColumnRestricted;

            UIElementCollection children = this.InternalChildren;

            subGroups[index].LargeWidth = 0.0;
            subGroups[index].MediumWidth = 0.0;
            subGroups[index].SmallWidth = 0.0;

            int largeColumnIndex = columnWidthArray[LargeIndex].Count;
            int mediumColumnIndex = columnWidthArray[MediumIndex].Count;
            int smallColumnIndex = columnWidthArray[SmallIndex].Count;

            double controlWidth = 0.0;

            var uiElement = (FrameworkElement)children[controlIndex];
            if (uiElement == null)
            {
                return;
            }

            IRibbonControl iRControl = uiElement as IRibbonControl;

            int rowIndex = 0;
            int rowSpan = FullRowSpan;
            if (isSingleColumnRestricted)
            {
                rowSpan = NormalRowSpan;
            }

            controlWidth = iRControl.LargeWidth;
            iRControl.AutoState = ControlSizeStyle.Large;

            controlPositionArray[LargeIndex].Add(new ControlPosition(rowIndex, largeColumnIndex, rowSpan, controlWidth, largeColumnXPos));
            controlPositionArray[MediumIndex].Add(new ControlPosition(rowIndex, mediumColumnIndex, rowSpan, controlWidth, mediumColumnXPos));
            controlPositionArray[SmallIndex].Add(new ControlPosition(rowIndex, smallColumnIndex, rowSpan, controlWidth, smallColumnXPos));

            FixColumn(LargeIndex, index, controlWidth, ref largeColumnIndex, ref largeColumnXPos);
            FixColumn(MediumIndex, index, controlWidth, ref mediumColumnIndex, ref mediumColumnXPos);
            FixColumn(SmallIndex, index, controlWidth, ref smallColumnIndex, ref smallColumnXPos);

        }

        /// <summary>
        /// Closes one column. It advances the column index and the running x position, records the
        /// width for the layout, and adds it to the subgroup's total for that layout. Any index
        /// other than large or medium counts toward the small total.
        /// </summary>
        private void FixColumn(int layoutTypeIndex, int subgroupIndex, double columnWidth, ref int columnIndex, ref double columnXPos)
        {
            columnIndex++;
            columnXPos += columnWidth;
            columnWidthArray[layoutTypeIndex].Add(columnWidth);

            if (layoutTypeIndex == LargeIndex)
            {
                subGroups[subgroupIndex].LargeWidth += columnWidth;
            }
            else if (layoutTypeIndex == MediumIndex)
            {
                subGroups[subgroupIndex].MediumWidth += columnWidth;
            }
            else
            {
                subGroups[subgroupIndex].SmallWidth += columnWidth;
            }

        }

        /// <summary>
        /// Makes ColumnDefinitions match the current layout's width list in count and in width,
        /// adding or removing columns at the end. Example: five existing columns and three widths
        /// remove columns 4 and 3, then set columns 0 to 2 to absolute widths.
        /// </summary>
        private void RearrangeColumns()
        {
            int currentSum = ColumnDefinitions.Count;

            int destSum = columnWidthArray[currentLayoutIndex].Count;

            if (currentSum < destSum)
            {
                for (int i = currentSum; i < destSum; i++)
                {
                    ColumnDefinition column = new ColumnDefinition();
                    ColumnDefinitions.Add(column);
                }
            }

            if (currentSum > destSum)
            {
                for (int i = currentSum - 1; i >= destSum; i--)
                {
                    ColumnDefinitions.RemoveAt(i);
                }
            }

            for (int i = 0; i < destSum; i++)
            {
                ColumnDefinitions[i].Width = new GridLength(columnWidthArray[currentLayoutIndex][i]);
            }
        }

        /// <summary>
        /// Manual mode always uses the manual slot, whatever CurrentState holds. An unrecognized
        /// state falls back to the large layout.
        /// </summary>
        private void SelectLayoutIndex()
        {
            if (IsAutoLayout)
            {
                switch (CurrentState)
                {
                    case GroupSizeState.Large:
                        currentLayoutIndex = LargeIndex;
                        break;
                    case GroupSizeState.Medium:
                        currentLayoutIndex = MediumIndex;
                        break;
                    case GroupSizeState.Small:
                        currentLayoutIndex = SmallIndex;
                        break;
                    default:
                        currentLayoutIndex = LargeIndex;
                        break;
                }
            }
            else
            {
                currentLayoutIndex = MannualIndex;
            }
        }

        /// <summary>
        /// Builds the manual layout from each control's MannualState, filling columns left to
        /// right. A Large control takes a full-height column of its LargeWidth; Medium and Small
        /// controls fill rows 0 to 2 of a shared column sized to the widest of them. Example: Large
        /// 60, Medium 40, Small 20 and Medium 50 give columns of 60 and 50 at x 0 and x 60, for a
        /// content width of 110.
        /// </summary>
        private void AdjustGrid()
        {
            UIElementCollection children = this.InternalChildren;
            int childrenLength = children.Count;

            columnWidthArray[MannualIndex].Clear();
            controlPositionArray[MannualIndex].Clear();

            if (childrenLength <= 0)
            {
                // no controls left: the widths of an empty grid, as it starts
                largeWidth = RibbonConstant.DefaultGroupLargeWidth;
                mediumWidth = RibbonConstant.DefaultGroupMediumWidth;
                smallWidth = RibbonConstant.DefaultGroupSmallWidth;
                collapsedWidth = RibbonConstant.CollapsedGroupWidth;
                return;
            }

            int 
                rowIndex = 0,
                childIndex;
            double columnWidth, controlWidth, columnXPos;

            int columnNumber = 0;
            controlWidth = 0;
            columnXPos = 0;
            columnWidth = 0;

            for (childIndex = 0; childIndex < childrenLength; childIndex++)
            {
                var uiElement = (FrameworkElement)children[childIndex];

                // The loop stops at the first child that is null or lacks the interface, before
                // the widths below are updated.
                if (uiElement == null)
                {
                    return;
                }
                var uiElementType = uiElement.GetType().GetInterface("IRibbonControl");

                if (uiElementType != typeof(IRibbonControl))
                {
                    return;
                }
                IRibbonControl iRControl = uiElement as IRibbonControl;
                if (iRControl.MannualState == ControlSizeStyle.Large)
                {
                    // A Large control first closes any partly filled column, so it always starts a
                    // fresh column.
                    if (rowIndex > 0)
                    {
                        columnWidthArray[MannualIndex].Add(columnWidth);
                        columnXPos += columnWidth;
                    }

                    columnWidth = 0.0;
                    columnNumber++;

                    columnWidth = iRControl.LargeWidth;

                    controlPositionArray[MannualIndex].Add(new ControlPosition(0, columnNumber - 1, FullRowSpan, columnWidth, columnXPos));
                    columnWidthArray[MannualIndex].Add(columnWidth);
                    columnXPos += columnWidth;
                    rowIndex = 0;
                }
                else
                {
                    // Row zero means no column is open, so a new one is started.
                    if (rowIndex == 0)
                    {
                        columnNumber++;
                        columnWidth = 0.0;
                    }

                    if (iRControl.MannualState == ControlSizeStyle.Medium)
                    {
                        controlWidth = iRControl.MediumWidth;
                    }
                    else
                    {
                        controlWidth = iRControl.SmallWidth;
                    }

                    controlPositionArray[MannualIndex].Add(new ControlPosition(rowIndex, columnNumber - 1, NormalRowSpan, controlWidth, columnXPos));
                    columnWidth = (controlWidth > columnWidth) ? controlWidth : columnWidth;

                    rowIndex++;

                    // The third row fills the column, so its width is recorded and x advances past
                    // it.
                    if (rowIndex >= FullRowSpan)
                    {
                        columnWidthArray[MannualIndex].Add(columnWidth);
                        columnXPos += columnWidth;

                        rowIndex = 0;
                    }
                }
            }

            // Records the last column if it was left partly filled.
            if (rowIndex > 0)
            {
                columnWidthArray[MannualIndex].Add(columnWidth);
                columnXPos += columnWidth;
            }

            var innerBorderPadding = GroupOuterConstant.BorderThickness.Left + GroupOuterConstant.BorderThickness.Right + GroupOuterConstant.Margin.Left
                                   + GroupOuterConstant.Margin.Right + GroupContentConstant.BorderThickness.Left + GroupContentConstant.BorderThickness.Right
                                   + GroupContentConstant.Padding.Left + GroupContentConstant.Padding.Right + GroupContentConstant.ItemPanelMargin.Left + GroupContentConstant.ItemPanelMargin.Right;

            largeWidth = columnXPos + innerBorderPadding;
            // The medium and small widths are capped at CollapsedGroupWidth plus padding, while
            // the large width keeps the full content width.
            mediumWidth = ((columnXPos > RibbonConstant.CollapsedGroupWidth) ? RibbonConstant.CollapsedGroupWidth : columnXPos) + innerBorderPadding;
            smallWidth = ((columnXPos > RibbonConstant.CollapsedGroupWidth) ? RibbonConstant.CollapsedGroupWidth : columnXPos) + innerBorderPadding;
            collapsedWidth = RibbonConstant.CollapsedGroupWidth + innerBorderPadding;

        }

        /// <summary>
        /// Sets the Grid attached column, row and row span that Grid uses for the child.
        /// </summary>
        private void FillCell(UIElement child, int row, int rowSpan, int column)
        {
            SetColumn(child, column);
            SetRow(child, row);
            SetRowSpan(child, rowSpan);
        }
        #endregion

    }
}
