/*
 * Plain data holder pairing a course identifier with its description.
 */
namespace mRegistration.Classes
{
    public class Courses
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
