/*
 * Three icon sizes for timeline items; Small is the default value.
 */
namespace BusinessBuilderClients.Shared.Components.Timeline;

public enum BusinessBuilderTimelineIconSize
{
    Small,
    Medium,
    Large
}
