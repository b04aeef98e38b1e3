using System.Collections.ObjectModel;
using Foundation.Core.BusinessLayer.MetaInformation;
using Foundation.Core.Ui.MVVM;

namespace Foundation.Core.Ui.MetaInformation
{
    /// <summary>
    /// Debug view model listing the components registered with the meta information manager.
    /// </summary>
    public class MetaInformationViewModel : PropertyChangedHandlerBase
    {
        public string Title => "Available Foundation Components";

        public ObservableCollection<MetaInformationData> Components { get; }

        public MetaInformationViewModel(IMetaInformationManager metaInformationManager)
        {
            // Read once: a fresh view model is created for each navigation.
            Components = new ObservableCollection<MetaInformationData>(metaInformationManager.GetRegisteredInformation());
        }
    }
}
