/*
 * Sets the app's root page to a navigation stack starting at MainPage, and exposes one course SOAP
 * service shared app-wide, resolved from the platform dependency service on first access and
 * cached statically.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace mRegistration
{
    public partial class App : Application
    {
        static Model.ICoursesSoapService _coursesSoapService;
        public static Model.ICoursesSoapService CoursesSoapService
        {
            get {
                // A null result from DependencyService leaves the field null, so resolution is
                // retried on the next access.
                if (_coursesSoapService == null)
                {
                    _coursesSoapService = DependencyService.Get<Model.ICoursesSoapService>();
                }

                return _coursesSoapService ;
            }
         
        }

       
        public App()
        {
            InitializeComponent();

            // Wrapping in NavigationPage provides a push/pop stack and toolbar for later pages.
            MainPage = new NavigationPage(new MainPage());
        }
       

        protected override void OnStart()
        {
            // Handle when your app starts
        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }
    }
}
