/*
 * Keeps registered colors in memory, keyed by ColorKey, and returns them as completed tasks. When
 * a key has no registered color, its own DefaultColor is returned.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using Component.Contracts;
using Component.Contracts.Models;

namespace Component.Core.Repositories
{
    public class ColorRepository : IColorRepository
    {
        private readonly Dictionary<ColorKey, Color> _colorDictionary;

        public ColorRepository()
        {
            _colorDictionary = new Dictionary<ColorKey, Color>();
        }

        public Task<Color> Retrieve(ColorKey key)
        {
            return Task.FromResult(_colorDictionary.ContainsKey(key) ? _colorDictionary[key] : key.DefaultColor);
        }

        public Task Register(ColorKey key, Color color)
        {
            // Add throws if the key is already present, so each key can be registered only once
            // per instance.
            _colorDictionary.Add(key, color);
            return Task.CompletedTask;
        }
    }
}
