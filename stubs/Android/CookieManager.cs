// Stand-in for the phone's Android.Webkit.CookieManager: no web view runs here, so there are no
// cookies to clear. Only the members the pages call.
namespace Android.Webkit
{
    public class CookieManager
    {
        public static CookieManager Instance { get; } = new CookieManager();

        public void RemoveAllCookie()
        {
        }
    }
}
