namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of ScheduleModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace ScheduleModel
    {
        public class ScheduleTemplate : Base.ScheduleModel.ScheduleTemplate
        {
        }

        public class Schedule : Base.ScheduleModel.Schedule
        {
        }

        public class LockoutSchedule : Base.ScheduleModel.LockoutSchedule
        {
        }

        public class ShiftSettingV2 : Base.ScheduleModel.ShiftSettingV2
        {
        }
    }
}
