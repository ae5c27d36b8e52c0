/*
 * Cell wrapper like BusinessBuilderTd that also forwards optional Style and Class to MudTd.
 * ColumnHeader still becomes DataLabel, and ChildContent becomes the cell content.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace BusinessBuilderClients.Shared.Components.Grids;

public class StyledBusinessBuilderTd : ComponentBase
{
    [Parameter] [EditorRequired] public RenderFragment ChildContent { get; set; } = null!;
    [Parameter] [EditorRequired] public string ColumnHeader { get; set; } = null!;
    [Parameter] public string? Style { get; set; }
    [Parameter] public string? Class { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudTd>(0);
        builder.AddAttribute(1, "DataLabel", ColumnHeader);
        // Style and Class map to MudTd's own parameters, so they apply to the rendered cell
        // element; null values are passed through as null.
        builder.AddAttribute(2, "Style", Style);
        builder.AddAttribute(3, "Class", Class);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(cell => cell.AddContent(5, ChildContent)));
        builder.CloseComponent();
    }
}
