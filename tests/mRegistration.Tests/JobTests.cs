/*
 * Drives the registration app end to end through AppSession, one test per user job: log in, sign
 * up, browse course tabs, pick a batch, answer the health form, accept terms and enrol, then the
 * profile, trainings, payment and log-out pages. Each test builds a fresh AppSession and feeds it
 * step strings such as "tap Login", "type entryEmail X", "row 2" or "back". It then checks the top
 * page and the rendered text that Do returns, or the shared ServiceLog of outgoing messages.
 * ObjectValue.GlobalValue is read as the identity of the logged-in trainee.
 */
using mRegistration.Classes;
using Xamarin.Forms;
using Xunit;
using static mRegistration.Tests.AppSession;

namespace mRegistration.Tests
{
    /// <summary>One test a job of the app, each through App on the stand-in phone.</summary>
    public class JobTests
    {
        [Fact]
        public void StartOpensTheLoginScreenInANavigationPage()
        {
            var s = new AppSession();
            Assert.IsType<MainPage>(s.Top);
            Assert.Contains("entryEmail: []", s.Shown);
        }

        [Fact]
        public void LogInTakesARegisteredSrNumberOrEmail()
        {
            var s = new AppSession();
            var t = s.SignUp();
            // An empty entry and an unknown SR number each raise their own alert before any
            // successful login is tried.
            Assert.Contains(Alert("Please Enter your Email Address or SRNumber!"), s.Do("tap Login"));
            Assert.Contains(Alert("You are not yet registered. Please Sign Up first!"), s.Do("type entryEmail SR-NOBODY", "tap Login"));

            s.Do("type entryEmail " + t.SRNumber, "tap Login");
            Assert.IsType<HomePage>(s.Top);
            // Remembers the profile id the SR-number login set, so the email login below can be
            // shown to reach the same trainee.
            var profileId = ObjectValue.GlobalValue;
            Assert.Contains("entrySRNumber: [" + t.SRNumber + "]", s.Do("tap My Profile"));

            s = new AppSession();
            // The email is typed in upper case, so the login must match it without regard to case
            // and still land on the same profile id.
            s.Do("type entryEmail " + t.Email.ToUpper(), "tap Login");
            Assert.IsType<HomePage>(s.Top);
            Assert.Equal(profileId, ObjectValue.GlobalValue);

            s = new AppSession();
            // With the service down, the connection error text comes back inside the alert and the
            // app stays on the login page.
            Assert.Contains("ALERT Message: Connection refused", s.DoWhileServiceIsDown("type entryEmail " + t.SRNumber, "tap Login"));
            Assert.IsType<MainPage>(s.Top);
        }

        [Fact]
        public void SignUpRegistersTheTraineeWithUpperCaseNames()
        {
            var s = new AppSession();
            var t = s.NewTrainee();
            s.Do("tap Sign Up");
            // Typed names come back upper-cased on the form, for example "Dela Cruz" as "DELA
            // CRUZ", while the email keeps the case it was typed in.
            var form = s.Do(SignUpFields(t));
            foreach (var field in new[] { "entryFname: [JUAN]", "entryMname: [SANTOS]", "entryLname: [DELA CRUZ]", "entryRank: [ABLE SEAMAN]",
                                          "entryBplace: [ILOILO]", "entryAddress: [12 RIZAL ST]", "entryEname: [MARIA DELA CRUZ]", "entryEmail: [" + t.Email + "]" })
                Assert.Contains(field, form);

            Assert.Contains(Alert("You are now Successfully Registered! Please Login!"), s.Do("tap Save"));
            Assert.IsType<MainPage>(s.Top);
            // After a successful save only the login page is left on the navigation stack, so the
            // registration page was popped rather than covered.
            Assert.Equal(1, s.Navigation.StackDepth);

            s.Do("type entryEmail " + t.SRNumber, "tap Login");
            Assert.IsType<HomePage>(s.Top);
        }

        [Fact]
        public void InHouseTabListsTheInHouseCourses()
        {
            var s = new AppSession();
            s.LogIn();
            // The brackets mark the selected tab, so the In-House tab is the one open right after
            // login.
            Assert.Contains("tabs: [In-House Courses] | STCW Courses", s.Shown);
            Assert.Contains("row 1: MARPOL | MARPOL Annex I to VI Familiarization\nrow 2: SSAT | Ship Security Awareness Training\n" +
                            "row 3: ERM | Engine Room Resource Management\n", s.Shown);
        }

