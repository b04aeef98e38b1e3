// The host program: plays Android around the app. One command a line on standard input:
// show | tap <AutomationId or text> | enter <AutomationId> <text> | select <AutomationId> <item> | back | quit
using System;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var session = HostSession.Start();
            Console.WriteLine(session.Run("show"));
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim() == "quit")
                {
                    break;
                }
                Console.WriteLine(session.Run(line));
            }
            return 0;
        }
    }
}
