namespace Component.Contracts.Commands
{
    /// <summary>
    /// The components' command, bindable wherever a System.Windows.Input.ICommand is.
    /// </summary>
    public interface ICommand : System.Windows.Input.ICommand
    {
    }
}
