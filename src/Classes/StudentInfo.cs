/*
 * Plain data holder for a trainee profile. All members are strings, so BirthDate and ContactNo
 * carry no type or format check here. The service contract uses this type both for profile lookups
 * and as the reply of its write operations.
 */
namespace mRegistration.Classes
{
   public class StudentInfo
    {
       public string ProfileId
       {
           get;
           set;
       }

       public string LastName
       {
           get;
           set;
       }
       public string FirstName
       {
           get;
           set;
       }

       public string MiddleName
       {
           get;
           set;
       }

       public string EmailAddress
       {
           get;
           set;
       }
       public string BirthDate
       {
           get;
           set;
       }
       public string RankLicense
       {
           get;
           set;
       }
       public string ContactNo
       {
           get;
           set;
       }
       public string BirthPlace
       {
           get;
           set;
       }
       public string CompanyName
       {
           get;
           set;
       }
       public string SRNumber
       {
           get;
           set;
       }
       public string Address
       {
           get;
           set;
       }
       public string EmergencyName
       {
           get;
           set;
       }
       public string EmergencyContact
       {
           get;
           set;
       }

       /// <summary>
       /// Result is the one member that is not a personal or contact detail of the trainee.
       /// </summary>
       public string Result
       {
           get;
           set;
       }
    }
}
