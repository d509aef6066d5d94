/*
 * Wraps a fixed regular expression that pulls named fields out of one access-log line; callers
 * construct it and use the inherited matching methods.
 */
namespace org.structs.root.Logging {
public class APACHE_LOG : System.Text.RegularExpressions.Regex
{
/// <summary>
/// Example: for [10/Oct/2000:13:55:36 -0700] the date group takes 10/Oct/2000, time takes 13:55:36,
/// and Result takes 0700 after the one-character sign; the lazy last group stops at the next quote.
/// </summary>
private const string PatternText = "(?'IP'(\\d{1,3}\\.){3}\\d{1,3})\\s.\\s.\\s\\[(?'date'\\d{2}\\/\\D{3}\\/\\d{4}):(?'time'\\d{1,2}:\\d{1,2}:\\d{1,2})\\s.(?'Result'\\d{4})\\]\\s\\\"(?'verb'\\S+)\\s\\S+\\s\\S+\\\"\\s\\d{1,3}\\s\\S*\\s\\\"(?'protocol'.*?)\\\"";
/// <summary>
/// ExplicitCapture keeps the unnamed octet group out of match results, so only named groups are
/// captured.
/// </summary>
private const System.Text.RegularExpressions.RegexOptions PatternOptions = System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace | System.Text.RegularExpressions.RegexOptions.ExplicitCapture;
public APACHE_LOG()
 : base(PatternText, PatternOptions, System.Text.RegularExpressions.Regex.InfiniteMatchTimeout)
 {
 }
/// <summary>
/// matchTimeout bounds each match attempt, whereas the parameterless constructor sets no limit.
/// </summary>
public APACHE_LOG(System.TimeSpan matchTimeout)
 : base(PatternText, PatternOptions, matchTimeout)
 {
 }
}
}
