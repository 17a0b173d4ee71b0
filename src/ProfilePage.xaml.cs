/*
 * Loads a trainee's profile from the SOAP service into the form each time the page appears, saves
 * edits back through UpdateTrainee, and moves to other pages from toolbar handlers. The profile id
 * given to the constructor is the one key shared by loading, saving and every page pushed from
 * here. Logout clears cookies and the global value, then swaps the main page.
 */
using mRegistration.Classes;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace mRegistration
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfilePage : ContentPage
    {
        string _profileId;
        public ProfilePage(string profileId)
        {
            InitializeComponent();
            _profileId = profileId;
        }

        private void tbLogout_Clicked(object sender, EventArgs e)
        {
            // Calls Android.Webkit directly, so this handler builds only for Android.
            Android.Webkit.CookieManager.Instance.RemoveAllCookie();
            ObjectValue.GlobalValue = string.Empty;
            // Replacing MainPage instead of pushing drops the navigation stack, so Back cannot
            // return here.
            Application.Current.MainPage = new NavigationPage(new MainPage());
        }

        private void tbTrainings_Clicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new TrainingPage(_profileId));
        }
        private void tbProfile_Clicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new PaymentPage(_profileId));
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, including a return from a pushed page, so unsaved edits
            // are overwritten by the stored values. Only the first record is used, and an empty
            // result leaves the fields unchanged.
            var studentExisting = App.CoursesSoapService.GetExistingStudent(_profileId).ToList();
            if (studentExisting.Count > 0)
            {
                entrySRNumber.Text = studentExisting[0].SRNumber.ToString();
                entryFname.Text = studentExisting[0].FirstName.ToString();
                entryMname.Text = studentExisting[0].MiddleName.ToString();
                entryLname.Text = studentExisting[0].LastName.ToString();
                entryEmail.Text = studentExisting[0].EmailAddress.ToString();
                entryMobile.Text = studentExisting[0].ContactNo.ToString();
                entryRank.Text = studentExisting[0].RankLicense.ToString();
                // The birth date is parsed back from its string form using the current culture.
                entryBdate.Date = Convert.ToDateTime(studentExisting[0].BirthDate.ToString());
                entryBplace.Text = studentExisting[0].BirthPlace.ToString();
                entryEname.Text = studentExisting[0].EmergencyName.ToString();
                entryEcontact.Text = studentExisting[0].EmergencyContact.ToString();
                entryAddress.Text = studentExisting[0].Address.ToString();
            } 
        }

        private void tbCourses_Clicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new HomePage(_profileId));
        }

        private void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            // Arguments are positional, with last name before first name and the date sent as its
            // string.
            var result = App.CoursesSoapService.UpdateTrainee(_profileId, entryLname.Text, entryFname.Text, entryMname.Text,
                entryEmail.Text, entryBdate.Date.ToString(), entryRank.Text, entryMobile.Text, entryBplace.Text, entryAddress.Text,
                entrySRNumber.Text, entryEname.Text, entryEcontact.Text).ToList();
            // Only a first row with Result "1" shows a message; any other value shows nothing.
            if (result[0].Result == "1")  DisplayAlert("Message", "Data Successfully Updated!", "OK");
        }

        //payment
        private void tbPayment_Clicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new PaymentPage(_profileId));
        }
    }
}
