/*
 * Renders a clickable div that raises OnClick and holds a MudIconButton wired to the same
 * callback, followed by a Label span only when Label has text. It also forwards CssClasses to the
 * icon button's Class, so callers can style the icon without touching the wrapper div. The icon
 * size is converted from the component's own size option by GetSize.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace BusinessBuilderClients.Shared.Components.Buttons;

public class BusinessBuilderIconButtonRow : ComponentBase
{
    /// <summary>
    /// Passed on to MudIconButton without a check, so callers must set it; the null! default only
    /// silences nullability warnings.
    /// </summary>
    [Parameter, EditorRequired]
    public string Icon { get; set; } = null!;

    [Parameter]
    public EventCallback<MouseEventArgs> OnClick { get; set; }

    [Parameter]
    public string Label { get; set; } = string.Empty;

    [Parameter]
    public BusinessBuilderSizeOptions Size { get; set; } =
        BusinessBuilderSizeOptions.Medium;

    /// <summary>
    /// Empty by default, so the icon button gets an empty class string rather than null when
    /// callers set nothing.
    /// </summary>
    [Parameter] public string CssClasses { get; set; } = string.Empty;

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "business-builder-icon");
        // The outer div also raises OnClick, so clicking the label works too. A click on the icon
        // does not bubble up to it, since MudIconButton stops it, so OnClick runs once.
        __builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(2, "onclick", OnClick);
        __builder.AddAttribute(3, "b-2jbalg1oeb");
        __builder.OpenComponent<MudBlazor.MudIconButton>(4);
        __builder.AddAttribute(5, "Icon", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Icon));
        __builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(6, "OnClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>((object)this, OnClick)));
        __builder.AddAttribute(7, "Size", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Size>(BusinessBuilderSizeOptions.GetSize(Size)));
        // An inline style outranks ordinary class rules, so a rule in CssClasses can change this
        // zero padding only with !important.
        __builder.AddAttribute(8, "Style", "padding: 0");
        __builder.AddAttribute(9, "Class", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(CssClasses));
        __builder.CloseComponent();
        // A null or empty Label renders no span, leaving just the icon.
        if (!string.IsNullOrEmpty(Label))
        {
            __builder.OpenElement(10, "span");
            __builder.AddAttribute(11, "b-2jbalg1oeb");
            __builder.AddContent(12, Label);
            __builder.CloseElement();
        }
        __builder.CloseElement();
    }
}
