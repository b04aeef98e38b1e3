using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.DataStructures.HearingSystem
{
    /// <summary>
    /// One or two hearing aids worn together; a side without an aid is null.
    /// </summary>
    public interface IBasicHearingSystem<out T> where T : IBasicHearingAid
    {
        T Left { get; }

        T Right { get; }

        IEnumerable<T> HearingAids { get; }
    }
}
