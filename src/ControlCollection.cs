namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// This class is used to implement ControlCollection class.
    /// </summary>
    public class ControlCollection : ObservableCollection<IRibbonControl>
    {                        
    }
}
