/*
 * Plain data holder for one batch's schedule. The dates and times are kept as strings, so nothing
 * here parses or checks their format.
 */
namespace mRegistration.Classes
{
    public class ScheduleDetails
    {
        public string CourseId
        {
            get;
            set;
        }
        public string BatchNo
        {
            get;
            set;
        }
        public string StartDate
        {
            get;
            set;
        }
        public string EndDate
        {
            get;
            set;
        }
        public string TimeIn
        {
            get;
            set;
        }
        public string TimeOut
        {
            get;
            set;
        }
    }
}
