/*
 * Plain data holder pairing a course identifier with its schedule text.
 */
namespace mRegistration.Classes
{
    public class TrainingList
    {
        public string CourseId
        {
            get;
            set;
        }
        public string Schedule
        {
            get;
            set;
        }
    }
}
