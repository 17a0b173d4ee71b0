/*
 * The page collects yes or no answers to nine health questions plus one terms checkbox. It encodes
 * each answer as "1" or "0" and opens BatchDetailsPage with those strings and the batch number.
 * The batch number comes in through the constructor and is kept in a field until navigation. The
 * toolbar handler is the only place answers are read, so the checkbox state at the moment of the
 * tap is what gets passed on.
 */
using System;
using Xamarin.Forms;

namespace mRegistration
{
    public partial class HealthInformationPage : ContentPage
    {
        /// <summary>
        /// The batch number from the constructor, forwarded unchanged as the first argument to
        /// BatchDetailsPage.
        /// </summary>
        string _batchNo = string.Empty;

        public HealthInformationPage(string batchNo)
        {
            InitializeComponent();

            // Stored without a check, so a null or empty batch number reaches the next page as it
            // is.
            _batchNo = batchNo;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }


        /// <summary>
        /// Each question is a pair of checkboxes, the odd one for YES and the even one for NO.
        /// Pairs are checked in row order. The first pair with neither or both boxes ticked shows the
        /// alert and ends the handler, so the next page opens only when every row has one answer.
        /// </summary>
        void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            // Every answer starts empty, but the early returns below mean navigation never
            // receives an empty answer.
            string isSoreThroat = string.Empty;
            string isBodyPain = string.Empty;
            string isHeadache = string.Empty;
            string isFever = string.Empty;
            string isCovid = string.Empty;
            string isContact = string.Empty;
            string isTravel = string.Empty;
            string isArea = string.Empty;
            string isHighRisk = string.Empty;
            string isAuthorized = string.Empty;

            // Equality catches both bad cases at once: neither box ticked (false equals false) and
            // both ticked (true equals true). For example, chk1 ticked and chk2 clear gives true
            // against false, so the row passes.
            if (chk1.Checked == chk2.Checked)
            {
                // The alert's task is not awaited, so the return below runs while the alert is
                // still on screen.
                DisplayAlert("Message", "Please complete for fill-up the Health Information!", "OK");
                return;
            }
            // Only a pair with exactly one box ticked gets here, so one of the two branches sets
            // the value. The same holds for every pair below.
            if (chk1.Checked && !chk2.Checked)
            {
                isSoreThroat = "1";
            }
            if (!chk1.Checked && chk2.Checked)
            {
                isSoreThroat = "0";
            }


            // Same row rule as the first pair, applied to chk3 and chk4. A failure here stops the
            // handler even though the first row was valid.
            if (chk3.Checked == chk4.Checked)
            {
                DisplayAlert("Message", "Please complete for fill-up the Health Information!", "OK");
                return;
            }
            if (chk3.Checked && !chk4.Checked)
            {
                isBodyPain = "1";
            }
            if (!chk3.Checked && chk4.Checked)
            {
                isBodyPain = "0";
            }


            if (chk5.Checked == chk6.Checked)
            {
                DisplayAlert("Message", "Please complete for fill-up the Health Information!", "OK");
                return;
            }
            if (chk5.Checked && !chk6.Checked)
            {
                isHeadache = "1";
            }
            if (!chk5.Checked && chk6.Checked)
            {
                isHeadache = "0";
            }


            if (chk7.Checked == chk8.Checked)
            {
                DisplayAlert("Message", "Please complete for fill-up the Health Information!", "OK");
                return;
            }
            if (chk7.Checked && !chk8.Checked)
            {
                isFever = "1";
            }
            if (!chk7.Checked && chk8.Checked)
            {
                isFever = "0";
            }

            // The rows keep the same pattern through chk18, and each new question needs its own
            // pair of checks plus a new argument.
            if (chk9.Checked == chk10.Checked)
            {
                DisplayAlert("Message", "Please complete for fill-up the Health Information!", "OK");
                return;
            }
            if (chk9.Checked && !chk10.Checked)
            {
                isCovid = "1";
            }
            if (!chk9.Checked && chk10.Checked)
            {
                isCovid = "0";
            }

            if (chk11.Checked == chk12.Checked)
            {
                DisplayAlert("Message", "Please complete for fill-up the Health Information!", "OK");
                return;
            }
            if (chk11.Checked && !chk12.Checked)
            {
                isContact = "1";
            }
            if (!chk11.Checked && chk12.Checked)
            {
                isContact = "0";
            }

            if (chk13.Checked == chk14.Checked)
            {
                DisplayAlert("Message", "Please complete for fill-up the Health Information!", "OK");
                return;
            }
            if (chk13.Checked && !chk14.Checked)
            {
                isTravel = "1";
            }
            if (!chk13.Checked && chk14.Checked)
            {
                isTravel = "0";
            }

            if (chk15.Checked == chk16.Checked)
            {
                DisplayAlert("Message", "Please complete for fill-up the Health Information!", "OK");
                return;
            }
            if (chk15.Checked && !chk16.Checked)
            {
                isArea = "1";
            }
            if (!chk15.Checked && chk16.Checked)
            {
                isArea = "0";
            }


            if (chk17.Checked == chk18.Checked)
            {
                DisplayAlert("Message", "Please complete for fill-up the Health Information!", "OK");
                return;
            }
            if (chk17.Checked && !chk18.Checked)
            {
                isHighRisk = "1";
            }
            if (!chk17.Checked && chk18.Checked)
            {
                isHighRisk = "0";
            }


            // The terms box is a single checkbox, not a pair, so the only requirement is that it
            // is ticked.
            if (!chkTerms.Checked)
            {
                DisplayAlert("Message", "Please complete for fill-up the Health Information!", "OK");
                return;
            }

            // Only reached when chkTerms is ticked, so this value is always "1" on the path to
            // navigation.
            isAuthorized = "1";

            // The answers are passed as positional strings, so their order here decides which
            // answer lands in which parameter. Swapping two of them would still compile. PushAsync
            // is not awaited, so the handler finishes before the new page is shown.
            Navigation.PushAsync(new BatchDetailsPage(_batchNo, isSoreThroat, isBodyPain, isHeadache, isFever, isCovid, isContact, isTravel, isArea, isHighRisk, isAuthorized));
        }
    }
}
