/*
 * Finds a duration written as digits, whitespace, the letter d, whitespace and then
 * hours:minutes:seconds. Per the pattern, the hour is 00 to 19 or 20 to 23, and minutes and
 * seconds are 00 to 59. TIME_SPAN sets the pattern and options and installs TIME_SPANFactory98, so
 * matching runs on TIME_SPANRunner98. FindFirstChar moves to a character of the leading digit
 * class, and Go matches forward from it. Go keeps undo records on runtrack and the match start on
 * runstack. The hour alternation tries its first branch first; code 3 switches to the second
 * branch, and code 2 gives back leading digits.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;

namespace org.structs.root.Logging
{
    /// <summary>
    /// This class contains the pattern evaluator to implement the following regular expression:
    /// ([0-9]+)\s(d)\s(([0-1][0-9])|([2][0-3])):([0-5][0-9]):([0-5][0-9])
    /// </summary>
    internal class TIME_SPANRunner98 : RegexRunner
    {
		/// <summary>
		/// Scans the string to find uses of matching patterns and perform the necessary actions when one is found.
		/// See the class constructors for a detailed description of the regular expression pattern and how the actions are performed.
		/// </summary>
        protected override void Go()
        {
            const int Start = 0;
            const int AfterDays = 1;
            const int LateHours = 2;
            const int Minutes = 3;
            const int Finish = 4;
            const int Backtrack = 5;

            // Working copies of the runner fields, written back before EnsureStorage and at
            // Finish.
            string runtext = base.runtext;
            int runtextend = base.runtextend;
            int runtextpos = base.runtextpos;
            int[] runtrack = base.runtrack;
            int runtrackpos = base.runtrackpos;
            int[] runstack = base.runstack;
            int runstackpos = base.runstackpos;
            int available;
            int count;
            int matchStart;
            int step = Start;

            while (true)
            {
                switch (step)
                {
                    case Start:
                        CheckTimeout();
                        // Sentinel record (position, code 0). Reaching it ends the attempt at its
                        // starting position without a capture.
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 0;
                        CheckTimeout();

                        // Match start, popped at the end for Capture. Code 1 discards it during
                        // backtracking.
                        runstack[--runstackpos] = runtextpos;
                        runtrack[--runtrackpos] = 1;
                        CheckTimeout();
                        // [0-9]+: one digit is required, then a greedy run follows to the right.
                        if ((runtextpos >= runtextend) || !CharInClass(runtext[runtextpos++], "\0\u0002\00:"))
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        // The loop reads at most runtextend - runtextpos characters and leaves
                        // runtextpos on the first non-digit. Example: for "12 d 23:59:59", after
                        // the first digit available is 12. The loop takes '2' and stops at the
                        // space with count 11, so one extra digit was taken.
                        count = (available = runtextend - runtextpos) + 1;
                        while (0 < --count)
                        {
                            if (!CharInClass(runtext[runtextpos++], "\0\u0002\00:"))
                            {
                                runtextpos--;
                                break;
                            }
                        }
                        // The record stores how many further digits may be given back and the
                        // position after one give-back. In the example above it stores 0 and
                        // position 1.
                        if (available > count)
                        {
                            runtrack[--runtrackpos] = available - count - 1;
                            runtrack[--runtrackpos] = runtextpos - 1;
                            runtrack[--runtrackpos] = 2;
                        }
                        step = AfterDays;
                        continue;

                    case AfterDays:
                        CheckTimeout();
                        // \s, the literal 'd', then \s, each exactly one character. No IgnoreCase
                        // option is set, so an uppercase D does not match.
                        if ((runtextpos >= runtextend) || !CharInClass(runtext[runtextpos++], "\0\0\u0001d"))
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        if ((runtextpos >= runtextend) || (runtext[runtextpos++] != 'd'))
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        if ((runtextpos >= runtextend) || !CharInClass(runtext[runtextpos++], "\0\0\u0001d"))
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        // Alternation point for the hour. Code 3 restores this position and
                        // resumes at LateHours. Example: for 23 the first branch rejects '2', so
                        // LateHours matches '2' and then '3'.
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 3;
                        CheckTimeout();
                        // First hour branch, [0-1][0-9] in the pattern.
                        if ((runtextpos >= runtextend) || !CharInClass(runtext[runtextpos++], "\0\u0002\002"))
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        if ((runtextpos >= runtextend) || !CharInClass(runtext[runtextpos++], "\0\u0002\00:"))
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        step = Minutes;
                        continue;

                    case LateHours:
                        CheckTimeout();
                        // Second hour branch: a literal '2' followed by the pattern's [0-3].
                        if ((runtextpos >= runtextend) || (runtext[runtextpos++] != '2'))
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        if ((runtextpos >= runtextend) || !CharInClass(runtext[runtextpos++], "\0\u0002\004"))
                        {
                            step = Backtrack;
                            continue;
                        }
                        // If Minutes fails after the first branch, backtracking tries the second
                        // branch. If it fails after the second branch, backtracking falls back to
                        // giving back leading digits.
                        step = Minutes;
                        continue;

                    case Minutes:
                        CheckTimeout();
                        // Colon and two minute characters, then colon and two second characters.
                        // Each is read once with no loop, so this part adds no undo records.
                        if ((runtextpos >= runtextend) || (runtext[runtextpos++] != ':'))
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        if ((runtextpos >= runtextend) || !CharInClass(runtext[runtextpos++], "\0\u0002\006"))
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        if ((runtextpos >= runtextend) || !CharInClass(runtext[runtextpos++], "\0\u0002\00:"))
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        if ((runtextpos >= runtextend) || (runtext[runtextpos++] != ':'))
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        if ((runtextpos >= runtextend) || !CharInClass(runtext[runtextpos++], "\0\u0002\006"))
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        if ((runtextpos >= runtextend) || !CharInClass(runtext[runtextpos++], "\0\u0002\00:"))
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        // Group 0 runs from the popped start to here. Code 4 undoes the capture
                        // and pushes the start again.
                        matchStart = runstack[runstackpos++];
                        base.Capture(0, matchStart, runtextpos);
                        runtrack[--runtrackpos] = matchStart;
                        runtrack[--runtrackpos] = 4;
                        step = Finish;
                        continue;

                    case Finish:
                        CheckTimeout();
                        base.runtextpos = runtextpos;
                        return;

                    case Backtrack:
                        // The locals are stored before EnsureStorage, which may enlarge the
                        // arrays, and reloaded after it.
                        base.runtrackpos = runtrackpos;
                        base.runstackpos = runstackpos;
                        base.EnsureStorage();
                        runtrackpos = base.runtrackpos;
                        runstackpos = base.runstackpos;
                        runtrack = base.runtrack;
                        runstack = base.runstack;
                        switch (runtrack[runtrackpos++])
                        {
                            case 1:
                                CheckTimeout();
                                runstackpos++;
                                break;

                            // Code 2 gives back one leading digit and retries from AfterDays. The
                            // character at the new position is then a digit, so the whitespace
                            // test fails and give-backs continue until the run is used up.
                            case 2:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                count = runtrack[runtrackpos++];
                                if (0 < count)
                                {
                                    runtrack[--runtrackpos] = count - 1;
                                    runtrack[--runtrackpos] = runtextpos - 1;
                                    runtrack[--runtrackpos] = 2;
                                }
                                step = AfterDays;
                                break;

                            case 3:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                step = LateHours;
                                break;

                            case 4:
                                CheckTimeout();
                                runstack[--runstackpos] = runtrack[runtrackpos++];
                                Uncapture();
                                break;

                            // Code 0 restores the attempt's start and finishes without a capture.
                            default:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                step = Finish;
                                break;
                        }
                        continue;
                }
            }
        }

		/// <summary>
		/// Searches the string for the first possible location of a regular expression match.
		/// </summary>
		/// <returns>True if a possible match is found, and false otherwise.</returns>
        override protected bool FindFirstChar()
        {
            int runtextpos = base.runtextpos;
            string runtext = base.runtext;
            int remaining = base.runtextend - runtextpos;
            if (remaining > 0)
            {
                // Uses the same class string as the first digit test in Go, so only positions
                // where a digit run can begin reach Go.
                while (!CharInClass(runtext[runtextpos++], "\0\u0002\00:"))
                {
                    if (--remaining <= 0)
                    {
                        base.runtextpos = runtextpos;
                        return false;
                    }
                }
                runtextpos--;
                base.runtextpos = runtextpos;
                return true;
            }
            return false;
        }

        override protected void InitTrackCount()
        {
            // The base class uses this count when it sizes runtrack.
            base.runtrackcount = 6;
        }
    }

    /// <summary>
    /// Hands the Regex base a new TIME_SPANRunner98 whenever it needs a runner.
    /// </summary>
    internal class TIME_SPANFactory98 : RegexRunnerFactory
    {
        protected override RegexRunner CreateInstance()
        {
            return new TIME_SPANRunner98();
        }
    }

    /// <summary>
    /// This class represents the regular expression that allows to find a valid time span in a string.
    /// </summary>
    public class TIME_SPAN : Regex
    {
        /// <summary>
        /// Creates a new instance of the regular expression TIME_SPAN class.
        /// </summary>
        public TIME_SPAN()
        {
            pattern = "([0-9]+)\\s(d)\\s(([0-1][0-9])|([2][0-3])):([0-5][0-9]):([0-5][0-9])";
            // Only group 0 is recorded, which agrees with capsize being 1.
            roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
            internalMatchTimeout = InfiniteMatchTimeout;
            factory = new TIME_SPANFactory98();
            capsize = 1;
            InitializeReferences();
        }

		/// <summary>
		/// Creates a new instance of the regular expression TIME_SPAN class using the provided timeout interval.
		/// </summary>
		/// <param name="matchTimeout"></param>
        public TIME_SPAN(TimeSpan matchTimeout)
            : this()
        {
            // Validation runs after this() has set the infinite default. An invalid value throws.
            ValidateMatchTimeout(matchTimeout);
            internalMatchTimeout = matchTimeout;
        }
    }
}
