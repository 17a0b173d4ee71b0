/*
 * Shows one profile's training list and routes toolbar taps to the profile page, the courses page
 * or logout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Webkit;
using mRegistration.Classes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace mRegistration
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TrainingPage : ContentPage
	{
		/// <summary>
		/// Set once by the constructor and passed on to every page this page opens and to the
		/// training query.
		/// </summary>
		private string _profileId;


		public TrainingPage (string profileId)
		{
			InitializeComponent ();
		    _profileId = profileId;
		}

        void tbProfile_Clicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new ProfilePage(_profileId));
        }

        void tbTrainings_Clicked(object sender, EventArgs e)
        {
        }

        void tbLogout_Clicked(object sender, EventArgs e)
        {
            CookieManager.Instance.RemoveAllCookie();
            ObjectValue.GlobalValue = "";
            // Replacing MainPage drops the whole navigation stack, so Back cannot return to the
            // signed-in pages.
            Application.Current.MainPage = new NavigationPage(new MainPage());
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Loaded on every appearance, so the list refreshes after returning from a pushed
            // page.
            IList<TrainingList> posts = App.CoursesSoapService.GetTrainingList(_profileId).ToList();
            lstPost.ItemsSource = posts;
        }

	    void tbCourses_Clicked(object sender, EventArgs e)
	    {
            Navigation.PushAsync(new HomePage(_profileId));
	    }

	}
}
