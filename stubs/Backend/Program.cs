// Stand-in for the app's backend servers (the vibe API's pairing-id and video-call endpoints and the
// ASP.NET SignalR hub the video-call signalling connects to). Serves them on 127.0.0.1:<port>.
// Usage: dotnet run --project stubs/Backend -- <port>
using System;
using System.Threading.Tasks;

namespace Backend
{
    public static class Program
    {
        public static async Task<int> Main(string[] args)
        {
            if (args.Length < 1 || !int.TryParse(args[0], out var port) || port < 0 || port > 65535)
            {
                Console.Error.WriteLine("usage: Backend <port>");
                return 2;
            }

            var server = new BackendServer();
            await server.StartAsync(port);
            Console.WriteLine($"Backend listening on {server.BaseUrl}");
            await server.WaitForShutdownAsync();
            return 0;
        }
    }
}
