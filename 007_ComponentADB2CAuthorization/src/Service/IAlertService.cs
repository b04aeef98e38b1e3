/*
 * Two alert calls: a sheet that takes any number of options and returns a string, and a message
 * alert.
 */
using System.Threading.Tasks;

namespace Component.ADB2CAuthorization.Service
{
    public interface IAlertService
    {
        Task<string> DisplayAlertSheet(string title, params string[] options);

        Task DisplayAlert(string title, string message, string cancel);
    }
}
