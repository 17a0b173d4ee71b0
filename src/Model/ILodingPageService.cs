/*
 * Contract for a loading page: an optional page to initialize, plus show and hide.
 */
using Xamarin.Forms;


namespace mRegistration.Model
{
    public interface ILodingPageService
    {
        void InitLoadingPage(ContentPage loadingIndicatorPage = null);
        void ShowLoadingPage();
        void HideLoadingPage();
    }
}
