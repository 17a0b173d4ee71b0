/*
 * Calls the courses SOAP service through WCF and blocks until each reply arrives. Each member
 * passes its arguments unchanged to the ClientBase channel for ICoursesSoapService and returns
 * what the service sends back. The assembly-level Dependency attribute registers the class with
 * Xamarin.Forms' DependencyService, so pages can ask for ICoursesSoapService without naming this
 * type.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using mRegistration.Classes;
using Xamarin.Forms;

[assembly: Dependency(typeof(mRegistration.Model.CoursesSoapService))]
namespace mRegistration.Model
{
    /// <summary>
    /// SOAP client of the academy's courses service. The address comes from the environment
    /// variable COURSES_SERVICE_URL. Every call is synchronous, as the interface says.
    /// </summary>
    public class CoursesSoapService : ClientBase<ICoursesSoapService>, ICoursesSoapService
    {
        /// <summary>
        /// Used only when COURSES_SERVICE_URL is not set.
        /// </summary>
        const string DefaultUrl = "http://localhost:5080/CoursesService.asmx";

        /// <summary>
        /// The variable is read each time an instance is built, so changing it later does not move
        /// an existing client. BasicHttpBinding sends SOAP 1.1 over plain HTTP. Its default limit
        /// of 65,536 bytes on a received message is raised to int.MaxValue so that long lists are
        /// not rejected.
        /// </summary>
        public CoursesSoapService()
            : base(new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue },
                   new EndpointAddress(Environment.GetEnvironmentVariable("COURSES_SERVICE_URL") ?? DefaultUrl))
        {
        }

        /// <summary>
        /// A call that fails reaches the caller as a WCF exception, such as
        /// EndpointNotFoundException when nothing is listening, and not as an empty list.
        /// </summary>
        public List<ScheduledCourses> GetScheduledCourses(string criteria = null) => Channel.GetScheduledCourses(criteria);
        public List<Courses> GetCourses() => Channel.GetCourses();
        public List<STCWCourses> GetSTCWCourses() => Channel.GetSTCWCourses();
        public List<StudentInfo> GetExistingStudent(string ProfileId) => Channel.GetExistingStudent(ProfileId);
        public List<StudentInfo> GetProfileId(string SRNumber) => Channel.GetProfileId(SRNumber);
        public List<TrainingList> GetTrainingList(string ProfileId) => Channel.GetTrainingList(ProfileId);

        /// <summary>
        /// The twelve profile fields go across by position in the order the contract declares.
        /// Swapping two string arguments still compiles but stores each value in the other field.
        /// </summary>
        public List<StudentInfo> NewTrainee(string LastName, string FirstName, string MiddleName, string EmailAddress, string BirthDate,
                                            string RankLicense, string ContactNo, string BirthPlace, string Address, string SRNumber,
                                            string EmergencyName, string EmergencyContact)
            => Channel.NewTrainee(LastName, FirstName, MiddleName, EmailAddress, BirthDate, RankLicense, ContactNo, BirthPlace,
                                  Address, SRNumber, EmergencyName, EmergencyContact);

        /// <summary>
        /// Same field order as NewTrainee, with the ProfileId of the trainee to change placed
        /// first.
        /// </summary>
        public List<StudentInfo> UpdateTrainee(string ProfileId, string LastName, string FirstName, string MiddleName, string EmailAddress, string BirthDate,
                                               string RankLicense, string ContactNo, string BirthPlace, string Address, string SRNumber,
                                               string EmergencyName, string EmergencyContact)
            => Channel.UpdateTrainee(ProfileId, LastName, FirstName, MiddleName, EmailAddress, BirthDate, RankLicense, ContactNo,
                                     BirthPlace, Address, SRNumber, EmergencyName, EmergencyContact);

        public List<ScheduleDetails> GetScheduledDetails(string BatchNo) => Channel.GetScheduledDetails(BatchNo);

        /// <summary>
        /// The batch number and eleven flag strings follow ProfileId in the contract's order.
        /// </summary>
        public List<StudentInfo> PostNewStudent2(string ProfileId, string BatchNo, string isAccept, string isSoreThroat, string isBodyPain, string isHeadache,
                                                 string isFever, string isCovid, string isContact, string isTravel, string isArea,
                                                 string isHighRisk, string isAuthorized)
            => Channel.PostNewStudent2(ProfileId, BatchNo, isAccept, isSoreThroat, isBodyPain, isHeadache, isFever, isCovid,
                                       isContact, isTravel, isArea, isHighRisk, isAuthorized);

        /// <summary>
        /// Returns object rather than a typed list, so callers must cast whatever comes back.
        /// </summary>
        public object itexmo(string Number, string Message, string ApiCode, string ApiPassword) => Channel.itexmo(Number, Message, ApiCode, ApiPassword);
        public List<StudentInfo> UpdateModeTraining(string ProfileId, string BatchNo, string Status) => Channel.UpdateModeTraining(ProfileId, BatchNo, Status);
        public List<StudentInfo> SendSMS(string mobile, string message) => Channel.SendSMS(mobile, message);
    }
}
