/*
 * Holds three size steps as shared instances pairing an integer with a display name, parses names
 * case-insensitively, and converts them to MudBlazor's Size enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MudBlazor;
using Newtonsoft.Json;

namespace BusinessBuilderClients.Shared.Components
{
	public class BusinessBuilderSizeOptions
	{
		public string Name { get; private set; }
		public int Value { get; private set; }

		public static BusinessBuilderSizeOptions Small = new(0, "Small");
		public static BusinessBuilderSizeOptions Medium = new(1, "Medium");
		public static BusinessBuilderSizeOptions Large = new(2, "Large");
		
		[JsonConstructor]
		public BusinessBuilderSizeOptions(int value, string name)
		{
			this.Value = value;
			this.Name = name;
		}
		public static IEnumerable<BusinessBuilderSizeOptions> List()
		{
			return new[] { Small, Medium, Large };
		}
		
		public static BusinessBuilderSizeOptions FromString(string size)
		{
			// An unmatched or null string makes Single throw; "LARGE" and "large" both give Large.
			return List().Single(c => String.Equals(c.Name, size, StringComparison.OrdinalIgnoreCase));
		}

		public override string ToString()
		{
			return Name;
		}

		public static Size GetSize(BusinessBuilderSizeOptions bbSize)
		{
			// Only Value is compared, so an instance with value 1 becomes Size.Medium regardless
			// of its Name; values other than 0, 1 and 2 throw.
			return bbSize.Value switch
			{
				var x when x == Small.Value => Size.Small,
				var x when x == Medium.Value => Size.Medium,
				var x when x == Large.Value => Size.Large,
				_ => throw new ArgumentOutOfRangeException()
			};
		}
	}
}
