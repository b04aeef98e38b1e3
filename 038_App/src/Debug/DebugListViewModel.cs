using System.Collections.Generic;
using Foundation.Core.BusinessLayer.Manager.DebugItems;
using Foundation.Core.Ui.MVVM;

namespace HearingApp.Debug
{
    /// <summary>The debug list: every item registered with the debug view item service; opening one runs its action.</summary>
    public class DebugListViewModel : PropertyChangedHandlerBase
    {
        private readonly IDebugViewItemService _debugViewItemService;

        public DebugListViewModel(IDebugViewItemService debugViewItemService)
        {
            _debugViewItemService = debugViewItemService;
        }

        public IList<DebugViewItem> Items => _debugViewItemService.GetDebugViewItems();

        public void Open(DebugViewItem item)
        {
            item?.Open?.Invoke();
        }

        public void Refresh()
        {
            NotifyPropertyChange(nameof(Items));
        }
    }
}
