using System.Text.RegularExpressions;

namespace org.structs.root.Logging
{
    public class YOU_TUBE : global::System.Text.RegularExpressions.Regex
    {
        private const string YouTubePattern = @"\b(http(s?):\/\/)?(www\.)?youtu(be)?\.([a-z])+\/(watch(.*?)(\?|\&)v=)?([\w-]*)(&(\S)*)?";
        private const RegexOptions YouTubeOptions = RegexOptions.IgnorePatternWhitespace | RegexOptions.ExplicitCapture;

        public YOU_TUBE()
            : base(YouTubePattern, YouTubeOptions, System.TimeSpan.FromTicks(-10000L))
        {
        }
        public YOU_TUBE(System.TimeSpan timeout)
            : base(YouTubePattern, YouTubeOptions, timeout)
        {
        }
    }

    public class US_INSURANCE_MEDICARE_NUMBER : global::System.Text.RegularExpressions.Regex
    {
        private const string MedicareNumberPattern = @"\b([A-Z]{0,3}?[0-9]{9}($[0-9]{0}|[A-Z]{1}))";
        private const RegexOptions MedicareNumberOptions = RegexOptions.IgnorePatternWhitespace | RegexOptions.ExplicitCapture;

        public US_INSURANCE_MEDICARE_NUMBER()
            : base(MedicareNumberPattern, MedicareNumberOptions, System.TimeSpan.FromTicks(-10000L))
        {
        }
        public US_INSURANCE_MEDICARE_NUMBER(System.TimeSpan timeout)
            : base(MedicareNumberPattern, MedicareNumberOptions, timeout)
        {
        }
    }
}
