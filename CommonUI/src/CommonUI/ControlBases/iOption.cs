using CommonUI.Controls;

namespace CommonUI.ControlBases
{
    /// <summary>
    /// One option of an iOptionGroup: Id is its 1-based position, Label the text shown.
    /// </summary>
    public class iOption : ISelectable
    {
        public int Id { get; set; }
        public string Label { get; set; }
        public bool IsSelected { get; set; }
    }
}
