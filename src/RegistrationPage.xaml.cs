/*
 * Registration form page that upper-cases several name and address entries as the user types,
 * checks the form when the toolbar item is clicked, and submits a new trainee through the app's
 * SOAP service. The constructor wires the upper-case handlers and keyboards. The click handler
 * tests the fields in a fixed order and alerts on the first empty one. Only when every field is
 * filled does it send all twelve values. A result of "1" confirms the registration, clears the
 * Android WebView cookies and replaces the app's root page with a fresh login flow.
 */
using Android.Webkit;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace mRegistration
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistrationPage : ContentPage
    {
        public RegistrationPage()
        {
            // InitializeComponent must run first, because the named entry fields it creates from
            // the XAML are null until then.
            InitializeComponent();

            // The SR number, email, mobile and emergency contact entries get the plain text
            // keyboard and keep whatever case the user types.
            entrySRNumber.Keyboard = Keyboard.Text;
            // First, middle, last name, rank, birth place, address and emergency name each get a
            // handler that forces upper case.
            entryFname.TextChanged += EntryFname_TextChanged;

            entryMname.TextChanged += EntryMname_TextChanged;

            entryLname.TextChanged += EntryLname_TextChanged;

            entryEmail.Keyboard = Keyboard.Text;

            entryMobile.Keyboard = Keyboard.Text;

            entryRank.TextChanged += EntryRank_TextChanged;

            entryBplace.TextChanged += EntryBplace_TextChanged;

            entryAddress.TextChanged += EntryAddress_TextChanged;

            entryEname.TextChanged += EntryEname_TextChanged;

            entryEcontact.Keyboard = Keyboard.Text;
        }

        private void EntryEname_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Assigning Text from inside its own TextChanged raises the event once more with the
            // upper-cased value. Setting that same value again makes no change, so the cycle stops
            // after one extra call. For example, typing "ab" yields "AB".
            entryEname.Text = e.NewTextValue.ToUpper();
        }

        private void EntryAddress_TextChanged(object sender, TextChangedEventArgs e)
        {
            entryAddress.Text = e.NewTextValue.ToUpper();
        }

        private void EntryBplace_TextChanged(object sender, TextChangedEventArgs e)
        {
            entryBplace.Text = e.NewTextValue.ToUpper();
        }

        private void EntryRank_TextChanged(object sender, TextChangedEventArgs e)
        {
            entryRank.Text = e.NewTextValue.ToUpper();
        }

        private void EntryLname_TextChanged(object sender, TextChangedEventArgs e)
        {
            entryLname.Text = e.NewTextValue.ToUpper();
        }

        private void EntryMname_TextChanged(object sender, TextChangedEventArgs e)
        {
            entryMname.Text = e.NewTextValue.ToUpper();
        }

        private void EntryFname_TextChanged(object sender, TextChangedEventArgs e)
        {
            entryFname.Text = e.NewTextValue.ToUpper();
        }
        /// <summary>
        /// Each field gets an empty-or-null check. A field holding only spaces counts as filled.
        /// </summary>
        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            bool SRNumber = String.IsNullOrEmpty(entrySRNumber.Text);
            bool FirstName = String.IsNullOrEmpty(entryFname.Text);
            bool MiddleName = String.IsNullOrEmpty(entryMname.Text);
            bool LastName = String.IsNullOrEmpty(entryLname.Text);
            bool Email = String.IsNullOrEmpty(entryEmail.Text);
            bool MobileNumber = String.IsNullOrEmpty(entryMobile.Text);
            bool Rank = String.IsNullOrEmpty(entryRank.Text);
            bool Bdate = String.IsNullOrEmpty(entryBdate.Date.ToString());
            bool Bplace = String.IsNullOrEmpty(entryBplace.Text);
            bool Address = String.IsNullOrEmpty(entryAddress.Text);
            bool EmergencyName = String.IsNullOrEmpty(entryEname.Text);
            bool EmergencyContact = String.IsNullOrEmpty(entryEcontact.Text);

            // The else-if chain reports only the first empty field, in this order. If both first
            // and last name are empty, the user sees only the first-name message.
            if (SRNumber)
            {
                DisplayAlert("Message", "Please enter your SRNumber!", "OK");
            }

            else if (FirstName)
            {
                DisplayAlert("Message", "Please enter your First Name!", "OK");
            }

            else if (MiddleName)
            {
                DisplayAlert("Message", "Please enter your Middle Name!", "OK");
            }

            else if (LastName)
            {
                DisplayAlert("Message", "Please enter your Last Name!", "OK");
            }

            else if (Email)
            {
                DisplayAlert("Message", "Please enter your Email Address!", "OK");
            }

            else if (MobileNumber)
            {
                DisplayAlert("Message", "Please enter your Contact Number!", "OK");
            }

            else if (Rank)
            {
                DisplayAlert("Message", "Please enter your Rank!", "OK");
            }

            else if (Bdate)
            {
                DisplayAlert("Message", "Please enter your Birth Date!", "OK");
            }

            else if (Bplace)
            {
                DisplayAlert("Message", "Please enter your Birth Place!", "OK");
            }

            else if (Address)
            {
                DisplayAlert("Message", "Please enter your Address!", "OK");
            }

            else if (EmergencyName)
            {
                DisplayAlert("Message", "Please enter your Emergency Contact Name!", "OK");
            }

            else if (EmergencyContact)
            {
                DisplayAlert("Message", "Please enter your Emergency Contact Number!", "OK");
            }

            else
            {
                // Arguments go in the order the service call expects, last name first, with the
                // birth date as DateTime text in the current culture. Only the first returned
                // item's Result is checked, and only "1" counts as success. Any other result
                // closes the handler with no message.
                if (App.CoursesSoapService.NewTrainee(entryLname.Text,
                                                            entryFname.Text,
                                                            entryMname.Text,
                                                            entryEmail.Text,
                                                            entryBdate.Date.ToString(),
                                                            entryRank.Text,
                                                            entryMobile.Text,
                                                            entryBplace.Text,
                                                            entryAddress.Text,
                                                            entrySRNumber.Text,
                                                            entryEname.Text,
                                                            entryEcontact.Text).ToList()[0].Result == "1")
                {
                    // The success alert is awaited, so the page switch happens only after the user
                    // dismisses it.
                    await DisplayAlert("Message", "You are now Successfully Registered! Please Login!", "OK");

                    // Clearing all WebView cookies drops any session data kept in the Android
                    // cookie store before the login page appears.
                    Android.Webkit.CookieManager.Instance.RemoveAllCookie();
                    // Setting a new MainPage discards the current navigation stack, so Back cannot
                    // return to this form.
                    Application.Current.MainPage = new NavigationPage(new MainPage());

                }
            }
        }
    }
}
