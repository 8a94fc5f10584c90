/*
 * Exposes the punch, location and access-control shapes under FenteRio.Data.Models.PunchModel,
 * each derived from the same-named Base class with all its members inherited.
 */
namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of PunchModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace PunchModel
    {
        public class MobilePunch : Base.PunchModel.MobilePunch
        {
        }

        public class Geolocation : Base.PunchModel.Geolocation
        {
        }

        public class cellTowers : Base.PunchModel.cellTowers
        {
        }

        public class LocationObj : Base.PunchModel.LocationObj
        {
        }

        public class Location : Base.PunchModel.Location
        {
        }

        /// <summary>
        /// Inside the PunchModel namespace a bare TimeZone resolves to this class before any
        /// imported System.TimeZone, so code there that needs the system type must qualify it.
        /// </summary>
        public class TimeZone : Base.PunchModel.TimeZone
        {
        }

        public class PunchEmpImg : Base.PunchModel.PunchEmpImg
        {
        }

        public class ClockMissingPunch : Base.PunchModel.ClockMissingPunch
        {
        }

        public class IoTAccessControlData : Base.PunchModel.IoTAccessControlData
        {
        }
    }
}
