using System.Runtime.CompilerServices;

// The platform subclasses of ActivityDetectionManager live in their own assemblies.
[assembly: InternalsVisibleTo("ActivityDetection.Droid")]
[assembly: InternalsVisibleTo("Ble.Tests")]
