/*
 * Content presenter whose measure step sizes its first visual child and then reports the offered
 * size, filling unbounded dimensions from the child's width or the group height.
 */
using System;
using System.Windows;
using System.Windows.Controls;
namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
     class TabContentPresenter : ContentPresenter
     {
         static TabContentPresenter()
         {
             FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TabContentPresenter), new FrameworkPropertyMetadata(typeof(TabContentPresenter)));
         }


         /// <summary>
         /// Example: offered infinity by 80 with a child that wants 300 by 60, it returns 300 by
         /// 80; offered infinity by infinity, it returns 300 by RibbonConstant.GroupHeight. With no
         /// visual children it asks for no space.
         /// </summary>
         protected override Size MeasureOverride(Size availableSize)
         {
             Size desiredSize = new Size(0, 0);

             if (VisualChildrenCount > 0)
             {
                 UIElement popupChild = (UIElement)GetVisualChild(0);
                 if (popupChild != null)
                 {
                     popupChild.Measure(availableSize);
                     desiredSize = popupChild.DesiredSize;
                 }

                 if (availableSize.Width == System.Double.PositiveInfinity)
                     availableSize.Width = desiredSize.Width;

                 if (availableSize.Height == System.Double.PositiveInfinity)
                     availableSize.Height = RibbonConstant.GroupHeight;

                 return availableSize;
             }

             return new Size(0, 0);
         }

     }
}
