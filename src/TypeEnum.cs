/*
 * Size levels for groups and controls, where only groups have Collapsed. Both carry EnumConverter
 * so that XAML strings parse into them.
 */
using System.ComponentModel;

namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{

    [TypeConverter(typeof(EnumConverter))]
    public enum GroupSizeState
    {
        Large,
        Medium,
        Small,
        Collapsed
    }

    [TypeConverter(typeof(EnumConverter))]
    public enum ControlSizeStyle
    {
        Large,
        Medium,
        Small
    }
}
