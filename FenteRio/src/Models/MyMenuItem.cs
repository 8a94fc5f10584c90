/*
 * A plain menu entry with an integer ID, display name and icon path, each stored in a private
 * backing field with no change notification or validation.
 */
namespace FenteRio.Models
{
    public class MyMenuItem
    {
        private int _id;
        private string _displayname;
        private string _iconpath;

        public MyMenuItem()
        {

        }

        public int ID {
            get => _id;
            set => _id = value;
        }
        public string DisplayName {
            get => _displayname;
            set => _displayname = value;
        }
        public string IconPath {
            get => _iconpath;
            set => _iconpath = value;
        }
    }
}
