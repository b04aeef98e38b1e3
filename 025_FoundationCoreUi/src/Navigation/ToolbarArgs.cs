/*
 * Toolbar entry settings: a title and the action to run when it is activated.
 */
using System;

namespace Foundation.Core.Ui.Navigation
{
    public class ToolbarArgs
    {
        public string Title { get; set; }
        public Action Activated { get; set; }
    }
}
