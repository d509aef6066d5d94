/*
 * Regex subclass that finds up to three capital letters followed by nine digits, ending either at
 * the end of the input or with one more capital letter.
 */
using System.Text.RegularExpressions;

namespace org.structs.root.Logging
{
    public class US_INSURANCE_MEDICARE_NUMBER : global::System.Text.RegularExpressions.Regex
    {
        /// <summary>
        /// With ExplicitCapture the unnamed groups capture nothing, so only the whole match is
        /// exposed; for example, A123456789B matches whole.
        /// </summary>
        private const string MedicareNumberPattern = @"\b([A-Z]{0,3}?[0-9]{9}($[0-9]{0}|[A-Z]{1}))";
        private const RegexOptions MedicareNumberOptions = RegexOptions.IgnorePatternWhitespace | RegexOptions.ExplicitCapture;

        public US_INSURANCE_MEDICARE_NUMBER()
            : base(MedicareNumberPattern, MedicareNumberOptions, InfiniteMatchTimeout)
        {
        }
        public US_INSURANCE_MEDICARE_NUMBER(System.TimeSpan timeout)
            : base(MedicareNumberPattern, MedicareNumberOptions, timeout)
        {
        }
    }
}
