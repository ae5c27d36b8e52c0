/*
 * Header-cell counterpart of StyledBusinessBuilderTd: wraps MudTh, forwards optional Style and
 * Class, and renders ChildContent inside the header.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace BusinessBuilderClients.Shared.Components.Grids;

public class StyledBusinessBuilderTh : ComponentBase
{
    [Parameter] public RenderFragment ChildContent { get; set; } = null!;
    [Parameter] public string? Style { get; set; }
    [Parameter] public string? Class { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudTh>(0);
        builder.AddAttribute(1, "Style", Style);
        builder.AddAttribute(2, "Class", Class);
        // ChildContent is not EditorRequired, so the header can be left empty.
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(header => header.AddContent(4, ChildContent)));
        builder.CloseComponent();
    }
}
