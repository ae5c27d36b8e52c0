/*
 * Three sort states for a grid column; None is the enum's default value.
 */
namespace BusinessBuilderClients.Shared.Components.Grids;

public enum SortOrientation
{
    None,
    Ascending,
    Descending
}
