extern alias service;
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Microsoft.AspNetCore.Builder;
using Phone;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace mRegistration.Tests
{
    public class Trainee
    {
        public string SRNumber, Email, Mobile;
    }

    /// <summary>
    /// The real App on the stand-in phone, talking to the service stand-in that this test process
    /// starts on a loopback port. The service's log (its SMS lines) is kept in ServiceLog.
    /// </summary>
    public class AppSession
    {
        static readonly StringWriter Log = new StringWriter();
        static readonly string Url;
        static WebApplication _service;
        static int _trainees;

        static AppSession()
        {
            // Binding port 0 lets the OS choose a free port. The listener is then stopped so that
            // the service can bind that same port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // Redirected before the service starts so that its SMS lines land in Log. Synchronized
            // because the service writes from request threads while tests read.
            Console.SetOut(TextWriter.Synchronized(Log));
            Url = "http://127.0.0.1:" + port;
            StartService();
            // Set once the service is up and before any App exists, because CoursesSoapService
            // reads the variable when it is constructed.
            Environment.SetEnvironmentVariable("COURSES_SERVICE_URL", Url + "/CoursesService.asmx");
            HeadlessPlatform.Init();
        }

        static void StartService()
        {
            // WebApplication.CreateBuilder reads the --Logging option as configuration, which
            // keeps ASP.NET Core's information lines out of Log.
            _service = service::CoursesService.CoursesServiceHost.Build(new[] { "--urls", Url, "--Logging:LogLevel:Default=Warning" });
            // Blocks until the server is listening, so no request from a session can arrive before
            // it.
            _service.StartAsync().GetAwaiter().GetResult();
        }

        public static string ServiceLog => Log.ToString();

        public static string Alert(string message) => "ALERT Message: " + message + " [OK]";

        readonly Screen _screen;
        public string Shown;

        public AppSession()
        {
            _screen = new Screen(new App());
            // An empty command only runs queued work and renders, which gives the first page's
            // text.
            Shown = _screen.Run("");
        }

        public string Do(params string[] commands)
        {
            foreach (var command in commands) Shown = _screen.Run(command);
            return Shown;
        }

        /// <summary>Runs the commands with the service stand-in stopped, then starts a new, empty one.</summary>
        public string DoWhileServiceIsDown(params string[] commands)
        {
            _service.StopAsync().GetAwaiter().GetResult();
            try { return Do(commands); }
            finally { StartService(); }
        }

        public NavigationPage Navigation => (NavigationPage)Application.Current.MainPage;
        public Page Top => Navigation.CurrentPage;

        public Trainee NewTrainee()
        {
            var n = ++_trainees;
            return new Trainee { SRNumber = "SR-" + n, Email = "trainee" + n + "@example.com", Mobile = "0917" + n.ToString("D7") };
        }

        public static string[] SignUpFields(Trainee t) => new[]
        {
            "type entrySRNumber " + t.SRNumber, "type entryFname juan", "type entryMname santos", "type entryLname dela cruz",
            "type entryEmail " + t.Email, "type entryMobile " + t.Mobile, "type entryRank able seaman",
            "type entryBplace iloilo", "type entryAddress 12 rizal st", "type entryEname maria dela cruz", "type entryEcontact 09991234567",
        };

        public Trainee SignUp()
        {
            var t = NewTrainee();
            Do("tap Sign Up");
            Do(SignUpFields(t));
            Do("tap Save");
            return t;
        }

        public Trainee LogIn()
        {
            var t = SignUp();
            // The login field entryEmail is given the SR number, since the service looks a trainee
            // up by SR number or email.
            Do("type entryEmail " + t.SRNumber, "tap Login");
            return t;
        }

        /// <summary>
        /// Ticks chk2 through chk18 (even numbers only) and chkTerms, then taps Next.
        /// </summary>
        public static readonly string[] AnswerHealth =
        {
            "check chk2", "check chk4", "check chk6", "check chk8", "check chk10", "check chk12", "check chk14", "check chk16",
            "check chk18", "check chkTerms", "tap Next",
        };

        /// <summary>From the courses page: a course of a tab, one of its batches, up to the reminders.</summary>
        public void ToReminders(string tab, int course, int batch, string mode)
        {
            // row counts from 1 in the first visible list, so course and batch are 1-based row
            // numbers.
            Do("tab " + tab, "row " + course, "row " + batch);
            Do(AnswerHealth);
            // A null mode leaves cmbTraining as it is.
            if (mode != null) Do("pick cmbTraining " + mode);
            Do("tap Next", "check chkTerms", "tap Next");
        }
    }
}
