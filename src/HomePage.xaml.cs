/*
 * Hosts the signed-in tabbed home screen. Its toolbar handlers open the trainings, profile and
 * payment pages, each given the profile id passed to the constructor. Its logout handler ends the
 * session.
 */
using mRegistration.Classes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace mRegistration
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePage : TabbedPage
    {
        string _profileId;

        public HomePage(string profileId)
        {
            InitializeComponent();
            _profileId = profileId;
        }

        /// <summary>
        /// Leaves _profileId null, so pages opened from this instance receive a null profile id.
        /// </summary>
        public HomePage()
        {
            InitializeComponent();
        }


        void ToolbarItem_Activated(object sender, System.EventArgs e)
        {
        }

        void ToolbarItem_Clicked(object sender, System.EventArgs e)
        {
            
        }

        void tbTrainings_Clicked(object sender, System.EventArgs e)
        {
            Navigation.PushAsync(new TrainingPage(_profileId));
        }

        void tbLogout_Clicked(object sender, System.EventArgs e)
        {
            // Clears the Android web cookies and the shared global value first, so the new main
            // page starts without the old session's state.
            Android.Webkit.CookieManager.Instance.RemoveAllCookie();
            ObjectValue.GlobalValue = "";
            // Replacing MainPage instead of pushing drops the whole navigation stack, so Back
            // cannot return to this page.
            Application.Current.MainPage = new NavigationPage(new MainPage());
        }


        void tbProfile_Clicked(object sender, System.EventArgs e)
        {
            Navigation.PushAsync(new ProfilePage(_profileId));
        }

        private void tbPayment_Clicked(object sender, System.EventArgs e)
        {
            Navigation.PushAsync(new PaymentPage(_profileId));
        }
    }
}
