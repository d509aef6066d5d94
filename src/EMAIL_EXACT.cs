/*
 * Tests a string against the email pattern stored in EMAIL_EXACT using a hand-written backtracking
 * state machine built on the RegexRunner base class. EMAIL_EXACT sets the pattern text, options,
 * timeout and factory, and EMAIL_EXACTFactory27 hands out a new EMAIL_EXACTRunner27 on request. In
 * the runner, FindFirstChar moves to a plausible start character, and Go then walks the Step
 * states forward, pushing undo codes onto the track array and loop marks onto the stack array.
 * When a step fails, the Backtrack state pops the most recent code and resumes at the alternative
 * it names. The static helpers share one convention: positions are passed by ref, and track
 * entries are pushed downward with pre-decrement and popped with post-increment.
 */
namespace org.structs.root.Logging
{
    using System;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Runner holding the matching logic. The base class scanning loop calls FindFirstChar to
    /// choose a start position and then Go to try a match there; both read and write the base
    /// fields runtext, runtextpos, runtrack and runstack.
    /// </summary>
    internal class EMAIL_EXACTRunner27 : System.Text.RegularExpressions.RegexRunner
    {
        /// <summary>
        /// Each value names a resume point in Go's switch, and Backtrack is the shared failure
        /// state. The integers pushed onto the track as undo codes are a separate numbering and are
        /// never cast to or from these values.
        /// </summary>
        private enum Step
        {
            Start,
            QuotedClose,
            DotAtom,
            DotAtomLoop,
            DotAtomPart,
            DotAtomCheck,
            QuotedPair,
            QuotedPairClose,
            QuotedPairLoop,
            QuotedPairPart,
            QuotedPairCheck,
            At,
            SubdomainPart,
            SubdomainDot,
            SubdomainCheck,
            DomainLabel,
            TopLevel,
            TopLevelLoop,
            TopLevelPart,
            TopLevelCheck,
            End,
            Address,
            Octet25,
            Octet2x,
            Octet1xx,
            OctetShort,
            OctetShortDot,
            OctetLoop,
            Loop25,
            Loop2x,
            Loop1xx,
            LoopShort,
            LoopCheck,
            Last25,
            Last2x,
            Last1xx,
            LastShort,
            AddressClose,
            AddressEnd,
            Capture,
            Done,
            Backtrack
        }

