/*
 * Wraps MudButton so callers choose a BusinessBuilderButtonVariantOptions value instead of a
 * MudBlazor Variant. Color, CSS class, inline style and child content pass straight through.
 * Clicks reach the parent's OnClick through Clicked.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace BusinessBuilderClients.Shared.Components.Buttons;

public class BusinessBuilderButton : ComponentBase
{
    [Parameter]
    [EditorRequired]
    public RenderFragment ChildContent { get; set; } = default!;

    /// <summary>
    /// If this is left unset, it holds the default value of the Color enum rather than a chosen
    /// theme color.
    /// </summary>
    [Parameter]
    public Color Color { get; set; }

    [Parameter]
    public EventCallback<MouseEventArgs> OnClick { get; set; }

    /// <summary>
    /// InvokeAsync is called without an argument, so the handler receives the default
    /// MouseEventArgs value instead of MudButton's event data.
    /// </summary>
    async Task Clicked()
    {
        await OnClick.InvokeAsync();
    }

    [Parameter]
    public BusinessBuilderButtonVariantOptions Variant { get; set; } =
        BusinessBuilderButtonVariantOptions.Filled;

    [Parameter]
    public string Class { get; set; } = string.Empty;

    [Parameter]
    public string Style { get; set; } = string.Empty;

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<MudBlazor.MudButton>(0);
        // The variant option is converted by GetVariant on every render, and the option defaults
        // to Filled.
        __builder.AddAttribute(1, "Variant", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Variant>(BusinessBuilderButtonVariantOptions.GetVariant(Variant)));
        __builder.AddAttribute(2, "Color", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Color>(Color));
        __builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(3, "OnClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>((object)this, new System.Func<System.Threading.Tasks.Task>(Clicked))));
        // Class and Style default to empty strings rather than null, so MudButton always receives
        // a string.
        __builder.AddAttribute(4, "Class", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Class));
        __builder.AddAttribute(5, "Style", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Style));
        __builder.AddAttribute(6, "ChildContent", (System.MulticastDelegate)new Microsoft.AspNetCore.Components.RenderFragment((__builder2) =>
        {
            // The caller's ChildContent is placed inside MudButton's own content fragment, and it
            // is EditorRequired because nothing else gives the button a label.
            __builder2.AddContent(7, ChildContent);
        }
        ));
        __builder.CloseComponent();
    }
}
