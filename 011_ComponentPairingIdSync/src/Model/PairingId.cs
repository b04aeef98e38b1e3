/*
 * Holds one id per side, serialized as "left" and "right"; both start at -1, so a fresh instance
 * fails IsValid.
 */
using Newtonsoft.Json;

namespace Component.PairingIdSync.Model
{
    public class PairingId
    {
        [JsonProperty("left")]
        public int Left { get; set; } = -1;

        [JsonProperty("right")]
        public int Right { get; set; } = -1;

        public bool IsValid()
        {
            // Only Right is checked.
            return Right >= 1 && Right <= 14;
        }

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
