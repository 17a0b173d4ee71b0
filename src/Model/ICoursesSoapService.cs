/*
 * Declares the SOAP operations the app calls, as a WCF service contract. Reads return lists of the
 * Classes types: scheduled courses, two course catalogs, trainee profiles looked up by ProfileId
 * or SRNumber, a trainee's training list and a batch's schedule details. Writes also return lists
 * of StudentInfo. Every argument is a string, including BirthDate and the is-prefixed flags of
 * PostNewStudent2.
 */
using System.Collections.Generic;
using mRegistration.Classes;
using System.ServiceModel;

namespace mRegistration.Model
{
    [ServiceContract]
    public interface ICoursesSoapService
    {
        /// <summary>
        /// criteria defaults to null, so callers can invoke GetScheduledCourses with no argument.
        /// </summary>
        [OperationContract]
        List<ScheduledCourses> GetScheduledCourses(string criteria = null);

        [OperationContract]
        List<Courses> GetCourses();
        [OperationContract]
        List<STCWCourses> GetSTCWCourses();
        [OperationContract]
        List<StudentInfo> GetExistingStudent(string ProfileId);
        [OperationContract]
        List<StudentInfo> GetProfileId(string SRNumber);
        [OperationContract]
        List<TrainingList> GetTrainingList(string ProfileId);
        /// <summary>
        /// NewTrainee takes no ProfileId, while UpdateTrainee takes the same fields with a
        /// ProfileId in front.
        /// </summary>
        [OperationContract]
        List<StudentInfo> NewTrainee(string LastName, string FirstName, string MiddleName, string EmailAddress, string BirthDate,
                                     string RankLicense, string ContactNo, string BirthPlace, string Address, string SRNumber,
                                     string EmergencyName, string EmergencyContact);
        [OperationContract]
        List<StudentInfo> UpdateTrainee(string ProfileId, string LastName, string FirstName, string MiddleName, string EmailAddress, string BirthDate,
                                     string RankLicense, string ContactNo, string BirthPlace, string Address, string SRNumber,
                                     string EmergencyName, string EmergencyContact);
        [OperationContract]
        List<ScheduleDetails> GetScheduledDetails(string BatchNo);

        [OperationContract]
        List<StudentInfo> PostNewStudent2(string ProfileId, string BatchNo, string isAccept, string isSoreThroat, string isBodyPain, string isHeadache,
                                        string isFever, string isCovid, string isContact, string isTravel, string isArea,
                                        string isHighRisk, string isAuthorized);

        [OperationContract]
        object itexmo(string Number, string Message, string ApiCode, string ApiPassword);
        [OperationContract]
        List<StudentInfo> UpdateModeTraining(string ProfileId, string BatchNo, string Status);
        [OperationContract]
        List<StudentInfo> SendSMS(string mobile, string message);
    }
}
