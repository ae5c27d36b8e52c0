/*
 * Renders a filled primary MudButton that forwards clicks to OnClick. While Processing is true, it
 * swaps its label for a small spinning progress indicator followed by ProcessingText. The parent
 * owns the Processing flag: it must set it before starting work and clear it afterwards, because
 * the button never changes it. While processing, the button is disabled, which keeps a second
 * click from starting the same work again.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace BusinessBuilderClients.Shared.Components.Buttons;

public class BusinessBuilderActionButton : ComponentBase
{
    [Parameter]
    public string Text { get; set; } = "Submit";
    [Parameter]
    public string ProcessingText { get; set; } = "Processing";
    [Parameter]
    public bool Disabled { get; set; }
    [Parameter]
    public EventCallback OnClick { get; set; }
    [Parameter]
    public bool Processing { get; set; }

    /// <summary>
    /// Adapts the parameterless OnClick to MudButton's mouse-event callback, and the mouse event
    /// data is dropped.
    /// </summary>
    async Task Clicked()
    {
        await OnClick.InvokeAsync();
    }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<MudBlazor.MudButton>(0);
        __builder.AddAttribute(1, "Variant", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Variant>(MudBlazor.Variant.Filled));
        __builder.AddAttribute(2, "Color", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Color>(MudBlazor.Color.Primary));
        // Either flag disables the button: for example, Disabled false with Processing true still
        // gives a disabled button.
        __builder.AddAttribute(3, "Disabled", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Disabled || Processing));
        __builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(4, "OnClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>((object)this, new System.Func<System.Threading.Tasks.Task>(Clicked))));
        // The aria-label always uses Text, even while ProcessingText is shown, so the accessible
        // name stays the same during processing.
        __builder.AddAttribute(5, "aria-label", Text);
        __builder.AddAttribute(6, "ChildContent", (System.MulticastDelegate)new Microsoft.AspNetCore.Components.RenderFragment((__builder2) =>
        {
            // Only one branch renders per pass, and the branches use different sequence numbers (7
            // to 14 versus 15 to 17), so the renderer treats them as different content when
            // Processing flips.
            if (Processing)
            {
                __builder2.OpenComponent<MudBlazor.MudProgressCircular>(7);
                __builder2.AddAttribute(8, "Class", "ms-n1");
                __builder2.AddAttribute(9, "Size", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Size>(MudBlazor.Size.Small));
                __builder2.AddAttribute(10, "Indeterminate", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                __builder2.CloseComponent();
                // This whitespace separates the spinner from the processing text.
                __builder2.AddMarkupContent(11, "\n    ");
                __builder2.OpenComponent<MudBlazor.MudText>(12);
                __builder2.AddAttribute(13, "ChildContent", (System.MulticastDelegate)new Microsoft.AspNetCore.Components.RenderFragment((__builder3) =>
                {
                    __builder3.AddContent(14, ProcessingText);
                }
                ));
                __builder2.CloseComponent();
            }
            else
            {
                __builder2.OpenComponent<MudBlazor.MudText>(15);
                __builder2.AddAttribute(16, "ChildContent", (System.MulticastDelegate)new Microsoft.AspNetCore.Components.RenderFragment((__builder3) =>
                {
                    __builder3.AddContent(17, Text);
                }
                ));
                __builder2.CloseComponent();
            }
        }
        ));
        __builder.CloseComponent();
    }
}
