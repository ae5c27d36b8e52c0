/*
 * Holds the three button looks as shared instances, each pairing an integer with a display name.
 * It turns names back into those instances ignoring case, and maps them onto MudBlazor's Variant
 * enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MudBlazor;
using Newtonsoft.Json;

namespace BusinessBuilderClients.Shared.Components
{
	public class BusinessBuilderButtonVariantOptions
	{
		public string Name { get; private set; }
		public int Value { get; private set; }

		public static BusinessBuilderButtonVariantOptions Text = new(0, "Text");
		public static BusinessBuilderButtonVariantOptions Filled = new(1, "Filled");
		public static BusinessBuilderButtonVariantOptions Outlined = new(2, "Outlined");
		
		[JsonConstructor]
		public BusinessBuilderButtonVariantOptions(int value, string name)
		{
			this.Value = value;
			this.Name = name;
		}
		public static IEnumerable<BusinessBuilderButtonVariantOptions> List()
		{
			return new[] { Text, Filled, Outlined };
		}
		
		public static BusinessBuilderButtonVariantOptions FromString(string variant)
		{
			// Single throws when no name matches, so null or an unknown name fails instead of
			// falling back to a default; "filled" yields Filled.
			return List().Single(c => String.Equals(c.Name, variant, StringComparison.OrdinalIgnoreCase));
		}

		public override string ToString()
		{
			return Name;
		}

		public static Variant GetVariant(BusinessBuilderButtonVariantOptions bbVariant)
		{
			// Matches on Value alone, so a deserialized instance with value 2 maps to
			// Variant.Outlined whatever its name; any other value throws.
			return bbVariant.Value switch
			{
				var x when x == Text.Value => Variant.Text,
				var x when x == Filled.Value => Variant.Filled,
				var x when x == Outlined.Value => Variant.Outlined,
				_ => throw new ArgumentOutOfRangeException()
			};
		}
	}
}
