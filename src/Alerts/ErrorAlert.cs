/*
 * Shows Message inside an error-severity MudAlert, and renders nothing at all when Message is null
 * or empty, so a parent can keep this component in its markup and simply set or clear the text.
 */
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace BusinessBuilderClients.Shared.Components.Alerts;

public class ErrorAlert : ComponentBase
{
    [Parameter, EditorRequired]
    public string Message { get; set; } = null!;

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // The check runs on every render, so clearing Message later removes the alert.
        if (!string.IsNullOrEmpty(Message))
        {
            __builder.OpenComponent<MudBlazor.MudAlert>(0);
            __builder.AddAttribute(1, "Severity", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Severity>(MudBlazor.Severity.Error));
            __builder.AddAttribute(2, "ChildContent", (System.MulticastDelegate)new Microsoft.AspNetCore.Components.RenderFragment((__builder2) =>
            {
                __builder2.AddContent(3, Message);
            }
            ));
            __builder.CloseComponent();
        }
    }
}
