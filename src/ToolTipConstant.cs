/*
 * Fixed numbers for ribbon tooltips; Ribbon uses VerticalOffset for an expanded ribbon.
 */
namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
     internal static class ToolTipConstant
     {
         public const double VerticalOffset = 2;
         public const double HorizontalOffset = 15;
         public const double FontSize = 11.0;
     }
}
