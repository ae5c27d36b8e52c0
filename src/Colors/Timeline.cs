/*
 * Mutable static hex color strings for timeline icons and text; failure icon and failure text
 * share one value.
 */
namespace BusinessBuilderClients.Shared.Components.Colors;

public static class Timeline
{
    public static string FailureIconBackground = "#C82027";
    public static string SuccessIconBackground = "#94B294";
    public static string InProgressIconBackground = "#3B7741";
    public static string SuccessText = "#3B7741";
    public static string FailureText = "#C82027";
}
