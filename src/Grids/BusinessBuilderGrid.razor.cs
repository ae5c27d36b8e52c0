/*
 * Wraps a MudBlazor MudTable in a grid that cascades one shared context, named "GridContext", to
 * its header and row content. BusinessBuilderGridContext keeps one SortDirection per registered
 * column header. The grid's CurrentSort and InitialPage parameters write straight into that
 * context, while columns register themselves through AddColumns and read their direction from
 * Sort. Setting CurrentSort resets every known column to None before marking the chosen one. Row
 * clicks and pager page changes are passed on to the parent's OnRowClick and OnPageChange
 * callbacks.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace BusinessBuilderClients.Shared.Components.Grids
{
    public class BusinessBuilderGridContext
    {
        private GridSort _currentSort;

        /// <summary>
        /// Registers a header with the current sort's direction when it matches
        /// CurrentSort.ColumnHeader ignoring case, and with None otherwise. Example: with
        /// CurrentSort ("Name", Descending), AddColumns("name") stores Descending and
        /// AddColumns("Date") stores None. Registering a header twice overwrites its entry instead
        /// of throwing, because the indexer set replaces it.
        /// </summary>
        public void AddColumns(string columnHeader)
        {
            // A null CurrentSort makes this comparison null rather than true, so every column
            // starts at None when no sort is set.
            var sortDirection = CurrentSort?.ColumnHeader.Equals(columnHeader, StringComparison.OrdinalIgnoreCase) ==
                                true
                ? CurrentSort.Direction switch
                {
                    SortOrientation.Ascending => SortDirection.Ascending,
                    SortOrientation.Descending => SortDirection.Descending,
                    _ => SortDirection.None
                }
                : SortDirection.None;

            Sort[columnHeader] = sortDirection;
        }

        public GridSort CurrentSort
        {
            get => _currentSort;
            // Clears all registered columns to None, then marks the given header, and adds it if
            // it was not registered yet. Example: Sort {A: Ascending, B: None} with value (B,
            // Descending) becomes {A: None, B: Descending}. A null value leaves every entry None.
            set
            {
                _currentSort = value;
                foreach (var key in Sort.Keys)
                {
                    Sort[key] = SortDirection.None;
                }

                if (value != null)
                {
                    Sort[value.ColumnHeader] = value.Direction switch
                    {
                        SortOrientation.Ascending => SortDirection.Ascending,
                        SortOrientation.Descending => SortDirection.Descending,
                        _ => SortDirection.None
                    };
                }
            }
        }


        public int InitialPage { get; set; }

        /// <summary>
        /// Sortable columns index this by their header while rendering, so each header must be
        /// added here before its column renders.
        /// </summary>
        public Dictionary<string, SortDirection> Sort { get; } = new();
    }

    /// <summary>
    /// Immutable header and direction pair that the parent passes in through the grid's CurrentSort
    /// and that sortable columns raise through OnSortChange.
    /// </summary>
    public class GridSort
    {
        public GridSort(string columnHeader, SortOrientation direction)
        {
            ColumnHeader = columnHeader;
            Direction = direction;
        }

        public string ColumnHeader { get; }

        public SortOrientation Direction { get; }
    }

    public class BusinessBuilderGrid<T> : ComponentBase
    {
        /// <summary>
        /// Header fills the table head, Rows renders each item, and the pager reports page changes
        /// to PageChanged. RowClass is "cursor-pointer" only when OnRowClick has a delegate, so
        /// rows look clickable only when a handler exists.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __Blazor.BusinessBuilderClients.Shared.Components.Grids.BusinessBuilderGrid.TypeInference.CreateCascadingValue_0(__builder, 0, 1, _context, 2, "GridContext", 3, (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<global::MudBlazor.MudTable<T>>(4);
                __builder2.AddAttribute(5, "Items", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IEnumerable<T>>(Items));
                __builder2.AddAttribute(6, "Striped", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                __builder2.AddAttribute(7, "OnRowClick", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<MudBlazor.TableRowClickEventArgs<T>>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::MudBlazor.TableRowClickEventArgs<T>>(this, RowClickEvent)));
                __builder2.AddAttribute(8, "AllowUnsorted", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
                __builder2.AddAttribute(9, "RowClass", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(OnRowClick.HasDelegate ? "cursor-pointer" : string.Empty));
                __builder2.AddAttribute(10, "SortLabel", "Sort By");
                __builder2.AddAttribute(11, "RowsPerPage", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(RowsPerPage));
                __builder2.AddAttribute(12, "HeaderContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.AddContent(13, Header);
                }
                ));
                __builder2.AddAttribute(14, "RowTemplate", (Microsoft.AspNetCore.Components.RenderFragment<T>)((context) => (__builder3) => {
                    __builder3.AddContent(15, Rows(context));
                }
                ));
                __builder2.AddAttribute(16, "PagerContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<global::BusinessBuilderClients.Shared.Components.Grids.BusinessBuilderTablePager>(17);
                    __builder3.AddAttribute(18, "OnPageChange", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<int>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, PageChanged)));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
            }
            ));
        }

        [global::Microsoft.AspNetCore.Components.Parameter]
        public RenderFragment Header { get; set; }

        [Parameter]
        [EditorRequired]
        public IEnumerable<T> Items { get; set; } = new List<T>();

        [Parameter]
        public RenderFragment<T> Rows { get; set; }

        [Parameter]
        public EventCallback<T> OnRowClick { get; set; }

        [Parameter]
        public EventCallback<int> OnPageChange { get; set; }

        [Parameter]
        public int RowsPerPage { get; set; } = 10;

        /// <summary>
        /// There is one context per grid instance. It is readonly, so the cascaded reference stays
        /// the same across renders.
        /// </summary>
        private readonly BusinessBuilderGridContext _context = new();

        /// <summary>
        /// Forwards to the context, so each time the parent supplies this parameter the column map
        /// is reset as the context's setter describes.
        /// </summary>
        [Parameter]
        public GridSort CurrentSort
        {
            get => _context.CurrentSort;
            set => _context.CurrentSort = value;
        }

        [Parameter]
        public int InitialPage
        {
            get => _context.InitialPage;
            set => _context.InitialPage = value;
        }

        /// <summary>
        /// Unwraps the clicked row's item, so the parent's callback receives a T instead of
        /// MudTable's event args.
        /// </summary>
        private async Task RowClickEvent(TableRowClickEventArgs<T> arg)
        {
            await OnRowClick.InvokeAsync(arg.Item);
        }

        private async Task PageChanged(int arg)
        {
            await OnPageChange.InvokeAsync(arg);
        }
    }
}
namespace __Blazor.BusinessBuilderClients.Shared.Components.Grids.BusinessBuilderGrid
{
    internal static class TypeInference
    {
        /// <summary>
        /// Opens a CascadingValue&lt;TValue&gt; with the given value, name and child content.
        /// TValue is inferred from the value, which here is the grid context.
        /// </summary>
        public static void CreateCascadingValue_0<TValue>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, TValue __arg0, int __seq1, global::System.String __arg1, int __seq2, global::Microsoft.AspNetCore.Components.RenderFragment __arg2)
        {
            __builder.OpenComponent<global::Microsoft.AspNetCore.Components.CascadingValue<TValue>>(seq);
            __builder.AddAttribute(__seq0, "Value", __arg0);
            __builder.AddAttribute(__seq1, "Name", __arg1);
            __builder.AddAttribute(__seq2, "ChildContent", __arg2);
            __builder.CloseComponent();
        }
    }
}
