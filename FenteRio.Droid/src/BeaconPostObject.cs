/*
 * Holds a beacon's UUID and major ID as two settable strings.
 */
namespace FenteRio.Droid
{
    public class BeaconPostObject
    {
        public string UUID
        {
            get;
            set;
        }
        public string MajorID
        {
            get;
            set;
        }
    }
}
