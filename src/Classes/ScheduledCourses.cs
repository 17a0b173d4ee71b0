/*
 * Plain data holder for one scheduled course row from the service. Every member, including Slots,
 * Duration and RecID, is a string, so counts and identifiers are not converted.
 */
namespace mRegistration.Classes
{
    public class ScheduledCourses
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
        public string Schedule
        {
            get;
            set;
        }
        public string Duration
        {
            get;
            set;
        }
        public string RecID
        {
            get;
            set;
        }

        public string Slots
        {
            get;
            set;
        }
    }
}
