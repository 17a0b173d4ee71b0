using System.Collections.Generic;
using mRegistration.Classes;

namespace mRegistration.Model
{
    /// <summary>
    /// Remote service calls. Every method is synchronous, so calling one from the UI thread blocks
    /// the UI until it returns.
    /// </summary>
    public interface ICoursesSoapService
    {
        /// <summary>
        /// When criteria is omitted it is passed as null.
        /// </summary>
        List<ScheduledCourses> GetScheduledCourses(string criteria = null);

        List<Courses> GetCourses();
        List<STCWCourses> GetSTCWCourses();
        List<StudentInfo> GetExistingStudent(string ProfileId);
        List<StudentInfo> GetProfileId(string SRNumber);
        List<TrainingList> GetTrainingList(string ProfileId);
        /// <summary>
        /// The parameters are positional strings. Their order must match what the service expects,
        /// because a swapped pair of arguments still compiles.
        /// </summary>
        List<StudentInfo> NewTrainee(string LastName, string FirstName, string MiddleName, string EmailAddress, string BirthDate,
                                     string RankLicense, string ContactNo, string BirthPlace, string Address, string SRNumber,
                                     string EmergencyName, string EmergencyContact);
        List<StudentInfo> UpdateTrainee(string ProfileId, string LastName, string FirstName, string MiddleName, string EmailAddress, string BirthDate,
                                     string RankLicense, string ContactNo, string BirthPlace, string Address, string SRNumber,
                                     string EmergencyName, string EmergencyContact);
        List<ScheduleDetails> GetScheduledDetails(string BatchNo);

        /// <summary>
        /// Each health answer is passed as a string flag, not a bool.
        /// </summary>
        List<StudentInfo> PostNewStudent2(string ProfileId, string BatchNo, string isAccept, string isSoreThroat, string isBodyPain, string isHeadache,
                                        string isFever, string isCovid, string isContact, string isTravel, string isArea,
                                        string isHighRisk, string isAuthorized);

        /// <summary>
        /// Returns an untyped object, so callers must cast the result themselves.
        /// </summary>
        object itexmo(string Number, string Message, string ApiCode, string ApiPassword);
        List<StudentInfo> UpdateModeTraining(string ProfileId, string BatchNo, string Status);
        List<StudentInfo> SendSMS(string mobile, string message);
    }
}
