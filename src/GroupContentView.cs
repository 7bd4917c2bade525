/*
 * A plain control with its own default style key and no behavior of its own; its look comes
 * entirely from its template.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
    internal class GroupContentView : Control
    {
        static GroupContentView()
        {
            // force default style key.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(GroupContentView), new FrameworkPropertyMetadata(typeof(GroupContentView)));
        }
        
        /// <summary>
        /// Construction adds nothing to the base Control.
        /// </summary>
        public GroupContentView()
        {

        }


    }
}
