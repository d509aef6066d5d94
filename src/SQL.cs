/*
 * Matches a run of SQL-like text starting at each position. Per the pattern literal in the SQL
 * constructor, a repeated group chooses among double-quoted, single-quoted and back-quoted runs
 * with backslash escapes, line comments, block comments and plain text, so the match keeps growing
 * until an iteration consumes nothing. Plain text leaves out quote characters, back quotes and
 * semicolons, so such a character that no branch takes ends the match. SQL fills the Regex fields
 * and supplies SQLFactory113, which returns SQLRunner113 instances. Go walks numbered states over
 * runtext, keeps backtrack records on runtrack and saved positions and loop data on runstack, and
 * records group 0 at the end.
 */
using System.Text.RegularExpressions;

namespace org.structs.root.Logging
{
    /// <summary>
    /// Runs the pattern as explicit states: each state either advances runtextpos and picks the
    /// next state, or sets state to Backtrack, which pops an integer code from runtrack and jumps
    /// to the state that tries the most recent untried choice.
    /// </summary>
    internal class SQLRunner113 : RegexRunner
    {
        /// <summary>
        /// State number of the backtrack dispatcher; it is above every forward state number used
        /// (at most 43), so the two kinds of state cannot collide.
        /// </summary>
        private const int Backtrack = 44;

        /// <summary>
        /// Works on local copies of the base text, positions and stacks; positions go back to the
        /// base only before EnsureStorage and, for runtextpos, at the return in state 43, so any
        /// new exit path must store them first. Both stacks grow downward: --pos pushes and pos++
        /// pops.
        /// </summary>
        protected override void Go()
        {
            // runtextend bounds every read; each character test checks runtextpos against it
            // before indexing.
            string runtext = base.runtext;
            int runtextend = base.runtextend;
            int runtextpos = base.runtextpos;
            int[] runtrack = base.runtrack;
            int runtrackpos = base.runtrackpos;
            int[] runstack = base.runstack;
            int runstackpos = base.runstackpos;
            // value and mark are scratch slots reused for popped entries and loop counts; state
            // holds the next case to run.
            int value;
            int mark;
            int state;

            // CheckTimeout compares elapsed time with the match timeout and throws once it is
            // exceeded; with the infinite default it never throws.
            CheckTimeout();
            // Bottom record: the start position under code 0, which the dispatcher's default
            // branch uses to restore the start and return without a capture once every choice is
            // exhausted.
            runtrack[--runtrackpos] = runtextpos;
            runtrack[--runtrackpos] = 0;

            CheckTimeout();
            // Start of group 0, popped by state 42 for Capture.
            runstack[--runstackpos] = runtextpos;
            runtrack[--runtrackpos] = 1;

            CheckTimeout();
            // Seeds the outer loop with -1 as the previous iteration start; -1 never equals a text
            // position, so state 41 always tries at least one iteration. Code 1 lets backtracking
            // drop this entry.
            runstack[--runstackpos] = -1;
            runtrack[--runtrackpos] = 1;

            CheckTimeout();
            // State 41 is the test of the outer repeated group and the point every branch returns
            // to.
            state = 41;

            while (true)
            {
                switch (state)
                {
                    // double-quoted string
                    case 0:
                        CheckTimeout();
                        // First outer branch. Code 2 and the saved position mean that a failure
                        // anywhere inside it resumes at state 5, the single-quoted branch, from
                        // the same start.
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 2;
                        CheckTimeout();
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '"') { state = Backtrack; break; }
                        CheckTimeout();
                        // -1 as the previous start of the inner escape-or-character loop, checked
                        // in state 3.
                        runstack[--runstackpos] = -1;
                        runtrack[--runtrackpos] = 1;
                        CheckTimeout();
                        state = 3;
                        break;

                    case 1:
                        CheckTimeout();
                        runtrack[--runtrackpos] = runtextpos;
                        // One inner iteration, first choice: a backslash and the following
                        // character. Code 3 falls back to state 2, the plain-character choice, at
                        // the same position.
                        runtrack[--runtrackpos] = 3;
                        CheckTimeout();
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '\\') { state = Backtrack; break; }
                        CheckTimeout();
                        // The escaped character may be anything except a line feed; a backslash at
                        // the end of the text fails this choice.
                        if (runtextpos >= runtextend || runtext[runtextpos++] == '\n') { state = Backtrack; break; }
                        CheckTimeout();
                        state = 3;
                        break;

                    case 2:
                        CheckTimeout();
                        // Second choice: one character tested against the class string; on success
                        // control returns to the loop test in state 3.
                        if (runtextpos >= runtextend || !CharInClass(runtext[runtextpos++], "\u0001\u0004\0\"#\\]")) { state = Backtrack; break; }
                        state = 3;
                        break;

                    case 3:
                        CheckTimeout();
                        // Loop test: pops the start of the previous iteration. If it differs from
                        // the position, another iteration is tried. Equal values mean the last
                        // iteration consumed nothing, which ends the loop, so zero-width
                        // iterations cannot repeat forever.
                        value = runstack[runstackpos++];
                        runtrack[--runtrackpos] = value;
                        if (value != runtextpos)
                        {
                            runtrack[--runtrackpos] = runtextpos;
                            runstack[--runstackpos] = runtextpos;
                            runtrack[--runtrackpos] = 4;
                            // runtrackpos and runstackpos equal the free slots left below them.
                            // With room on both stacks the iteration starts at once; otherwise
                            // code 5 is pushed and control passes through Backtrack, where
                            // EnsureStorage can grow the arrays before code 5 resumes at state 1.
                            if (runtrackpos > 256 && runstackpos > 192) { state = 1; break; }
                            runtrack[--runtrackpos] = 5;
                            state = Backtrack;
                            break;
                        }
                        // Code 6 returns the popped value to runstack if a later failure
                        // backtracks into this loop.
                        runtrack[--runtrackpos] = 6;
                        state = 4;
                        break;

                    case 4:
                        CheckTimeout();
                        // Closing quote, reached when the loop ends on an empty iteration or
                        // through code 4 after the last iteration is given up.
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '"') { state = Backtrack; break; }
                        CheckTimeout();
                        state = 41;
                        break;

