/*
 * Holds the values for one timeline entry: title, description, status texts and styling strings,
 * an icon with its size, and optional render fragments. It has no logic of its own.
 */
using Microsoft.AspNetCore.Components;

namespace BusinessBuilderClients.Shared.Components.Timeline;

public class BusinessBuilderTimelineItem
{
    public RenderFragment CustomContent { get; set; } = default!;
    public string Status { get; set; } = string.Empty;
    public string StatusSubtext { get; set; } = string.Empty;
    public string Title { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public string StatusBadgeColor { get; set; } = string.Empty;
    public string StatusTextColor { get; set; } = string.Empty;
    public string StatusBadge { get; set; } = string.Empty;
    /// <summary>
    /// Starts as null despite its non-nullable type, unlike the other strings, which start empty.
    /// </summary>
    public string StatusIcon { get; set; } = default!;
    public BusinessBuilderTimelineIconSize StatusSize { get; set; }
    public RenderFragment? CustomIcon { get; set; }
}
