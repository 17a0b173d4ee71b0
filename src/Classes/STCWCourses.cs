/*
 * Plain data holder pairing an STCW course identifier with its description text.
 */
namespace mRegistration.Classes
{
    public class STCWCourses
    {
        public string CourseId
        {
            get;
            set;
        }
        public string CourseDescription
        {
            get;
            set;
        }
    }
}
