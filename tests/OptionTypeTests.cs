/*
 * Checks three things about the two option types. Names parse without regard to case and return
 * the shared static instances. Value alone picks the MudBlazor Size or Variant. A Newtonsoft JSON
 * round trip keeps both Value and Name, and unknown names or values throw.
 */
using MudBlazor;
using Newtonsoft.Json;
using Xunit;

namespace BusinessBuilderClients.Shared.Components.Tests;

public class OptionTypeTests
{
    [Fact]
    public void FromStringIgnoresCaseAndValueDecidesTheMudBlazorType()
    {
        Assert.Same(BusinessBuilderSizeOptions.Large, BusinessBuilderSizeOptions.FromString("large"));
        Assert.Same(BusinessBuilderButtonVariantOptions.Outlined, BusinessBuilderButtonVariantOptions.FromString("OUTLINED"));
        // The names Big and Plain match no option, yet values 2 and 0 still map to Size.Large and
        // Variant.Text, so the mapping ignores Name.
        Assert.Equal(Size.Large, BusinessBuilderSizeOptions.GetSize(new BusinessBuilderSizeOptions(2, "Big")));
        Assert.Equal(Variant.Text, BusinessBuilderButtonVariantOptions.GetVariant(new BusinessBuilderButtonVariantOptions(0, "Plain")));
    }

    [Fact]
    public void JsonRoundTripKeepsValueAndName()
    {
        // The round-tripped objects are compared by their Value and Name fields rather than by
        // reference.
        var size = JsonConvert.DeserializeObject<BusinessBuilderSizeOptions>(JsonConvert.SerializeObject(BusinessBuilderSizeOptions.Medium))!;
        var variant = JsonConvert.DeserializeObject<BusinessBuilderButtonVariantOptions>(JsonConvert.SerializeObject(BusinessBuilderButtonVariantOptions.Filled))!;

        Assert.Equal((1, "Medium"), (size.Value, size.Name));
        Assert.Equal((1, "Filled"), (variant.Value, variant.Name));
        Assert.Equal(Size.Medium, BusinessBuilderSizeOptions.GetSize(size));
        Assert.Equal(Variant.Filled, BusinessBuilderButtonVariantOptions.GetVariant(variant));
    }

    [Fact]
    public void UnknownNamesAndValuesThrow()
    {
        Assert.Throws<InvalidOperationException>(() => BusinessBuilderSizeOptions.FromString("Huge"));
        Assert.Throws<InvalidOperationException>(() => BusinessBuilderButtonVariantOptions.FromString(""));
        // Value 3 throws even though the name is Large, which again shows that Name is not
        // consulted.
        Assert.Throws<ArgumentOutOfRangeException>(() => BusinessBuilderSizeOptions.GetSize(new BusinessBuilderSizeOptions(3, "Large")));
        Assert.Throws<ArgumentOutOfRangeException>(() => BusinessBuilderButtonVariantOptions.GetVariant(new BusinessBuilderButtonVariantOptions(-1, "Filled")));
    }
}
