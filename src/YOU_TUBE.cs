/*
 * Matches YouTube-style links, with optional scheme, www and watch?v= parts, using one fixed
 * pattern so callers need not supply it.
 */
using System.Text.RegularExpressions;

namespace org.structs.root.Logging
{
    public class YOU_TUBE : global::System.Text.RegularExpressions.Regex
    {
        private const string YouTubePattern = @"\b(http(s?):\/\/)?(www\.)?youtu(be)?\.([a-z])+\/(watch(.*?)(\?|\&)v=)?([\w-]*)(&(\S)*)?";
        /// <summary>
        /// ExplicitCapture leaves the unnamed groups uncaptured, so a match exposes only the whole
        /// link, not the video id.
        /// </summary>
        private const RegexOptions YouTubeOptions = RegexOptions.IgnorePatternWhitespace | RegexOptions.ExplicitCapture;

        public YOU_TUBE()
            : base(YouTubePattern, YouTubeOptions, InfiniteMatchTimeout)
        {
        }
        /// <summary>
        /// The timeout limits each match; the parameterless constructor never times out.
        /// </summary>
        public YOU_TUBE(System.TimeSpan timeout)
            : base(YouTubePattern, YouTubeOptions, timeout)
        {
        }
    }
}
