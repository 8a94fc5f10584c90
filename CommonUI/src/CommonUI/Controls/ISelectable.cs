namespace CommonUI.Controls
{
    /// <summary>
    /// An option of a selectable group, shown by its Label.
    /// </summary>
    public interface ISelectable
    {
        bool IsSelected { get; set; }
        string Label { get; }
    }
}
