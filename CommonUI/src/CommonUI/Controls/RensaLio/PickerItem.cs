namespace CommonUI.Controls.RensaLio
{
    /// <summary>
    /// One entry of a picker: ID and Code identify it, Description is what the picker shows.
    /// </summary>
    public class PickerItem
    {
        public int ID { get; set; }
        public string Description { get; set; }
        public string Code { get; set; }

        public override string ToString()
        {
            return Description;
        }
    }
}
