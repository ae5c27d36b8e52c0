/*
 * Wraps MudTd: ColumnHeader becomes the cell's DataLabel and ChildContent is rendered inside the
 * cell.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace BusinessBuilderClients.Shared.Components.Grids;

public class BusinessBuilderTd : ComponentBase
{
    [Parameter] [EditorRequired] public RenderFragment ChildContent { get; set; } = null!;
    [Parameter] [EditorRequired] public string ColumnHeader { get; set; } = null!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudTd>(0);
        // DataLabel is the text MudBlazor shows beside the cell value when the table collapses
        // into its stacked small-screen layout.
        builder.AddAttribute(1, "DataLabel", ColumnHeader);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(cell => cell.AddContent(3, ChildContent)));
        builder.CloseComponent();
    }
}
