/*
 * Builds batches of EPC tag encodings (SGTIN or SSCC, 96- or 64-bit) together with a matching
 * human-readable code for each tag. EncodeTag picks a filter, allocates both result arrays at the
 * requested quantity and sends the call to one Create method per encoding type. Each Create method
 * fills index i of both arrays in step, so the two arrays line up by position. Callers read the
 * results through the two properties after EncodeTag returns, and each call replaces the previous
 * batch.
 */
using System;
using Globeranger.Core.Tag.Epc._1_27;
namespace TalneVio
{
    public class Encode
    {
        /// <summary>
        /// Holds one hex string per tag from the last EncodeTag call, and is null before the first
        /// call.
        /// </summary>
        private string[] m_asHexadecimalTag = null;
        /// <summary>
        /// Parallel to the hex array, so entry i describes the same tag as hex entry i.
        /// </summary>
        private string[] m_asHumanReadableTag = null;
        public Encode()
        {
        }

        public string[] HexaDecimalTags
        {
            get { return m_asHexadecimalTag; }
        }

        public string[] HumanReadableTags
        {
            get { return (m_asHumanReadableTag); }
        }

        /// <summary>
        /// For an encoding type that matches no case, both arrays are still allocated at the
        /// requested quantity but every entry stays null.
        /// </summary>
        public void EncodeTag(string i_sEncodingType, long i_lQuantity, string i_sCompanyPrefix, int i_iCompanyPrefixIndex,
            string i_sItemReference, string i_sSerialNumber, int i_iContainerType)
        {
            SgtinFilter sgtFilter = SgtinFilter.Item;
            SsccFilter ssccFilter = SsccFilter.FullTag;
            m_asHexadecimalTag = new string[i_lQuantity];
            m_asHumanReadableTag = new string[i_lQuantity];
            switch (i_sEncodingType)
            {
                case "SGTIN96": case "SGTIN64":
                    // Container types other than 5, 10 or 15 keep the default Item filter.
                    switch (i_iContainerType)
                    {
                        case 5:
                            sgtFilter = SgtinFilter.Item;
                            break;
                        case 10:
                            sgtFilter = SgtinFilter.Inner;
                            break;
                        case 15:
                            sgtFilter = SgtinFilter.Case;
                            break;
                    }
                    break;
            }

            switch (i_sEncodingType)
            {
                case "SGTIN96":
                    CreateSGTIN96Tags(i_lQuantity, i_sCompanyPrefix, i_sItemReference, i_sSerialNumber, sgtFilter);
                    break;
                case "SGTIN64":
                    CreateSGTIN64Tags(i_lQuantity, i_iCompanyPrefixIndex, i_sCompanyPrefix, i_sItemReference, i_sSerialNumber, sgtFilter);
                    break;
                case "SSCC96":
                    // The SSCC filter is never changed from FullTag here, so both SSCC paths
                    // always get FullTag.
                    CreateSSCC96Tags(i_lQuantity, i_sCompanyPrefix, i_sSerialNumber, ssccFilter);
                    break;
                case "SSCC64":
                    CreateSSCC64Tags(i_lQuantity, i_iCompanyPrefixIndex, i_sCompanyPrefix, i_sSerialNumber, ssccFilter);
                    break;
            }
        }

