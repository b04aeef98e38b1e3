/*
 * Writes each log message to the console through its string form.
 */
using System;
using Foundation.Core.BusinessLayer.Logger;

namespace Foundation.Droid.ApplicationLayer.Logger
{
    public class Output : IOutput
    {
        public void Write(LogMessage message)
        {
            Console.WriteLine(message);
        }
    }
}
