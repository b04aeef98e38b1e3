namespace Foundation.Core.BusinessLayer.Utilities
{
    public interface IDiagnosticService
    {
        int FramesToBeSkipped { get; set; }

        string StackTrace();

        string MethodName();

        string ClassName();
    }
}
