/*
 * Checks the rules behind the user jobs through AppSession: the order in which sign-up fields are
 * required, what happens when an SR number is registered twice, the one-answer-per-row health form
 * with its consent box, and the SMS text for an STCW enrolment. Each test starts from a fresh
 * session and reads the alerts, the top page or ServiceLog.
 */
using Xunit;
using static mRegistration.Tests.AppSession;

namespace mRegistration.Tests
{
    /// <summary>The rules the jobs rest on: form checks, the health rows, enrolment outcomes.</summary>
    public class RuleTests
    {
        [Fact]
        public void SignUpAlertsOnTheFirstEmptyFieldInFormOrder()
        {
            var s = new AppSession();
            var fields = SignUpFields(s.NewTrainee());
            // Index i names the field that fields[i] fills. Each pass taps Save with only fields 0
            // to i-1 filled and expects the alert for field i. For example, pass 0 expects
            // "SRNumber" and then fills it.
            var alerts = new[]
            {
                "SRNumber", "First Name", "Middle Name", "Last Name", "Email Address", "Contact Number", "Rank", "Birth Place", "Address",
                "Emergency Contact Name", "Emergency Contact Number",
            };
            s.Do("tap Sign Up");
            for (var i = 0; i < alerts.Length; i++)
            {
                Assert.Contains(Alert("Please enter your " + alerts[i] + "!"), s.Do("tap Save"));
                s.Do(fields[i]);
            }
            Assert.Contains(Alert("You are now Successfully Registered! Please Login!"), s.Do("tap Save"));
        }

        [Fact]
        public void SignUpOfARegisteredSrNumberStaysOnTheForm()
        {
            var s = new AppSession();
            var t = s.SignUp();
            s.Do("tap Sign Up");
            s.Do(SignUpFields(t));
            // A second sign-up with the same SR number raises no alert at all and stays on the
            // registration page.
            Assert.DoesNotContain("ALERT", s.Do("tap Save"));
            Assert.IsType<RegistrationPage>(s.Top);
        }

        [Fact]
        public void EveryHealthRowTakesOneAnswerAndTheConsentMustBeTicked()
        {
            var s = new AppSession();
            s.LogIn();
            s.Do("row 3", "row 1");
            // Runs every AnswerHealth step except its last, on the first batch of the third
            // In-House course.
            s.Do(AnswerHealth[..^1]);
            var incomplete = Alert("Please complete for fill-up the Health Information!");
            for (var row = 1; row <= 9; row++)
            {
                // Row r owns boxes chk(2r) and chk(2r-1), for example chk6 and chk5 for row 3.
                // Checking either box leaves the form incomplete, and each box is checked again
                // before the next step.
                Assert.Contains(incomplete, s.Do("check chk" + 2 * row, "tap Next"));
                s.Do("check chk" + 2 * row);
                Assert.Contains(incomplete, s.Do("check chk" + (2 * row - 1), "tap Next"));
                s.Do("check chk" + (2 * row - 1));
            }
            // Checking chkTerms once still alerts; the second check lets Next reach the batch
            // details.
            Assert.Contains(incomplete, s.Do("check chkTerms", "tap Next"));
            s.Do("check chkTerms", "tap Next");
            Assert.IsType<BatchDetailsPage>(s.Top);
        }

        [Fact]
        public void StcwEnrolmentSendsTheEmailSms()
        {
            var s = new AppSession();
            var t = s.LogIn();
            // The first STCW course (BT), batch row 1, with no mode. The SMS then points to email
            // instead of a payment contact.
            s.ToReminders("STCW Courses", 1, 1, null);
            s.Do("tap Next");
            Assert.IsType<HomePage>(s.Top);
            Assert.Contains("SMS to " + t.Mobile + ": You are succesfully enrolled to this Batch: BT-2027-01. Online training will be sent to your email.",
                            ServiceLog);
        }
    }
}
