/*
 * Lists the scheduled batches of one course on every appearance, opens the health information page
 * for a chosen batch, and goes to the home page when none exist.
 */
using mRegistration.Classes;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace mRegistration
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SchedulePage : ContentPage
    {
        string _profileId;
        string _courseId = string.Empty;
        string _courseType = string.Empty;
        public SchedulePage(string courseId, string profileId, string courseType)
        {
            InitializeComponent();

            _profileId = profileId;
            _courseId = courseId;
            _courseType = courseType;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Fetched on every appearance, so coming back to this page reloads the list.
            var list = App.CoursesSoapService.GetScheduledCourses(_courseId).ToList();
            lstPost.ItemsSource = list;

            if (list.Count == 0)
            {
                // The alert is not awaited, so the push to the home page runs at once.
                DisplayAlert("Message", "No Records Found!", "OK");
                // The home page gets the shared global value, not the profile id passed in.
                _profileId = ObjectValue.GlobalValue;
                Navigation.PushAsync(new HomePage(_profileId));
            }
        }

        void lstPost_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // A cleared selection gives null here, and nothing is opened.
            var item = lstPost.SelectedItem as ScheduledCourses;
            if (item != null) Navigation.PushAsync(new HealthInformationPage(item.BatchNo));
        }
    }
}
