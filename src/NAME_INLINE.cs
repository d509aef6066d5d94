/*
 * Matches the pattern string: "{:", a word character that is not a digit, any run of word
 * characters, then one whitespace character. NAME_INLINE sets the pattern, options and timeout and
 * gives the base Regex a factory that builds the runner. In the runner, FindFirstChar finds the
 * next "{:" pair and Go tries a match from there. Go logs each undoable step on the track array
 * under a code (0 to 3), which its backtracking switch reads back in reverse order.
 */
using System;
using System.Text.RegularExpressions;

namespace org.structs.root.Logging {

// NAME_INLINE derives from Regex.

    public class NAME_INLINE : Regex 
    {
        public NAME_INLINE() {
            pattern = "\\{:[^\\d\\W]\\w*\\s";
            roptions = RegexOptions.IgnorePatternWhitespace | RegexOptions.ExplicitCapture;
            // With no time limit, the CheckTimeout calls in the runner never end a match.
            internalMatchTimeout = Regex.InfiniteMatchTimeout;
            factory = new NAME_INLINEFactory13();
            // Only group 0, the whole match, is stored; ExplicitCapture keeps unnamed groups from
            // capturing.
            capsize = 1;
            InitializeReferences();
        }
        
        public NAME_INLINE(TimeSpan matchTimeout) {
            // Rejects an invalid timeout before any field is set.
            ValidateMatchTimeout(matchTimeout);
            pattern = "\\{:[^\\d\\W]\\w*\\s";
            roptions = RegexOptions.IgnorePatternWhitespace | RegexOptions.ExplicitCapture;
            internalMatchTimeout = matchTimeout;
            this.factory = new NAME_INLINEFactory13();
            capsize = 1;
            InitializeReferences();
        }
    }

    internal class NAME_INLINEFactory13 : RegexRunnerFactory
    {
        protected override RegexRunner CreateInstance()
        {
            return new NAME_INLINERunner13();
        }
    }

    internal class NAME_INLINERunner13 : RegexRunner
    {
        /// <summary>
        /// Finds the next "{:" by looking at every second character. For example, in "ab{:x", pos 3
        /// holds ':' and pos 2 holds '{', so runtextpos becomes 2.
        /// </summary>
        protected override bool FindFirstChar()
        {
            string text = runtext;
            // Starting one past runtextpos means pos - 1 never falls before the search start.
            int pos = runtextpos + 1;

            while (pos < runtextend)
            {
                char ch = text[pos];
                if (ch == ':')
                {
                    if (text[pos - 1] == '{')
                    {
                        runtextpos = pos - 1;
                        return true;
                    }
                    pos += 1;
                }
                else if (ch == '{')
                {
                    pos += 1;
                }
                else
                {
                    // Neither ':' nor '{' is here, so no pair can start at pos - 1 or pos, and the
                    // next ':' worth checking is at pos + 2.
                    pos += 2/* skip past matched character(s)*/;
                }
            }

            // With no pair left, the search parks at the end and reports that no match is
            // possible.
            runtextpos = runtextend;
            return false;
        }

        protected override void InitTrackCount()
        {
            runtrackcount = 4;
        }

        protected override void Go()
        {
            string text = runtext;
            int textEnd = runtextend;
            int pos = runtextpos;
            int[] trackArray = runtrack;
            int trackPos = runtrackpos;
            int[] stackArray = runstack;
            int stackPos = runstackpos;
            CheckTimeout();

            // Code 0 sits at the bottom of the log. Popping it means every choice has failed, so
            // the attempt ends with the start position restored.
            trackArray[--trackPos] = pos;
            trackArray[--trackPos] = 0;

            CheckTimeout();
            // The match start is saved for the capture, and code 1 pops it again on backtrack.
            stackArray[--stackPos] = pos;
            trackArray[--trackPos] = 1;

            bool matchWhitespace = false;
            CheckTimeout();
            // If any test fails, matchWhitespace stays false and the loop goes straight to
            // backtracking.
            if (2 <= textEnd - pos &&
                text[pos] == '{' &&
                text[pos + 1] == ':')
            {
                pos += 2;

                CheckTimeout();
                if (pos < textEnd && RegexRunner.CharInClass(text[pos++], "\u0001\0\u000B\u0009\0\uFFFE\uFFFC\uFFFB\uFFFD\uFFFF\uFFFA\uFFF7\uFFED\0"))
                {
                    CheckTimeout();
                    int available = textEnd - pos;
                    // If the loop takes n characters, remaining ends at available - n. For n = 3,
                    // the stored count is 2.
                    int remaining = available + 1;
                    while (--remaining > 0)
                    {
                        char nextChar = text[pos++];
                        if (!RegexRunner.CharInClass(nextChar,
                                    "\0\0\u000A\0\u0002\u0004\u0005\u0003\u0001\u0006\u0009\u0013\0"))
                        {
                            pos--;
                            break;
                        }
                    }

                    if (available > remaining)
                    {
// Remember how many characters the loop may give back.
                        trackArray[--trackPos] = available - remaining - 1;
                        // This is the retry point with one character given back to the final test.
                        trackArray[--trackPos] = pos - 1;
                        trackArray[--trackPos] = 2;
                    }

                    matchWhitespace = true;
                }
            }

            while (true)
            {
                if (matchWhitespace)
                {
                    CheckTimeout();
                    // On success, group 0 spans from the saved start to the position after this
                    // character.
                    if (pos < textEnd && RegexRunner.CharInClass(text[pos++], "\0\0\u0001d"))
                    {
                        CheckTimeout();
                        int capturepos = stackArray[stackPos++];
                        Capture(0, capturepos, pos);
                        trackArray[--trackPos] = capturepos;
                        trackArray[--trackPos] = 3;
                        break;
                    }
                    matchWhitespace = false;
                }

                runtrackpos = trackPos;
                runstackpos = stackPos;
                // EnsureStorage may replace the arrays, so the locals are reloaded from the
                // fields.
                EnsureStorage();
                trackPos = runtrackpos;
                stackPos = runstackpos;
                trackArray = runtrack;
                stackArray = runstack;
                switch (trackArray[trackPos++])
                {
                    case 1:
                        CheckTimeout();
                        stackPos++;
                        break;

                    case 2:
                        CheckTimeout();
                        // Each retry hands back one more character until the stored count reaches
                        // zero.
                        pos = trackArray[trackPos++];
                        int count = trackArray[trackPos++];
                        if (count > 0)
                        {
                            trackArray[--trackPos] = count - 1;
                            trackArray[--trackPos] = pos - 1;
                            trackArray[--trackPos] = 2;
                        }
                        matchWhitespace = true;
                        break;

                    case 3:
                        CheckTimeout();
                        // Undoes the capture and restores the saved start, then backtracks
                        // further.
                        stackArray[--stackPos] = trackArray[trackPos++];
                        Uncapture();
                        break;

                    default:
                        CheckTimeout();
                        pos = trackArray[trackPos++];
                        CheckTimeout();
                        runtextpos = pos;
                        return;
                }
            }

            CheckTimeout();
            // Tells the base class where the match ended.
            runtextpos = pos;
        }
    }
}
