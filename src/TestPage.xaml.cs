/*
 * Test page whose sign-up button calls itexmo on the shared courses SOAP service with fixed
 * arguments and shows a success alert.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace mRegistration
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TestPage : ContentPage
    {
        public TestPage()
        {
            InitializeComponent();
        }

        void SignUpButton_Clicked(object sender, EventArgs e)
        {
            // The alert appears only when the call's result string is non-null.
            if (App.CoursesSoapService.itexmo("09170000000", "TEST", "<SMS_API_CODE>", "<SMS_API_PASSWORD>").ToString() != null)
            {
                DisplayAlert("Message", "Success", "OK");
            }
        }

	}
}
