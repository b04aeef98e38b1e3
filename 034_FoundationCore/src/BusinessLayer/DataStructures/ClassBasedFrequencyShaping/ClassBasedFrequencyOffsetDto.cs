using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.DataStructures.ClassBasedFrequencyShaping
{
    /// <summary>
    /// Gain offset per frequency band for each acoustic class; a class left null is not changed.
    /// </summary>
    public class ClassBasedFrequencyOffsetDto
    {
        public IDictionary<ClassBasedFrequencyBands, int> Relax { get; set; }

        public IDictionary<ClassBasedFrequencyBands, int> Car { get; set; }

        public IDictionary<ClassBasedFrequencyBands, int> Music { get; set; }

        public IDictionary<ClassBasedFrequencyBands, int> Challenging { get; set; }
    }
}
