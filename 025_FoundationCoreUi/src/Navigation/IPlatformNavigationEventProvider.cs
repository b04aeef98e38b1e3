using System;

namespace Foundation.Core.Ui.Navigation
{
    /// <summary>
    /// Reports pushes and pops on the current navigation root; the handlers are properties.
    /// </summary>
    public interface IPlatformNavigationEventProvider
    {
        EventHandler NavigationPushed { get; set; }

        EventHandler NavigationPopped { get; set; }
    }
}
