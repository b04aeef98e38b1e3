// The host program: plays Android around the app. One command a line on standard input:
// show | tap <AutomationId or text> | enter <AutomationId> <text> | select <AutomationId> <item> | back | quit
// (a control that `show` prints with "@n" beside it is reached by @n in place of the AutomationId or text);
// the phone's own controls: network on|off | bluetooth on|off | aid left|right on|off
using System;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // What the app writes to the console is Android's log: it goes to standard error, the
            // screen to standard output.
            var screen = Console.Out;
            Console.SetOut(Console.Error);
            var session = HostSession.Start();
            screen.WriteLine(session.Run("show"));
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim() == "quit")
                {
                    break;
                }
                screen.WriteLine(session.Run(line));
            }
            return 0;
        }
    }
}