        private void CreateSGTIN96Tags(long i_lQuantity, string i_sCompanyPrefix, string i_sItemReference,
            string i_sSerialNumber, SgtinFilter iFilter)
        {
            long lSerialNumber = Convert.ToInt64(i_sSerialNumber);

            Sgtin96BitTag oSgtinTag = null;
            long iCheckDigit;
            string sGtin;
            // The first character of the item reference is moved in front of the company prefix
            // before the check digit is computed.
            sGtin = i_sItemReference.Substring(0, 1) + i_sCompanyPrefix + i_sItemReference.Substring(1);
            iCheckDigit = GetCheckDigit(sGtin);
            for (var i = 0; i < i_lQuantity; i++)
            {
                // Serials run upward from the parsed start value, so a start of 100 with quantity
                // 3 gives 100, 101 and 102.
                oSgtinTag = new Sgtin96BitTag(iFilter, i_sCompanyPrefix, i_sItemReference, lSerialNumber + i);
                m_asHexadecimalTag[i] = oSgtinTag.ToHex();
                m_asHumanReadableTag[i] = sGtin + iCheckDigit.ToString() + Convert.ToString(lSerialNumber + i);
                oSgtinTag = null;
            }
        }
        private void CreateSGTIN64Tags(long i_lQuantity, int i_iCompanyPrefixIndex, string i_sCompanyPrefix, string i_sItemReference, string i_sSerialNumber, SgtinFilter iFilter)
        {
            long lSerialNumber = Convert.ToInt64(i_sSerialNumber);
            long iCheckDigit;
            string sGtin;
            Sgtin64BitTag oSgtinTag = null;

            sGtin = i_sItemReference.Substring(0, 1) + i_sCompanyPrefix + i_sItemReference.Substring(1);
            iCheckDigit = GetCheckDigit(sGtin);
            for (var i = 0; i < i_lQuantity; i++)
            {
                // Unlike the 96-bit path, the tag is built from the company prefix index, and the
                // prefix string is used only for the readable text.
                oSgtinTag = new Sgtin64BitTag(iFilter, i_iCompanyPrefixIndex, i_sItemReference, lSerialNumber + i);
                m_asHexadecimalTag[i] = oSgtinTag.ToHex();
                m_asHumanReadableTag[i] = sGtin + iCheckDigit.ToString() + Convert.ToString(lSerialNumber + i);
                oSgtinTag = null;
            }
        }
        private void CreateSSCC96Tags(long i_lQuantity, string i_sCompanyPrefix, string i_sSerialNumber,
            SsccFilter iFilter)
        {

            Sscc96BitTag oSsccTag = null;

            for (var i = 0; i < i_lQuantity; i++)
            {
                // The serial string is passed as text and replaced at the end of each pass, so
                // each tag gets the next reference.
                oSsccTag = new Sscc96BitTag(iFilter, i_sCompanyPrefix, i_sSerialNumber);
                m_asHexadecimalTag[i] = oSsccTag.ToHex();

                var strSSCC = i_sSerialNumber.Substring(0, 1) + i_sCompanyPrefix + i_sSerialNumber.Substring(1);
                var iCheckDigit = GetCheckDigit(strSSCC);

                m_asHumanReadableTag[i] = strSSCC + iCheckDigit.ToString();
                // Incrementing as a string keeps leading zeros, which the readable SSCC text and
                // the next tag both depend on.
                i_sSerialNumber = GetNextSerialReference(i_sSerialNumber, 1);

                oSsccTag = null;
            }
        }
        private void CreateSSCC64Tags(long i_lQuantity, int i_iCompanyPrefixIndex, string i_sCompanyPrefix, string i_sSerialNumber, SsccFilter iFilter)
        {

            Sscc64BitTag oSsccTag = null;

            for (var i = 0; i < i_lQuantity; i++)
            {
                oSsccTag = new Sscc64BitTag(iFilter, i_iCompanyPrefixIndex, i_sSerialNumber);
                m_asHexadecimalTag[i] = oSsccTag.ToHex();

                var strSSCC = i_sSerialNumber.Substring(0, 1) + i_sCompanyPrefix + i_sSerialNumber.Substring(1);
                var iCheckDigit = GetCheckDigit(strSSCC);

                m_asHumanReadableTag[i] = strSSCC + iCheckDigit.ToString();
                i_sSerialNumber = GetNextSerialReference(i_sSerialNumber, 1);

                oSsccTag = null;
            }
        }

        /// <summary>
        /// Adds the quantity numerically, then pads with zeros on the left back to the input
        /// length, so "0099" plus 1 becomes "100" and then "0100". A result longer than the input
        /// is left unpadded.
        /// </summary>
        private string GetNextSerialReference(string i_sSerialReference, long i_lQuantity)
        {
            var iMissingZeros = 0;
            string strNextReference = "";
            long lNextReference = 0;

            lNextReference = Convert.ToInt64(i_sSerialReference);
            lNextReference = lNextReference + i_lQuantity;
            strNextReference = lNextReference.ToString();

            iMissingZeros = strNextReference.Length;
            if (iMissingZeros < i_sSerialReference.Length)
            {
                iMissingZeros = i_sSerialReference.Length - iMissingZeros;
                for (int i = 0; i < iMissingZeros; i++)
                    strNextReference = "0" + strNextReference;
            }
            return (strNextReference);
        }
        /// <summary>
        /// Weights the digits 3 and 1 alternately, starting from the rightmost. For "12345" the sum
        /// is 5·3 + 4·1 + 3·3 + 2·1 + 1·3 = 33, and (1000 − 33) % 10 gives 7.
        /// </summary>
        private static int GetCheckDigit(string i_sSeed)
        {
            var iWeight = 3;
            var iTotalSum = 0;
            var iDigit = 0;


            for (var i = i_sSeed.Length - 1; i >= 0; i--)
            {
                // int.Parse throws on any non-digit character, so the seed must contain only
                // digits.
                iDigit = int.Parse(i_sSeed.Substring(i, 1));
                iTotalSum = iTotalSum + (iDigit * iWeight);
                // Switches the weight between 3 and 1 on each digit.
                iWeight = 4 - iWeight;
            }

            return (1000 - iTotalSum) % 10;
        }
    }
}
