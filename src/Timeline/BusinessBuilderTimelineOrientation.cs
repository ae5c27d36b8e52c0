/*
 * Timeline layout directions; Vertical is the enum's default value.
 */
namespace BusinessBuilderClients.Shared.Components.Timeline;

public enum BusinessBuilderTimelineOrientation
{
    Vertical,

    Horizontal
}
