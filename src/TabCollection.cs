namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// This class is used to implement TabCollection class.
    /// </summary>
    public class TabCollection : ObservableCollection<Tab>
    {                        
    }
}
