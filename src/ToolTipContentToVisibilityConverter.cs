/*
 * Collapses a tooltip unless the value is exactly a RibbonToolTip with a header, an image or a
 * description. Null or any other type collapses, a subclass of RibbonToolTip included, because the
 * type test is exact. Only a Visibility target is accepted; any other throws. ConvertBack returns
 * null.
 */
using System;
using System.Windows;
using System.Windows.Data;
namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
    class ToolTipContentToVisibilityConverter : IValueConverter
    {
        public object Convert(object obj, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            if (targetType != typeof(Visibility))
            {
                throw new InvalidOperationException(
                       Localization.GetString("TargetTypeError"));
            }

            if (obj == null)
            {
                return Visibility.Collapsed;
            }

            Type type = obj.GetType();
            if (type != typeof(RibbonToolTip))
            {
                return Visibility.Collapsed;
            }

            RibbonToolTip content = (RibbonToolTip)obj;
            // One filled part is enough, so a tooltip with only an image still shows.
            if (string.IsNullOrEmpty(content.Header) == true &&
                content.ImageSource == null &&
                string.IsNullOrEmpty(content.Description) == true)
            {
                return Visibility.Collapsed;
            }
            else
            {
                return Visibility.Visible;
            }
        }

        public object ConvertBack(object obj, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

    }
}
