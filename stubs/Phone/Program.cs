// Stand-in for the phone's launcher: sets up the headless platform, starts the app and runs its
// text screen on the terminal, one typed command a line.
using System;
using mRegistration;

namespace Phone
{
    public static class Program
    {
        public static void Main()
        {
            HeadlessPlatform.Init();
            var screen = new Screen(new App());
            Console.Write(screen.Run(""));
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                Console.WriteLine("> " + line);
                Console.Write(screen.Run(line));
            }
        }
    }
}
