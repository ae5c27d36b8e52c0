/*
 * Wraps MudTh and renders the caller's ChildContent as the header cell's content, with no other
 * attributes.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace BusinessBuilderClients.Shared.Components.Grids;

public class BusinessBuilderTh : ComponentBase
{
    [Parameter] public RenderFragment ChildContent { get; set; } = null!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudTh>(0);
        // ChildContent is not EditorRequired; when it is absent, the header cell renders empty.
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(header => header.AddContent(2, ChildContent)));
        builder.CloseComponent();
    }
}
