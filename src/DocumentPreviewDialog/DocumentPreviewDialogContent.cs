/*
 * Shows DataUrl as a fixed-size image titled with DocumentTitle, and renders nothing when DataUrl
 * is null or empty.
 */
using Microsoft.AspNetCore.Components;

namespace BusinessBuilderClients.Shared.Components.DocumentPreviewDialog;

public class DocumentPreviewDialogContent : ComponentBase
{
    [Parameter]
    public string? DataUrl { get; set; }

    [Parameter]
    public string? DocumentTitle { get; set; }

    [Inject]
    private HttpClient? HttpClient { get; set; }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        if (!string.IsNullOrEmpty(DataUrl))
        {
            __builder.OpenElement(0, "img");
            __builder.AddAttribute(1, "src", DataUrl);
            // With a null DocumentTitle, the alt text is just "Picture of ", because concatenation
            // treats null as empty.
            __builder.AddAttribute(2, "alt", "Picture of " + DocumentTitle);
            __builder.AddAttribute(3, "title", DocumentTitle);
            // The size is fixed at 500 by 600 whatever the image's own proportions.
            __builder.AddAttribute(4, "Width", "500");
            __builder.AddAttribute(5, "Height", "600");
            __builder.CloseElement();
        }
    }
}
