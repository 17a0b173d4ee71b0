/*
 * Lists STCW courses fetched from the course SOAP service and, when one is tapped, opens the
 * schedule page for that course with the stored profile id. The list is reloaded each time the
 * page appears, and a selection sets the shared course type to STCW before navigating.
 */
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace mRegistration
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class STCWCoursePage : ContentPage
    {
        private string _profileId;

        public string ProfileId
        {
            get { return _profileId; }
            set { _profileId = value; }
        }

        public STCWCoursePage(string profileId)
        {
            InitializeComponent();
            ProfileId = profileId;
        }

        /// <summary>
        /// With this constructor ProfileId stays null, so SchedulePage receives null for it.
        /// </summary>
        public STCWCoursePage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            var courses = App.CoursesSoapService.GetSTCWCourses().ToList();

            lstPost.ItemsSource = courses;


        }

        void lstPost_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {

            // The cast gives null when the selection is cleared or is not an STCWCourses, and the
            // check below then skips navigation.
            var item = lstPost.SelectedItem as Classes.STCWCourses;

            if (item != null)
            {
                Classes.ObjectValue.GlobalCourseType = "STCW";
                Navigation.PushAsync(new SchedulePage(item.CourseId, ProfileId, "STCW"));

            }
        }
    }
}
