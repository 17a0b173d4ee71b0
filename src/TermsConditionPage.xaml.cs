/*
 * Shows terms and conditions after a health declaration and only lets the user continue once the
 * terms checkbox is ticked. The constructor stores the symptom, exposure and authorization answers
 * plus a mode string as given. The toolbar handler passes them unchanged, in the same order, to
 * ReminderPage. SendSms forwards a phone number and message to the course SOAP service.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace mRegistration
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TermsConditionPage : ContentPage
    {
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
        string _mode = string.Empty;

        /// <summary>
        /// Every answer is kept as the string received; the empty-string initial values are all
        /// overwritten here.
        /// </summary>
        public TermsConditionPage(string batchNo, string isSoreThroat, string isBodyPain, string isHeadache,
            string isFever, string isCovid, string isContact, string isTravel, string isArea, string isHighRisk, string isAuthorized, string mode)
        {
            InitializeComponent();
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


        void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            // An unticked box shows an alert and returns early, so no navigation happens.
            if (!chkTerms.Checked)
            {
                DisplayAlert("Message", "Please accept the Terms and Conditions!", "OK");
                return;
            }

            // The batch number passed on is read from the shared ObjectValue.GlobalBatchNo.
            Navigation.PushAsync(new ReminderPage(mRegistration.Classes.ObjectValue.GlobalBatchNo, _hasSorethroat, _hasBodypains, _hasHeadache,
              _hasFever, _hasCovid, _hasContact, _hasTravel, _hasArea, _hasHighrisk, _hasAuthorized, _mode));
           
        }



        void SendSms(string phoneNumber, string message)
        {
            var msg = string.Format("Thank you for using TALVILIN Mobile Enrollment\n\nYou are successfully enrolled to this BatchNo: {0}\nInvitation for your online training will be sent to your email.",Classes.ObjectValue.GlobalBatchNo);


            App.CoursesSoapService.SendSMS(phoneNumber, message);

        }
    }
}
