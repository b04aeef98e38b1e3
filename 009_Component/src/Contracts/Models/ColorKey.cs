using System;
using System.Drawing;

namespace Component.Contracts.Models
{
    /// <summary>
    /// A color of a component, with the color used when none is registered. Keys compare by their
    /// section and name.
    /// </summary>
    public sealed class ColorKey : IEquatable<ColorKey>
    {
        public ColorKey(string section, string name, Color defaultColor = default(Color))
        {
            Section = section;
            Name = name;
            DefaultColor = defaultColor;
        }

        public string Section { get; }

        public string Name { get; }

        public Color DefaultColor { get; }

        public bool Equals(ColorKey other)
        {
            return other != null && Section == other.Section && Name == other.Name;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ColorKey);
        }

        public override int GetHashCode()
        {
            return (Section + "." + Name).GetHashCode();
        }

        public override string ToString()
        {
            return Section + "." + Name;
        }
    }
}
