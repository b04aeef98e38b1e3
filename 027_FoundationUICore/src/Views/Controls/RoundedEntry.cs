using Xamarin.Forms;

namespace FoundationUI.Core.Views.Controls
{
    /// <summary>
    /// An entry drawn with a white rounded background by its renderer.
    /// </summary>
    public class RoundedEntry : Entry
    {
    }
}
