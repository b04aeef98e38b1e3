using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.Manager.DebugItems
{
    public class DebugViewItemService : IDebugViewItemService
    {
        private readonly object _lock = new object();
        private readonly List<DebugViewItem> _items = new List<DebugViewItem>();

        public void RegisterDebugViewItem(DebugViewItem debugViewItem)
        {
            lock (_lock)
            {
                _items.Add(debugViewItem);
            }
        }

        public IList<DebugViewItem> GetDebugViewItems()
        {
            lock (_lock)
            {
                return new List<DebugViewItem>(_items);
            }
        }
    }
}
