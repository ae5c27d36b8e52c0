/*
 * Renders a MudIconButton inside a clickable div, followed by a caption span only when Label has
 * text. Both the div and the icon button are wired to the same OnClick callback. The icon size
 * comes from the component's own size option through GetSize.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace BusinessBuilderClients.Shared.Components.Buttons;

public class BusinessBuilderIconButton : ComponentBase
{
    /// <summary>
    /// Icon is passed on to MudIconButton without any check, so callers must set it; the null!
    /// default only silences nullability warnings.
    /// </summary>
    [Parameter, EditorRequired]
    public string Icon { get; set; } = null!;

    [Parameter]
    public EventCallback<MouseEventArgs> OnClick { get; set; }

    [Parameter]
    public string Label { get; set; } = string.Empty;

    /// <summary>
    /// Defaults to Medium, and GetSize converts it to MudBlazor's Size on every render.
    /// </summary>
    [Parameter]
    public BusinessBuilderSizeOptions Size { get; set; } =
        BusinessBuilderSizeOptions.Medium;

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "business-builder-icon");
        // The wrapping div also handles onclick, so clicking the caption or the padding triggers
        // OnClick as well. MudIconButton stops its own click from bubbling, so a click on the icon
        // raises OnClick once.
        __builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(2, "onclick", OnClick);
        __builder.AddAttribute(3, "b-pe6njror0x");
        __builder.OpenComponent<MudBlazor.MudIconButton>(4);
        __builder.AddAttribute(5, "Icon", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Icon));
        __builder.AddAttribute(6, "Size", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Size>(BusinessBuilderSizeOptions.GetSize(Size)));
        __builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(7, "OnClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>((object)this, OnClick)));
        // The zero inline padding overrides any padding the icon button would otherwise have, so
        // the icon sits tight inside the div.
        __builder.AddAttribute(8, "Style", "padding: 0");
        __builder.CloseComponent();
        // A null label and an empty label both skip the span, leaving only the icon.
        if (!string.IsNullOrEmpty(Label))
        {
            __builder.OpenElement(9, "span");
            __builder.AddAttribute(10, "b-pe6njror0x");
            __builder.AddContent(11, Label);
            __builder.CloseElement();
        }
        __builder.CloseElement();
    }
}
