using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.Manager.DebugItems
{
    /// <summary>
    /// Collects the debug menu entries the components register.
    /// </summary>
    public interface IDebugViewItemService
    {
        void RegisterDebugViewItem(DebugViewItem debugViewItem);

        /// <summary>
        /// The registered entries in registration order.
        /// </summary>
        IList<DebugViewItem> GetDebugViewItems();
    }
}
