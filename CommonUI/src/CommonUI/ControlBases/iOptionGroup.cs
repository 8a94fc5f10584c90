using System.Collections.ObjectModel;

namespace CommonUI.ControlBases
{
    /// <summary>
    /// The options a selectable group shows.
    /// </summary>
    public class iOptionGroup : ObservableCollection<iOption>
    {
    }
}
