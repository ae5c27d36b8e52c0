/*
 * Renders a pagination bar for the enclosing MudTable, which it reads from the cascaded
 * TableContext. The bar shows a range caption such as 11-20 of 45 and four navigation buttons. On
 * initialization it moves the table to the page held by the cascaded GridContext. Each button
 * click navigates the table, then reports the new zero-based page index through OnPageChange. All
 * numbers are recomputed on each render from the table's current page, rows per page and filtered
 * item count.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace BusinessBuilderClients.Shared.Components.Grids;

public class BusinessBuilderTablePager : ComponentBase
{
    [CascadingParameter] public TableContext Context { get; set; } = null!;
    [CascadingParameter(Name = "GridContext")] public BusinessBuilderGridContext GridContext { get; set; } = null!;
    [Parameter] public EventCallback<int> OnPageChange { get; set; }

    private MudTableBase Table => Context.Table;
    private bool BackButtonsDisabled => Table.CurrentPage <= 0;
    /// <summary>
    /// Forward buttons are disabled once the next page would start at or past the end: zero-based
    /// page 1 with 10 rows and 20 items gives 2*10 &gt;= 20, so they are disabled.
    /// </summary>
    private bool ForwardButtonsDisabled => (Table.CurrentPage + 1) * Table.RowsPerPage >= Table.GetFilteredItemsCount();
    /// <summary>
    /// One-based index of the first item on the current page: zero-based page 2 with 10 rows gives
    /// 2*10+1 = 21.
    /// </summary>
    private int FirstPageNumber => Table.CurrentPage * Table.RowsPerPage + 1;
    /// <summary>
    /// The value is clamped to the item count so that a partial last page shows its real end: page
    /// 4 with 10 rows and 45 items gives min(50, 45) = 45.
    /// </summary>
    private int LastItem => Math.Min((Table.CurrentPage + 1) * Table.RowsPerPage, Table.GetFilteredItemsCount());
    private int AllItems => Table.GetFilteredItemsCount();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudToolBar>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(toolBar =>
        {
            toolBar.AddMarkupContent(2, "<div class=\"mud-table-pagination-spacer\"></div>\n    ");
            toolBar.OpenElement(3, "div");
            toolBar.AddAttribute(4, "class", "mud-table-pagination-caption");
            // An empty filtered set shows No results instead of a range that would read 1-0 of 0.
            if (Table.GetFilteredItemsCount() == 0)
            {
                toolBar.AddMarkupContent(5, "<div class=\"mud-table-page-number-information\">No results</div>");
            }
            else
            {
                toolBar.OpenElement(6, "div");
                toolBar.AddAttribute(7, "class", "mud-table-page-number-information");
                toolBar.AddContent(8, FirstPageNumber);
                toolBar.AddContent(9, "-");
                toolBar.AddContent(10, LastItem);
                toolBar.AddContent(11, " of ");
                toolBar.AddContent(12, AllItems);
                toolBar.CloseElement();
            }
            toolBar.CloseElement();
            toolBar.OpenElement(13, "div");
            toolBar.AddAttribute(14, "class", "mud-table-pagination-actions");
            AddPageButton(toolBar, 15, Icons.Material.Filled.FirstPage, BackButtonsDisabled, Page.First, "First page");
            AddPageButton(toolBar, 16, Icons.Material.Filled.NavigateBefore, BackButtonsDisabled, Page.Previous, "Previous page");
            AddPageButton(toolBar, 17, Icons.Material.Filled.NavigateNext, ForwardButtonsDisabled, Page.Next, "Next page");
            AddPageButton(toolBar, 18, Icons.Material.Filled.LastPage, ForwardButtonsDisabled, Page.Last, "Last page");
            toolBar.CloseElement();
        }));
        builder.CloseComponent();
    }

    private void AddPageButton(RenderTreeBuilder builder, int sequence, string icon, bool disabled, Page page, string label)
    {
        // The region restarts sequence numbers at 0 for each button, so the inner numbers 0-5
        // never collide with the caller's sequence numbers.
        builder.OpenRegion(sequence);
        builder.OpenComponent<MudIconButton>(0);
        builder.AddAttribute(1, "Class", "mud-flip-x-rtl");
        builder.AddAttribute(2, "Icon", icon);
        builder.AddAttribute(3, "Disabled", disabled);
        // Binding the callback to this component makes the pager re-render after ChangePage, which
        // refreshes the caption and the disabled states.
        builder.AddAttribute(4, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ChangePage(page)));
        builder.AddAttribute(5, "aria-label", label);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    protected override void OnInitialized()
    {
        // Runs once, before the first render, so the table starts on the grid's stored page;
        // OnPageChange is not raised for this initial move.
        Table.NavigateTo(GridContext.InitialPage);
    }

    private async Task ChangePage(Page page)
    {
        Table.NavigateTo(page);
        // CurrentPage is read after navigating, so a move such as Page.Last reports the resulting
        // page index rather than the enum value.
        await OnPageChange.InvokeAsync(Table.CurrentPage);
    }
}
