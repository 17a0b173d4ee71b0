// Stand-in for the academy's courses service and the SMS gateway it forwards to. It keeps the
// catalogue (from seed.json), trainees and enrolments in memory for as long as it runs; an SMS is
// written to this service's log as "SMS to NUMBER: MESSAGE".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using mRegistration.Classes;
using mRegistration.Model;

namespace CoursesService
{
    public class CoursesService : ICoursesSoapService
    {
        public class Batch
        {
            public string CourseId { get; set; }
            public string BatchNo { get; set; }
            public string Schedule { get; set; }
            public string Duration { get; set; }
            public int Capacity { get; set; }
            public string StartDate { get; set; }
            public string EndDate { get; set; }
            public string TimeIn { get; set; }
            public string TimeOut { get; set; }
        }

        public class Seed
        {
            public List<Courses> Courses { get; set; }
            public List<STCWCourses> STCWCourses { get; set; }
            public List<Batch> Batches { get; set; }
        }

        class Enrolment
        {
            public string ProfileId;
            public Batch Batch;
            public string[] Answers;
            public string Mode;
        }

        readonly Seed _seed;
        readonly List<StudentInfo> _trainees = new List<StudentInfo>();
        readonly List<Enrolment> _enrolments = new List<Enrolment>();

        public CoursesService(string seedFile)
        {
            _seed = JsonSerializer.Deserialize<Seed>(File.ReadAllText(seedFile));
        }

        static List<StudentInfo> Result(string result) => new List<StudentInfo> { new StudentInfo { Result = result } };

        StudentInfo Trainee(string profileId) => _trainees.FirstOrDefault(t => t.ProfileId == profileId);

        Enrolment FindEnrolment(string profileId, string batchNo) =>
            _enrolments.FirstOrDefault(e => e.ProfileId == profileId && e.Batch.BatchNo == batchNo);

        public List<Courses> GetCourses() => _seed.Courses;

        public List<STCWCourses> GetSTCWCourses() => _seed.STCWCourses;

        public List<ScheduledCourses> GetScheduledCourses(string criteria = null)
        {
            lock (_enrolments)
            {
                return _seed.Batches.Where(b => criteria == null || b.CourseId == criteria)
                    .Select(b => new ScheduledCourses
                    {
                        CourseId = b.CourseId,
                        BatchNo = b.BatchNo,
                        Schedule = b.Schedule,
                        Duration = b.Duration,
                        RecID = (_seed.Batches.IndexOf(b) + 1).ToString(),
                        Slots = (b.Capacity - _enrolments.Count(e => e.Batch == b)).ToString(),
                    }).ToList();
            }
        }

        public List<ScheduleDetails> GetScheduledDetails(string BatchNo) =>
            _seed.Batches.Where(b => b.BatchNo == BatchNo).Select(b => new ScheduleDetails
            {
                CourseId = b.CourseId,
                BatchNo = b.BatchNo,
                StartDate = b.StartDate,
                EndDate = b.EndDate,
                TimeIn = b.TimeIn,
                TimeOut = b.TimeOut,
            }).ToList();

        public List<StudentInfo> NewTrainee(string LastName, string FirstName, string MiddleName, string EmailAddress, string BirthDate,
                                            string RankLicense, string ContactNo, string BirthPlace, string Address, string SRNumber,
                                            string EmergencyName, string EmergencyContact)
        {
            lock (_enrolments)
            {
                if (_trainees.Any(t => t.SRNumber == SRNumber || string.Equals(t.EmailAddress, EmailAddress, StringComparison.OrdinalIgnoreCase)))
                    return Result("0");
                var trainee = new StudentInfo { ProfileId = (_trainees.Count + 1001).ToString() };
                _trainees.Add(trainee);
                Fill(trainee, LastName, FirstName, MiddleName, EmailAddress, BirthDate, RankLicense, ContactNo, BirthPlace, Address,
                     SRNumber, EmergencyName, EmergencyContact);
                return Result("1");
            }
        }

