using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Ble.Tests")]