        /// <summary>
        /// Runs the state machine once from runtextpos. It returns through Done, either after
        /// Capture has recorded group 0 for a match or after the bottom code 0 is popped with
        /// nothing captured.
        /// </summary>
        protected override void Go()
        {
            // Base fields are copied into locals for speed; trackPos and stackPos are written back
            // only in Backtrack before EnsureStorage, and pos only in Done.
            string text = this.runtext;
            int textBeg = this.runtextbeg;
            int textEnd = this.runtextend;
            int pos = this.runtextpos;
            int[] track = this.runtrack;
            int trackPos = this.runtrackpos;
            int[] stack = this.runstack;
            int stackPos = this.runstackpos;
            // count, max and mark are scratch values reused by whichever step is running; nothing
            // relies on them surviving from one step to the next except through the track or
            // stack.
            int count = 0;
            int max = 0;
            int mark;
            Step step = Step.Start;

            while (true)
            {
                // Checked every iteration so that a finite timeout from the second constructor can
                // stop a long run of backtracking.
                CheckTimeout();
                switch (step)
                {
                    // Sets up the three top-level alternatives. Codes are pushed after their data
                    // so that popping yields the code first and then its data.
                    case Step.Start:
                        // Bottom entry: pos with code 0, which Backtrack's default case turns into
                        // a failed return at the original position.
                        track[--trackPos] = pos;
                        track[--trackPos] = 0;
                        // The match start, popped later by Capture to record group 0; code 1 below
                        // discards it if every alternative fails.
                        stack[--stackPos] = pos;
                        track[--trackPos] = 1;
                        // Code 2 retries the Address alternative from this same start; it sits
                        // under code 3, so it is tried only after the DotAtom route has failed.
                        track[--trackPos] = pos;
                        track[--trackPos] = 2;
                        // Code 3 is on top, so when the quoted route fails first, Backtrack
                        // restarts at DotAtom from this start.
                        track[--trackPos] = pos;
                        track[--trackPos] = 3;
                        // Needs a quote followed by at least one character from the set; MatchRun
                        // takes that required character, and the greedy run below adds any more.
                        if (!MatchChar(text, ref pos, textEnd, '"') ||
                            !MatchRun(text, ref pos, textEnd, 1, "\0\u0002\u000B-.\0\u0002\u0004\u0005\u0003\u0001\u0006\u0009\u0013\0d"))
                        {
                            step = Step.Backtrack;
                            break;
                        }
                        // The greedy run may go to the end of the text; MatchGreedy does no bounds
                        // check of its own, so max must never exceed textEnd - pos.
                        max = textEnd - pos;
                        count = MatchGreedy(text, ref pos, max, "\0\u0002\u000B-.\0\u0002\u0004\u0005\u0003\u0001\u0006\u0009\u0013\0d");
                        // Records how many of the greedily taken characters can be given back one
                        // at a time under code 4.
                        PushGreedy(track, ref trackPos, max, count, pos, 4);
                        step = Step.QuotedClose;
                        break;

                    case Step.QuotedClose:
                        // The closing quote must follow the run; when it is missing, code 4 gives
                        // back one character and this step is retried.
                        step = MatchChar(text, ref pos, textEnd, '"') ? Step.At : Step.Backtrack;
                        break;

                    // Reached only through code 3 with pos reset to the start. Code 5 is pushed
                    // first so that a failure anywhere on this route retries at QuotedPair from
                    // the same position.
                    case Step.DotAtom:
                        track[--trackPos] = pos;
                        track[--trackPos] = 5;
                        // IsBoundary is the base-class word-boundary test on pos within
                        // textBeg..textEnd.
                        if (!IsBoundary(pos, textBeg, textEnd) ||
                            !MatchRun(text, ref pos, textEnd, 1, "\0\u0002\u000A-.\0\u0002\u0004\u0005\u0003\u0001\u0006\u0009\u0013\0"))
                        {
                            step = Step.Backtrack;
                            break;
                        }
                        max = textEnd - pos;
                        count = MatchGreedy(text, ref pos, max, "\0\u0002\u000A-.\0\u0002\u0004\u0005\u0003\u0001\u0006\u0009\u0013\0");
                        PushGreedy(track, ref trackPos, max, count, pos, 6);
                        step = Step.DotAtomLoop;
                        break;

                    // Opens the repetition of dot-separated parts with -1 as the
                    // previous-iteration mark, so the first DotAtomCheck always sees progress;
                    // code 1 drops the mark on backtrack.
                    case Step.DotAtomLoop:
                        stack[--stackPos] = -1;
                        track[--trackPos] = 1;
                        step = Step.DotAtomCheck;
                        break;

                    // One more part: a dot, one required character, then a greedy run that code 7
                    // can shorten.
                    case Step.DotAtomPart:
                        if (!MatchChar(text, ref pos, textEnd, '.') ||
                            !MatchRun(text, ref pos, textEnd, 1, "\0\u0002\u000A-.\0\u0002\u0004\u0005\u0003\u0001\u0006\u0009\u0013\0"))
                        {
                            step = Step.Backtrack;
                            break;
                        }
                        max = textEnd - pos;
                        count = MatchGreedy(text, ref pos, max, "\0\u0002\u000A-.\0\u0002\u0004\u0005\u0003\u0001\u0006\u0009\u0013\0");
                        PushGreedy(track, ref trackPos, max, count, pos, 7);
                        step = Step.DotAtomCheck;
                        break;

                    // Pops the position where the last iteration began and saves it on the track
                    // so code 10 can restore it. If pos has moved, it pushes pos as the new mark
                    // and code 8, then tries another part. Code 8 undoes that attempt by restoring
                    // pos and leaving the loop for At. If pos has not moved, the loop stops so
                    // that an empty iteration cannot repeat forever.
                    case Step.DotAtomCheck:
                        count = stack[stackPos++];
                        track[--trackPos] = count;
                        if (count != pos)
                        {
                            track[--trackPos] = pos;
                            stack[--stackPos] = pos;
                            track[--trackPos] = 8;
                            // Another iteration is attempted directly only while both indexes stay
                            // above these limits. Otherwise code 9 is pushed and Backtrack runs
                            // EnsureStorage, after which code 9 resumes DotAtomPart.
                            if (trackPos > 208 && stackPos > 156)
                            {
                                step = Step.DotAtomPart;
                            }
                            else
                            {
                                track[--trackPos] = 9;
                                step = Step.Backtrack;
                            }
                            break;
                        }
                        track[--trackPos] = 10;
                        step = Step.At;
                        break;

                    // Reached through code 5 at the start position; this is the same opening-quote
                    // and run sequence as Start, but its give-back uses code 11.
                    case Step.QuotedPair:
                        if (!MatchChar(text, ref pos, textEnd, '"') ||
                            !MatchRun(text, ref pos, textEnd, 1, "\0\u0002\u000B-.\0\u0002\u0004\u0005\u0003\u0001\u0006\u0009\u0013\0d"))
                        {
                            step = Step.Backtrack;
                            break;
                        }
                        max = textEnd - pos;
                        count = MatchGreedy(text, ref pos, max, "\0\u0002\u000B-.\0\u0002\u0004\u0005\u0003\u0001\u0006\u0009\u0013\0d");
                        PushGreedy(track, ref trackPos, max, count, pos, 11);
                        step = Step.QuotedPairClose;
                        break;

                    // The closing quote must be followed at once by a required character and
                    // greedy run from the second set, with no separator between them.
                    case Step.QuotedPairClose:
                        if (!MatchChar(text, ref pos, textEnd, '"') ||
                            !MatchRun(text, ref pos, textEnd, 1, "\0\u0002\u000A-.\0\u0002\u0004\u0005\u0003\u0001\u0006\u0009\u0013\0"))
                        {
                            step = Step.Backtrack;
                            break;
                        }
                        max = textEnd - pos;
                        count = MatchGreedy(text, ref pos, max, "\0\u0002\u000A-.\0\u0002\u0004\u0005\u0003\u0001\u0006\u0009\u0013\0");
                        PushGreedy(track, ref trackPos, max, count, pos, 12);
                        step = Step.QuotedPairLoop;
                        break;

                    // Same loop mark and removal code as DotAtomLoop; the loop below differs only
                    // in its codes, 13 to 15.
                    case Step.QuotedPairLoop:
                        stack[--stackPos] = -1;
                        track[--trackPos] = 1;
                        step = Step.QuotedPairCheck;
                        break;

                    case Step.QuotedPairPart:
                        if (!MatchChar(text, ref pos, textEnd, '.') ||
                            !MatchRun(text, ref pos, textEnd, 1, "\0\u0002\u000A-.\0\u0002\u0004\u0005\u0003\u0001\u0006\u0009\u0013\0"))
                        {
                            step = Step.Backtrack;
                            break;
                        }
                        max = textEnd - pos;
                        count = MatchGreedy(text, ref pos, max, "\0\u0002\u000A-.\0\u0002\u0004\u0005\u0003\u0001\u0006\u0009\u0013\0");
                        PushGreedy(track, ref trackPos, max, count, pos, 13);
                        step = Step.QuotedPairCheck;
                        break;

                    // Mirrors DotAtomCheck: code 14 restores pos and leaves for At, and code 15
                    // resumes QuotedPairPart after storage has grown.
                    case Step.QuotedPairCheck:
                        count = stack[stackPos++];
                        track[--trackPos] = count;
                        if (count != pos)
                        {
                            track[--trackPos] = pos;
                            stack[--stackPos] = pos;
                            track[--trackPos] = 14;
                            if (trackPos > 208 && stackPos > 156)
                            {
                                step = Step.QuotedPairPart;
                            }
                            else
                            {
                                track[--trackPos] = 15;
                                step = Step.Backtrack;
                            }
                            break;
                        }
                        track[--trackPos] = 10;
                        step = Step.At;
                        break;

                    // Each local-part route meets here. After the at sign, a loop of
                    // label-plus-dot pieces starts with a -1 mark, and code 1 removes that mark on
                    // backtrack.
                    case Step.At:
                        if (!MatchChar(text, ref pos, textEnd, '@'))
                        {
                            step = Step.Backtrack;
                            break;
                        }
                        stack[--stackPos] = -1;
                        track[--trackPos] = 1;
                        step = Step.SubdomainCheck;
                        break;

                    // One label of at least one character; code 16 gives characters back so that
                    // SubdomainDot can find a dot earlier.
                    case Step.SubdomainPart:
                        if (!MatchRun(text, ref pos, textEnd, 1, "\0\u0002\u000A-.\0\u0002\u0004\u0005\u0003\u0001\u0006\u0009\u0013\0"))
                        {
                            step = Step.Backtrack;
                            break;
                        }
                        max = textEnd - pos;
                        count = MatchGreedy(text, ref pos, max, "\0\u0002\u000A-.\0\u0002\u0004\u0005\u0003\u0001\u0006\u0009\u0013\0");
                        PushGreedy(track, ref trackPos, max, count, pos, 16);
                        step = Step.SubdomainDot;
                        break;

                    case Step.SubdomainDot:
                        // Every piece in this loop must end in a dot; without one, Backtrack gives
                        // back label characters or exits the loop through code 17.
                        step = MatchChar(text, ref pos, textEnd, '.') ? Step.SubdomainCheck : Step.Backtrack;
                        break;

                    // Same progress test as DotAtomCheck. Code 17 restores pos and skips to
                    // DomainLabel, and code 18 resumes SubdomainPart after EnsureStorage.
                    case Step.SubdomainCheck:
                        count = stack[stackPos++];
                        track[--trackPos] = count;
                        if (count != pos)
                        {
                            track[--trackPos] = pos;
                            stack[--stackPos] = pos;
                            track[--trackPos] = 17;
                            if (trackPos > 208 && stackPos > 156)
                            {
                                step = Step.SubdomainPart;
                            }
                            else
                            {
                                track[--trackPos] = 18;
                                step = Step.Backtrack;
                            }
                            break;
                        }
                        track[--trackPos] = 10;
                        step = Step.DomainLabel;
                        break;

                    // The first character uses a different set from the greedy run that follows,
                    // and the run is capped at 66 further characters, as in the pattern's {0,66}.
                    case Step.DomainLabel:
                        if (!MatchRun(text, ref pos, textEnd, 1, "\0\0\u000A\0\u0002\u0004\u0005\u0003\u0001\u0006\u0009\u0013\0"))
                        {
                            step = Step.Backtrack;
                            break;
                        }
                        // Math.Min keeps max within the text, since MatchGreedy reads without
                        // checking the end; for example, with 10 characters left, max is 10, not
                        // 66.
                        max = Math.Min(textEnd - pos, 66);
                        count = MatchGreedy(text, ref pos, max, "\0\u0002\u000A-.\0\u0002\u0004\u0005\u0003\u0001\u0006\u0009\u0013\0");
                        PushGreedy(track, ref trackPos, max, count, pos, 19);
                        step = Step.TopLevel;
                        break;

                    // A dot, exactly two required characters, then up to four more greedily, which
                    // gives a segment of 2 to 6 characters; code 20 gives the extra ones back.
                    case Step.TopLevel:
                        if (!MatchChar(text, ref pos, textEnd, '.') ||
                            !MatchRun(text, ref pos, textEnd, 2, "\0\u0004\0A[a{"))
                        {
                            step = Step.Backtrack;
                            break;
                        }
                        max = Math.Min(textEnd - pos, 4);
                        count = MatchGreedy(text, ref pos, max, "\0\u0004\0A[a{");
                        PushGreedy(track, ref trackPos, max, count, pos, 20);
                        step = Step.TopLevelLoop;
                        break;

                    // Pushes two entries, a -1 mark and an iteration counter of 0, that
                    // TopLevelCheck pops as a pair; code 21 removes both on backtrack.
                    case Step.TopLevelLoop:
                        stack[--stackPos] = -1;
                        stack[--stackPos] = 0;
                        track[--trackPos] = 21;
                        step = Step.TopLevelCheck;
                        break;

                    // An extra segment has exactly two characters and no greedy tail, so nothing
                    // is pushed for give-back.
                    case Step.TopLevelPart:
                        if (!MatchChar(text, ref pos, textEnd, '.') ||
                            !MatchRun(text, ref pos, textEnd, 2, "\0\u0004\0A[a{"))
                        {
                            step = Step.Backtrack;
                            break;
                        }
                        step = Step.TopLevelCheck;
                        break;

                    // Pops the counter and then the mark. Trace: first arrival has count 0 and
                    // mark -1, so it pushes pos and 1 and tries TopLevelPart. A second arrival has
                    // count 1, which is not below 1, so the loop ends after at most one extra
                    // segment. The exit saves count and mark with code 24 so backtracking can put
                    // both back.
                    case Step.TopLevelCheck:
                        count = stack[stackPos++];
                        mark = stack[stackPos++];
                        track[--trackPos] = mark;
                        // The mark comparison stops a further iteration when the previous one
                        // consumed nothing.
                        if (mark != pos || count < 0)
                        {
                            if (count < 1)
                            {
                                stack[--stackPos] = pos;
                                stack[--stackPos] = count + 1;
                                track[--trackPos] = 22;
                                // As in the other loops, the threshold decides whether to continue
                                // at once or to push code 23 and let EnsureStorage run first.
                                if (trackPos > 208 && stackPos > 156)
                                {
                                    step = Step.TopLevelPart;
                                }
                                else
                                {
                                    track[--trackPos] = 23;
                                    step = Step.Backtrack;
                                }
                                break;
                            }
                        }
                        track[--trackPos] = count;
                        track[--trackPos] = 24;
                        step = Step.End;
                        break;

                    case Step.End:
                        // End-of-input test, as for $ without Multiline: it accepts pos at textEnd
                        // or one short of it when that last character is '\n'. With textEnd 10,
                        // pos 9 passes only if text[9] is '\n', and pos 8 always fails.
                        if (pos < textEnd - 1 || pos < textEnd && text[pos] != '\n')
                            step = Step.Backtrack;
                        else
                            step = Step.Capture;
                        break;

                    // Reached through code 2 with pos at the start. After the at sign, an optional
                    // opening bracket is matched greedily with max at most 1, and code 25 lets it
                    // be given back.
                    case Step.Address:
                        if (!MatchChar(text, ref pos, textEnd, '@'))
                        {
                            step = Step.Backtrack;
                            break;
                        }
                        // The Math.Min with 1 also protects the unchecked read in MatchGreedy:
                        // with no characters left, max is 0 and nothing is read.
                        max = Math.Min(textEnd - pos, 1);
                        count = MatchGreedy(text, ref pos, max, '[');
                        PushGreedy(track, ref trackPos, max, count, pos, 25);
                        step = Step.Octet25;
                        break;

                    // First octet alternatives, tried in order through codes 26, 27 and 28. Each
                    // pushes the current pos before matching so the next alternative starts at the
                    // same place. Each alternative consumes its own trailing dot.
                    case Step.Octet25:
                        track[--trackPos] = pos;
                        track[--trackPos] = 26;
                        if (!MatchChar(text, ref pos, textEnd, '2') ||
                            !MatchChar(text, ref pos, textEnd, '5') ||
                            !MatchRun(text, ref pos, textEnd, 1, "\0\u0002\006") ||
                            !MatchChar(text, ref pos, textEnd, '.'))
                        {
                            step = Step.Backtrack;
                            break;
                        }
                        step = Step.OctetLoop;
                        break;

                    case Step.Octet2x:
                        track[--trackPos] = pos;
                        track[--trackPos] = 27;
                        if (!MatchChar(text, ref pos, textEnd, '2') ||
                            !MatchRun(text, ref pos, textEnd, 1, "\0\u0002\005") ||
                            !MatchRun(text, ref pos, textEnd, 1, "\0\u0002\00:") ||
                            !MatchChar(text, ref pos, textEnd, '.'))
                        {
                            step = Step.Backtrack;
                            break;
                        }
                        step = Step.OctetLoop;
                        break;

                    case Step.Octet1xx:
                        track[--trackPos] = pos;
                        track[--trackPos] = 28;
                        if (!MatchChar(text, ref pos, textEnd, '1') ||
                            !MatchRun(text, ref pos, textEnd, 2, "\0\u0002\00:") ||
                            !MatchChar(text, ref pos, textEnd, '.'))
                        {
                            step = Step.Backtrack;
                            break;
                        }
                        step = Step.OctetLoop;
                        break;

                    // Last alternative for the first octet: one or two characters from the set,
                    // with code 29 able to drop the optional second one, then OctetShortDot
                    // requires the dot.
                    case Step.OctetShort:
                        if (!MatchRun(text, ref pos, textEnd, 1, "\0\u0002\00:"))
                        {
                            step = Step.Backtrack;
                            break;
                        }
                        max = Math.Min(textEnd - pos, 1);
                        count = MatchGreedy(text, ref pos, max, "\0\u0002\00:");
                        PushGreedy(track, ref trackPos, max, count, pos, 29);
                        step = Step.OctetShortDot;
                        break;

                    case Step.OctetShortDot:
                        step = MatchChar(text, ref pos, textEnd, '.') ? Step.OctetLoop : Step.Backtrack;
                        break;

                    // Starts the repeated middle octets with the current pos as the mark and -1 as
                    // the counter, popped in the order count then mark; code 21 removes both.
                    case Step.OctetLoop:
                        stack[--stackPos] = pos;
                        stack[--stackPos] = -1;
                        track[--trackPos] = 21;
                        step = Step.Loop25;
                        break;

                    // Loop body alternatives mirror the first octet, with codes 30 to 33, but
                    // leave the dot to LoopCheck.
                    case Step.Loop25:
                        track[--trackPos] = pos;
                        track[--trackPos] = 30;
                        if (!MatchChar(text, ref pos, textEnd, '2') ||
                            !MatchChar(text, ref pos, textEnd, '5') ||
                            !MatchRun(text, ref pos, textEnd, 1, "\0\u0002\006"))
                        {
                            step = Step.Backtrack;
                            break;
                        }
                        step = Step.LoopCheck;
                        break;

                    case Step.Loop2x:
                        track[--trackPos] = pos;
                        track[--trackPos] = 31;
                        if (!MatchChar(text, ref pos, textEnd, '2') ||
                            !MatchRun(text, ref pos, textEnd, 1, "\0\u0002\005") ||
                            !MatchRun(text, ref pos, textEnd, 1, "\0\u0002\00:"))
                        {
                            step = Step.Backtrack;
                            break;
                        }
                        step = Step.LoopCheck;
                        break;

                    case Step.Loop1xx:
                        track[--trackPos] = pos;
                        track[--trackPos] = 32;
                        if (!MatchChar(text, ref pos, textEnd, '1') ||
                            !MatchRun(text, ref pos, textEnd, 2, "\0\u0002\00:"))
                        {
                            step = Step.Backtrack;
                            break;
                        }
                        step = Step.LoopCheck;
                        break;

                    case Step.LoopShort:
                        if (!MatchRun(text, ref pos, textEnd, 1, "\0\u0002\00:"))
                        {
                            step = Step.Backtrack;
                            break;
                        }
                        max = Math.Min(textEnd - pos, 1);
                        count = MatchGreedy(text, ref pos, max, "\0\u0002\00:");
                        PushGreedy(track, ref trackPos, max, count, pos, 33);
                        step = Step.LoopCheck;
                        break;

                    // After the dot, pops the counter and mark. Trace: the first pass has count
                    // -1, so it pushes pos and 0 and runs the body again. The second pass has
                    // count 0, which is not below 0, so it exits to Last25 with count and mark
                    // saved under code 24. The body therefore runs exactly twice.
                    case Step.LoopCheck:
                        if (!MatchChar(text, ref pos, textEnd, '.'))
                        {
                            step = Step.Backtrack;
                            break;
                        }
                        count = stack[stackPos++];
                        mark = stack[stackPos++];
                        track[--trackPos] = mark;
                        if (mark != pos || count < 0)
                        {
                            if (count < 0)
                            {
                                stack[--stackPos] = pos;
                                stack[--stackPos] = count + 1;
                                track[--trackPos] = 34;
                                // Same storage threshold as the other loops; code 35 resumes
                                // Loop25 after EnsureStorage.
                                if (trackPos > 208 && stackPos > 156)
                                {
                                    step = Step.Loop25;
                                }
                                else
                                {
                                    track[--trackPos] = 35;
                                    step = Step.Backtrack;
                                }
                                break;
                            }
                        }
                        track[--trackPos] = count;
                        track[--trackPos] = 24;
                        step = Step.Last25;
                        break;

                    // Final octet alternatives, codes 36 to 39, with the same shape as the loop
                    // body but followed by AddressClose instead of a dot.
                    case Step.Last25:
                        track[--trackPos] = pos;
                        track[--trackPos] = 36;
                        if (!MatchChar(text, ref pos, textEnd, '2') ||
                            !MatchChar(text, ref pos, textEnd, '5') ||
                            !MatchRun(text, ref pos, textEnd, 1, "\0\u0002\006"))
                        {
                            step = Step.Backtrack;
                            break;
                        }
                        step = Step.AddressClose;
                        break;

                    case Step.Last2x:
                        track[--trackPos] = pos;
                        track[--trackPos] = 37;
                        if (!MatchChar(text, ref pos, textEnd, '2') ||
                            !MatchRun(text, ref pos, textEnd, 1, "\0\u0002\005") ||
                            !MatchRun(text, ref pos, textEnd, 1, "\0\u0002\00:"))
                        {
                            step = Step.Backtrack;
                            break;
                        }
                        step = Step.AddressClose;
                        break;

                    case Step.Last1xx:
                        track[--trackPos] = pos;
                        track[--trackPos] = 38;
                        if (!MatchChar(text, ref pos, textEnd, '1') ||
                            !MatchRun(text, ref pos, textEnd, 2, "\0\u0002\00:"))
                        {
                            step = Step.Backtrack;
                            break;
                        }
                        step = Step.AddressClose;
                        break;

                    case Step.LastShort:
                        if (!MatchRun(text, ref pos, textEnd, 1, "\0\u0002\00:"))
                        {
                            step = Step.Backtrack;
                            break;
                        }
                        max = Math.Min(textEnd - pos, 1);
                        count = MatchGreedy(text, ref pos, max, "\0\u0002\00:");
                        PushGreedy(track, ref trackPos, max, count, pos, 39);
                        step = Step.AddressClose;
                        break;

                    // Optional closing bracket, taken greedily with max at most 1; code 40 can
                    // give it back before AddressEnd is retried.
                    case Step.AddressClose:
                        max = Math.Min(textEnd - pos, 1);
                        count = MatchGreedy(text, ref pos, max, ']');
                        PushGreedy(track, ref trackPos, max, count, pos, 40);
                        step = Step.AddressEnd;
                        break;

                    case Step.AddressEnd:
                        // Same end-of-input test as End.
                        if (pos < textEnd - 1 || pos < textEnd && text[pos] != '\n')
                            step = Step.Backtrack;
                        else
                            step = Step.Capture;
                        break;

                    // Both routes arrive here. It pops the start pushed in Start and records group
                    // 0 from that start to pos; code 41 puts the start back and calls Uncapture if
                    // later backtracking reaches it.
                    case Step.Capture:
                        count = stack[stackPos++];
                        Capture(0, count, pos);
                        track[--trackPos] = count;
                        track[--trackPos] = 41;
                        step = Step.Done;
                        break;

                    // Writes the final position back and returns. Only the success path has called
                    // Capture before this point.
                    case Step.Done:
                        this.runtextpos = pos;
                        return;

                    // Writes the indexes back, lets EnsureStorage grow the arrays if needed, and
                    // reloads the locals, because the arrays and indexes may have changed. It then
                    // pops one code. Codes that only restore stack entries leave step as
                    // Backtrack, so unwinding continues until a code names a step to resume.
                    case Step.Backtrack:
                        this.runtrackpos = trackPos;
                        this.runstackpos = stackPos;
                        EnsureStorage();
                        trackPos = this.runtrackpos;
                        stackPos = this.runstackpos;
                        track = this.runtrack;
                        stack = this.runstack;

                        switch (track[trackPos++])
                        {
                            // Discards one stack entry, such as a -1 loop mark or the match start
                            // from Start.
                            case 1:
                                stackPos++;
                                break;
                            // Codes that pair with a saved position restore pos and try the next
                            // alternative from the same place.
                            case 2:
                                pos = track[trackPos++];
                                step = Step.Address;
                                break;
                            case 3:
                                pos = track[trackPos++];
                                step = Step.DotAtom;
                                break;
                            // Greedy give-back codes: ResumeGreedy moves pos back one character
                            // and re-pushes the code if more characters can still be given back.
                            case 4:
                                ResumeGreedy(track, ref trackPos, ref pos, 4);
                                step = Step.QuotedClose;
                                break;
                            case 5:
                                pos = track[trackPos++];
                                step = Step.QuotedPair;
                                break;
                            case 6:
                                ResumeGreedy(track, ref trackPos, ref pos, 6);
                                step = Step.DotAtomLoop;
                                break;
                            case 7:
                                ResumeGreedy(track, ref trackPos, ref pos, 7);
                                step = Step.DotAtomCheck;
                                break;
                            // Undoes the dot-atom iteration just attempted: restores pos, drops
                            // the new mark and leaves for At. Code 10 is pushed over the old mark
                            // still on the track so it can be put back later.
                            case 8:
                                pos = track[trackPos++];
                                stackPos++;
                                track[--trackPos] = 10;
                                step = Step.At;
                                break;
                            // Pushed only when the threshold sent control to Backtrack for
                            // storage; it resumes the loop body now that EnsureStorage has run.
                            case 9:
                                step = Step.DotAtomPart;
                                break;
                            // Restores a loop mark that a Check step popped from the stack.
                            case 10:
                                stack[--stackPos] = track[trackPos++];
                                break;
                            case 11:
                                ResumeGreedy(track, ref trackPos, ref pos, 11);
                                step = Step.QuotedPairClose;
                                break;
                            case 12:
                                ResumeGreedy(track, ref trackPos, ref pos, 12);
                                step = Step.QuotedPairLoop;
                                break;
                            case 13:
                                ResumeGreedy(track, ref trackPos, ref pos, 13);
                                step = Step.QuotedPairCheck;
                                break;
                            case 14:
                                pos = track[trackPos++];
                                stackPos++;
                                track[--trackPos] = 10;
                                step = Step.At;
                                break;
                            case 15:
                                step = Step.QuotedPairPart;
                                break;
                            case 16:
                                ResumeGreedy(track, ref trackPos, ref pos, 16);
                                step = Step.SubdomainDot;
                                break;
                            case 17:
                                pos = track[trackPos++];
                                stackPos++;
                                track[--trackPos] = 10;
                                step = Step.DomainLabel;
                                break;
                            case 18:
                                step = Step.SubdomainPart;
                                break;
                            case 19:
                                ResumeGreedy(track, ref trackPos, ref pos, 19);
                                step = Step.TopLevel;
                                break;
                            case 20:
                                ResumeGreedy(track, ref trackPos, ref pos, 20);
                                step = Step.TopLevelLoop;
                                break;
                            // Removes the two stack entries pushed by TopLevelLoop or OctetLoop.
                            case 21:
                                stackPos += 2;
                                break;
                            // Undoes an extra top-level iteration. If the restored counter is
                            // still 0 or more, it takes the saved pos and continues to End without
                            // that iteration. Otherwise it rebuilds the mark and counter and keeps
                            // unwinding.
                            case 22:
                                count = stack[stackPos++] - 1;
                                if (count >= 0)
                                {
                                    pos = stack[stackPos++];
                                    track[--trackPos] = count;
                                    track[--trackPos] = 24;
                                    step = Step.End;
                                }
                                else
                                {
                                    stack[stackPos] = track[trackPos++];
                                    stack[--stackPos] = count;
                                }
                                break;
                            case 23:
                                step = Step.TopLevelPart;
                                break;
                            // Puts back the mark and counter that a Check step popped when it left
                            // its loop, in the order the next pop expects.
                            case 24:
                                count = track[trackPos++];
                                stack[--stackPos] = track[trackPos++];
                                stack[--stackPos] = count;
                                break;
                            case 25:
                                ResumeGreedy(track, ref trackPos, ref pos, 25);
                                step = Step.Octet25;
                                break;
                            case 26:
                                pos = track[trackPos++];
                                step = Step.Octet2x;
                                break;
                            case 27:
                                pos = track[trackPos++];
                                step = Step.Octet1xx;
                                break;
                            case 28:
                                pos = track[trackPos++];
                                step = Step.OctetShort;
                                break;
                            case 29:
                                ResumeGreedy(track, ref trackPos, ref pos, 29);
                                step = Step.OctetShortDot;
                                break;
                            case 30:
                                pos = track[trackPos++];
                                step = Step.Loop2x;
                                break;
                            case 31:
                                pos = track[trackPos++];
                                step = Step.Loop1xx;
                                break;
                            case 32:
                                pos = track[trackPos++];
                                step = Step.LoopShort;
                                break;
                            case 33:
                                ResumeGreedy(track, ref trackPos, ref pos, 33);
                                step = Step.LoopCheck;
                                break;
                            // Same undo as code 22 for the middle octets, resuming at Last25 when
                            // the counter allows.
                            case 34:
                                count = stack[stackPos++] - 1;
                                if (count >= 0)
                                {
                                    pos = stack[stackPos++];
                                    track[--trackPos] = count;
                                    track[--trackPos] = 24;
                                    step = Step.Last25;
                                }
                                else
                                {
                                    stack[stackPos] = track[trackPos++];
                                    stack[--stackPos] = count;
                                }
                                break;
                            case 35:
                                step = Step.Loop25;
                                break;
                            case 36:
                                pos = track[trackPos++];
                                step = Step.Last2x;
                                break;
                            case 37:
                                pos = track[trackPos++];
                                step = Step.Last1xx;
                                break;
                            case 38:
                                pos = track[trackPos++];
                                step = Step.LastShort;
                                break;
                            case 39:
                                ResumeGreedy(track, ref trackPos, ref pos, 39);
                                step = Step.AddressClose;
                                break;
                            case 40:
                                ResumeGreedy(track, ref trackPos, ref pos, 40);
                                step = Step.AddressEnd;
                                break;
                            // Undoes a recorded match so that an earlier alternative can be tried.
                            case 41:
                                stack[--stackPos] = track[trackPos++];
                                Uncapture();
                                break;
                            // Reached only through the code 0 pushed in Start, after every
                            // alternative has failed: it restores the starting position and
                            // returns without a capture.
                            default:
                                pos = track[trackPos++];
                                step = Step.Done;
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Returns false at the end without moving. On a mismatch pos has still moved past the
        /// character, but every caller then switches to Backtrack rather than using pos.
        /// </summary>
        private static bool MatchChar(string text, ref int pos, int end, char ch)
        {
            if (pos >= end)
                return false;
            return text[pos++] == ch;
        }

        /// <summary>
        /// Fails without moving if fewer than length characters remain. Otherwise it advances pos
        /// first and tests each skipped character oldest first: with pos 3 and length 2 it tests
        /// text[3] and then text[4] and ends at 5, even when a test fails.
        /// </summary>
        private static bool MatchRun(string text, ref int pos, int end, int length, string set)
        {
            if (length > end - pos)
                return false;
            pos += length;
            for (int left = length; left > 0; left--)
            {
                if (!RegexRunner.CharInClass(text[pos - left], set))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Takes up to max characters in the set and returns how many of max were left unused.
        /// Trace with max 4, where the fourth character fails: left runs 4, 3, 2, all matching,
        /// then 1 fails, pos steps back and the result is 1, meaning three were consumed. It never
        /// checks textEnd, so callers must cap max.
        /// </summary>
        private static int MatchGreedy(string text, ref int pos, int max, string set)
        {
            int left = max + 1;
            while (--left > 0)
            {
                if (!RegexRunner.CharInClass(text[pos++], set))
                {
                    pos--;
                    break;
                }
            }
            return left;
        }

        /// <summary>
        /// Same counting as the set overload, comparing against one character; callers pass max at
        /// most 1.
        /// </summary>
        private static int MatchGreedy(string text, ref int pos, int max, char ch)
        {
            int left = max + 1;
            while (--left > 0)
            {
                if (text[pos++] != ch)
                {
                    pos--;
                    break;
                }
            }
            return left;
        }

        /// <summary>
        /// Pushes nothing when no characters were consumed. Otherwise, with max 4 and left 1, three
        /// were consumed: it pushes 2 remaining give-backs, pos - 1 as the next position and the
        /// code, in the order ResumeGreedy pops them.
        /// </summary>
        private static void PushGreedy(int[] track, ref int trackPos, int max, int left, int pos, int code)
        {
            if (max > left)
            {
                track[--trackPos] = max - left - 1;
                track[--trackPos] = pos - 1;
                track[--trackPos] = code;
            }
        }

        /// <summary>
        /// Pops the position to resume at (the code was already popped by Backtrack) and then the
        /// remaining count. If more remain, it re-pushes one fewer with the position one lower.
        /// With three consumed, the positions become p-1, p-2 and p-3, and the chain stops at the
        /// required characters matched by MatchRun.
        /// </summary>
        private static void ResumeGreedy(int[] track, ref int trackPos, ref int pos, int code)
        {
            pos = track[trackPos++];
            int left = track[trackPos++];
            if (left > 0)
            {
                track[--trackPos] = left - 1;
                track[--trackPos] = pos - 1;
                track[--trackPos] = code;
            }
        }

        /// <summary>
        /// Scans from runtextpos for the first character in the set, leaves runtextpos on it and
        /// returns true. If none is found, runtextpos ends at runtextend and it returns false. With
        /// no text left, it returns false without touching runtextpos.
        /// </summary>
        protected override bool FindFirstChar()
        {
            int pos = runtextpos;
            string text = runtext;
            int remaining = this.runtextend - pos;
            if (remaining > 0)
            {
                bool found = false;
                while (remaining-- > 0)
                {
                    if (RegexRunner.CharInClass(text[pos++], "\0\u0006\u000A\"#-.@A\0\u0002\u0004\u0005\u0003\u0001\u0006\u0009\u0013\0"))
                    {
                        pos--;
                        found = true;
                        break;
                    }
                }
                this.runtextpos = pos;
                return found;
            }
            else
                return false;
        }

        /// <summary>
        /// The base class reads runtrackcount when it sizes the track and stack arrays for a scan.
        /// </summary>
        protected override void InitTrackCount()
        {
            this.runtrackcount = 52;
        }
    }

    /// <summary>
    /// Factory the Regex base calls for a runner; each call returns a new instance, so runners
    /// share no state.
    /// </summary>
    internal class EMAIL_EXACTFactory27 : System.Text.RegularExpressions.RegexRunnerFactory
    {
        protected override System.Text.RegularExpressions.RegexRunner CreateInstance()
        {
            return new EMAIL_EXACTRunner27();
        }
    }

    /// <summary>
    /// Regex subclass that needs no pattern parsing at construction: it fills the protected base
    /// fields directly and supplies the factory whose runner performs the match.
    /// </summary>
    public class EMAIL_EXACT : System.Text.RegularExpressions.Regex
    {
        public EMAIL_EXACT()
        {
            // Pattern text exposed through the Regex API; the runner's steps follow its
            // alternatives, quoted or dotted local part then domain, or a bracketed dotted-number
            // address.
            this.pattern = "((\"[\\w-\\s]+\")|\\b([\\w-]+(?:\\.[\\w-]+)*)|(\"[\\w-\\s]+\")([\\w-]+(?:\\.[\\w-]+)*))(@((?:[\\w-]+\\.)*\\w[\\w-]{0,66})\\.([a-zA-Z]{2,6}(?:\\.[a-zA-Z]{2})?)$)|(@\\[?((25[0-5]\\.|2[0-4][0-9]\\.|1[0-9]{2}\\.|[0-9]{1,2}\\.))((25[0-5]|2[0-4][0-9]|1[0-9]{2}|[0-9]{1,2})\\.){2}(25[0-5]|2[0-4][0-9]|1[0-9]{2}|[0-9]{1,2})\\]?$)";
            // With ExplicitCapture the unnamed groups in the pattern do not capture, which is
            // consistent with capsize 1 below.
            this.roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
            // Infinite by default, so CheckTimeout in Go never stops this instance unless the
            // other constructor sets a limit.
            this.internalMatchTimeout = InfiniteMatchTimeout;
            this.factory = new EMAIL_EXACTFactory27();
            // Only group 0, the whole match, is recorded; it is the only group Go ever passes to
            // Capture.
            this.capsize = 1;
            InitializeReferences();
        }

        /// <summary>
        /// Runs the parameterless constructor first, then validates the timeout (invalid values
        /// throw) and replaces the infinite default that CheckTimeout would otherwise use.
        /// </summary>
        public EMAIL_EXACT(TimeSpan matchTimeout)
            : this()
        {
            Regex.ValidateMatchTimeout(matchTimeout);
            this.internalMatchTimeout = matchTimeout;
        }
    }
}
