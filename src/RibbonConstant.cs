namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
    using System.Windows.Data;

    /// <summary>
    /// This class is used to define default values
    /// </summary>
    internal static class RibbonConstant
    {   
        /// <summary>
        /// Max border thickness constant
        /// </summary>
        public const double MaxBorderThickness = 10;

        /// <summary>
        /// Max ribbon hegth
        /// </summary>
        public const double MaxRibbonHeight = 125;        

        /// <summary>
        /// Min ribbon height constant
        /// </summary>
        public const double MinRibbonHeight = 25;        

        /// <summary>
        /// The group's height.
        /// </summary>
        public const double GroupHeight = 100;                

        /// <summary>
        /// The group's minimum width.
        /// </summary>
        public const double MinGroupWidth = 50;

        /// <summary>
        /// The group margin constant
        /// </summary>
        public const int GroupMargin = 2;

       /// <summary>
        /// The group title height.        
        /// </summary>
        public const double GroupTitleHeight = 20;

        /// <summary>
        /// The default large width.        
        /// </summary>
        public const double DefaultGroupLargeWidth = 150;

        /// <summary>
        /// The default medium width.        
        /// </summary>
        public const double DefaultGroupMediumWidth = 100;

        /// <summary>
        /// The default small width.        
        /// </summary>
        public const double DefaultGroupSmallWidth = 80;

        /// <summary>
        /// The collapsed group's width.
        /// </summary>
        public const double CollapsedGroupWidth = 50;

        /// <summary>
        /// The scroll button's width.
        /// </summary>
        public const double ScrollButtonWidth = 12;

        /// <summary>
        /// The large image width and height.
        /// </summary>
        public const double LargeImageSize = 32;

        /// <summary>
        /// The small image width and height.
        /// </summary>
        public const double SmallImageSize = 16;

        /// <summary>
        /// The launch image width and height.
        /// </summary>
        public const double LaunchImageSize = 10;

       /// <summary>
        /// The Control Full Height.
        /// </summary>
        public const double ControlFullHeight = 66;

        /// <summary>
        /// Control Low Height.
        /// </summary>
        public const double ControlOneThirdHeight = 22;

        /// <summary>
        /// This constant is used to define default Launch Button Image location
        /// </summary>
        public const string LaunchButtonImageDefault = "/Welbetor.IA.iPCS.Platform.View.CWF.Ribbon;component/./Image/GroupLaunchButton.PNG";

        /// <summary>
        /// This constant is used to define default Image location
        /// </summary>
        public const string ImageDefault = "/Welbetor.IA.iPCS.Platform.View.CWF.Ribbon;component/./Image/star.ico";

        /// <summary>
        /// This method is used to change ismouseover property
        /// </summary>
        /// <param name="bindingExpression">The Binding Expression</param>
        /// <param name="isMouseOver">Is Mouse Over parameter</param>
        public static void SetIsMouseOver(BindingExpression bindingExpression, bool isMouseOver)
        {
            // A null expression is ignored, so callers can pass a binding lookup result without
            // checking it first.
            if (bindingExpression != null)
            {
                // The direct cast throws InvalidCastException when the data item is not a
                // BaseModel. Only a null data item is tolerated.
                var baseModel = (BaseModel)bindingExpression.DataItem;
                // DataItem can be null when the binding has no source object. In that case nothing
                // is written.
                if (baseModel == null)
                {
                    return;
                }

                // The hover state goes onto the bound model rather than the control, so anything
                // bound to IsMouseOverReflectorProperty on the model sees the change. SetValue
                // replaces any local value already there.
                baseModel.SetValue(BaseModel.IsMouseOverReflectorProperty, isMouseOver);
            }
        }
    }
}
