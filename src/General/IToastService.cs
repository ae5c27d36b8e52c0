/*
 * Abstraction for showing a warning message to the user as a toast.
 */
namespace BusinessBuilderClients.Shared.Components.General;

public interface IToastService
{
    void ShowWarning(string message);
}
