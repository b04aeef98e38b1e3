using System;
using System.Collections.Generic;

namespace Foundation.Core.Ui.Navigation
{
    /// <summary>
    /// Registers which page is created for which view model.
    /// </summary>
    public interface INavigationMappingsService
    {
        void RegisterMappings(IEnumerable<NavigationMapping<Type, Type>> mappingsToRegister);

        void RegisterMapping(NavigationMapping<Type, Type> mappingToRegister);
    }
}
