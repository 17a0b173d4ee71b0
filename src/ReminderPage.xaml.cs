/*
 * Enrols a user in a batch when the toolbar item is tapped, using screening answers and a mode
 * passed in by the caller. It sends them through the shared SOAP service with the user id held in
 * ObjectValue.GlobalValue. A first result of "1" shows an already-enrolled alert and keeps the
 * page open. Any other result records the training mode, texts the user a message chosen by course
 * type and opens the home page. An empty result goes straight to the home page.
 */
using mRegistration.Classes;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace mRegistration
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ReminderPage : ContentPage
	{
        /// <summary>
        /// The answer strings are stored exactly as passed and later forwarded unchanged to
        /// PostNewStudent2; nothing modifies them after construction.
        /// </summary>
        string _hasSorethroat = string.Empty;
        string _hasBodypains = string.Empty;
        string _hasHeadache = string.Empty;
        string _hasFever = string.Empty;
        string _hasCovid = string.Empty;
        string _hasContact = string.Empty;
        string _hasTravel = string.Empty;
        string _hasArea = string.Empty;
        string _hasHighrisk = string.Empty;
        string _hasAuthorized = string.Empty;
        string _batchNo = string.Empty;
        /// <summary>
        /// The mode is not part of the enrolment call; it is used only by UpdateModeTraining after
        /// a successful enrolment.
        /// </summary>
        string _mode = string.Empty;
        public ReminderPage (string batchNo, string isSoreThroat, string isBodyPain, string isHeadache, string isFever, string isCovid, string isContact, string isTravel, string isArea, string isHighRisk, string isAuthorized, string mode)
		{
			InitializeComponent ();
            _hasSorethroat = isSoreThroat;
            _hasBodypains = isBodyPain;
            _hasHeadache = isHeadache;
            _hasFever = isFever;
            _hasCovid = isCovid;
            _hasContact = isContact;
            _hasTravel = isTravel;
            _hasArea = isArea;
            _hasHighrisk = isHighRisk;
            _hasAuthorized = isAuthorized;
            _batchNo = batchNo;
            _mode = mode; 
        }

        private void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            // The batch sent here comes from the constructor, while the message and
            // UpdateModeTraining use ObjectValue.GlobalBatchNo instead.
            var enrollStudent = App.CoursesSoapService.PostNewStudent2(ObjectValue.GlobalValue, _batchNo, "1", _hasSorethroat, _hasBodypains, _hasHeadache, _hasFever, _hasCovid, _hasContact, _hasTravel, _hasArea, _hasHighrisk, _hasAuthorized);
            if(enrollStudent.Count > 0)
            {
                // Only the first entry's Result is read; "1" is treated as already enrolled, and
                // the early return skips navigation.
                if(enrollStudent[0].Result == "1")
                {
                    DisplayAlert("Message", "You are already enrolled to this batch!", "OK");
                    return;
                }
                else
                {
                    string message = string.Empty;
                    // "STCW" gets the email notice; any other value, null included, gets the
                    // payment notice.
                    if (ObjectValue.GlobalCourseType == "STCW")
                    {
                        message = "You are succesfully enrolled to this Batch: " + ObjectValue.GlobalBatchNo + ". Online training will be sent to your email.";

                    }
                    else
                    {
                        message = "You are succesfully enrolled to this Batch: " + ObjectValue.GlobalBatchNo + ". Contact this 09990000000 for online payment.";
                    }

                    // Looked up after a successful enrolment only; the SMS goes to
                    // studentExisting[0], so an empty list throws here.
                    var studentExisting = App.CoursesSoapService.GetExistingStudent(ObjectValue.GlobalValue).ToList();
                    // The mode is stored before the SMS is sent, so it stays recorded even if
                    // sending fails.
                    App.CoursesSoapService.UpdateModeTraining(ObjectValue.GlobalValue, ObjectValue.GlobalBatchNo, _mode);

                    SendSms(studentExisting[0].ContactNo.ToString(), message);
                    // The return stops the fallback push below from running a second time.
                    Navigation.PushAsync(new HomePage(ObjectValue.GlobalValue));
                    return;
                }
            }
            
            // Reached only when the service returned no entries.
            Navigation.PushAsync(new HomePage(ObjectValue.GlobalValue));
        }

        private void SendSms(string phoneNumber, string message)
        {
            App.CoursesSoapService.SendSMS(phoneNumber, message);
        }
    }
}
