/*
 * Multi-value converter that shows or collapses a scroll arrow from a scroll viewer's state. The
 * bindings must supply six values in a fixed order: horizontal and vertical scroll bar visibility,
 * horizontal and vertical offset, then scrollable width and height; the string parameter names the
 * arrow as Left, Up, Right or Down. A wrong target type, parameter type, value count or value type
 * throws InvalidOperationException with a localized message.
 */
using System;
using System.Windows;
using System.Windows.Data;
namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
    class ScrollViewerToVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (targetType != typeof(Visibility))
            {
                throw new InvalidOperationException(
                           Localization.GetString("TargetTypeError"));
            }

            Type paramType = parameter.GetType();
            if (paramType != typeof(string))
            {
                throw new InvalidOperationException(
                           Localization.GetString("ParameterTypeError"));
            }

            int count = values.Length;
            if (count != 6)
            {
                throw new InvalidOperationException(Localization.GetString("BindingSourceNotEnoughError"));
            }

            Type type;
            // Values 0 and 1 must be boxed Visibility and values 2 to 5 boxed double, and each
            // type must match exactly.
            for (int index = 0; index < 2; index++)
            {
                type = values[index].GetType();
                if (type != typeof(Visibility))
                {
                    throw new InvalidOperationException(
                               Localization.GetString("ScrollVisibilityConverterFirstBindingError"));
                }
            }

            for (int index = 2; index < 6; index++)
            {
                type = values[index].GetType();
                if (type != typeof(double))
                {
                    throw new InvalidOperationException(Localization.GetString("ScrollVisibilityConverterSecondBindingError"));
                }
            }

            Visibility horizontalScrollVisibility = (Visibility)values[0];
            Visibility verticalScrollVisibility = (Visibility)values[1];
            double horizontalOffset = (double)values[2];
            double verticalOffset = (double)values[3];
            double scrollableWidth = (double)values[4];
            double scrollableHeight = (double)values[5];

            string location = (string)parameter;

            switch (location)
            {
                // Left and Up show only when their offset is above 0, so they hide at the start of
                // the range.
                case "Left":
                    if (horizontalScrollVisibility == Visibility.Visible && horizontalOffset > 0)
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        return Visibility.Collapsed;
                    }

                case "Up":
                    if (verticalScrollVisibility == Visibility.Visible && verticalOffset > 0)
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        return Visibility.Collapsed;
                    }

                // Right and Down show while their offset is below the scrollable extent. Example:
                // with scrollable width 120, offset 120 collapses the right arrow, while offset 40
                // shows both left and right.
                case "Right":
                    if (horizontalScrollVisibility == Visibility.Visible && horizontalOffset < scrollableWidth)
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        return Visibility.Collapsed;
                    }

                case "Down":
                    if (verticalScrollVisibility == Visibility.Visible && verticalOffset < scrollableHeight)
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        return Visibility.Collapsed;
                    }
            }
            // Any other parameter string returns null.
            return null;
        }

        public object[] ConvertBack(object obj, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
