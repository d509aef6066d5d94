/*
 * Three Regex subclasses find IPv4-style text. IP_ADDRESS accepts four dot-separated groups of one
 * to three characters. IP_V4_ADDRESS limits each group to the octet alternation in its pattern.
 * IP_V4_ADDRESS_W_COMMA accepts up to ten such quads with optional commas. Each public class sets
 * its pattern, options and factory, and the factory builds a runner that matches by recursive
 * backtracking over lists of candidate end positions. FindFirstChar moves runtextpos to the next
 * character passing its class test, then Go tries a match there; on success it records group 0 and
 * moves runtextpos to matchEnd, and on failure it restores the start.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace org.structs.root.Logging {
    /// <summary>
    /// Matches one group plus three dot-group pairs, with a word boundary required both before the
    /// first group and after the last.
    /// </summary>
    internal class IP_ADDRESSRunner50 : RegexRunner {
        /// <summary>
        /// End of the current match, written by MatchDotted only when it succeeds and read by Go
        /// immediately afterwards.
        /// </summary>
        private int matchEnd;

        protected override void Go() {
            int originalpos = runtextpos;
            CheckTimeout();

            // A match must start at a word boundary; MatchDotted(pos, 3) then expects one group
            // followed by three dot-group pairs.
            if (IsBoundary(originalpos, runtextbeg, runtextend) && MatchDotted(originalpos, 3))
            {
                // Group 0 spans from the start position to matchEnd; with ExplicitCapture no other
                // group is recorded.
                Capture(0, originalpos, matchEnd);
                runtextpos = matchEnd;
                return;
            }
            // On failure the start position is put back so the caller can continue scanning from
            // it.
            runtextpos = originalpos;
        }

        // (?:\d{1,3}\.){remaining}\d{1,3}\b
        private bool MatchDotted(int pos, int remaining) {
            // Tries each end of the group at pos, longest first. With remaining 0 only a word
            // boundary is needed; otherwise a dot and a recursive call for one fewer group are
            // needed. Returning on the first success keeps the greedy choice: if three characters
            // pass the class test, ends pos+3, pos+2 and pos+1 are tried in that order.
            foreach (int end in DigitEnds(pos))
            {
                CheckTimeout();
                if (remaining == 0)
                {
                    if (IsBoundary(end, runtextbeg, runtextend))
                    {
                        matchEnd = end;
                        return true;
                    }
                }
                else if (end < runtextend && runtext[end] == '.' && MatchDotted(end + 1, remaining - 1))
                    return true;
            }
            return false;
        }

        // \d{1,3}, end positions in backtracking order
        private List<int> DigitEnds(int pos) {
            string text = runtext;
            int textEnd = runtextend;
            List<int> ends = new List<int>();

            // Counts up to three consecutive characters passing the class test, then lists the
            // ends from longest to shortest. For example, count 2 at pos 10 gives [12, 11], while
            // count 0 gives an empty list, so the caller's loop does not run.
            int count = 0;
            while (count < 3 && pos + count < textEnd && CharInClass(text[pos + count], "\0\0\u0001\t"))
                count++;
            for (; count > 0; count--)
                ends.Add(pos + count);
            return ends;
        }

        /// <summary>
        /// Moves runtextpos to the first character at or after it that passes the class test and
        /// returns true; if there is none, runtextpos ends at runtextend and the result is false.
        /// </summary>
        protected override bool FindFirstChar() {
            int pos = runtextpos;
            string s = runtext;
            int need = runtextend - pos;
            if (need > 0)
            {
                do
                {
                    if (CharInClass(s[pos++],"\0\0\u0001\t"))
                    {
                        // pos was already incremented past the hit, so it steps back to the
                        // matching character.
                        pos--;
                        runtextpos = pos;
                        return true;
                    }
                } while(--need > 0);
                runtextpos = pos;
            }
            return false;
        }
        protected override void InitTrackCount() {
        	runtrackcount=5;
        }
    }

    /// <summary>
    /// Supplies IP_ADDRESSRunner50 instances to the Regex base class through CreateInstance.
    /// </summary>
    internal class IP_ADDRESSFactory50 : RegexRunnerFactory {
    	protected override RegexRunner CreateInstance()
    		{ return new IP_ADDRESSRunner50();}
    }

    public class IP_ADDRESS : Regex {
        /// <summary>
        /// Sets the pattern, the options, an infinite timeout, the runner factory and a capture
        /// size of one group, and only then calls InitializeReferences.
        /// </summary>
        public IP_ADDRESS() {
            pattern = "\\b(?:\\d{1,3}\\.){3}\\d{1,3}\\b";
            roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
            internalMatchTimeout = InfiniteMatchTimeout;
            factory = new org.structs.root.Logging.IP_ADDRESSFactory50();
            capsize = 1;
            InitializeReferences();
        }

        /// <summary>
        /// Runs the default constructor first; ValidateMatchTimeout throws for an out-of-range
        /// value before the infinite timeout is replaced.
        /// </summary>
        public IP_ADDRESS(TimeSpan matchTimeout) : this() {
            Regex.ValidateMatchTimeout(matchTimeout);
            internalMatchTimeout = matchTimeout;
        }
    }

    /// <summary>
    /// Backs IP_V4_ADDRESS: four octets joined by three dots, starting at a word boundary, with no
    /// boundary check after the last octet.
    /// </summary>
    internal class IP_V4_ADDRESSRunner51 : RegexRunner {
        private int matchEnd;

        protected override void Go() {
            int originalpos = runtextpos;
            CheckTimeout();

            // RecordEnd is the continuation run after the fourth octet; it always accepts, so the
            // match ends wherever the quad ends.
            if (IsBoundary(originalpos, runtextbeg, runtextend) && MatchQuad(originalpos, RecordEnd))
            {
                Capture(0, originalpos, matchEnd);
                runtextpos = matchEnd;
                return;
            }
            runtextpos = originalpos;
        }

        private bool RecordEnd(int pos) {
            matchEnd = pos;
            return true;
        }

        // (octet)(\.(octet)){3}
        private bool MatchQuad(int pos, Func<int, bool> next) {
            // Each end of the first octet is followed by three dot-octet steps. The continuation
            // next runs only after all four octets match, so a failure inside it sends the loops
            // on to shorter octet choices.
            foreach (int end in OctetEnds(pos))
            {
                CheckTimeout();
                if (MatchDotted(end, 3, next))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Recurses once per dot-octet pair; remaining counts the pairs still needed, which is 3
        /// after the first octet, and at 0 the continuation decides.
        /// </summary>
        private bool MatchDotted(int pos, int remaining, Func<int, bool> next) {
            if (remaining == 0)
                return next(pos);
            if (pos >= runtextend || runtext[pos] != '.')
                return false;
            foreach (int end in OctetEnds(pos + 1))
            {
                CheckTimeout();
                if (MatchDotted(end, remaining - 1, next))
                    return true;
            }
            return false;
        }

        // 25[0-5]|2[0-4]\d|[0-1]?\d?\d, end positions in backtracking order
        private List<int> OctetEnds(int pos) {
            string text = runtext;
            int textEnd = runtextend;
            List<int> ends = new List<int>();

            // The two three-character alternatives are listed first. Each adds pos+3 when the text
            // starts with '2' (and '5' for the first) and the other characters pass their class
            // tests.
            if (textEnd - pos >= 3 && text[pos] == '2' && text[pos + 1] == '5' && CharInClass(text[pos + 2], "\0\u0002\006"))
                ends.Add(pos + 3);
            if (textEnd - pos >= 3 && text[pos] == '2' && CharInClass(text[pos + 1], "\0\u0002\005") && CharInClass(text[pos + 2], "\0\0\u0001\t"))
                ends.Add(pos + 3);

            // The last alternative has two optional characters and then one required character,
            // with first and second tried from 1 down to 0. When every test passes, the ends added
            // are pos+3, pos+2, pos+2 and pos+1, and a repeated end is simply tried again.
            int firstMax = (pos < textEnd && CharInClass(text[pos], "\0\u0002\002")) ? 1 : 0;
            for (int first = firstMax; first >= 0; first--)
            {
                int p = pos + first;
                int secondMax = (p < textEnd && CharInClass(text[p], "\0\0\u0001\t")) ? 1 : 0;
                for (int second = secondMax; second >= 0; second--)
                {
                    int q = p + second;
                    if (q < textEnd && CharInClass(text[q], "\0\0\u0001\t"))
                        ends.Add(q + 1);
                }
            }
            return ends;
        }

        /// <summary>
        /// Same scan as in IP_ADDRESSRunner50, but with its own class string.
        /// </summary>
        protected override bool FindFirstChar() {
            int pos = runtextpos;
            string s = runtext;
            int need = runtextend - pos;
            if (need > 0)
            {
                do
                {
                    if (CharInClass(s[pos++],"\0\u0002\u000203\t\t"))
                    {
                        pos--;
                        runtextpos = pos;
                        return true;
                    }
                } while(--need > 0);
                runtextpos = pos;
            }
            return false;
        }
        protected override void InitTrackCount() {
        	runtrackcount=17;
        }
    }

    internal class IP_V4_ADDRESSFactory51 : RegexRunnerFactory {
    	protected override RegexRunner CreateInstance()
    		{ return new IP_V4_ADDRESSRunner51();}
    }

    public class IP_V4_ADDRESS : Regex {
        public IP_V4_ADDRESS() {
            pattern = "\\b(25[0-5]|2[0-4]\\d|[0-1]?\\d?\\d)(\\.(25[0-5]|2[0-4]\\d|[0-1]?\\d?\\d)){3}";
            roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
            internalMatchTimeout = InfiniteMatchTimeout;
            factory = new org.structs.root.Logging.IP_V4_ADDRESSFactory51();
            capsize = 1;
            InitializeReferences();
        }

        public IP_V4_ADDRESS(TimeSpan matchTimeout) : this() {
            Regex.ValidateMatchTimeout(matchTimeout);
            internalMatchTimeout = matchTimeout;
        }
    }

    /// <summary>
    /// Matches one to ten octet quads, each optionally followed by a comma, starting at a word
    /// boundary and ending at one.
    /// </summary>
    internal class IP_V4_ADDRESS_W_COMMARunner52 : RegexRunner {
        /// <summary>
        /// Written only by AfterItem when the final boundary check succeeds.
        /// </summary>
        private int matchEnd;

        protected override void Go() {
            int originalpos = runtextpos;
            CheckTimeout();

            if (IsBoundary(originalpos, runtextbeg, runtextend) && MatchItem(originalpos, 0))
            {
                Capture(0, originalpos, matchEnd);
                runtextpos = matchEnd;
                return;
            }
            runtextpos = originalpos;
        }

        // ((octet)(\.(octet)){3}),?  repeated 1 to 10 times, then \b
        private bool MatchItem(int pos, int done) {
            // done counts the quads already matched; the continuation passes done + 1, so the
            // limit check in AfterItem counts this quad too.
            return MatchQuad(pos, end => MatchComma(end, done + 1));
        }

        /// <summary>
        /// Treats the comma greedily: it consumes the comma and continues, and only if that path
        /// fails does it retry from the same position without it.
        /// </summary>
        private bool MatchComma(int pos, int done) {
            if (pos < runtextend && runtext[pos] == ',' && AfterItem(pos + 1, done))
                return true;
            return AfterItem(pos, done);
        }

        private bool AfterItem(int pos, int done) {
            CheckTimeout();
            // Another quad is tried only while fewer than ten are matched: after the first quad
            // done is 1, and after the tenth AfterItem sees 10 and only checks for a boundary.
            // Returning false makes the callers backtrack into earlier octet and comma choices.
            if (done < 10 && MatchItem(pos, done))
                return true;
            if (IsBoundary(pos, runtextbeg, runtextend))
            {
                matchEnd = pos;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same quad logic as in IP_V4_ADDRESSRunner51, except that next continues into the comma
        /// and further quads instead of stopping.
        /// </summary>
        private bool MatchQuad(int pos, Func<int, bool> next) {
            foreach (int end in OctetEnds(pos))
            {
                CheckTimeout();
                if (MatchDotted(end, 3, next))
                    return true;
            }
            return false;
        }

        private bool MatchDotted(int pos, int remaining, Func<int, bool> next) {
            if (remaining == 0)
                return next(pos);
            if (pos >= runtextend || runtext[pos] != '.')
                return false;
            foreach (int end in OctetEnds(pos + 1))
            {
                CheckTimeout();
                if (MatchDotted(end, remaining - 1, next))
                    return true;
            }
            return false;
        }

        // 25[0-5]|2[0-4]\d|[0-1]?\d?\d, end positions in backtracking order
        private List<int> OctetEnds(int pos) {
            // Identical to OctetEnds in IP_V4_ADDRESSRunner51.
            string text = runtext;
            int textEnd = runtextend;
            List<int> ends = new List<int>();

            if (textEnd - pos >= 3 && text[pos] == '2' && text[pos + 1] == '5' && CharInClass(text[pos + 2], "\0\u0002\006"))
                ends.Add(pos + 3);
            if (textEnd - pos >= 3 && text[pos] == '2' && CharInClass(text[pos + 1], "\0\u0002\005") && CharInClass(text[pos + 2], "\0\0\u0001\t"))
                ends.Add(pos + 3);

            int firstMax = (pos < textEnd && CharInClass(text[pos], "\0\u0002\002")) ? 1 : 0;
            for (int first = firstMax; first >= 0; first--)
            {
                int p = pos + first;
                int secondMax = (p < textEnd && CharInClass(text[p], "\0\0\u0001\t")) ? 1 : 0;
                for (int second = secondMax; second >= 0; second--)
                {
                    int q = p + second;
                    if (q < textEnd && CharInClass(text[q], "\0\0\u0001\t"))
                        ends.Add(q + 1);
                }
            }
            return ends;
        }

        protected override bool FindFirstChar() {
            int pos = runtextpos;
            string s = runtext;
            int need = runtextend - pos;
            if (need > 0)
            {
                do
                {
                    if (CharInClass(s[pos++],"\0\u0002\u000203\t\t"))
                    {
                        pos--;
                        runtextpos = pos;
                        return true;
                    }
                } while(--need > 0);
                runtextpos = pos;
            }
            return false;
        }
        protected override void InitTrackCount() {
        	runtrackcount=20;
        }
    }

    internal class IP_V4_ADDRESS_W_COMMAFactory52 : RegexRunnerFactory {
    	protected override RegexRunner CreateInstance()
    		{ return new IP_V4_ADDRESS_W_COMMARunner52();}
    }

    public class IP_V4_ADDRESS_W_COMMA : Regex {
        /// <summary>
        /// Under ExplicitCapture the pattern's unnamed groups do not capture, so capsize stays at
        /// one.
        /// </summary>
        public IP_V4_ADDRESS_W_COMMA() {
            pattern = "\\b((((25[0-5]|2[0-4]\\d|[0-1]?\\d?\\d)(\\.(25[0-5]|2[0-4]\\d|[0-1]?\\d?\\d)){3}),?){1,10})\\b";
            roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
            internalMatchTimeout = InfiniteMatchTimeout;
            factory = new org.structs.root.Logging.IP_V4_ADDRESS_W_COMMAFactory52();
            capsize = 1;
            InitializeReferences();
        }

        public IP_V4_ADDRESS_W_COMMA(TimeSpan matchTimeout) : this() {
            Regex.ValidateMatchTimeout(matchTimeout);
            internalMatchTimeout = matchTimeout;
        }
    }
}
