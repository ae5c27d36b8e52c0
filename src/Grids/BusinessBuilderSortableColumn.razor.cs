/*
 * Renders one sortable header cell as a MudTableSortLabel whose direction comes from the grid's
 * shared context, received as the cascading value named "GridContext". The column registers its
 * header in OnInitialized, which runs before the first render reads Context.Sort[ColumnHeader].
 * When the user picks a direction, the handler makes this column the only one in the map with a
 * direction. It then asks the MudTable context to initialize sorting again and reports the choice
 * to the parent as a GridSort.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace BusinessBuilderClients.Shared.Components.Grids
{
    public class BusinessBuilderSortableColumn<T> : ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Context.Sort[ColumnHeader] feeds both InitialDirection and SortDirection, so the
            // label shows what the shared map holds. SortBy is the key selector for this column.
            __Blazor.BusinessBuilderClients.Shared.Components.Grids.BusinessBuilderSortableColumn.TypeInference.CreateMudTableSortLabel_0<T>(__builder, 0, 1, Context.Sort[ColumnHeader], 2, Context.Sort[ColumnHeader], 3, Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::MudBlazor.SortDirection>(this, new global::System.Func<global::MudBlazor.SortDirection, global::System.Threading.Tasks.Task>(OnSortDirectionChanged)), 4, SortBy, 5, ColumnHeader, 6, (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.AddContent(7, ChildContent);
            }
            ));
        }

        [CascadingParameter]
        public TableContext MudContext { get; set; }

        /// <summary>
        /// The column must sit inside a BusinessBuilderGrid. With no such cascade, Context is null
        /// and the AddColumns call in OnInitialized fails.
        /// </summary>
        [CascadingParameter(Name = "GridContext")]
        public BusinessBuilderGridContext Context { get; set; }

        [Parameter]
        [EditorRequired]
        public string ColumnHeader { get; set; }

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        [Parameter]
        public Func<T, object> SortBy { get; set; }

        [Parameter]
        public EventCallback<GridSort> OnSortChange { get; set; }

        protected override void OnInitialized()
        {
            Context.AddColumns(ColumnHeader);
        }

        /// <summary>
        /// A None direction is ignored, which leaves the map and the parent untouched. Example:
        /// choosing Descending on "Date" sets every other header to None and Date to Descending,
        /// then raises GridSort("Date", Descending).
        /// </summary>
        private async Task OnSortDirectionChanged(SortDirection sortDirection)
        {
            if (sortDirection == SortDirection.None) return;

            foreach (var key in Context.Sort.Keys)
            {
                Context.Sort[key] = SortDirection.None;
            }

            Context.Sort[ColumnHeader] = sortDirection;

            // Called only after the map update, so sorting is initialized again against the new
            // directions.
            MudContext.InitializeSorting();

            // Maps MudBlazor's SortDirection back to SortOrientation for the parent. Because None
            // returned early above, only Ascending or Descending reach this point.
            await OnSortChange.InvokeAsync(new GridSort(ColumnHeader, sortDirection switch
            {
                SortDirection.Ascending => SortOrientation.Ascending,
                SortDirection.Descending => SortOrientation.Descending,
                _ => SortOrientation.None
            }));
        }
    }
}
namespace __Blazor.BusinessBuilderClients.Shared.Components.Grids.BusinessBuilderSortableColumn
{
    internal static class TypeInference
    {
        public static void CreateMudTableSortLabel_0<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::MudBlazor.SortDirection __arg0, int __seq1, global::MudBlazor.SortDirection __arg1, int __seq2, global::Microsoft.AspNetCore.Components.EventCallback<global::MudBlazor.SortDirection> __arg2, int __seq3, global::System.Func<T, global::System.Object> __arg3, int __seq4, global::System.String __arg4, int __seq5, global::Microsoft.AspNetCore.Components.RenderFragment __arg5)
        {
            __builder.OpenComponent<global::MudBlazor.MudTableSortLabel<T>>(seq);
            __builder.AddAttribute(__seq0, "InitialDirection", __arg0);
            __builder.AddAttribute(__seq1, "SortDirection", __arg1);
            __builder.AddAttribute(__seq2, "SortDirectionChanged", __arg2);
            __builder.AddAttribute(__seq3, "SortBy", __arg3);
            __builder.AddAttribute(__seq4, "SortLabel", __arg4);
            __builder.AddAttribute(__seq5, "ChildContent", __arg5);
            __builder.CloseComponent();
        }
    }
}
