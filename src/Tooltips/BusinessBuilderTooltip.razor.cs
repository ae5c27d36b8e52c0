/*
 * Shows a small info icon that reveals the caller's content in a MudBlazor tooltip with an arrow,
 * placed at the start side and capped at 300px wide.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace BusinessBuilderClients.Shared.Components.Tooltips;

public class BusinessBuilderTooltip : ComponentBase
{
	private const string InfoIcon = "<path d=\"M0 0h24v24H0V0z\" fill=\"none\"/><path d=\"M11 7h2v2h-2zm0 4h2v6h-2zm1-9C6.48 2 2 6.48 2 12s4.48 10 10 10 10-4.48 10-10S17.52 2 12 2zm0 18c-4.41 0-8-3.59-8-8s3.59-8 8-8 8 3.59 8 8-3.59 8-8 8z\"/>";

	private const string IconStyle = "width: 18px; fill: #1F95D7; color: #1F95D7; margin-left: 0; margin-bottom: 1px;";

	[Parameter]
	public RenderFragment ChildContent { get; set; }

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<MudTooltip>(0);
		builder.AddAttribute(1, "Arrow", true);
		builder.AddAttribute(2, "Placement", Placement.Start);
		builder.AddAttribute(3, "Style", "max-width: 300px;");
		// MudTooltip's ChildContent is the hover target, so the icon goes here, while this
		// component's own ChildContent becomes the tooltip text below.
		builder.AddAttribute(4, "ChildContent", (RenderFragment)(iconBuilder =>
		{
			iconBuilder.OpenComponent<MudIcon>(5);
			iconBuilder.AddAttribute(6, "Icon", InfoIcon);
			iconBuilder.AddAttribute(7, "Style", IconStyle);
			iconBuilder.CloseComponent();
		}));
		builder.AddAttribute(8, "TooltipContent", (RenderFragment)(contentBuilder =>
		{
			// A null ChildContent leaves the tooltip body empty, while the icon still renders.
			contentBuilder.AddContent(9, ChildContent);
		}));
		builder.CloseComponent();
	}
}
