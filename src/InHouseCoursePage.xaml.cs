/*
 * Lists the courses fetched from the SOAP course service. When one is chosen, it records the
 * in-house course type globally and opens that course's schedule for the current profile id.
 */
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using mRegistration.Classes;

namespace mRegistration
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InHouseCoursePage : ContentPage
    {
        string _profileId;

        public string ProfileId {
            get { return _profileId; }
            set { _profileId = value; }    
        }

        public InHouseCoursePage (string profileId)
        {
            InitializeComponent();
            ProfileId = profileId;
        }

        public InHouseCoursePage ()
        {
            InitializeComponent ();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
           
            // Refetches the list on each appearance, so coming back from the schedule page reloads
            // it from the service.
            var courseList = App.CoursesSoapService.GetCourses().ToList();
            lstPost.ItemsSource = courseList;
            lblProfileId.Text = ProfileId;     
          
        }

        void lstPost_ItemSelected(object sender, Xamarin.Forms.SelectedItemChangedEventArgs e)
        {
            var schedule = lstPost.SelectedItem as Courses;
            // The cast gives null when the selection is cleared or the item is not a Courses, and
            // then nothing happens.
            if (schedule != null)
            {
                ObjectValue.GlobalCourseType = "INHOUSE";
                Navigation.PushAsync(new SchedulePage(schedule.CourseId, ProfileId, "INHOUSE"));
            }
        }

    }
}
