/*
 * Checks the tag strings that Encode.EncodeTag leaves in HexaDecimalTags and HumanReadableTags for
 * each encoding type, quantity and container type. Run makes a fresh Encode for each case and
 * always passes the same company prefix and the fixed argument 3, so only the type, quantity, item
 * reference, serial and container type vary. Expected values are whole fixed strings, so any
 * change in bit layout, filter or check digit shows up as a mismatch.
 */
using TalneVio;
using Xunit;

namespace DorraTix.Tests
{
	// Expected tags are worked out from the GS1 EPC Tag Data Standard: its SGTIN-96 example
	// (company prefix 0614141, indicator digit and item reference 812345, serial 6789) and its
	// SSCC example 106141412345678908; human-readable tags are the GTIN or SSCC with check digit.
	public class EncodeTests
	{
		/// <summary>
		/// Seven-digit company prefix that every expected tag is built from.
		/// </summary>
		private const string c_sPrefix = "0614141";

		private static Encode Run(string i_sType, long i_lQuantity, string i_sReference, string i_sSerial, int i_iContainerType)
		{
			// Each case reads the tag arrays of its own Encode object.
			var oEncode = new Encode();
			oEncode.EncodeTag(i_sType, i_lQuantity, c_sPrefix, 3, i_sReference, i_sSerial, i_iContainerType);
			return oEncode;
		}

		[Fact]
		public void EncodesTwoPointOfSaleItemsAsSgtin96()
		{
			// A quantity of 2 gives two tags whose serials run 6789 then 6790. In the
			// human-readable form the 14 digits 80614141123458 stay fixed and only the trailing
			// serial advances.
			var oEncode = Run("SGTIN96", 2, "812345", "6789", 5);
			Assert.Equal(new[] { "3034257BF7194E4000001A85", "3034257BF7194E4000001A86" }, oEncode.HexaDecimalTags);
			Assert.Equal(new[] { "806141411234586789", "806141411234586790" }, oEncode.HumanReadableTags);
		}

		[Theory]
		[InlineData("SGTIN96", "6789", "3034257BF7194E4000001A85", "806141411234586789")]
		[InlineData("SGTIN64", "6789", "880078CA72001A85", "806141411234586789")]
		[InlineData("SSCC96", "1234567890", "3114257BF4499602D2000000", "106141412345678908")]
		[InlineData("SSCC64", "1234567890", "08000180499602D2", "106141412345678908")]
		public void EachEncodingTypeGivesItsStandardTag(string i_sType, string i_sSerial, string i_sHex, string i_sHuman)
		{
			// The human-readable tag depends only on the identifier, so both bit lengths of a type
			// expect the same one.
			var oEncode = Run(i_sType, 1, "812345", i_sSerial, 5);
			Assert.Equal(new[] { i_sHex }, oEncode.HexaDecimalTags);
			Assert.Equal(new[] { i_sHuman }, oEncode.HumanReadableTags);
		}

		[Theory]
		[InlineData("SGTIN64", 0, "6789", new string[0], new string[0])]
		[InlineData("SGTIN64", 3, "6789", new[] { "880078CA72001A85", "880078CA72001A86", "880078CA72001A87" },
			new[] { "806141411234586789", "806141411234586790", "806141411234586791" })]
		[InlineData("SSCC96", 3, "0000000099", new[] { "3114257BF400000063000000", "3114257BF400000064000000", "3114257BF400000065000000" },
			new[] { "006141410000000999", "006141410000001002", "006141410000001019" })]
		[InlineData("SSCC64", 2, "0000000099", new[] { "0800018000000063", "0800018000000064" },
			new[] { "006141410000000999", "006141410000001002" })]
		public void QuantityGivesThatManyTagsWithAdvancingSerials(string i_sType, long i_lQuantity, string i_sSerial, string[] i_asHex, string[] i_asHuman)
		{
			// A quantity of 0 must give empty arrays, not nulls. For SSCC the serial 99 becomes
			// 100 and then 101 while the final check digit changes with it (9, 2, 9), so the
			// human-readable tags do not step by one.
			var oEncode = Run(i_sType, i_lQuantity, "812345", i_sSerial, 5);
			Assert.Equal(i_asHex, oEncode.HexaDecimalTags);
			Assert.Equal(i_asHuman, oEncode.HumanReadableTags);
		}

		// Encode.cs gives container type 5 the Item filter (1), 10 Inner (4), 15 Case (2), any
		// other Item; SSCC tags keep FullTag (0).
		[Theory]
		[InlineData("SGTIN96", 10, "3094257BF7194E4000001A85")]
		[InlineData("SGTIN96", 15, "3054257BF7194E4000001A85")]
		[InlineData("SGTIN96", 99, "3034257BF7194E4000001A85")]
		[InlineData("SGTIN64", 15, "900078CA72001A85")]
		[InlineData("SGTIN64", 10, "A00078CA72001A85")]
		[InlineData("SSCC96", 15, "3114257BF4499602D2000000")]
		public void ContainerTypePicksTheFilter(string i_sType, int i_iContainerType, string i_sHex)
		{
			// The SSCC96 case needs the ten-digit serial of the standard example; the SGTIN cases
			// use 6789.
			var sSerial = i_sType == "SSCC96" ? "1234567890" : "6789";
			Assert.Equal(new[] { i_sHex }, Run(i_sType, 1, "812345", sSerial, i_iContainerType).HexaDecimalTags);
		}

		[Fact]
		public void UnknownEncodingTypeLeavesNulls()
		{
			// An unknown type still sizes both arrays by the quantity but fills no entry, leaving
			// two nulls in each.
			var oEncode = Run("GID96", 2, "812345", "6789", 5);
			Assert.Equal(new string[] { null, null }, oEncode.HexaDecimalTags);
			Assert.Equal(new string[] { null, null }, oEncode.HumanReadableTags);
		}
	}
}