        [Fact]
        public void StcwTabListsTheStcwCourses()
        {
            var s = new AppSession();
            s.LogIn();
            Assert.Contains("row 1: BT | Basic Training\nrow 2: PSCRB | Proficiency in Survival Craft and Rescue Boats\n" +
                            "row 3: AFF | Advanced Fire Fighting\n", s.Do("tab STCW Courses"));
        }

        [Fact]
        public void SchedulesListTheBatchesOfTheCourse()
        {
            var s = new AppSession();
            s.LogIn();
            // Row 3 of the In-House tab is ERM, and its one batch row ends with 12 in the last
            // column.
            Assert.Contains("row 1: ERM-2027-01 | 5 days | Mar 01 - Mar 05, 2027 | 12\n", s.Do("row 3"));
            Assert.IsType<SchedulePage>(s.Top);

            s.Do("back", "tab STCW Courses");
            // The third STCW course has no batches, so the app alerts and stays on the home page
            // instead of opening an empty schedule.
            Assert.Contains(Alert("No Records Found!"), s.Do("row 3"));
            Assert.IsType<HomePage>(s.Top);
        }

        [Fact]
        public void HealthDeclarationMustBeAnsweredBeforeTheBatchDetails()
        {
            var s = new AppSession();
            s.LogIn();
            // Opens the second In-House course (SSAT) and then its first batch, which leads to the
            // health form.
            s.Do("row 2", "row 1");
            Assert.Contains(Alert("Please complete for fill-up the Health Information!"), s.Do("tap Next"));
            Assert.IsType<HealthInformationPage>(s.Top);
            var changes = 0;
            // Swaps chk2's command for a counter, so the test can count how often that box changes
            // while AnswerHealth runs; the count must be exactly 1.
            s.Top.FindByName<Controls.CheckBox>("chk2").CheckedChangedCommand = new Command(() => changes++);
            s.Do(AnswerHealth);
            Assert.IsType<BatchDetailsPage>(s.Top);
            Assert.Equal(1, changes);
        }

        [Fact]
        public void BatchDetailsAskTheModeOfTrainingForInHouseOnly()
        {
            var s = new AppSession();
            s.LogIn();
            s.Do("row 2", "row 1");
            var details = s.Do(AnswerHealth);
            // An in-house batch shows the Mode of Training picker empty, offering Online and
            // Onsite, and Next is refused until one is picked.
            Assert.Contains("BatchNo:\nSSAT-2027-01\nStart Date:\n2027-01-18\nEnd Date:\n2027-01-18\nTime In:\n08:00 AM\nTime Out:\n05:00 PM\n" +
                            "Mode of Training:\ncmbTraining: [] (Online | Onsite)", details);
            Assert.Contains(Alert("Please select Mode of Training"), s.Do("tap Next"));
            s.Do("pick cmbTraining Onsite", "tap Next");
            Assert.IsType<TermsConditionPage>(s.Top);

            // Four backs leave the terms, batch details, health and schedule pages to return home,
            // and then the second STCW course (PSCRB) is opened.
            s.Do("back", "back", "back", "back", "tab STCW Courses", "row 2", "row 1");
            details = s.Do(AnswerHealth);
            Assert.Contains("BatchNo:\nPSCRB-2027-01\nStart Date:\n2027-01-25\nEnd Date:\n2027-01-28\nTime In:\n08:00 AM\nTime Out:\n05:00 PM\n", details);
            // STCW batches show no Mode of Training picker, and Next goes straight to the terms.
            Assert.DoesNotContain("Mode of Training", details);
            s.Do("tap Next");
            Assert.IsType<TermsConditionPage>(s.Top);
        }

        [Fact]
        public void TermsMustBeAcceptedBeforeTheReminders()
        {
            var s = new AppSession();
            s.LogIn();
            s.Do("row 2", "row 1");
            s.Do(AnswerHealth);
            s.Do("pick cmbTraining Online", "tap Next");
            Assert.Contains(Alert("Please accept the Terms and Conditions!"), s.Do("tap Next"));
            s.Do("check chkTerms", "tap Next");
            Assert.IsType<ReminderPage>(s.Top);
        }

