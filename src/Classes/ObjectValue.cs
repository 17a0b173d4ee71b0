/*
 * Static string fields shared process-wide; any code can set or read them without an instance.
 */
namespace mRegistration.Classes
{
    public class ObjectValue
    {
        public static string GlobalValue;
        public static string GlobalBatchNo;
        public static string GlobalStartDate;
        public static string GlobalEndDate;
        public static string GlobalTimeIn;
        public static string GlobalTimeOut;
        public static string GlobalCourseType;
    }
}
