/*
 * Four Regex subclasses each match one whole quoted literal, double- or single-quoted, where an
 * inner quote is escaped either by a backslash or by doubling it; each has a constructor with no
 * time limit and one taking a match timeout.
 */
using System;
using System.Text.RegularExpressions;

namespace org.structs.root.Logging
{
public class STRING_ESCAPED : Regex {
/// <summary>
/// Runs of plain characters alternate with a backslash plus any one character other than a newline,
/// so "a\"b" matches whole, but a backslash before a line break does not match.
/// </summary>
private const string PatternText = "\"[^\"\\\\]*(?:\\\\.[^\"\\\\]*)*\"";
private const RegexOptions PatternOptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;

public STRING_ESCAPED()
    : base(PatternText, PatternOptions, InfiniteMatchTimeout)
{
}

public STRING_ESCAPED(TimeSpan matchTimeout)
    : base(PatternText, PatternOptions, matchTimeout)
{
}
}

public class CHAR_ESCAPED : Regex {
private const string PatternText = "\'[^\'\\\\]*(?:\\\\.[^\'\\\\]*)*\'";
private const RegexOptions PatternOptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;

public CHAR_ESCAPED()
    : base(PatternText, PatternOptions, InfiniteMatchTimeout)
{
}

public CHAR_ESCAPED(TimeSpan matchTimeout)
    : base(PatternText, PatternOptions, matchTimeout)
{
}
}

public class CHAR_DOUBLED : Regex {
/// <summary>
/// A doubled quote stays inside the match, so 'it''s' matches whole; the literal cannot span a line
/// break.
/// </summary>
private const string PatternText = "\'([^\'\r\n]|\'{2})*\'";
private const RegexOptions PatternOptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;

public CHAR_DOUBLED()
    : base(PatternText, PatternOptions, InfiniteMatchTimeout)
{
}

public CHAR_DOUBLED(TimeSpan matchTimeout)
    : base(PatternText, PatternOptions, matchTimeout)
{
}
}

public class STRING_DOUBLED : Regex {
private const string PatternText = "\"([^\"\r\n]|\"{2})*\"";
private const RegexOptions PatternOptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;

public STRING_DOUBLED()
    : base(PatternText, PatternOptions, InfiniteMatchTimeout)
{
}

public STRING_DOUBLED(TimeSpan matchTimeout)
    : base(PatternText, PatternOptions, matchTimeout)
{
}
}
}
