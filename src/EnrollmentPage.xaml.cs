/*
 * Code-behind for a tabbed page whose content comes from build-compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using mRegistration.Controls;

namespace mRegistration
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EnrollmentPage : TabbedPage
    {
        public EnrollmentPage()
        {
            // Loads the XAML-declared tabs and controls.
            InitializeComponent();
        }
    }
}
