/*
 * Finds whole-word tokens made of two letters, six digits and one final letter, where the letter
 * pair is not BG, GB, NK, KN, TN, NT or ZZ. The letters allowed in each position are the character
 * classes of the pattern. UK_SOCIAL_SECURITY sets the pattern and options and installs
 * UK_SOCIAL_SECURITYFactory99, so matching runs on UK_SOCIAL_SECURITYRunner99. FindFirstChar moves
 * to a character that can begin a token. Go checks the boundary and both letters, then runs the
 * negative lookbehind as a chain of two-character tests, each reached from the previous one
 * through backtrack codes 4 to 9. If no excluded pair matches, code 3 resumes at Allowed, which
 * matches the digits, the final letter and the closing boundary.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;

namespace org.structs.root.Logging
{
    /// <summary>
    /// This class contains the pattern evaluator to implement the following regular expression:
    /// \b([A-CEGHJ-PR-TW-Z]{1}[A-CEGHJ-NPR-TW-Z]{1}(?&lt;!BG|GB|NK|KN|TN|NT|ZZ))[0-9]{6}[A-DFM]{1}\b
    /// </summary>
    internal class UK_SOCIAL_SECURITYRunner99 : RegexRunner
    {
		/// <summary>
		/// Scans the string to find uses of matching patterns and perform the necessary actions when one is found.
		/// See the class constructors for a detailed description of the regular expression pattern and how the actions are performed.
		/// </summary>
        override protected void Go()
        {
            // States of Go. The Check states test one excluded pair each, and Backtrack pops undo
            // records.
            const int Start = 0;
            const int CheckGb = 1;
            const int CheckNk = 2;
            const int CheckKn = 3;
            const int CheckTn = 4;
            const int CheckNt = 5;
            const int CheckZz = 6;
            const int Excluded = 7;
            const int Allowed = 8;
            const int Finish = 9;
            const int Backtrack = 10;

            // Working copies of the runner fields, written back before EnsureStorage and at
            // Finish.
            string runtext = base.runtext;
            int runtextend = base.runtextend;
            int runtextbeg = base.runtextbeg;
            int runtextpos = base.runtextpos;
            int[] runtrack = base.runtrack;
            int runtrackpos = base.runtrackpos;
            int[] runstack = base.runstack;
            int runstackpos = base.runstackpos;
            int count;
            int crawl;
            int step = Start;

            while (true)
            {
                switch (step)
                {
                    case Start:
                        CheckTimeout();
                        // Sentinel record (position, code 0). Reaching it ends the attempt without
                        // a capture.
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 0;
                        CheckTimeout();

                        // Match start for group 0. Code 1 discards it during backtracking.
                        runstack[--runstackpos] = runtextpos;
                        runtrack[--runtrackpos] = 1;
                        CheckTimeout();
                        // Opening word boundary of the token.
                        if (!IsBoundary(runtextpos, runtextbeg, runtextend))
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        // First letter from the pattern's first class, then the second letter from
                        // its second class. The pattern's classes contain no lowercase letters,
                        // and no IgnoreCase option is set.
                        if ((runtextpos >= runtextend) || !CharInClass(runtext[runtextpos++], "\0\f\0ADEFGIJQRUW["))
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        if ((runtextpos >= runtextend) || !CharInClass(runtext[runtextpos++], "\0\u000e\0ADEFGIJOPQRUW["))
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();

                        // Frame for the negative lookbehind: the runtrack depth measured from the
                        // array's end and the capture count. Excluded and Allowed both pop it,
                        // cutting away the records of the pair chain.
                        runstack[--runstackpos] = runtrack.Length - runtrackpos;
                        runstack[--runstackpos] = Crawlpos();
                        runtrack[--runtrackpos] = 2;
                        CheckTimeout();

                        // Code 3 is reached only after every excluded pair has failed to match. It
                        // resumes at Allowed at this position, just after the two letters.
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 3;
                        CheckTimeout();

                        // Code 4 moves on to the GB test if this BG test does not match.
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 4;
                        CheckTimeout();
                        // Reads the two characters left of runtextpos from right to left, so this
                        // tests text[pos-2]='B' and text[pos-1]='G'. Two letters were just
                        // consumed, so the guard always holds here; it keeps the reads at or after
                        // runtextbeg.
                        if ((2 > (runtextpos - runtextbeg)) || (runtext[runtextpos - 1] != 'G') || (runtext[runtextpos - 2] != 'B'))
                        {
                            step = Backtrack;
                            continue;
                        }
                        runtextpos -= 2;
                        CheckTimeout();
                        step = Excluded;
                        continue;

                    // Each Check state pushes the record for the next pair before testing its own,
                    // so a mismatch falls through to the next test at the same position.
                    case CheckGb:
                        CheckTimeout();
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 5;
                        CheckTimeout();
                        if ((2 > (runtextpos - runtextbeg)) || (runtext[runtextpos - 1] != 'B') || (runtext[runtextpos - 2] != 'G'))
                        {
                            step = Backtrack;
                            continue;
                        }
                        runtextpos -= 2;
                        CheckTimeout();
                        step = Excluded;
                        continue;

                    case CheckNk:
                        CheckTimeout();
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 6;
                        CheckTimeout();
                        if ((2 > (runtextpos - runtextbeg)) || (runtext[runtextpos - 1] != 'K') || (runtext[runtextpos - 2] != 'N'))
                        {
                            step = Backtrack;
                            continue;
                        }
                        runtextpos -= 2;
                        CheckTimeout();
                        step = Excluded;
                        continue;

                    case CheckKn:
                        CheckTimeout();
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 7;
                        CheckTimeout();
                        if ((2 > (runtextpos - runtextbeg)) || (runtext[runtextpos - 1] != 'N') || (runtext[runtextpos - 2] != 'K'))
                        {
                            step = Backtrack;
                            continue;
                        }
                        runtextpos -= 2;
                        CheckTimeout();
                        step = Excluded;
                        continue;

                    case CheckTn:
                        CheckTimeout();
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 8;
                        CheckTimeout();
                        if ((2 > (runtextpos - runtextbeg)) || (runtext[runtextpos - 1] != 'N') || (runtext[runtextpos - 2] != 'T'))
                        {
                            step = Backtrack;
                            continue;
                        }
                        runtextpos -= 2;
                        CheckTimeout();
                        step = Excluded;
                        continue;

                    case CheckNt:
                        CheckTimeout();
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 9;
                        CheckTimeout();
                        if ((2 > (runtextpos - runtextbeg)) || (runtext[runtextpos - 1] != 'T') || (runtext[runtextpos - 2] != 'N'))
                        {
                            step = Backtrack;
                            continue;
                        }
                        runtextpos -= 2;
                        CheckTimeout();
                        step = Excluded;
                        continue;

                    // Last excluded pair. No record is pushed, so a mismatch pops code 3 and goes
                    // to Allowed.
                    case CheckZz:
                        CheckTimeout();
                        if ((2 > (runtextpos - runtextbeg)) || (runtext[runtextpos - 1] != 'Z') || (runtext[runtextpos - 2] != 'Z'))
                        {
                            step = Backtrack;
                            continue;
                        }
                        runtextpos -= 2;
                        step = Excluded;
                        continue;

                    // An excluded pair matched, so the negative lookbehind fails. The frame is
                    // popped, runtrack is cut back to before it and captures are undone. Backtrack
                    // then reaches code 1 and the sentinel, which ends the attempt. Example: for
                    // GB123456A the BG test fails, code 4 leads to CheckGb, and that test matches,
                    // so no match starts at G.
                    case Excluded:
                        CheckTimeout();
                        crawl = runstack[runstackpos++];
                        runtrackpos = runtrack.Length - runstack[runstackpos++];
                        while (crawl != Crawlpos())
                        {
                            Uncapture();
                        }
                        step = Backtrack;
                        continue;

                    // The lookbehind held. Its frame is popped with runtrack cut back, and code 10
                    // keeps the capture count for undoing captures later. Example: for AB123456C
                    // none of the seven pairs match, so Go reaches this state with runtextpos just
                    // after AB.
                    case Allowed:
                        CheckTimeout();
                        crawl = runstack[runstackpos++];
                        runtrackpos = runtrack.Length - runstack[runstackpos++];
                        runtrack[--runtrackpos] = crawl;
                        runtrack[--runtrackpos] = 10;
                        CheckTimeout();
                        // Six characters of the digit class as a fixed run. Go checks the length
                        // once, jumps ahead, then tests each character from left to right.
                        if (6 > (runtextend - runtextpos))
                        {
                            step = Backtrack;
                            continue;
                        }
                        runtextpos += 6;
                        count = 6;
                        while (0 < count && CharInClass(runtext[runtextpos - count], "\0\u0002\00:"))
                        {
                            count--;
                        }
                        if (0 < count)
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        // Final letter, from the pattern's last class.
                        if ((runtextpos >= runtextend) || !CharInClass(runtext[runtextpos++], "\0\u0006\0AEFGMN"))
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        // Closing word boundary. AB123456CD does not match at A, because D follows
                        // C with no boundary between them.
                        if (!IsBoundary(runtextpos, runtextbeg, runtextend))
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        // Pops the match start and records group 0. Code 11 undoes the capture and
                        // pushes the start again.
                        crawl = runstack[runstackpos++];
                        Capture(0, crawl, runtextpos);
                        runtrack[--runtrackpos] = crawl;
                        runtrack[--runtrackpos] = 11;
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
                        EnsureStorage();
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

                            // Code 2 discards the lookbehind frame, two runstack slots.
                            case 2:
                                CheckTimeout();
                                runstackpos += 2;
                                break;

                            // Codes 3 to 9 each restore the position just after the two letters
                            // and move to the next state of the chain.
                            case 3:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                step = Allowed;
                                break;

                            case 4:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                step = CheckGb;
                                break;

                            case 5:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                step = CheckNk;
                                break;

                            case 6:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                step = CheckKn;
                                break;

                            case 7:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                step = CheckTn;
                                break;

                            case 8:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                step = CheckNt;
                                break;

                            case 9:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                step = CheckZz;
                                break;

                            // Code 10 undoes every capture made after the recorded capture count.
                            case 10:
                                CheckTimeout();
                                crawl = runtrack[runtrackpos++];
                                while (crawl != Crawlpos())
                                {
                                    Uncapture();
                                }
                                break;

                            case 11:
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
            int remaining = this.runtextend - runtextpos;
            if (remaining > 0)
            {
                // Uses the same class string as the first-letter test in Go, so positions that
                // cannot begin a token never reach Go. Go still checks the boundary.
                while (!CharInClass(runtext[runtextpos++], "\0\f\0ADEFGIJQRUW["))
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
            base.runtrackcount = 19;
        }
    }
	
	/// <summary>
	/// This class constructs instances of UK_SOCIAL_SECURITYRunner99 for use by the UK_SOCIAL_SECURITY class.
	/// </summary>
    internal class UK_SOCIAL_SECURITYFactory99 : RegexRunnerFactory
    {
		/// <summary>
		/// Creates an instance of the UK_SOCIAL_SECURITYRunner99 class that uses the functionality provided in the implementation of RegexRunner.
		/// </summary>
		/// <returns></returns>
        protected override RegexRunner CreateInstance()
        {
            return new UK_SOCIAL_SECURITYRunner99();
        }
    }
	
	/// <summary>
	/// This class represents the regular expression that allows to find a valid UK social security number.
	/// </summary>
    public class UK_SOCIAL_SECURITY : Regex
    {
		/// <summary>
		/// Creates a new instance of the regular expression UK_SOCIAL_SECURITY class.
		/// </summary>
        public UK_SOCIAL_SECURITY()
        {
            pattern = "\\b([A-CEGHJ-PR-TW-Z]{1}[A-CEGHJ-NPR-TW-Z]{1}(?<!BG|GB|NK|KN|TN|NT|ZZ))[0-9]{6}[A-DFM]{1}\\b";
            // Only group 0 is recorded, which agrees with capsize being 1.
            roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
            internalMatchTimeout = InfiniteMatchTimeout;
            factory = new UK_SOCIAL_SECURITYFactory99();
            capsize = 1;
            InitializeReferences();
        }

		/// <summary>
		/// Creates a new instance of the regular expression UK_SOCIAL_SECURITY class using the provided timeout interval.
		/// </summary>
		/// <param name="matchTimeout"></param>
        public UK_SOCIAL_SECURITY(TimeSpan matchTimeout) : this()
        {
            // Validation runs after this() has set the infinite default. An invalid value throws.
            ValidateMatchTimeout(matchTimeout);
            internalMatchTimeout = matchTimeout;
        }
    }
}
