/*
 * Page code-behind that only loads its build-time compiled XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace mRegistration
{	
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class LoadingPage : ContentPage
	{	
		public LoadingPage ()
		{
			InitializeComponent ();
		}
	}
}
