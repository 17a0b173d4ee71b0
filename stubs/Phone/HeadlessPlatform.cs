// Stand-in for the phone: a headless Xamarin.Forms platform. It gives Xamarin.Forms the services a
// platform gives it and runs the main thread's queue; there is no window, renderer or timer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    public class HeadlessPlatform : IPlatformServices
    {
        public static readonly Queue<Action> MainThread = new Queue<Action>();

        public static void Init()
        {
            Device.PlatformServices = new HeadlessPlatform();
            Device.Info = new HeadlessDeviceInfo();
            DependencyService.Register<ISystemResourcesProvider, HeadlessResources>();
        }

        public bool IsInvokeRequired => false;
        public string RuntimePlatform => Device.Android;
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        /// <summary>
        /// Here actions wait in MainThread until Screen.Sync drains it. Android instead posts them
        /// to its UI looper, which runs them without any further call.
        /// </summary>
        public void BeginInvokeOnMainThread(Action action) => MainThread.Enqueue(action);
        public Ticker CreateTicker() => new HeadlessTicker();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;
        public Color GetNamedColor(string name) => Color.Default;
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(0, 0));

        public string GetHash(string input) => throw new NotSupportedException();
        public string GetMD5Hash(string input) => throw new NotSupportedException();
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        public void OpenUriAction(Uri uri) => throw new NotSupportedException();
        /// <summary>
        /// Device.StartTimer throws in this stub. A real platform calls the callback at each
        /// interval until it returns false.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
        public void QuitApplication() => throw new NotSupportedException();

        class HeadlessTicker : Ticker
        {
            protected override void EnableTimer() { }
            protected override void DisableTimer() { }
        }

        class HeadlessDeviceInfo : DeviceInfo
        {
            public override Size PixelScreenSize => new Size(720, 1280);
            public override Size ScaledScreenSize => new Size(360, 640);
            public override double ScalingFactor => 2;
        }

        class HeadlessResources : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }
    }
}
