/*
 * Renders a filled primary MudButton that navigates to Href instead of raising a click callback,
 * and shows Text as both its visible label and its aria-label.
 */
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace BusinessBuilderClients.Shared.Components.Buttons;

public class BusinessBuilderLinkButton : ComponentBase
{
    [Parameter]
    [EditorRequired]
    public string Href { get; set; } = null!;

    /// <summary>
    /// The uppercase default is also the accessible name, so callers should set it to describe the
    /// destination.
    /// </summary>
    [Parameter]
    public string Text { get; set; } = "GO TO PAGE";

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<MudBlazor.MudButton>(0);
        // Href is passed through unchanged and without validation.
        __builder.AddAttribute(1, "Href", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Href));
        __builder.AddAttribute(2, "Variant", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Variant>(MudBlazor.Variant.Filled));
        __builder.AddAttribute(3, "Color", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Color>(MudBlazor.Color.Primary));
        __builder.AddAttribute(4, "aria-label", Text);
        __builder.AddAttribute(5, "ChildContent", (System.MulticastDelegate)new Microsoft.AspNetCore.Components.RenderFragment((__builder2) =>
        {
            __builder2.AddContent(6, Text);
        }
        ));
        __builder.CloseComponent();
    }
}
