namespace mRegistration {
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilation(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class PaymentPage : ContentPage {

		private string _profileId = string.Empty;

        public PaymentPage(string profileId)
        {
            this.InitializeComponent();
			_profileId = profileId;
		}

        private void tbProfile_Clicked(object sender, EventArgs e)
        {
            this.Navigation.PushAsync(new ProfilePage(_profileId));
        }

        private void tbTrainings_Clicked(object sender, EventArgs e)
        {
			this.Navigation.PushAsync(new TrainingPage(_profileId));
		}

        private void tbCourses_Clicked(object sender, EventArgs e)
        {
			this.Navigation.PushAsync(new HomePage(_profileId));
        }

        private void tbPayment_Clicked(object sender, EventArgs e)
        {
            return;
        }

        private void tbLogout_Clicked(object sender, EventArgs e)
        {
			Android.Webkit.CookieManager.Instance.RemoveAllCookie();
			mRegistration.Classes.ObjectValue.GlobalValue = "";
			Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new MainPage());
        }
    }
}