        public List<StudentInfo> UpdateTrainee(string ProfileId, string LastName, string FirstName, string MiddleName, string EmailAddress, string BirthDate,
                                               string RankLicense, string ContactNo, string BirthPlace, string Address, string SRNumber,
                                               string EmergencyName, string EmergencyContact)
        {
            lock (_enrolments)
            {
                var trainee = Trainee(ProfileId);
                if (trainee == null) return Result("0");
                Fill(trainee, LastName, FirstName, MiddleName, EmailAddress, BirthDate, RankLicense, ContactNo, BirthPlace, Address,
                     SRNumber, EmergencyName, EmergencyContact);
                return Result("1");
            }
        }

        static void Fill(StudentInfo t, string LastName, string FirstName, string MiddleName, string EmailAddress, string BirthDate,
                         string RankLicense, string ContactNo, string BirthPlace, string Address, string SRNumber,
                         string EmergencyName, string EmergencyContact)
        {
            t.LastName = LastName;
            t.FirstName = FirstName;
            t.MiddleName = MiddleName;
            t.EmailAddress = EmailAddress;
            t.BirthDate = BirthDate;
            t.RankLicense = RankLicense;
            t.ContactNo = ContactNo;
            t.BirthPlace = BirthPlace;
            t.Address = Address;
            t.SRNumber = SRNumber;
            t.EmergencyName = EmergencyName;
            t.EmergencyContact = EmergencyContact;
        }

        public List<StudentInfo> GetProfileId(string SRNumber)
        {
            lock (_enrolments)
            {
                return _trainees.Where(t => t.SRNumber == SRNumber || string.Equals(t.EmailAddress, SRNumber, StringComparison.OrdinalIgnoreCase))
                    .Take(1).ToList();
            }
        }

        public List<StudentInfo> GetExistingStudent(string ProfileId)
        {
            lock (_enrolments)
            {
                return _trainees.Where(t => t.ProfileId == ProfileId).ToList();
            }
        }

        public List<StudentInfo> PostNewStudent2(string ProfileId, string BatchNo, string isAccept, string isSoreThroat, string isBodyPain, string isHeadache,
                                                 string isFever, string isCovid, string isContact, string isTravel, string isArea,
                                                 string isHighRisk, string isAuthorized)
        {
            lock (_enrolments)
            {
                if (FindEnrolment(ProfileId, BatchNo) != null) return Result("1");
                _enrolments.Add(new Enrolment
                {
                    ProfileId = ProfileId,
                    Batch = _seed.Batches.First(b => b.BatchNo == BatchNo),
                    Answers = new[] { isAccept, isSoreThroat, isBodyPain, isHeadache, isFever, isCovid, isContact, isTravel, isArea, isHighRisk, isAuthorized },
                });
                return Result("0");
            }
        }

        public List<StudentInfo> UpdateModeTraining(string ProfileId, string BatchNo, string Status)
        {
            lock (_enrolments)
            {
                var enrolment = FindEnrolment(ProfileId, BatchNo);
                if (enrolment == null) return Result("0");
                enrolment.Mode = Status;
                return Result("1");
            }
        }

        public List<TrainingList> GetTrainingList(string ProfileId)
        {
            lock (_enrolments)
            {
                return _enrolments.Where(e => e.ProfileId == ProfileId)
                    .Select(e => new TrainingList { CourseId = e.Batch.CourseId, Schedule = e.Batch.Schedule }).ToList();
            }
        }

        public List<StudentInfo> SendSMS(string mobile, string message)
        {
            Sms(mobile, message);
            return Result("1");
        }

        public object itexmo(string Number, string Message, string ApiCode, string ApiPassword)
        {
            Sms(Number, Message);
            return "0";
        }

        static void Sms(string number, string message)
        {
            Console.WriteLine("SMS to " + number + ": " + message);
        }
    }
}