        [Fact]
        public void EnrolTakesASlotAndSendsThePaymentSmsOnce()
        {
            var s = new AppSession();
            var t = s.LogIn();
            // Runs the path to the reminder page: In-House tab, course row 1 (MARPOL), batch row
            // 2, Online mode; hence the batch MARPOL-2027-02 in the SMS.
            s.ToReminders("In-House Courses", 1, 2, "Online");
            s.Do("tap Next");
            Assert.IsType<HomePage>(s.Top);
            Assert.Contains("SMS to " + t.Mobile + ": You are succesfully enrolled to this Batch: MARPOL-2027-02. Contact this 09990000000 for online payment.",
                            ServiceLog);
            // After the enrolment the batch's last column reads 1 on the schedule.
            Assert.Contains("row 2: MARPOL-2027-02 | 3 days | Feb 08 - Feb 10, 2027 | 1\n", s.Do("row 1"));

            s.Do("back");
            s.ToReminders("In-House Courses", 1, 2, "Online");
            Assert.Contains(Alert("You are already enrolled to this batch!"), s.Do("tap Next"));
            Assert.IsType<ReminderPage>(s.Top);
            // The second attempt is refused, and exactly one SMS line for this mobile number is in
            // the log, so the refusal sends nothing.
            Assert.Single(ServiceLog.Split('\n'), l => l.StartsWith("SMS to " + t.Mobile));
        }

        [Fact]
        public void MyTrainingsListsTheEnrolments()
        {
            var s = new AppSession();
            s.LogIn();
            s.ToReminders("In-House Courses", 1, 1, "Onsite");
            s.Do("tap Next");
            // STCW passes null for the mode because its batch details ask for none.
            s.ToReminders("STCW Courses", 1, 2, null);
            s.Do("tap Next");
            var trainings = s.Do("tap My Trainings");
            Assert.Contains("menu: My Profile | My Trainings | Courses | Log Out", trainings);
            // Trainings are listed in the order they were enrolled, the In-House MARPOL first and
            // the STCW BT second.
            Assert.Contains("row 1: MARPOL | Jan 11 - Jan 13, 2027\nrow 2: BT | Feb 01 - Feb 05, 2027\n", trainings);
            s.Do("tap My Profile");
            Assert.IsType<ProfilePage>(s.Top);
            s.Do("back", "tap Courses");
            Assert.IsType<HomePage>(s.Top);
        }

        [Fact]
        public void MyProfileSavesTheChanges()
        {
            var s = new AppSession();
            var t = s.LogIn();
            var profile = s.Do("tap My Profile");
            Assert.Contains("entryEmail: [" + t.Email + "]\n", profile);
            Assert.Contains("entryBdate: [", profile);
            Assert.Contains(Alert("Data Successfully Updated!"), s.Do("type entryRank CHIEF MATE", "tap Save"));
            // Leaving for Courses and reopening My Profile shows the saved rank, so the change was
            // stored and not just kept on the screen.
            Assert.Contains("entryRank: [CHIEF MATE]", s.Do("tap Courses", "tap My Profile"));

            s.Do("tap My Profile");
            Assert.IsType<PaymentPage>(s.Top);
            s.Do("back", "tap Payment");
            Assert.IsType<PaymentPage>(s.Top);
            s.Do("back", "tap My Trainings");
            Assert.IsType<TrainingPage>(s.Top);
        }

        [Fact]
        public void PaymentShowsTheContactAndItsMenu()
        {
            var s = new AppSession();
            s.LogIn();
            var payment = s.Do("tap Payment");
            Assert.Contains("Please contact to this number 0900-000-00-00 for online Payment!", payment);
            Assert.Contains("menu: My Profile | My Trainings | Courses | Log Out", payment);
            s.Do("tap My Profile");
            Assert.IsType<ProfilePage>(s.Top);
            s.Do("back", "tap My Trainings");
            Assert.IsType<TrainingPage>(s.Top);
            s.Do("back", "tap Courses");
            Assert.IsType<HomePage>(s.Top);
        }

        [Fact]
        public void LogOutLeavesAFreshLoginScreen()
        {
            // Repeats the log-out check from the home page and from each menu page.
            foreach (var page in new[] { "", "tap My Trainings", "tap My Profile", "tap Payment" })
            {
                var s = new AppSession();
                s.LogIn();
                s.Do(page, "tap Log Out");
                Assert.IsType<MainPage>(s.Top);
                Assert.Equal(1, s.Navigation.StackDepth);
                // Logging out sets GlobalValue to "" and leaves the login page as the only page on
                // the stack.
                Assert.Equal("", ObjectValue.GlobalValue);
            }
        }

        [Fact]
        public void SmsGatewayTestAnswersSuccess()
        {
            var s = new AppSession();
            // Opens TestPage directly without logging in; its Sign Up Here button sends a fixed
            // TEST message to a fixed number.
            s.Do("open TestPage");
            Assert.Contains(Alert("Success"), s.Do("tap Sign Up Here"));
            Assert.Contains("SMS to 09170000000: TEST", ServiceLog);
        }
    }
}
