/*
 * Implements IToastService over MudBlazor's snackbar and shows each warning at the top center.
 */
using MudBlazor;
using Severity = MudBlazor.Severity;

namespace BusinessBuilderClients.Shared.Components.General;

public class ToastService : IToastService
{
    private readonly ISnackbar _snackbar;

    public ToastService(ISnackbar snackbar)
    {
        _snackbar = snackbar;
    }

    public void ShowWarning(string message)
    {
        // This changes the configuration of the injected ISnackbar itself, not just this one
        // message.
        _snackbar.Configuration.PositionClass = "mud-snackbar-location-top-center";
        _snackbar.Add(message, Severity.Warning);
    }
}
