/*
 * Shows the schedule of one batch and carries screening answers on to the terms page. The
 * constructor only stores the batch number and ten answer strings; OnAppearing loads that batch's
 * schedule from the SOAP service, fills the labels and static ObjectValue fields from the first
 * record, and sets up the training-mode picker. The toolbar handler checks the mode for INHOUSE
 * courses and then opens TermsConditionPage with the stored values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using mRegistration.Classes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace mRegistration
{
	public partial class BatchDetailsPage : ContentPage
    {
        /// <summary>
        /// These answer strings are kept exactly as received and are only forwarded, never read on
        /// this page.
        /// </summary>
        private string _hasSorethroat = string.Empty;
        private string _hasBodypains = string.Empty;
        private string _hasHeadache = string.Empty;
        private string _hasFever = string.Empty;
        private string _hasCovid = string.Empty;
        private string _hasContact = string.Empty;
        private string _hasTravel= string.Empty;
        private string _hasArea = string.Empty;
        private string _hasHighrisk = string.Empty;
        private string _hasAuthorized = string.Empty;
        protected string _batchNo = string.Empty;
        public BatchDetailsPage(String BatchNo, string isSoreThroat, string isBodyPain, string isHeadache, string isFever, 
            string isCovid, string isContact, string isTravel, string isArea, string isHighRisk, string isAuthorized)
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
            _batchNo = BatchNo;   
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // OnAppearing runs each time the page becomes visible, so the schedule is fetched
            // again after returning from a pushed page.
            var batchlist = App.CoursesSoapService.GetScheduledDetails(_batchNo).ToList();
            // With no records, the labels, globals and picker are left untouched.
            if (batchlist.Count > 0)
            {
                lblBatch.Text = batchlist[0].BatchNo.ToString();
                lblStartDate.Text = batchlist[0].StartDate;
                lblEndDate.Text = batchlist[0].EndDate;
                lblTimeIn.Text = batchlist[0].TimeIn;
                lblTimeOut.Text = batchlist[0].TimeOut;

                // The static ObjectValue copies keep the schedule available after this page is
                // gone.
                ObjectValue.GlobalBatchNo = batchlist[0].BatchNo.ToString();
                ObjectValue.GlobalStartDate = batchlist[0].StartDate;
                ObjectValue.GlobalEndDate = batchlist[0].EndDate;
                ObjectValue.GlobalTimeIn = batchlist[0].TimeIn;
                ObjectValue.GlobalTimeOut = batchlist[0].TimeOut;


                var TrainingMode = new List<string>();
                TrainingMode.Add("Online");
                TrainingMode.Add("Onsite");
                cmbTraining.ItemsSource = TrainingMode;

                // Only an exact "STCW" hides the picker, while the toolbar check requires a
                // selection only for "INHOUSE", so any other course type shows the picker without
                // requiring a choice.
                if (ObjectValue.GlobalCourseType == "STCW")
                {
                    lblMode.IsVisible = false;
                    cmbTraining.IsVisible = false;
                }
                else
                {
                    lblMode.IsVisible = true;
                    cmbTraining.IsVisible = true;
                }
            }
        }
        private void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            if(ObjectValue.GlobalCourseType == "INHOUSE")
            {
                // SelectedIndex -1 means no mode was picked, so an alert is shown and navigation
                // stops.
                if (cmbTraining.SelectedIndex == -1)
                {
                    DisplayAlert("Message", "Please select Mode of Training", "OK");
                    return;                    
                }
            }
            else
            {
                cmbTraining.SelectedItem = "";
            }

            // The stored values are passed in the order the constructor received them, with the
            // chosen mode text appended last.
            Navigation.PushAsync(new TermsConditionPage(_batchNo, _hasSorethroat, _hasBodypains, _hasHeadache, _hasFever, _hasCovid, _hasContact, _hasTravel, _hasArea, _hasHighrisk, _hasAuthorized, cmbTraining.SelectedItem.ToString()));
        }
    }
}
