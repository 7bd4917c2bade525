/*
 * Extends TabControl with a minimized mode that moves the tab content out of the template grid and
 * into a popup. The mode comes from Height: OnPropertyChanged compares it with
 * RibbonConstant.MinRibbonHeight and, when the state flips, OnIsMinimizedChange moves the content
 * border and clears the selection. While minimized, selecting a tab opens the popup and selecting
 * none closes it, and closing the popup clears the selection again. Template parts are read in
 * OnApplyTemplate, and a state set before load is applied again once in the Loaded handler.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
     [TemplatePart(Name = "PART_SelectedContentHost", Type = typeof(ContentPresenter))]
     [StyleTypedProperty(Property = "ItemContainerStyle", StyleTargetType = typeof(RibbonTabItem))]
     class RibbonTabControl : TabControl
     {
         private Grid tabContentGrid;
         private Border tabContentBorder;
         private StackPanel tabPopupPanel;
         private Popup tabPopup;
         /// <summary>
         /// True only while Height equals the minimum ribbon height; it changes only in
         /// OnPropertyChanged.
         /// </summary>
         private bool isMinimized;


         static RibbonTabControl()
         {
             FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RibbonTabControl), new FrameworkPropertyMetadata(typeof(RibbonTabControl)));
             // Registered with handledEventsToo set to true, so key presses already handled by
             // child elements still reach HandleKeyDown.
             EventManager.RegisterClassHandler(typeof(RibbonTabControl), Keyboard.KeyDownEvent,
                                               new KeyEventHandler(HandleKeyDown), true);
         }

         public RibbonTabControl()
         {
             this.Loaded += OnRibbonTabControlLoaded;
         }

         public override void OnApplyTemplate()
         {
             base.OnApplyTemplate();
             tabContentGrid = GetTemplateChild("TabContentGrid") as Grid;
             tabContentBorder = GetTemplateChild("TabContentBorder") as Border;
             tabPopupPanel = GetTemplateChild("TabPopupPanel") as StackPanel;
             tabPopup = GetTemplateChild("TabPopup") as Popup;
             if (tabPopup != null)
             {
                 tabPopup.Closed += new EventHandler(OnPopupClosed);
             }

         }

         /// <summary>
         /// Each generated tab is a RibbonTabItem, matching the style type declared for
         /// ItemContainerStyle.
         /// </summary>
         protected override DependencyObject GetContainerForItemOverride()
         {
             return new RibbonTabItem();
         }

         protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
         {
             base.OnPropertyChanged(e);

             if (e.Property.ToString() == "Height")
             {
                 bool previousState = isMinimized;
                 // An exact equality test: any other height, NaN included, counts as expanded.
                 if (this.Height == RibbonConstant.MinRibbonHeight)
                 {
                     isMinimized = true;
                 }
                 else
                 {
                     isMinimized = false;
                 }
                 // Content moves only when the state flips, so a change between two non-minimum
                 // heights does nothing.
                 if (previousState != isMinimized)
                 {
                     OnIsMinimizedChange();
                 }
             }
         }

         /// <summary>
         /// While minimized, a real selection opens the popup with StaysOpen set before the base
         /// class updates the content, and a selection of -1 closes the popup after the base call.
         /// </summary>
         protected override void OnSelectionChanged(SelectionChangedEventArgs e)
         {
             if (isMinimized)
             {
                 //When Selected tab is none
                 if (this.SelectedIndex == -1)
                 {
                     base.OnSelectionChanged(e);
                     if (tabPopup != null)
                     {
                         if (tabPopup.IsOpen)
                         {
                             tabPopup.IsOpen = false;
                         }
                     }
                     return;
                 }

                 if (tabPopup != null)
                 {
                     tabPopup.StaysOpen = true;
                     tabPopup.IsOpen = true;
                 }
             }
             base.OnSelectionChanged(e);
         }

         protected override void OnMouseLeave(MouseEventArgs e)
         {
             if (isMinimized)
             {
                 // The event is marked handled while minimized, and StaysOpen is dropped so that
                 // the popup opened on selection closes on the next click outside it.
                 e.Handled = true;
               if (tabPopup != null)
               {
                   if (tabPopup.StaysOpen)
                   {
                       tabPopup.StaysOpen = false;
                   }
               }
                 base.OnMouseLeave(e);
             }
             else
             {
                 base.OnMouseLeave(e);
             }
         }

         protected override void OnMouseDown(MouseButtonEventArgs e)
         {
             RibbonCommonConstant.ProcessMouseEnter(e, this, null);
             base.OnMouseDown(e);
         }

         private static void HandleKeyDown(object sender, KeyEventArgs e)
         {
             if (sender == null)
             {
                 return;
             }

             RibbonTabControl tabControl = sender as RibbonTabControl;
             if (tabControl != null)
             {
                 // A synthetic mouse event, with the Ticks value truncated to int as its
                 // timestamp, sends the key press down the same ProcessMouseEnter path as a mouse
                 // press.
                 MouseEventArgs mouseEvent = new MouseEventArgs(Mouse.PrimaryDevice, (int)DateTime.Now.Ticks);
                 RibbonCommonConstant.ProcessMouseEnter(mouseEvent, tabControl, null);
             }
         }

         /// <summary>
         /// If the template parts were still null when the state changed, the move did nothing, so
         /// a minimized state is applied again here; the handler then removes itself so it runs
         /// only once.
         /// </summary>
         private void OnRibbonTabControlLoaded(object sender, RoutedEventArgs args)
         {
             if (isMinimized)
             {
                 OnIsMinimizedChange();
             }
             this.Loaded -= OnRibbonTabControlLoaded;
         }

         /// <summary>
         /// The popup is closed first. Minimized: the content border leaves the grid, is added to
         /// the popup panel if not already there, and the selection is cleared. Expanded: the popup
         /// panel is emptied and the border is inserted at index 0, so it comes first among the
         /// grid's children.
         /// </summary>
         private void OnIsMinimizedChange()
         {
             if (tabPopup != null)
             {
                 tabPopup.IsOpen = false;
             }

             if (isMinimized)
             {
                 if (tabContentGrid != null)
                 {
                     tabContentGrid.Children.Remove(tabContentBorder);
                 }
                 if (tabPopupPanel != null && !tabPopupPanel.Children.Contains(tabContentBorder))
                 {
                     tabPopupPanel.Children.Add(tabContentBorder);
                 }
                 this.SelectedIndex = -1;
             }
             else
             {
                 if (tabPopupPanel != null)
                 {
                     tabPopupPanel.Children.Clear();
                 }
                 if (tabContentGrid != null && !tabContentGrid.Children.Contains(tabContentBorder))
                 {
                     tabContentGrid.Children.Insert(0, tabContentBorder);
                 }
             }
         }

         /// <summary>
         /// With a valid tab selected, the tab is made unfocusable while a minimized control clears
         /// its selection, then made focusable again; an index of -1 or past the items does
         /// nothing.
         /// </summary>
         private void OnPopupClosed(object sender, EventArgs args)
         {
             TabItem selectedTab = null;
             if (this.SelectedIndex >= 0 && this.SelectedIndex < this.Items.Count)
             {
                  selectedTab = this.ItemContainerGenerator.ContainerFromIndex(this.SelectedIndex) as TabItem;
                 if (selectedTab != null)
                 {
                     selectedTab.Focusable = false;
                 }
                 if (isMinimized)
                 {
                     this.SelectedIndex = -1;
                 }
                 if (selectedTab != null)
                 {
                     selectedTab.Focusable = true;
                 }
                 
             }
         }
     }
}
