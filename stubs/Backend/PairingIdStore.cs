// Stand-in for the backend's arc pairing-id endpoint: one {"left":n,"right":n} per bearer token.
using System.Collections.Concurrent;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace Backend
{
    internal class PairingIdStore
    {
        private readonly ConcurrentDictionary<string, (int Left, int Right)> _pairingIds = new ConcurrentDictionary<string, (int, int)>();

        /// <summary>Answers the stored id of the token; a token that never posted one gets -1/-1 (no id).</summary>
        public Task Get(HttpContext context, string token)
        {
            var id = _pairingIds.TryGetValue(token, out var stored) ? stored : (-1, -1);
            return context.Response.WriteAsJsonAsync(new JsonObject { ["left"] = id.Item1, ["right"] = id.Item2 });
        }

        /// <summary>Keeps the posted id for the token; a body without numeric left and right is refused with 400.</summary>
        public async Task Post(HttpContext context, string token)
        {
            string body;
            using (var reader = new StreamReader(context.Request.Body))
            {
                body = await reader.ReadToEndAsync();
            }

            try
            {
                var json = JsonNode.Parse(body) as JsonObject;
                var left = json?["left"]?.GetValue<int>();
                var right = json?["right"]?.GetValue<int>();
                if (left == null || right == null)
                {
                    context.Response.StatusCode = StatusCodes.Status400BadRequest;
                    return;
                }

                _pairingIds[token] = (left.Value, right.Value);
                context.Response.StatusCode = StatusCodes.Status200OK;
            }
            catch (System.Exception exception) when (exception is JsonException || exception is System.InvalidOperationException || exception is System.FormatException)
            {
                context.Response.StatusCode = StatusCodes.Status400BadRequest;
            }
        }
    }
}
