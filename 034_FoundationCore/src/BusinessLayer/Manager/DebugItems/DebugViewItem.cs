using System;

namespace Foundation.Core.BusinessLayer.Manager.DebugItems
{
    /// <summary>
    /// An entry of the debug menu: its title and what tapping it opens.
    /// </summary>
    public class DebugViewItem
    {
        public string Title { get; set; }

        /// <summary>
        /// Marks a tool for advanced (developer/test) use.
        /// </summary>
        public bool IsAdvanced { get; set; }

        public Action Open { get; set; }

        public static DebugViewItem From(string title, bool isAdvanced, Action open)
        {
            return new DebugViewItem { Title = title, IsAdvanced = isAdvanced, Open = open };
        }
    }
}