                    // single-quoted string
                    case 5:
                        CheckTimeout();
                        // Same layout as states 0 to 4, for single quotes. Code 7 falls through to
                        // the back-quoted branch at state 10, and codes 8, 9 and 10 play the roles
                        // of codes 3, 4 and 5.
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 7;
                        CheckTimeout();
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '\'') { state = Backtrack; break; }
                        CheckTimeout();
                        runstack[--runstackpos] = -1;
                        runtrack[--runtrackpos] = 1;
                        CheckTimeout();
                        state = 8;
                        break;

                    case 6:
                        CheckTimeout();
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 8;
                        CheckTimeout();
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '\\') { state = Backtrack; break; }
                        CheckTimeout();
                        if (runtextpos >= runtextend || runtext[runtextpos++] == '\n') { state = Backtrack; break; }
                        CheckTimeout();
                        state = 8;
                        break;

                    case 7:
                        CheckTimeout();
                        if (runtextpos >= runtextend || !CharInClass(runtext[runtextpos++], "\u0001\u0004\0'(\\]")) { state = Backtrack; break; }
                        state = 8;
                        break;

                    case 8:
                        CheckTimeout();
                        value = runstack[runstackpos++];
                        runtrack[--runtrackpos] = value;
                        if (value != runtextpos)
                        {
                            runtrack[--runtrackpos] = runtextpos;
                            runstack[--runstackpos] = runtextpos;
                            runtrack[--runtrackpos] = 9;
                            if (runtrackpos > 256 && runstackpos > 192) { state = 6; break; }
                            runtrack[--runtrackpos] = 10;
                            state = Backtrack;
                            break;
                        }
                        runtrack[--runtrackpos] = 6;
                        state = 9;
                        break;

                    case 9:
                        CheckTimeout();
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '\'') { state = Backtrack; break; }
                        CheckTimeout();
                        state = 41;
                        break;

                    // back-quoted name
                    case 10:
                        CheckTimeout();
                        // Same layout again for back quotes, with codes 12, 13 and 14 in the roles
                        // of codes 3, 4 and 5. Code 11 falls through to the line-comment branch at
                        // state 15.
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 11;
                        CheckTimeout();
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '`') { state = Backtrack; break; }
                        CheckTimeout();
                        runstack[--runstackpos] = -1;
                        runtrack[--runtrackpos] = 1;
                        CheckTimeout();
                        state = 13;
                        break;

                    case 11:
                        CheckTimeout();
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 12;
                        CheckTimeout();
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '\\') { state = Backtrack; break; }
                        CheckTimeout();
                        if (runtextpos >= runtextend || runtext[runtextpos++] == '\n') { state = Backtrack; break; }
                        CheckTimeout();
                        state = 13;
                        break;

                    case 12:
                        CheckTimeout();
                        if (runtextpos >= runtextend || !CharInClass(runtext[runtextpos++], "\u0001\u0004\0\\]`a")) { state = Backtrack; break; }
                        state = 13;
                        break;

                    case 13:
                        CheckTimeout();
                        value = runstack[runstackpos++];
                        runtrack[--runtrackpos] = value;
                        if (value != runtextpos)
                        {
                            runtrack[--runtrackpos] = runtextpos;
                            runstack[--runstackpos] = runtextpos;
                            runtrack[--runtrackpos] = 13;
                            if (runtrackpos > 256 && runstackpos > 192) { state = 11; break; }
                            runtrack[--runtrackpos] = 14;
                            state = Backtrack;
                            break;
                        }
                        runtrack[--runtrackpos] = 6;
                        state = 14;
                        break;

                    case 14:
                        CheckTimeout();
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '`') { state = Backtrack; break; }
                        CheckTimeout();
                        state = 41;
                        break;

                    // line comment
                    case 15:
                        CheckTimeout();
                        // Line-comment branch; code 15 falls through to the block-comment branch
                        // at state 22.
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 15;
                        CheckTimeout();
                        // Optional leading whitespace: mark is the most characters the greedy test
                        // may take, capped at one. Example: with 5 characters left, mark = 1 and
                        // value starts at 2, so the loop runs once; if that character passes,
                        // value ends at 0, and if it fails, value stays 1 and the position is
                        // stepped back.
                        mark = runtextend - runtextpos;
                        if (runtextend - runtextpos >= 1) mark = 1;
                        value = mark + 1;
                        while (--value > 0)
                        {
                            if (!CharInClass(runtext[runtextpos++], "\0\0\u0001d"))
                            {
                                runtextpos--;
                                break;
                            }
                        }
                        // Records a give-back only when a character was taken: mark - value - 1
                        // further give-backs remain besides the one at runtextpos - 1. Code 16
                        // then retries the rest of the branch without the whitespace.
                        if (mark > value)
                        {
                            runtrack[--runtrackpos] = mark - value - 1;
                            runtrack[--runtrackpos] = runtextpos - 1;
                            runtrack[--runtrackpos] = 16;
                        }
                        state = 17;
                        break;

                    case 17:
                        CheckTimeout();
                        // Comment marker: '#' is tried first, and code 17 retries at the same
                        // position with the dash-dash-space marker in state 18.
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 17;
                        CheckTimeout();
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '#') { state = Backtrack; break; }
                        CheckTimeout();
                        state = 19;
                        break;

                    case 18:
                        CheckTimeout();
                        // The length check comes first, so the three indexed reads stay below
                        // runtextend.
                        if (3 > runtextend - runtextpos || runtext[runtextpos] != '-' || runtext[runtextpos + 1] != '-' || runtext[runtextpos + 2] != ' ') { state = Backtrack; break; }
                        runtextpos += 3;
                        state = 19;
                        break;

                    case 19:
                        CheckTimeout();
                        // Greedy run of characters other than line feed. Example: with "ab" and a
                        // line feed left, mark = 3 and the loop takes a and b, then stops on the
                        // line feed with value = 1. Two characters are taken, and 1 more give-back
                        // is stored besides the one at runtextpos - 1. Code 18 then hands them
                        // back one at a time.
                        mark = runtextend - runtextpos;
                        value = mark + 1;
                        while (--value > 0)
                        {
                            if (runtext[runtextpos++] == '\n')
                            {
                                runtextpos--;
                                break;
                            }
                        }
                        if (mark > value)
                        {
                            runtrack[--runtrackpos] = mark - value - 1;
                            runtrack[--runtrackpos] = runtextpos - 1;
                            runtrack[--runtrackpos] = 18;
                        }
                        state = 21;
                        break;

                    case 21:
                        CheckTimeout();
                        // Lookahead for a carriage return or line feed, per the pattern. The
                        // runtrack depth (as distance from the array end) and the capture count go
                        // on runstack, and code 19 drops both if backtracking re-enters before the
                        // lookahead closes.
                        runstack[--runstackpos] = runtrack.Length - runtrackpos;
                        runstack[--runstackpos] = Crawlpos();
                        runtrack[--runtrackpos] = 19;
                        CheckTimeout();
                        // Saves the position so the lookahead consumes nothing; the position is
                        // restored after the test.
                        runstack[--runstackpos] = runtextpos;
                        runtrack[--runtrackpos] = 1;
                        CheckTimeout();
                        // Needs one more character, so a comment with no carriage return or line
                        // feed after its text fails this branch.
                        if (runtextpos >= runtextend || !CharInClass(runtext[runtextpos++], "\0\u0004\0\n\u000B\r\u000E")) { state = Backtrack; break; }
                        CheckTimeout();
                        // Rewinds to before the tested character; code 20 puts this position back
                        // on runstack on backtrack.
                        runtrack[--runtrackpos] = runtextpos = runstack[runstackpos++];
                        runtrack[--runtrackpos] = 20;
                        CheckTimeout();
                        // Pops the capture count and cuts runtrack back to its depth before the
                        // lookahead. This discards the lookahead's own records, so a later failure
                        // cannot re-enter it; code 21 with the count undoes any captures made
                        // since.
                        value = runstack[runstackpos++];
                        runtrackpos = runtrack.Length - runstack[runstackpos++];
                        runtrack[--runtrackpos] = value;
                        runtrack[--runtrackpos] = 21;
                        CheckTimeout();
                        state = 41;
                        break;

                    // block comment
                    case 22:
                        CheckTimeout();
                        // Block-comment branch; code 22 falls through to the plain-text branch at
                        // state 28.
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 22;
                        CheckTimeout();
                        if (2 > runtextend - runtextpos || runtext[runtextpos] != '/' || runtext[runtextpos + 1] != '*') { state = Backtrack; break; }
                        runtextpos += 2;
                        CheckTimeout();
                        // -1 starts the body loop, tested in state 26.
                        runstack[--runstackpos] = -1;
                        runtrack[--runtrackpos] = 1;
                        CheckTimeout();
                        state = 26;
                        break;

                    case 23:
                        CheckTimeout();
                        // Body iteration, first choice: any character except '*'. Code 23 retries
                        // at state 24 with a '*' that is not followed by '/'.
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 23;
                        CheckTimeout();
                        if (runtextpos >= runtextend || runtext[runtextpos++] == '*') { state = Backtrack; break; }
                        CheckTimeout();
                        state = 26;
                        break;

                    case 24:
                        CheckTimeout();
                        // A '*' is taken, then a negative lookahead checks for '/'. The runtrack
                        // depth and capture count are saved, and code 24 marks the path where '/'
                        // is absent.
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '*') { state = Backtrack; break; }
                        CheckTimeout();
                        runstack[--runstackpos] = runtrack.Length - runtrackpos;
                        runstack[--runstackpos] = Crawlpos();
                        runtrack[--runtrackpos] = 19;
                        CheckTimeout();
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 24;
                        CheckTimeout();
                        // If '/' is missing, Backtrack pops code 24 and state 25 closes the
                        // lookahead as a success.
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '/') { state = Backtrack; break; }
                        CheckTimeout();
                        value = runstack[runstackpos++];
                        runtrackpos = runtrack.Length - runstack[runstackpos++];
                        if (value != Crawlpos())
                        {
                            do
                            {
                                Uncapture();
                            } while (value != Crawlpos());
                        }
                        state = Backtrack;
                        break;

                    case 25:
                        CheckTimeout();
                        // Lookahead succeeded: pops the saved values, discards its records, pushes
                        // code 21 with the capture count and returns to the body loop test.
                        value = runstack[runstackpos++];
                        runtrackpos = runtrack.Length - runstack[runstackpos++];
                        runtrack[--runtrackpos] = value;
                        runtrack[--runtrackpos] = 21;
                        state = 26;
                        break;

                    case 26:
                        CheckTimeout();
                        // Same loop test as state 3. Code 25 gives up the iteration and moves to
                        // the closing marker in state 27, and code 26 resumes at state 23 after
                        // storage growth.
                        value = runstack[runstackpos++];
                        runtrack[--runtrackpos] = value;
                        if (value != runtextpos)
                        {
                            runtrack[--runtrackpos] = runtextpos;
                            runstack[--runstackpos] = runtextpos;
                            runtrack[--runtrackpos] = 25;
                            if (runtrackpos > 256 && runstackpos > 192) { state = 23; break; }
                            runtrack[--runtrackpos] = 26;
                            state = Backtrack;
                            break;
                        }
                        runtrack[--runtrackpos] = 6;
                        state = 27;
                        break;

                    case 27:
                        CheckTimeout();
                        if (2 > runtextend - runtextpos || runtext[runtextpos] != '*' || runtext[runtextpos + 1] != '/') { state = Backtrack; break; }
                        runtextpos += 2;
                        CheckTimeout();
                        state = 41;
                        break;

                    // other text
                    case 28:
                        CheckTimeout();
                        // Plain-text branch. It is the last alternative, so it pushes no fallback
                        // code. Both of its parts can match nothing, so this branch never fails,
                        // and an empty result makes state 41 end the outer loop.
                        runstack[--runstackpos] = -1;
                        runtrack[--runtrackpos] = 1;
                        CheckTimeout();
                        state = 34;
                        break;

                    case 29:
                        CheckTimeout();
                        // One character tested against the class string, followed by a negative
                        // lookahead over the three comment openers; the lookahead's depth and
                        // capture count go on runstack.
                        if (runtextpos >= runtextend || !CharInClass(runtext[runtextpos++], "\u0001\u0008\0\"#'(;<`a")) { state = Backtrack; break; }
                        CheckTimeout();
                        runstack[--runstackpos] = runtrack.Length - runtrackpos;
                        runstack[--runstackpos] = Crawlpos();
                        runtrack[--runtrackpos] = 19;
                        CheckTimeout();
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 27;
                        CheckTimeout();
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 28;
                        CheckTimeout();
                        // Dash, dash, space; the length check precedes the indexed reads.
                        if (3 > runtextend - runtextpos || runtext[runtextpos] != '-' || runtext[runtextpos + 1] != '-' || runtext[runtextpos + 2] != ' ') { state = Backtrack; break; }
                        runtextpos += 3;
                        CheckTimeout();
                        state = 32;
                        break;

                    case 30:
                        CheckTimeout();
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 29;
                        CheckTimeout();
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '#') { state = Backtrack; break; }
                        CheckTimeout();
                        state = 32;
                        break;

                    case 31:
                        CheckTimeout();
                        if (2 > runtextend - runtextpos || runtext[runtextpos] != '/' || runtext[runtextpos + 1] != '*') { state = Backtrack; break; }
                        runtextpos += 2;
                        state = 32;
                        break;

                    case 32:
                        CheckTimeout();
                        // An opener follows the character: the lookahead's records and captures
                        // are discarded and Backtrack fails this iteration. Plain text therefore
                        // stops one character before any comment opener and leaves that character
                        // to the optional part in state 35.
                        value = runstack[runstackpos++];
                        runtrackpos = runtrack.Length - runstack[runstackpos++];
                        if (value != Crawlpos())
                        {
                            do
                            {
                                Uncapture();
                            } while (value != Crawlpos());
                        }
                        state = Backtrack;
                        break;

                    case 33:
                        CheckTimeout();
                        // No opener follows: the same close-out as state 25, then the loop test.
                        value = runstack[runstackpos++];
                        runtrackpos = runtrack.Length - runstack[runstackpos++];
                        runtrack[--runtrackpos] = value;
                        runtrack[--runtrackpos] = 21;
                        state = 34;
                        break;

                    case 34:
                        CheckTimeout();
                        // Loop test as in state 3. Code 30 gives up the iteration and moves on to
                        // state 35, and code 31 resumes at state 29 after storage growth.
                        value = runstack[runstackpos++];
                        runtrack[--runtrackpos] = value;
                        if (value != runtextpos)
                        {
                            runtrack[--runtrackpos] = runtextpos;
                            runstack[--runstackpos] = runtextpos;
                            runtrack[--runtrackpos] = 30;
                            if (runtrackpos > 256 && runstackpos > 192) { state = 29; break; }
                            runtrack[--runtrackpos] = 31;
                            state = Backtrack;
                            break;
                        }
                        runtrack[--runtrackpos] = 6;
                        state = 35;
                        break;

                    case 35:
                        CheckTimeout();
                        // Optional last character, run as a loop counted to one. It pushes -1 as
                        // the previous start and 0 as the count, and code 19 drops these two
                        // entries on backtrack.
                        runstack[--runstackpos] = -1;
                        runstack[--runstackpos] = 0;
                        runtrack[--runtrackpos] = 19;
                        CheckTimeout();
                        state = 40;
                        break;

                    case 36:
                        CheckTimeout();
                        if (runtextpos >= runtextend || !CharInClass(runtext[runtextpos++], "\u0001\u0008\0\"#'(;<`a")) { state = Backtrack; break; }
                        CheckTimeout();
                        runstack[--runstackpos] = runtrack.Length - runtrackpos;
                        runstack[--runstackpos] = Crawlpos();
                        runtrack[--runtrackpos] = 19;
                        CheckTimeout();
                        // Position after the character, restored in state 39 so the opener itself
                        // is left for the next outer iteration.
                        runstack[--runstackpos] = runtextpos;
                        runtrack[--runtrackpos] = 1;
                        CheckTimeout();
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 32;
                        CheckTimeout();
                        if (3 > runtextend - runtextpos || runtext[runtextpos] != '-' || runtext[runtextpos + 1] != '-' || runtext[runtextpos + 2] != ' ') { state = Backtrack; break; }
                        runtextpos += 3;
                        CheckTimeout();
                        state = 39;
                        break;

                    case 37:
                        CheckTimeout();
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 33;
                        CheckTimeout();
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '#') { state = Backtrack; break; }
                        CheckTimeout();
                        state = 39;
                        break;

                    case 38:
                        CheckTimeout();
                        if (2 > runtextend - runtextpos || runtext[runtextpos] != '/' || runtext[runtextpos + 1] != '*') { state = Backtrack; break; }
                        runtextpos += 2;
                        state = 39;
                        break;

                    case 39:
                        CheckTimeout();
                        // Lookahead matched: rewinds to just after the character, and code 34
                        // restores that entry on backtrack. The lookahead's own records are then
                        // cut away, as in state 21.
                        runtrack[--runtrackpos] = runtextpos = runstack[runstackpos++];
                        runtrack[--runtrackpos] = 34;
                        CheckTimeout();
                        value = runstack[runstackpos++];
                        runtrackpos = runtrack.Length - runstack[runstackpos++];
                        runtrack[--runtrackpos] = value;
                        runtrack[--runtrackpos] = 21;
                        state = 40;
                        break;

                    case 40:
                        CheckTimeout();
                        // Pops the count into value and the previous start into mark. Another
                        // iteration runs only while the count is below 1. Example: the first
                        // arrival pops value 0 and mark -1, so it pushes the position and count 1
                        // and goes to state 36. Returning here pops value 1, stops the loop and
                        // pushes code 37 so backtracking can restore both.
                        value = runstack[runstackpos++];
                        mark = runstack[runstackpos++];
                        runtrack[--runtrackpos] = mark;
                        if ((mark != runtextpos || value < 0) && value < 1)
                        {
                            runstack[--runstackpos] = runtextpos;
                            runstack[--runstackpos] = value + 1;
                            runtrack[--runtrackpos] = 35;
                            // Code 36 resumes at state 36 after storage growth.
                            if (runtrackpos > 256 && runstackpos > 192) { state = 36; break; }
                            runtrack[--runtrackpos] = 36;
                            state = Backtrack;
                            break;
                        }
                        runtrack[--runtrackpos] = value;
                        runtrack[--runtrackpos] = 37;
                        state = 41;
                        break;

                    // loop over the alternatives
                    case 41:
                        CheckTimeout();
                        // Outer loop test. A position that differs from the popped start tries
                        // another iteration from state 0; an equal one means the last iteration
                        // was empty, and the loop ends. Example: after one pass over 'a' (quotes
                        // included) from 0, value is 0 and the position is 3, so a new iteration
                        // starts. If that iteration matches nothing, 3 equals 3 and state 42
                        // follows.
                        value = runstack[runstackpos++];
                        runtrack[--runtrackpos] = value;
                        if (value != runtextpos)
                        {
                            runtrack[--runtrackpos] = runtextpos;
                            runstack[--runstackpos] = runtextpos;
                            runtrack[--runtrackpos] = 38;
                            // Code 39 resumes at state 0 after storage growth. Code 38 is reached
                            // when an iteration fails in every branch; it drops that iteration and
                            // finishes with what was already matched.
                            if (runtrackpos > 256 && runstackpos > 192) { state = 0; break; }
                            runtrack[--runtrackpos] = 39;
                            state = Backtrack;
                            break;
                        }
                        runtrack[--runtrackpos] = 6;
                        state = 42;
                        break;

                    case 42:
                        CheckTimeout();
                        // Pops the start saved before the loop and records group 0 from there to
                        // the current position. Code 40 restores the start and undoes the capture
                        // if matching backtracks past this point.
                        value = runstack[runstackpos++];
                        Capture(0, value, runtextpos);
                        runtrack[--runtrackpos] = value;
                        runtrack[--runtrackpos] = 40;
                        state = 43;
                        break;

                    case 43:
                        CheckTimeout();
                        // Ends Go. It is reached after Capture in state 42, or from the
                        // dispatcher's default branch without any capture.
                        base.runtextpos = runtextpos;
                        return;

                    case Backtrack:
                        // Stores both positions so EnsureStorage can see the free space and grow
                        // the arrays. The locals are then reloaded, because growth can replace
                        // both arrays and shift the positions.
                        base.runtrackpos = runtrackpos;
                        base.runstackpos = runstackpos;
                        EnsureStorage();
                        runtrackpos = base.runtrackpos;
                        runstackpos = base.runstackpos;
                        runtrack = base.runtrack;
                        runstack = base.runstack;
                        // Pops the latest code. Some codes only undo a push and keep backtracking,
                        // since the inner break leaves state at Backtrack. The others restore
                        // runtextpos and pick the state that tries the next choice.
                        switch (runtrack[runtrackpos++])
                        {
                            case 1:
                                CheckTimeout();
                                // Drops the one runstack entry that was pushed with code 1.
                                runstackpos++;
                                break;
                            case 2:
                                CheckTimeout();
                                // Codes 2, 7, 11, 15 and 22 chain the outer branches: each
                                // restores the iteration start and moves to the next branch.
                                runtextpos = runtrack[runtrackpos++];
                                state = 5;
                                break;
                            case 3:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = 2;
                                break;
                            case 4:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                // Gives up the current escape-or-character iteration: rewinds to
                                // its start, drops the saved start, pushes code 6 and tries the
                                // closing quote.
                                runstackpos++;
                                runtrack[--runtrackpos] = 6;
                                state = 4;
                                break;
                            case 5:
                                // Storage has been grown, so the iteration that was postponed in
                                // state 3 starts now; codes 10, 14, 26, 31, 36 and 39 do the same
                                // for their loops.
                                state = 1;
                                break;
                            case 6:
                                CheckTimeout();
                                // Puts the loop-test value back on runstack.
                                runstack[--runstackpos] = runtrack[runtrackpos++];
                                break;
                            case 7:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = 10;
                                break;
                            case 8:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = 7;
                                break;
                            case 9:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                // Same give-up step as code 4, leading to the closing quote in
                                // state 9; codes 13, 25 and 30 repeat it for states 14, 27 and 35.
                                runstackpos++;
                                runtrack[--runtrackpos] = 6;
                                state = 9;
                                break;
                            case 10:
                                state = 6;
                                break;
                            case 11:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = 15;
                                break;
                            case 12:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = 12;
                                break;
                            case 13:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                runstackpos++;
                                runtrack[--runtrackpos] = 6;
                                state = 14;
                                break;
                            case 14:
                                state = 11;
                                break;
                            case 15:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = 22;
                                break;
                            case 16:
                                CheckTimeout();
                                // Gives back the whitespace character and retries the marker in
                                // state 17. Because the whitespace loop takes at most one
                                // character, value is 0 here and no new record is pushed.
                                runtextpos = runtrack[runtrackpos++];
                                value = runtrack[runtrackpos++];
                                if (value > 0)
                                {
                                    runtrack[--runtrackpos] = value - 1;
                                    runtrack[--runtrackpos] = runtextpos - 1;
                                    runtrack[--runtrackpos] = 16;
                                }
                                state = 17;
                                break;
                            case 17:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = 18;
                                break;
                            case 18:
                                CheckTimeout();
                                // Gives back one comment character and re-records itself one
                                // position lower while value is above 0, then retests the
                                // lookahead in state 21.
                                runtextpos = runtrack[runtrackpos++];
                                value = runtrack[runtrackpos++];
                                if (value > 0)
                                {
                                    runtrack[--runtrackpos] = value - 1;
                                    runtrack[--runtrackpos] = runtextpos - 1;
                                    runtrack[--runtrackpos] = 18;
                                }
                                state = 21;
                                break;
                            case 19:
                                CheckTimeout();
                                // Drops the depth and capture count that a lookahead or the
                                // optional part saved.
                                runstackpos += 2;
                                break;
                            case 20:
                                CheckTimeout();
                                // Returns the lookahead's start position to runstack; code 34 does
                                // the same for the lookahead in the optional part.
                                runstack[--runstackpos] = runtrack[runtrackpos++];
                                break;
                            case 21:
                                CheckTimeout();
                                // Undoes captures until Crawlpos is back at the recorded count.
                                value = runtrack[runtrackpos++];
                                if (value != Crawlpos())
                                {
                                    do
                                    {
                                        Uncapture();
                                    } while (value != Crawlpos());
                                }
                                break;
                            case 22:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = 28;
                                break;
                            case 23:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = 24;
                                break;
                            case 24:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = 25;
                                break;
                            case 25:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                runstackpos++;
                                runtrack[--runtrackpos] = 6;
                                state = 27;
                                break;
                            case 26:
                                state = 23;
                                break;
                            case 27:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = 33;
                                break;
                            case 28:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = 30;
                                break;
                            case 29:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = 31;
                                break;
                            case 30:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                runstackpos++;
                                runtrack[--runtrackpos] = 6;
                                state = 35;
                                break;
                            case 31:
                                state = 29;
                                break;
                            case 32:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = 37;
                                break;
                            case 33:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = 38;
                                break;
                            case 34:
                                CheckTimeout();
                                runstack[--runstackpos] = runtrack[runtrackpos++];
                                break;
                            case 35:
                                CheckTimeout();
                                // Backtracking into the optional part: if the count minus one is
                                // still zero or more, an iteration exists. Its start becomes the
                                // position, and code 37 ends the loop there at state 41. Otherwise
                                // the entries are rewritten from runtrack and backtracking
                                // continues.
                                value = runstack[runstackpos++] - 1;
                                if (value >= 0)
                                {
                                    runtextpos = runstack[runstackpos++];
                                    runtrack[--runtrackpos] = value;
                                    runtrack[--runtrackpos] = 37;
                                    state = 41;
                                    break;
                                }
                                runstack[runstackpos] = runtrack[runtrackpos++];
                                runstack[--runstackpos] = value;
                                break;
                            case 36:
                                // Resumes the optional character after storage growth.
                                state = 36;
                                break;
                            case 37:
                                CheckTimeout();
                                value = runtrack[runtrackpos++];
                                // Restores the count and previous start that state 40 or code 35
                                // consumed.
                                runstack[--runstackpos] = runtrack[runtrackpos++];
                                runstack[--runstackpos] = value;
                                break;
                            case 38:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                runstackpos++;
                                // An outer iteration failed in every branch: rewinds to its start,
                                // drops it, and finishes the match at state 42.
                                runtrack[--runtrackpos] = 6;
                                state = 42;
                                break;
                            case 39:
                                // Resumes the next outer iteration after storage growth.
                                state = 0;
                                break;
                            case 40:
                                CheckTimeout();
                                // Returns the group 0 start to runstack and removes the capture
                                // made in state 42.
                                runstack[--runstackpos] = runtrack[runtrackpos++];
                                Uncapture();
                                break;
                            case 0:
                            default:
                                CheckTimeout();
                                // Bottom code 0, and any unknown code: restores the start position
                                // and returns with no capture recorded.
                                runtextpos = runtrack[runtrackpos++];
                                state = 43;
                                break;
                        }
                        break;
                }
            }
        }


        /// <summary>
        /// Returns true without moving runtextpos, so the base tries Go at every start position
        /// with no prefilter.
        /// </summary>
        protected override bool FindFirstChar()
        {
            return true;
        }
        /// <summary>
        /// Initial sizing hint read by the base when it allocates runtrack and runstack; Go grows
        /// them through EnsureStorage when free slots drop below its thresholds.
        /// </summary>
        protected override void InitTrackCount()
        {
	   runtrackcount = 64;
        }
    }

    /// <summary>
    /// Each CreateInstance call returns a new SQLRunner113, so runner state is not shared between
    /// instances.
    /// </summary>
    internal class SQLFactory113 : RegexRunnerFactory
    {
        protected override RegexRunner CreateInstance()
        {
            return new SQLRunner113();
        }
    }

    /// <summary>
    /// Regex that fills the protected base fields directly and supplies SQLFactory113, so every
    /// match runs through SQLRunner113.
    /// </summary>
    public class SQL : Regex
    {
        public SQL()
        {
            // This text describes what Go does, but Go hard-codes each element; editing the
            // pattern alone leaves matching unchanged, so the states, codes and capsize must be
            // changed with it.
            this.pattern = "(\"(\\\\.|[^\"\\\\])*\"|'(\\\\.|[^'\\\\])*'|`(\\\\.|[^`\\\\])*`|\\s?(\\#|--\\ )[^\\n]*(?=[\\r\\n])|/\\*([^*]|\\*(?!/))*\\*/|([^\"';`](?!--\\ |\\#|/\\*))*([^\"';`](?=--\\ |\\#|/\\*))?)*";
            // ExplicitCapture leaves only group 0, in line with capsize 1. IgnorePatternWhitespace
            // is why the space and '#' are escaped in the pattern.
            this.roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
            // No time limit by default, so the CheckTimeout calls in Go never throw.
            this.internalMatchTimeout = InfiniteMatchTimeout;
            this.factory = new SQLFactory113();
            // One capture slot, for group 0, the only group Go records.
            this.capsize = 1;
            InitializeReferences();
        }

        public SQL(System.TimeSpan matchTimeout)
            : this()
        {
            // An invalid timeout throws here, before it replaces the infinite default set by
            // this().
            Regex.ValidateMatchTimeout(matchTimeout);
            this.internalMatchTimeout = matchTimeout;
        }
    }
}
