using System.Collections.Generic;
using System.Linq;

namespace Foundation.Core.BusinessLayer.DataStructures.HearingSystem
{
    public class BasicHearingSystem : IBasicHearingSystem<IBasicHearingAid>
    {
        public IBasicHearingAid Left { get; set; }

        public IBasicHearingAid Right { get; set; }

        public IEnumerable<IBasicHearingAid> HearingAids => new[] { Left, Right }.Where(h => h != null);
    }
}
