/*
 * A toggle button with its own default style that runs the ribbon's shared mouse-enter handling
 * when pressed.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
    internal class GroupButton : ToggleButton
    {
        static GroupButton()
        {
            // force default style key.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(GroupButton), new FrameworkPropertyMetadata(typeof(GroupButton)));
        }

        /// <summary>
        /// The shared handling runs before the base toggle behavior.
        /// </summary>
        protected override void OnMouseDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            RibbonCommonConstant.ProcessMouseEnter(e, this, null);
            base.OnMouseDown(e);
        }

    }
}
