namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// This class is used to implement GroupCollection Class.
    /// </summary>
    public class GroupCollection : ObservableCollection<Group>
    {                        
    }
}
