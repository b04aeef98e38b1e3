using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Component.Contracts
{
    public interface IAlertService
    {
        /// <summary>
        /// Shows the options under the title; the chosen option is handed to onSelected.
        /// </summary>
        Task ShowActionAlert(IEnumerable<string> options, Action<string> onSelected, string title);
    }
}
