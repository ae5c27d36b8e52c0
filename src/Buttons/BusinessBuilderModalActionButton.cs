/*
 * Renders a filled primary MudButton that shows ButtonText and forwards each click to the
 * parameterless OnClick through Click.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace BusinessBuilderClients.Shared.Components.Buttons;

public class BusinessBuilderModalActionButton : ComponentBase
{
    [EditorRequired, Parameter]
    public EventCallback OnClick { get; set; }

    /// <summary>
    /// Empty by default, so an unset ButtonText leaves the button with no visible text.
    /// </summary>
    [EditorRequired, Parameter]
    public string ButtonText { get; set; } = string.Empty;

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<MudBlazor.MudButton>(0);
        __builder.AddAttribute(1, "Variant", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Variant>(MudBlazor.Variant.Filled));
        __builder.AddAttribute(2, "Color", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Color>(MudBlazor.Color.Primary));
        // The Label is built by appending " button": ButtonText "Save" gives "Save button", and an
        // empty ButtonText gives " button" with a leading space.
        __builder.AddAttribute(3, "Label", ButtonText + " button");
        __builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(4, "OnClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>((object)this, new System.Func<System.Threading.Tasks.Task>(Click))));
        __builder.AddAttribute(5, "ChildContent", (System.MulticastDelegate)new Microsoft.AspNetCore.Components.RenderFragment((__builder2) =>
        {
            __builder2.AddContent(6, ButtonText);
        }
        ));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Drops MudButton's mouse event data because OnClick takes no argument, and awaits the
    /// parent's handler so its task completes before the click is done.
    /// </summary>
    async Task Click() => await OnClick.InvokeAsync();
}
