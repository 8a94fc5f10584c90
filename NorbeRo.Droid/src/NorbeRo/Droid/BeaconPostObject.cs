/*
 * Holds a beacon's UUID and major ID as two settable strings.
 */
using System;

namespace NorbeRo.Droid
{
    public class BeaconPostObject
    {
        public String UUID { get; set; }
        public String MajorID { get; set; }
        public BeaconPostObject()
        {
        }

    }
}
