/*
 * Tab item that, on every change of IsMouseOver, passes its Header binding expression and the new
 * hover state to RibbonConstant.SetIsMouseOver. The expression is null when Header is not
 * data-bound.
 */
using System.Windows;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
     class RibbonTabItem : TabItem
     {
         static RibbonTabItem()
         {
             FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RibbonTabItem), new FrameworkPropertyMetadata(typeof(RibbonTabItem)));
         }

         protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
         {
             base.OnPropertyChanged(e);
             if (e.Property == RibbonTabItem.IsMouseOverProperty)
             {
                 ChangeIsMouseOver();
             }
         }

         private void ChangeIsMouseOver()
         {
             BindingExpression expr = this.GetBindingExpression(HeaderedContentControl.HeaderProperty);
             RibbonConstant.SetIsMouseOver(expr, IsMouseOver);
         }
     }
}
