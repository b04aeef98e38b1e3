/*
 * Reports the current stack trace, method name or class name by building a StackTrace that skips
 * FramesToBeSkipped frames.
 */
using System.Diagnostics;
using System.Reflection;
using Foundation.Core.BusinessLayer.Utilities;

namespace Foundation.Droid.ApplicationLayer.Utilities
{
    internal class DiagnosticService : IDiagnosticService
    {
        public int FramesToBeSkipped { get; set; }

        public string StackTrace()
        {
            return GetStrackTrace().ToString();
        }

        public string MethodName()
        {
            var stackTrace = GetStrackTrace();
            // The skip count starts at GetStrackTrace: with 0, frame 0 is GetStrackTrace itself;
            // with 1, it is MethodName; with 2, it is the caller of MethodName.
            var methodBase = stackTrace.GetFrame(0).GetMethod();
            return methodBase.Name;
        }

        public string ClassName()
        {
            var strackTrace = GetStrackTrace();
            var methodBase = strackTrace.GetFrame(0).GetMethod();
            return methodBase.ReflectedType!.FullName!;
        }

        private StackTrace GetStrackTrace()
        {
            return new StackTrace(FramesToBeSkipped);
        }
    }
}
