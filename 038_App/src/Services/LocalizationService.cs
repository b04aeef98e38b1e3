using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Component.Contracts;
using Newtonsoft.Json;

namespace HearingApp.Services
{
    /// <summary>
    /// Texts by key from the "Strings.json" that each part ships embedded; a missing key reads as
    /// the key itself.
    /// </summary>
    public class LocalizationService : ILocalizationService
    {
        private readonly Lazy<Dictionary<string, string>> _strings = new Lazy<Dictionary<string, string>>(Load);

        public string GetLocalizedString(string key)
        {
            return key != null && _strings.Value.TryGetValue(key, out var text) ? text : key;
        }

        private static Dictionary<string, string> Load()
        {
            var strings = new Dictionary<string, string>();
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                using (var stream = assembly.GetManifestResourceStream("Strings.json"))
                {
                    if (stream == null)
                    {
                        continue;
                    }

                    using (var reader = new StreamReader(stream))
                    {
                        foreach (var entry in JsonConvert.DeserializeObject<Dictionary<string, string>>(reader.ReadToEnd()))
                        {
                            strings[entry.Key] = entry.Value;
                        }
                    }
                }
            }

            return strings;
        }
    }
}
