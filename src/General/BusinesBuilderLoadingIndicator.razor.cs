/*
 * Renders a centered, indeterminate MudBlazor spinner inside a div with the loading-area class. It
 * then adds an inline style block that makes that div a flex container, centering the spinner with
 * vertical margins at full height.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace BusinessBuilderClients.Shared.Components.General;

public class BusinesBuilderLoadingIndicator : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "loading-area");
        builder.OpenComponent<MudProgressCircular>(2);
        builder.AddAttribute(3, "Color", Color.Default);
        builder.AddAttribute(4, "Indeterminate", true);
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(5, "\n\n");
        // The style tag is emitted once per instance, and its rules apply to every loading-area
        // element on the page, not only this one.
        builder.AddMarkupContent(6,
            "<style>\n" +
            "    .loading-area {\n" +
            "        display: flex;\n" +
            "        justify-content: center;\n" +
            "        align-items: center;\n" +
            "        margin: 10px 0 30px;\n" +
            "        height: 100%;\n" +
            "    }\n" +
            "</style>");
    }
}
