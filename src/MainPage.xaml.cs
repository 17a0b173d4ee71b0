/*
 * Login page that looks up the typed email or SRNumber through App.CoursesSoapService, stores the
 * first profile's id in ObjectValue.GlobalValue and opens HomePage with it, while sign-up opens
 * RegistrationPage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using mRegistration.Classes;

namespace mRegistration
{
	public partial class MainPage : ContentPage
	{
		public MainPage ()
		{
			InitializeComponent ();
		}
		void LoginButton_Clicked (object sender, System.EventArgs e)
		{
			// Whitespace-only input is not treated as empty and is sent to the service.
			bool isEmpty = string.IsNullOrEmpty (entryEmail.Text);
			try {
				if (isEmpty == true) {
					DisplayAlert ("Message", "Please Enter your Email Address or SRNumber!", "OK");
				} else {

					// Only the first returned profile is used, and any exception from this call is
					// shown as an alert.
					List<StudentInfo> ProfileList = App.CoursesSoapService.GetProfileId (entryEmail.Text).ToList ();

					if (ProfileList.Count > 0) {
	                    String ProfileId = ProfileList [0].ProfileId.ToString ();
				
                        ObjectValue.GlobalValue = ProfileId;
						
						
						Navigation.PushAsync (new HomePage (ProfileId));
				    } else {
						DisplayAlert ("Message", "You are not yet registered. Please Sign Up first!", "OK");
					}
				}

			} catch (Exception ex) {
				String text = ex.Message;
				DisplayAlert ("Message", text, "OK");
			}
		}
		
		void SignUpButton_Clicked (object sender, System.EventArgs e)
		{
		
			Navigation.PushAsync (new RegistrationPage ());
		}
	}
}
