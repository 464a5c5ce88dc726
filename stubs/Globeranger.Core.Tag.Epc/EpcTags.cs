// Stand-in for the outside EPC tag library Globeranger.Core.Tag.Epc (namespace _1_27) that
// TalneVio/src/Encode.cs imports and that no package registry serves. It holds only the
// members Encode.cs calls. Each ToHex() gives the tag's GS1 EPC Tag Data Standard encoding as
// upper-case hex; a value that does not fit its field throws.
using System;
using System.Globalization;
using System.Text;

namespace Globeranger.Core.Tag.Epc._1_27
{
	#region Filters
	// Filter values of the GS1 EPC Tag Data Standard. SGTIN: 1 point-of-sale trade item, 2 full
	// case for transport, 4 inner pack trade item grouping for handling. SSCC: 0 all others, the
	// only value the standard gives (1 to 7 are reserved).
	public enum SgtinFilter
	{
		Item = 1,
		Case = 2,
		Inner = 4
	}

	public enum SsccFilter
	{
		FullTag = 0
	}
	#endregion

	#region Tags
	public class Sgtin96BitTag
	{
		private string m_sHex;

		// Header 0x30, filter, partition, company prefix, indicator digit + item reference, serial.
		public Sgtin96BitTag(SgtinFilter i_eFilter, string i_sCompanyPrefix, string i_sItemReference, long i_lSerial)
		{
			m_sHex = new EpcBits().Add(0x30, 8).Add((long)i_eFilter, 3)
				.AddPartitioned(i_sCompanyPrefix, i_sItemReference, 13, 44).Add(i_lSerial, 38).ToHex();
		}

		public string ToHex()
		{
			return m_sHex;
		}
	}

	public class Sgtin64BitTag
	{
		private string m_sHex;

		// Header 10b, filter, company prefix index, indicator digit + item reference, serial.
		public Sgtin64BitTag(SgtinFilter i_eFilter, int i_iCompanyPrefixIndex, string i_sItemReference, long i_lSerial)
		{
			m_sHex = new EpcBits().Add(2, 2).Add((long)i_eFilter, 3).Add(i_iCompanyPrefixIndex, 14)
				.Add(EpcBits.Number(i_sItemReference), 20).Add(i_lSerial, 25).ToHex();
		}

		public string ToHex()
		{
			return m_sHex;
		}
	}

	public class Sscc96BitTag
	{
		private string m_sHex;

		// Header 0x31, filter, partition, company prefix, extension digit + serial reference,
		// 24 unallocated zero bits.
		public Sscc96BitTag(SsccFilter i_eFilter, string i_sCompanyPrefix, string i_sSerialReference)
		{
			m_sHex = new EpcBits().Add(0x31, 8).Add((long)i_eFilter, 3)
				.AddPartitioned(i_sCompanyPrefix, i_sSerialReference, 17, 58).Add(0, 24).ToHex();
		}

		public string ToHex()
		{
			return m_sHex;
		}
	}

	public class Sscc64BitTag
	{
		private string m_sHex;

		// Header 0x08, filter, company prefix index, extension digit + serial reference.
		public Sscc64BitTag(SsccFilter i_eFilter, int i_iCompanyPrefixIndex, string i_sSerialReference)
		{
			m_sHex = new EpcBits().Add(0x08, 8).Add((long)i_eFilter, 3).Add(i_iCompanyPrefixIndex, 14)
				.Add(EpcBits.Number(i_sSerialReference), 39).ToHex();
		}

		public string ToHex()
		{
			return m_sHex;
		}
	}
	#endregion

	#region Bits
	internal class EpcBits
	{
		// Company prefix bits for partitions 0 to 6 (prefixes of 12 down to 6 digits); SGTIN-96
		// and SSCC-96 share this column of the standard's partition tables.
		private static readonly int[] s_aiPrefixBits = { 40, 37, 34, 30, 27, 24, 20 };
		private StringBuilder m_oBits = new StringBuilder();

		public static long Number(string i_sDigits)
		{
			return long.Parse(i_sDigits, NumberStyles.None, CultureInfo.InvariantCulture);
		}

		// Appends the value as i_iWidth bits, most significant first.
		public EpcBits Add(long i_lValue, int i_iWidth)
		{
			if (i_lValue < 0 || i_lValue >= 1L << i_iWidth)
				throw new ArgumentOutOfRangeException("i_lValue", i_lValue, "does not fit in " + i_iWidth + " bits");
			for (int i = i_iWidth - 1; i >= 0; i--)
				m_oBits.Append((i_lValue >> i & 1) == 1 ? '1' : '0');
			return this;
		}

		// Partition, company prefix and the reference after it: the prefix length picks the
		// partition, the two take i_iDigits digits and i_iBits bits between them.
		public EpcBits AddPartitioned(string i_sCompanyPrefix, string i_sReference, int i_iDigits, int i_iBits)
		{
			int iPartition = 12 - i_sCompanyPrefix.Length;
			if (iPartition < 0 || iPartition > 6 || i_sCompanyPrefix.Length + i_sReference.Length != i_iDigits)
				throw new ArgumentException("company prefix of 6 to 12 digits and reference of " + i_iDigits + " digits in all expected");
			return Add(iPartition, 3).Add(Number(i_sCompanyPrefix), s_aiPrefixBits[iPartition])
				.Add(Number(i_sReference), i_iBits - s_aiPrefixBits[iPartition]);
		}

		public string ToHex()
		{
			var oHex = new StringBuilder();
			for (int i = 0; i < m_oBits.Length; i += 4)
				oHex.Append(Convert.ToInt32(m_oBits.ToString(i, 4), 2).ToString("X"));
			return oHex.ToString();
		}
	}
	#endregion
}
