/*
 * Recognises fragments of SQL connection strings with hand-built backtracking matchers plugged
 * into the .NET Regex engine. There are three Regex subclasses: one for a whole connection string,
 * one for the server entry and one for the database entry. Each subclass sets its pattern, options
 * and timeout, then hands the engine a factory that creates its runner. The engine calls
 * FindFirstChar to move to a possible start, then Go to try a match there. Go steps through a
 * switch of states and pushes undo codes onto runtrack and loop counters onto runstack. On failure
 * it pops codes to resume the next alternative, and on success it records group 0 through Capture.
 */
using System;
using System.Text.RegularExpressions;

namespace org.structs.root.Logging
{
    using System.Runtime;

    /// <summary>
    /// Matches a server or data source entry, then a database or initial catalog entry, then an
    /// integrated security or trusted connection entry. That last value is SSPI;, true; or false;,
    /// and false; must be followed by a user and password pair in either order. A user and password
    /// pair alone, at the start position, is tried as a last alternative.
    /// </summary>
    internal class SQL_CONNECTION_STRING_PATTERNRunner59 : RegexRunner
    {
        /// <summary>
        /// Each constant names one case of the switch in Go. StateBacktrack has no case label, so
        /// it lands in the default branch, which pops the next undo code off runtrack.
        /// </summary>
        private const int StateServerKeyword = 0;
        private const int StateDataSourceKeyword = 1;
        private const int StateServerEquals = 2;
        private const int StateServerChar = 3;
        private const int StateEscapedChar = 4;
        private const int StateServerInnerLoop = 5;
        private const int StateServerOuterLoop = 6;
        private const int StateServerSemicolon = 7;
        private const int StateDatabaseKeyword = 8;
        private const int StateInitialCatalogKeyword = 9;
        private const int StateDatabaseEquals = 10;
        private const int StateDatabaseChar = 11;
        private const int StateDatabaseRepeat = 12;
        private const int StateDatabaseSemicolon = 13;
        private const int StateIntegratedSecurityKeyword = 14;
        private const int StateTrustedConnectionKeyword = 15;
        private const int StateSecurityEquals = 16;
        private const int StateSSPI = 17;
        private const int StateTrue = 18;
        private const int StateFalse = 19;
        private const int StateCredentials = 20;
        private const int StateUserIdKeyword = 21;
        private const int StateUIDKeyword = 22;
        private const int StateUserValue = 23;
        private const int StateUserSemicolon = 24;
        private const int StatePasswordKeyword = 25;
        private const int StatePWDKeyword = 26;
        private const int StatePasswordValue = 27;
        private const int StatePasswordSemicolon = 28;
        private const int StateMatched = 29;
        private const int StateDone = 30;
        private const int StateBacktrack = 31;

        /// <summary>
        /// Works on local copies of the runner's fields and writes them back only at the points
        /// where the base class needs them (before EnsureStorage, and runtextpos on exit). runtrack
        /// holds undo codes, each with the values it needs pushed just before it. runstack holds
        /// the match start and the (mark, count) pairs of the loops. Both stacks grow downward, so
        /// every push is a pre-decrement and every pop a post-increment.
        /// </summary>
        protected override void Go()
        {
            string runtext = this.runtext;
            int runtextend = this.runtextend;
            int runtextpos = this.runtextpos;
            int[] runtrack = this.runtrack;
            int runtrackpos = this.runtrackpos;
            int[] runstack = this.runstack;
            int runstackpos = this.runstackpos;
            int count;
            int mark;
            int limit;
            // Holds which of the two credential orders is being tried. StateCredentials sets it to
            // true (user first), and undo code 17 sets it to false (password first).
            // StateUserSemicolon and StatePasswordSemicolon read it to pick the next step. It is a
            // plain local, so backtracking does not restore it.
            bool userFirst = true;

            CheckTimeout();
            // Seeds runtrack with the outermost alternatives. Code 0 with the start position is
            // the final give-up, code 2 retries from the start as credentials only, and code 3
            // retries from the start with the DataSource keyword. Because the stack grows down,
            // they are popped in reverse order: 3, then 2, then 1, then 0.
            runtrack[--runtrackpos] = runtextpos;
            runtrack[--runtrackpos] = 0;
            CheckTimeout();
            // Saves the match start on runstack so that StateMatched can pop it as the left edge
            // of group 0. Undo code 1, pushed next, discards it again once every alternative is
            // used up.
            runstack[--runstackpos] = runtextpos;
            runtrack[--runtrackpos] = 1;
            CheckTimeout();
            runtrack[--runtrackpos] = runtextpos;
            runtrack[--runtrackpos] = 2;
            CheckTimeout();
            runtrack[--runtrackpos] = runtextpos;
            runtrack[--runtrackpos] = 3;
            CheckTimeout();

            // The Server keyword is tried first; DataSource is reached only through undo code 3.
            int state = StateServerKeyword;
            while (true)
            {
                switch (state)
                {
                    case StateServerKeyword:
                        // The length test runs first so that the indexed reads never go past
                        // runtextend. Keywords are compared character by character and are
                        // case-sensitive.
                        if (runtextend - runtextpos < 6 || runtext[runtextpos] != 'S' || runtext[runtextpos + 1] != 'e' || runtext[runtextpos + 2] != 'r' || runtext[runtextpos + 3] != 'v' || runtext[runtextpos + 4] != 'e' || runtext[runtextpos + 5] != 'r')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        runtextpos += 6;
                        CheckTimeout();
                        state = StateServerEquals;
                        break;

                    // Reached only from undo code 3, which has already reset runtextpos to the
                    // start position. Both keywords then share StateServerEquals.
                    case StateDataSourceKeyword:
                        CheckTimeout();
                        if (runtextend - runtextpos < 10 || runtext[runtextpos] != 'D' || runtext[runtextpos + 1] != 'a' || runtext[runtextpos + 2] != 't' || runtext[runtextpos + 3] != 'a' || runtext[runtextpos + 4] != 'S' || runtext[runtextpos + 5] != 'o' || runtext[runtextpos + 6] != 'u' || runtext[runtextpos + 7] != 'r' || runtext[runtextpos + 8] != 'c' || runtext[runtextpos + 9] != 'e')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        runtextpos += 10;
                        state = StateServerEquals;
                        break;

                    case StateServerEquals:
                        CheckTimeout();
                        // The post-increment consumes the '=' even when the test fails. That is
                        // harmless, because every failure path restores runtextpos from runtrack
                        // before trying anything else.
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '=')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        CheckTimeout();
                        // Opens the outer repetition of server characters with mark = position
                        // after '=' and count = 0. Code 4 drops this pair again if backtracking
                        // comes back through here.
                        runstack[--runstackpos] = runtextpos;
                        runstack[--runstackpos] = 0;
                        runtrack[--runtrackpos] = 4;
                        state = StateServerChar;
                        break;

                    case StateServerChar:
                        CheckTimeout();
                        // Each iteration of the outer loop needs one character from this class.
                        // The first one is taken straight after '=', so the value is never empty.
                        if (runtextpos >= runtextend || !RegexRunner.CharInClass(runtext[runtextpos++], "\0\f\0,/0:?@A[_`a{"))
                        {
                            state = StateBacktrack;
                            break;
                        }
                        CheckTimeout();
                        // Opens the optional escape group with mark -1. A mark of -1 can never
                        // equal runtextpos, so the inner loop always attempts the escape once.
                        runstack[--runstackpos] = -1;
                        runstack[--runstackpos] = 0;
                        runtrack[--runtrackpos] = 4;
                        CheckTimeout();
                        state = StateServerInnerLoop;
                        break;

                    // Tries a backslash followed by one more character of the same class, as one
                    // optional addition to the character just matched.
                    case StateEscapedChar:
                        CheckTimeout();
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '\\')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        CheckTimeout();
                        if (runtextpos >= runtextend || !RegexRunner.CharInClass(runtext[runtextpos++], "\0\f\0,/0:?@A[_`a{"))
                        {
                            state = StateBacktrack;
                            break;
                        }
                        state = StateServerInnerLoop;
                        break;

                    case StateServerInnerLoop:
                        CheckTimeout();
                        // Pops the inner loop's counter and mark. The mark is saved on runtrack so
                        // that codes 5 and 7 can rebuild the stack pair if backtracking returns
                        // here.
                        count = runstack[runstackpos++];
                        mark = runstack[runstackpos++];
                        runtrack[--runtrackpos] = mark;
                        // The loop enters again only while count < 1, so at most one escape
                        // follows each character. The mark test stops repeats that consume
                        // nothing. Example: with count 0 and mark -1 it enters; on return, count
                        // is 1, so it leaves for the outer loop.
                        if ((mark != runtextpos || count < 0) && count < 1)
                        {
                            runstack[--runstackpos] = runtextpos;
                            runstack[--runstackpos] = count + 1;
                            runtrack[--runtrackpos] = 5;
                            // 96 and 72 are four and three times the runtrackcount of 24 set in
                            // InitTrackCount. Below them, the runner pushes code 6 and backtracks
                            // on purpose. The default branch then calls EnsureStorage to grow the
                            // arrays, and code 6 goes on to StateEscapedChar.
                            if (runtrackpos > 96 && runstackpos > 72)
                            {
                                state = StateEscapedChar;
                                break;
                            }
                            runtrack[--runtrackpos] = 6;
                            state = StateBacktrack;
                            break;
                        }
                        // Leaving the loop pushes the popped count with code 7, so that
                        // backtracking into it restores the (mark, count) pair on runstack.
                        runtrack[--runtrackpos] = count;
                        runtrack[--runtrackpos] = 7;
                        state = StateServerOuterLoop;
                        break;

                    case StateServerOuterLoop:
                        CheckTimeout();
                        count = runstack[runstackpos++];
                        mark = runstack[runstackpos++];
                        runtrack[--runtrackpos] = mark;
                        // Allows count to reach 29. Because the first character is matched before
                        // the first test, that gives 1 to 30 characters. Example: after the 30th
                        // character count is 29, so control moves to StateServerSemicolon.
                        if ((mark != runtextpos || count < 0) && count < 29)
                        {
                            runstack[--runstackpos] = runtextpos;
                            runstack[--runstackpos] = count + 1;
                            runtrack[--runtrackpos] = 8;
                            // Same storage check as the inner loop. Code 9 resumes at
                            // StateServerChar once EnsureStorage has run.
                            if (runtrackpos > 96 && runstackpos > 72)
                            {
                                state = StateServerChar;
                                break;
                            }
                            runtrack[--runtrackpos] = 9;
                            state = StateBacktrack;
                            break;
                        }
                        runtrack[--runtrackpos] = count;
                        runtrack[--runtrackpos] = 7;
                        state = StateServerSemicolon;
                        break;

                    case StateServerSemicolon:
                        CheckTimeout();
                        // The server value must end in ';'. If it does not, code 8 gives back one
                        // loop iteration at a time until a ';' follows or the loop is empty.
                        if (runtextpos >= runtextend || runtext[runtextpos++] != ';')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        CheckTimeout();
                        // Code 10, with the position after ';', is the fallback to the
                        // InitialCatalog keyword if Database fails here.
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 10;
                        state = StateDatabaseKeyword;
                        break;

                    case StateDatabaseKeyword:
                        CheckTimeout();
                        // Same length-first literal check as the server keywords, this time for
                        // the database entry.
                        if (runtextend - runtextpos < 8 || runtext[runtextpos] != 'D' || runtext[runtextpos + 1] != 'a' || runtext[runtextpos + 2] != 't' || runtext[runtextpos + 3] != 'a' || runtext[runtextpos + 4] != 'b' || runtext[runtextpos + 5] != 'a' || runtext[runtextpos + 6] != 's' || runtext[runtextpos + 7] != 'e')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        runtextpos += 8;
                        state = StateDatabaseEquals;
                        break;

                    case StateInitialCatalogKeyword:
                        CheckTimeout();
                        // Reached only through code 10. It checks InitialCatalog with no space
                        // between the words.
                        if (runtextend - runtextpos < 14 || runtext[runtextpos] != 'I' || runtext[runtextpos + 1] != 'n' || runtext[runtextpos + 2] != 'i' || runtext[runtextpos + 3] != 't' || runtext[runtextpos + 4] != 'i' || runtext[runtextpos + 5] != 'a' || runtext[runtextpos + 6] != 'l' || runtext[runtextpos + 7] != 'C' || runtext[runtextpos + 8] != 'a' || runtext[runtextpos + 9] != 't' || runtext[runtextpos + 10] != 'a' || runtext[runtextpos + 11] != 'l' || runtext[runtextpos + 12] != 'o' || runtext[runtextpos + 13] != 'g')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        runtextpos += 14;
                        state = StateDatabaseEquals;
                        break;

                    case StateDatabaseEquals:
                        CheckTimeout();
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '=')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        CheckTimeout();
                        // Opens the repetition of database name parts with mark = position after
                        // '=' and count = 0. Code 4 drops the pair when backtracked through.
                        runstack[--runstackpos] = runtextpos;
                        runstack[--runstackpos] = 0;
                        runtrack[--runtrackpos] = 4;
                        state = StateDatabaseChar;
                        break;

                    case StateDatabaseChar:
                        CheckTimeout();
                        // Each repetition starts with one character of this class and may add one
                        // optional character of a second class.
                        if (runtextpos >= runtextend || !RegexRunner.CharInClass(runtext[runtextpos++], "\0\n\00:?@A[_`a{"))
                        {
                            state = StateBacktrack;
                            break;
                        }
                        CheckTimeout();
                        // limit is the smaller of the remaining length and 1, so the optional
                        // character is taken greedily only when text remains.
                        limit = runtextend - runtextpos;
                        if (runtextend - runtextpos >= 1)
                        {
                            limit = 1;
                        }
                        mark = limit;
                        count = limit + 1;
                        // Example: with limit 1, mark is 1 and count starts at 2. If the next
                        // character is in the class it is consumed and count ends at 0. If not,
                        // runtextpos steps back and count stays 1.
                        while (--count > 0)
                        {
                            if (!RegexRunner.CharInClass(runtext[runtextpos++], "\0\0\u0001d"))
                            {
                                runtextpos--;
                                break;
                            }
                        }
                        // When the optional character was taken, code 11 is pushed with mark -
                        // count - 1 = 0 more to give back and the position just before it.
                        // Backtracking can then retry without it.
                        if (mark > count)
                        {
                            runtrack[--runtrackpos] = mark - count - 1;
                            runtrack[--runtrackpos] = runtextpos - 1;
                            runtrack[--runtrackpos] = 11;
                        }
                        state = StateDatabaseRepeat;
                        break;

                    case StateDatabaseRepeat:
                        CheckTimeout();
                        count = runstack[runstackpos++];
                        mark = runstack[runstackpos++];
                        runtrack[--runtrackpos] = mark;
                        // Same 1-to-30 counting as the server loop. The first part is matched on
                        // entry, and count < 29 permits 29 more.
                        if ((mark != runtextpos || count < 0) && count < 29)
                        {
                            runstack[--runstackpos] = runtextpos;
                            runstack[--runstackpos] = count + 1;
                            runtrack[--runtrackpos] = 12;
                            // Storage check as above. Code 13 resumes at StateDatabaseChar after
                            // EnsureStorage.
                            if (runtrackpos > 96 && runstackpos > 72)
                            {
                                state = StateDatabaseChar;
                                break;
                            }
                            runtrack[--runtrackpos] = 13;
                            state = StateBacktrack;
                            break;
                        }
                        runtrack[--runtrackpos] = count;
                        runtrack[--runtrackpos] = 7;
                        state = StateDatabaseSemicolon;
                        break;

                    case StateDatabaseSemicolon:
                        CheckTimeout();
                        // Ends the database entry. On failure, codes 11 and 12 give back
                        // characters and iterations.
                        if (runtextpos >= runtextend || runtext[runtextpos++] != ';')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        CheckTimeout();
                        // Code 14 falls back to TrustedConnection at the position after the
                        // database ';'.
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 14;
                        state = StateIntegratedSecurityKeyword;
                        break;

                    case StateIntegratedSecurityKeyword:
                        CheckTimeout();
                        // First of the two security keywords; the other is reached through code
                        // 14.
                        if (runtextend - runtextpos < 18 || runtext[runtextpos] != 'I' || runtext[runtextpos + 1] != 'n' || runtext[runtextpos + 2] != 't' || runtext[runtextpos + 3] != 'e' || runtext[runtextpos + 4] != 'g' || runtext[runtextpos + 5] != 'r' || runtext[runtextpos + 6] != 'a' || runtext[runtextpos + 7] != 't' || runtext[runtextpos + 8] != 'e' || runtext[runtextpos + 9] != 'd' || runtext[runtextpos + 10] != 'S' || runtext[runtextpos + 11] != 'e' || runtext[runtextpos + 12] != 'c' || runtext[runtextpos + 13] != 'u' || runtext[runtextpos + 14] != 'r' || runtext[runtextpos + 15] != 'i' || runtext[runtextpos + 16] != 't' || runtext[runtextpos + 17] != 'y')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        runtextpos += 18;
                        state = StateSecurityEquals;
                        break;

                    case StateTrustedConnectionKeyword:
                        CheckTimeout();
                        if (runtextend - runtextpos < 17 || runtext[runtextpos] != 'T' || runtext[runtextpos + 1] != 'r' || runtext[runtextpos + 2] != 'u' || runtext[runtextpos + 3] != 's' || runtext[runtextpos + 4] != 't' || runtext[runtextpos + 5] != 'e' || runtext[runtextpos + 6] != 'd' || runtext[runtextpos + 7] != 'C' || runtext[runtextpos + 8] != 'o' || runtext[runtextpos + 9] != 'n' || runtext[runtextpos + 10] != 'n' || runtext[runtextpos + 11] != 'e' || runtext[runtextpos + 12] != 'c' || runtext[runtextpos + 13] != 't' || runtext[runtextpos + 14] != 'i' || runtext[runtextpos + 15] != 'o' || runtext[runtextpos + 16] != 'n')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        runtextpos += 17;
                        state = StateSecurityEquals;
                        break;

                    case StateSecurityEquals:
                        CheckTimeout();
                        // Both security keywords share this '='.
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '=')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        CheckTimeout();
                        // Code 15, with the position after '=', switches to trying "true;" if
                        // "SSPI;" fails.
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 15;
                        state = StateSSPI;
                        break;

                    case StateSSPI:
                        CheckTimeout();
                        // The value and its terminating ';' are checked as one literal. SSPI ends
                        // the match with no credentials.
                        if (runtextend - runtextpos < 5 || runtext[runtextpos] != 'S' || runtext[runtextpos + 1] != 'S' || runtext[runtextpos + 2] != 'P' || runtext[runtextpos + 3] != 'I' || runtext[runtextpos + 4] != ';')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        runtextpos += 5;
                        state = StateMatched;
                        break;

                    case StateTrue:
                        CheckTimeout();
                        // Pushes code 16 before its own test, so a failed "true;" moves on to
                        // "false;" at the same position.
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 16;
                        if (runtextend - runtextpos < 5 || runtext[runtextpos] != 't' || runtext[runtextpos + 1] != 'r' || runtext[runtextpos + 2] != 'u' || runtext[runtextpos + 3] != 'e' || runtext[runtextpos + 4] != ';')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        runtextpos += 5;
                        state = StateMatched;
                        break;

                    case StateFalse:
                        CheckTimeout();
                        // "false;" is the only security value that goes on to require credentials.
                        if (runtextend - runtextpos < 6 || runtext[runtextpos] != 'f' || runtext[runtextpos + 1] != 'a' || runtext[runtextpos + 2] != 'l' || runtext[runtextpos + 3] != 's' || runtext[runtextpos + 4] != 'e' || runtext[runtextpos + 5] != ';')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        runtextpos += 6;
                        state = StateCredentials;
                        break;

                    case StateCredentials:
                        CheckTimeout();
                        // Code 17 reruns the credentials from this position with the password
                        // first. It is pushed once per entry, so at most one reorder is tried from
                        // here.
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 17;
                        userFirst = true;
                        state = StateUserIdKeyword;
                        break;

                    case StateUserIdKeyword:
                        CheckTimeout();
                        // Code 18 retries this position with the UID keyword if UserId or anything
                        // after it fails.
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 18;
                        if (runtextend - runtextpos < 6 || runtext[runtextpos] != 'U' || runtext[runtextpos + 1] != 's' || runtext[runtextpos + 2] != 'e' || runtext[runtextpos + 3] != 'r' || runtext[runtextpos + 4] != 'I' || runtext[runtextpos + 5] != 'd')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        runtextpos += 6;
                        state = StateUserValue;
                        break;

                    case StateUIDKeyword:
                        CheckTimeout();
                        if (runtextend - runtextpos < 3 || runtext[runtextpos] != 'U' || runtext[runtextpos + 1] != 'I' || runtext[runtextpos + 2] != 'D')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        runtextpos += 3;
                        state = StateUserValue;
                        break;

                    case StateUserValue:
                        CheckTimeout();
                        // UserId and UID both lead here. A '=' is required, followed by at least
                        // one value character.
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '=')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        CheckTimeout();
                        if (runtextpos >= runtextend || !RegexRunner.CharInClass(runtext[runtextpos++], "\0\u0014\0!\"#(+,-/0:<?A\\]^_`a~"))
                        {
                            state = StateBacktrack;
                            break;
                        }
                        CheckTimeout();
                        // limit is the smaller of the remaining length and 29, so the value takes
                        // 1 to 30 characters in total.
                        limit = runtextend - runtextpos;
                        if (runtextend - runtextpos >= 29)
                        {
                            limit = 29;
                        }
                        mark = limit;
                        count = limit + 1;
                        // Greedily consumes value characters until one is outside the class or
                        // limit is used up. The step back on a miss leaves runtextpos on that
                        // character.
                        while (--count > 0)
                        {
                            if (!RegexRunner.CharInClass(runtext[runtextpos++], "\0\u0014\0!\"#(+,-/0:<?A\\]^_`a~"))
                            {
                                runtextpos--;
                                break;
                            }
                        }
                        // Example: limit 3 with two characters taken ends with count 1. The pushed
                        // 3 - 1 - 1 = 1 means code 20 can give back the last character and later
                        // one more.
                        if (mark > count)
                        {
                            runtrack[--runtrackpos] = mark - count - 1;
                            runtrack[--runtrackpos] = runtextpos - 1;
                            runtrack[--runtrackpos] = 20;
                        }
                        state = StateUserSemicolon;
                        break;

                    case StateUserSemicolon:
                        CheckTimeout();
                        if (runtextpos >= runtextend || runtext[runtextpos++] != ';')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        // When the user came first the password comes next; when the password came
                        // first the pair is complete.
                        state = userFirst ? StatePasswordKeyword : StateMatched;
                        break;

                    case StatePasswordKeyword:
                        CheckTimeout();
                        runtrack[--runtrackpos] = runtextpos;
                        // Code 19 retries this position with the PWD keyword.
                        runtrack[--runtrackpos] = 19;
                        if (runtextend - runtextpos < 8 || runtext[runtextpos] != 'P' || runtext[runtextpos + 1] != 'a' || runtext[runtextpos + 2] != 's' || runtext[runtextpos + 3] != 's' || runtext[runtextpos + 4] != 'w' || runtext[runtextpos + 5] != 'o' || runtext[runtextpos + 6] != 'r' || runtext[runtextpos + 7] != 'd')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        runtextpos += 8;
                        state = StatePasswordValue;
                        break;

                    case StatePWDKeyword:
                        CheckTimeout();
                        if (runtextend - runtextpos < 3 || runtext[runtextpos] != 'P' || runtext[runtextpos + 1] != 'W' || runtext[runtextpos + 2] != 'D')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        runtextpos += 3;
                        state = StatePasswordValue;
                        break;

                    case StatePasswordValue:
                        CheckTimeout();
                        // Password and PWD share this value rule: '=' then 1 to 30 characters of
                        // the same class as the user value.
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '=')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        CheckTimeout();
                        if (runtextpos >= runtextend || !RegexRunner.CharInClass(runtext[runtextpos++], "\0\u0014\0!\"#(+,-/0:<?A\\]^_`a~"))
                        {
                            state = StateBacktrack;
                            break;
                        }
                        CheckTimeout();
                        limit = runtextend - runtextpos;
                        if (runtextend - runtextpos >= 29)
                        {
                            limit = 29;
                        }
                        mark = limit;
                        count = limit + 1;
                        while (--count > 0)
                        {
                            if (!RegexRunner.CharInClass(runtext[runtextpos++], "\0\u0014\0!\"#(+,-/0:<?A\\]^_`a~"))
                            {
                                runtextpos--;
                                break;
                            }
                        }
                        // Code 21 records how many password characters can be given back, as code
                        // 20 does for the user value.
                        if (mark > count)
                        {
                            runtrack[--runtrackpos] = mark - count - 1;
                            runtrack[--runtrackpos] = runtextpos - 1;
                            runtrack[--runtrackpos] = 21;
                        }
                        state = StatePasswordSemicolon;
                        break;

                    case StatePasswordSemicolon:
                        CheckTimeout();
                        if (runtextpos >= runtextend || runtext[runtextpos++] != ';')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        // With the user first, the password ends the match. With the password
                        // first, the user entry follows and is routed to StateMatched by
                        // StateUserSemicolon.
                        state = userFirst ? StateMatched : StateUserIdKeyword;
                        break;

                    case StateMatched:
                        CheckTimeout();
                        // Pops the start position saved before the state loop and records group 0
                        // from it to the current position. Code 22 keeps what is needed to undo
                        // that capture.
                        count = runstack[runstackpos++];
                        Capture(0, count, runtextpos);
                        runtrack[--runtrackpos] = count;
                        runtrack[--runtrackpos] = 22;
                        state = StateDone;
                        break;

                    case StateDone:
                        CheckTimeout();
                        // Only runtextpos is written back; the engine takes the match from the
                        // capture recorded above.
                        this.runtextpos = runtextpos;
                        return;

                    default:
                        // Stores the stack positions before EnsureStorage and reloads the arrays
                        // afterwards, because EnsureStorage may replace them with larger ones.
                        this.runtrackpos = runtrackpos;
                        this.runstackpos = runstackpos;
                        EnsureStorage();
                        runtrackpos = this.runtrackpos;
                        runstackpos = this.runstackpos;
                        runtrack = this.runtrack;
                        runstack = this.runstack;
                        // Pops the next undo code. Codes that leave state unchanged only tidy the
                        // stacks, so the outer loop comes straight back here and pops again.
                        switch (runtrack[runtrackpos++])
                        {
                            // All alternatives are used up. This drops the start position from
                            // runstack so that code 0 can end the attempt.
                            case 1:
                                CheckTimeout();
                                runstackpos++;
                                break;

                            // Credentials-only alternative: restores the start position and sets
                            // userFirst again through StateCredentials.
                            case 2:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = StateCredentials;
                                break;

                            case 3:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = StateDataSourceKeyword;
                                break;

                            // Discards the (mark, count) pair that an Equals state pushed to open
                            // a loop.
                            case 4:
                                CheckTimeout();
                                runstackpos += 2;
                                break;

                            case 5:
                                CheckTimeout();
                                // Gives back the last optional escape. If one was taken,
                                // runtextpos returns to before it and the outer loop continues;
                                // otherwise the saved pair is put back and backtracking goes on.
                                count = runstack[runstackpos++] - 1;
                                if (count >= 0)
                                {
                                    runtextpos = runstack[runstackpos++];
                                    runtrack[--runtrackpos] = count;
                                    runtrack[--runtrackpos] = 7;
                                    state = StateServerOuterLoop;
                                    break;
                                }
                                runstack[runstackpos] = runtrack[runtrackpos++];
                                runstack[--runstackpos] = count;
                                break;

                            case 6:
                                // Storage grown by EnsureStorage above; resume the escape attempt
                                // that was postponed.
                                state = StateEscapedChar;
                                break;

                            case 7:
                                CheckTimeout();
                                // Restores the (mark, count) pair a loop exit had popped, so older
                                // codes find runstack as they left it.
                                count = runtrack[runtrackpos++];
                                runstack[--runstackpos] = runtrack[runtrackpos++];
                                runstack[--runstackpos] = count;
                                break;

                            case 8:
                                CheckTimeout();
                                // Drops the last server-character iteration. runtextpos returns to
                                // where it began, and the ';' is tried there with one fewer
                                // character.
                                count = runstack[runstackpos++] - 1;
                                if (count >= 0)
                                {
                                    runtextpos = runstack[runstackpos++];
                                    runtrack[--runtrackpos] = count;
                                    runtrack[--runtrackpos] = 7;
                                    state = StateServerSemicolon;
                                    break;
                                }
                                runstack[runstackpos] = runtrack[runtrackpos++];
                                runstack[--runstackpos] = count;
                                break;

                            case 9:
                                state = StateServerChar;
                                break;

                            case 10:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = StateInitialCatalogKeyword;
                                break;

                            // Gives back one optional character in a database part. The entry is
                            // re-pushed while more remain, and the repetition test runs again.
                            case 11:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                count = runtrack[runtrackpos++];
                                if (count > 0)
                                {
                                    runtrack[--runtrackpos] = count - 1;
                                    runtrack[--runtrackpos] = runtextpos - 1;
                                    runtrack[--runtrackpos] = 11;
                                }
                                state = StateDatabaseRepeat;
                                break;

                            case 12:
                                CheckTimeout();
                                // Drops the last database-part iteration and tries the ';' from
                                // where that iteration began.
                                count = runstack[runstackpos++] - 1;
                                if (count >= 0)
                                {
                                    runtextpos = runstack[runstackpos++];
                                    runtrack[--runtrackpos] = count;
                                    runtrack[--runtrackpos] = 7;
                                    state = StateDatabaseSemicolon;
                                    break;
                                }
                                runstack[runstackpos] = runtrack[runtrackpos++];
                                runstack[--runstackpos] = count;
                                break;

                            case 13:
                                state = StateDatabaseChar;
                                break;

                            case 14:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = StateTrustedConnectionKeyword;
                                break;

                            case 15:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = StateTrue;
                                break;

                            case 16:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = StateFalse;
                                break;

                            // Password-first order: clearing userFirst makes
                            // StatePasswordSemicolon go on to the user entry and
                            // StateUserSemicolon finish the match.
                            case 17:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                userFirst = false;
                                state = StatePasswordKeyword;
                                break;

                            case 18:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = StateUIDKeyword;
                                break;

                            case 19:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = StatePWDKeyword;
                                break;

                            // Gives back one user-value character and retries the ';' one position
                            // earlier. The entry is re-pushed while characters remain.
                            case 20:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                count = runtrack[runtrackpos++];
                                if (count > 0)
                                {
                                    runtrack[--runtrackpos] = count - 1;
                                    runtrack[--runtrackpos] = runtextpos - 1;
                                    runtrack[--runtrackpos] = 20;
                                }
                                state = StateUserSemicolon;
                                break;

                            case 21:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                count = runtrack[runtrackpos++];
                                if (count > 0)
                                {
                                    runtrack[--runtrackpos] = count - 1;
                                    runtrack[--runtrackpos] = runtextpos - 1;
                                    runtrack[--runtrackpos] = 21;
                                }
                                state = StatePasswordSemicolon;
                                break;

                            case 22:
                                // Undoes the group 0 capture and restores the start position to
                                // runstack.
                                CheckTimeout();
                                runstack[--runstackpos] = runtrack[runtrackpos++];
                                Uncapture();
                                break;

                            default:
                                // Code 0, and any code with no case of its own. It restores the
                                // saved position and leaves Go with no capture recorded, so no
                                // match is found at this start.
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = StateDone;
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Skips ahead to the first character in the given class and leaves runtextpos on it. If
        /// none is found, runtextpos ends at runtextend and false is returned. If no text remains
        /// it returns false without moving.
        /// </summary>
        protected override bool FindFirstChar()
        {
            int runtextpos = this.runtextpos;
            string runtext = this.runtext;
            int num = this.runtextend - runtextpos;
            if (num > 0)
            {
                while (!RegexRunner.CharInClass(runtext[runtextpos++], "\0\b\0DEPQSTUV"))
                {
                    if (--num > 0)
                    {
                        continue;
                    }
                    this.runtextpos = runtextpos;
                    return false;
                }
                // Undoes the post-increment so that Go starts on the character that passed the
                // test.
                runtextpos--;
                this.runtextpos = runtextpos;
                return true;
            }
            return false;
        }

        protected override void InitTrackCount()
        {
            // The base runner sizes runtrack and runstack from this count. The thresholds 96 and
            // 72 in Go are four and three times it.
            this.runtrackcount = 24;
        }
    }

    internal class SQL_CONNECTION_STRING_PATTERNFactory59 : RegexRunnerFactory
    {

        /// <summary>
        /// Returns a new runner on each call, so each one carries its own position and stack state.
        /// </summary>
        protected override RegexRunner CreateInstance()
        {
            return new SQL_CONNECTION_STRING_PATTERNRunner59();
        }
    }

    /// <summary>
    /// Exposes the full connection-string matcher as a Regex. Matching goes through the factory's
    /// runner, not through parsing the pattern text.
    /// </summary>
    public class SQL_CONNECTION_STRING_PATTERN : Regex
    {
        public SQL_CONNECTION_STRING_PATTERN()
        {
            // The pattern text is taken from SensitiveInfoFilter.SQL_CONNECTION_STRING_PATTERN;
            // what is matched is set by the runner.
            this.pattern = SensitiveInfoFilter.SQL_CONNECTION_STRING_PATTERN;
            // With ExplicitCapture, unnamed groups capture nothing, so capsize 1 covers group 0
            // alone.
            this.roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
            // With InfiniteMatchTimeout, CheckTimeout in the runner never fires.
            this.internalMatchTimeout = InfiniteMatchTimeout;
            this.factory = new SQL_CONNECTION_STRING_PATTERNFactory59();
            this.capsize = 1;
            InitializeReferences();
        }

        public SQL_CONNECTION_STRING_PATTERN(TimeSpan matchTimeout)
            : this()
        {
            // Runs the parameterless constructor first, then validates the timeout and replaces
            // the infinite default. ValidateMatchTimeout throws ArgumentOutOfRangeException for
            // values it rejects.
            Regex.ValidateMatchTimeout(matchTimeout);
            this.internalMatchTimeout = matchTimeout;
        }
    }

    /// <summary>
    /// Matches only the Server or DataSource entry up to its ';', using the same states and loops
    /// as the server part of the full matcher.
    /// </summary>
    internal class SQL_CONNECTION_STRING_SERVER_PATTERNRunner60 : RegexRunner
    {
        private const int StateServerKeyword = 0;
        private const int StateDataSourceKeyword = 1;
        /// <summary>
        /// Same layout as the full matcher, with fewer states. Codes up to 9 are used, and
        /// StateBacktrack falls to the default branch.
        /// </summary>
        private const int StateEquals = 2;
        private const int StateNameChar = 3;
        private const int StateEscapedChar = 4;
        private const int StateInnerLoop = 5;
        private const int StateOuterLoop = 6;
        private const int StateSemicolon = 7;
        private const int StateDone = 8;
        private const int StateBacktrack = 9;

        protected override void Go()
        {
            string runtext = this.runtext;
            int runtextend = this.runtextend;
            int runtextpos = this.runtextpos;
            int[] runtrack = this.runtrack;
            int runtrackpos = this.runtrackpos;
            int[] runstack = this.runstack;
            int runstackpos = this.runstackpos;
            int count;
            int mark;

            CheckTimeout();
            // Code 0 gives up, code 1 discards the start from runstack, and code 2 retries the
            // start with DataSource. They are popped in the order 2, 1, 0.
            runtrack[--runtrackpos] = runtextpos;
            runtrack[--runtrackpos] = 0;
            CheckTimeout();
            runstack[--runstackpos] = runtextpos;
            runtrack[--runtrackpos] = 1;
            CheckTimeout();
            runtrack[--runtrackpos] = runtextpos;
            runtrack[--runtrackpos] = 2;
            CheckTimeout();

            int state = StateServerKeyword;
            while (true)
            {
                switch (state)
                {
                    case StateServerKeyword:
                        if (runtextend - runtextpos < 6 || runtext[runtextpos] != 'S' || runtext[runtextpos + 1] != 'e' || runtext[runtextpos + 2] != 'r' || runtext[runtextpos + 3] != 'v' || runtext[runtextpos + 4] != 'e' || runtext[runtextpos + 5] != 'r')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        runtextpos += 6;
                        CheckTimeout();
                        state = StateEquals;
                        break;

                    case StateDataSourceKeyword:
                        CheckTimeout();
                        if (runtextend - runtextpos < 10 || runtext[runtextpos] != 'D' || runtext[runtextpos + 1] != 'a' || runtext[runtextpos + 2] != 't' || runtext[runtextpos + 3] != 'a' || runtext[runtextpos + 4] != 'S' || runtext[runtextpos + 5] != 'o' || runtext[runtextpos + 6] != 'u' || runtext[runtextpos + 7] != 'r' || runtext[runtextpos + 8] != 'c' || runtext[runtextpos + 9] != 'e')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        runtextpos += 10;
                        state = StateEquals;
                        break;

                    case StateEquals:
                        CheckTimeout();
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '=')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        CheckTimeout();
                        // Opens the 1-to-30 outer loop with the position after '=' and count 0.
                        // Code 3 discards the pair on backtrack.
                        runstack[--runstackpos] = runtextpos;
                        runstack[--runstackpos] = 0;
                        runtrack[--runtrackpos] = 3;
                        state = StateNameChar;
                        break;

                    case StateNameChar:
                        CheckTimeout();
                        if (runtextpos >= runtextend || !RegexRunner.CharInClass(runtext[runtextpos++], "\0\f\0,/0:?@A[_`a{"))
                        {
                            state = StateBacktrack;
                            break;
                        }
                        CheckTimeout();
                        // Mark -1 forces one attempt at the optional escaped character after each
                        // name character.
                        runstack[--runstackpos] = -1;
                        runstack[--runstackpos] = 0;
                        runtrack[--runtrackpos] = 3;
                        CheckTimeout();
                        state = StateInnerLoop;
                        break;

                    case StateEscapedChar:
                        CheckTimeout();
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '\\')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        CheckTimeout();
                        if (runtextpos >= runtextend || !RegexRunner.CharInClass(runtext[runtextpos++], "\0\f\0,/0:?@A[_`a{"))
                        {
                            state = StateBacktrack;
                            break;
                        }
                        state = StateInnerLoop;
                        break;

                    case StateInnerLoop:
                        CheckTimeout();
                        count = runstack[runstackpos++];
                        mark = runstack[runstackpos++];
                        runtrack[--runtrackpos] = mark;
                        // count < 1 allows at most one escape per character, as in the full
                        // matcher.
                        if ((mark != runtextpos || count < 0) && count < 1)
                        {
                            runstack[--runstackpos] = runtextpos;
                            runstack[--runstackpos] = count + 1;
                            runtrack[--runtrackpos] = 4;
                            // 40 and 30 are four and three times the runtrackcount of 10. Below
                            // them, code 5 sends control through EnsureStorage and back to
                            // StateEscapedChar.
                            if (runtrackpos > 40 && runstackpos > 30)
                            {
                                state = StateEscapedChar;
                                break;
                            }
                            runtrack[--runtrackpos] = 5;
                            state = StateBacktrack;
                            break;
                        }
                        runtrack[--runtrackpos] = count;
                        runtrack[--runtrackpos] = 6;
                        state = StateOuterLoop;
                        break;

                    case StateOuterLoop:
                        CheckTimeout();
                        count = runstack[runstackpos++];
                        mark = runstack[runstackpos++];
                        runtrack[--runtrackpos] = mark;
                        // count < 29 after the first character gives 1 to 30 characters, the
                        // {1,30} of the pattern.
                        if ((mark != runtextpos || count < 0) && count < 29)
                        {
                            runstack[--runstackpos] = runtextpos;
                            runstack[--runstackpos] = count + 1;
                            runtrack[--runtrackpos] = 7;
                            // Code 8 resumes at StateNameChar once EnsureStorage has grown the
                            // arrays.
                            if (runtrackpos > 40 && runstackpos > 30)
                            {
                                state = StateNameChar;
                                break;
                            }
                            runtrack[--runtrackpos] = 8;
                            state = StateBacktrack;
                            break;
                        }
                        runtrack[--runtrackpos] = count;
                        runtrack[--runtrackpos] = 6;
                        state = StateSemicolon;
                        break;

                    case StateSemicolon:
                        CheckTimeout();
                        if (runtextpos >= runtextend || runtext[runtextpos++] != ';')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        CheckTimeout();
                        // The ';' ends the match here, so group 0 is recorded at once from the
                        // start position popped off runstack. Code 9 can undo it.
                        count = runstack[runstackpos++];
                        Capture(0, count, runtextpos);
                        runtrack[--runtrackpos] = count;
                        runtrack[--runtrackpos] = 9;
                        state = StateDone;
                        break;

                    case StateDone:
                        CheckTimeout();
                        this.runtextpos = runtextpos;
                        return;

                    default:
                        this.runtrackpos = runtrackpos;
                        this.runstackpos = runstackpos;
                        EnsureStorage();
                        runtrackpos = this.runtrackpos;
                        runstackpos = this.runstackpos;
                        runtrack = this.runtrack;
                        runstack = this.runstack;
                        switch (runtrack[runtrackpos++])
                        {
                            case 1:
                                CheckTimeout();
                                runstackpos++;
                                break;

                            case 2:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = StateDataSourceKeyword;
                                break;

                            case 3:
                                CheckTimeout();
                                runstackpos += 2;
                                break;

                            case 4:
                                CheckTimeout();
                                // Gives back the optional escape and continues with the outer loop
                                // from the position before it.
                                count = runstack[runstackpos++] - 1;
                                if (count >= 0)
                                {
                                    runtextpos = runstack[runstackpos++];
                                    runtrack[--runtrackpos] = count;
                                    runtrack[--runtrackpos] = 6;
                                    state = StateOuterLoop;
                                    break;
                                }
                                runstack[runstackpos] = runtrack[runtrackpos++];
                                runstack[--runstackpos] = count;
                                break;

                            case 5:
                                state = StateEscapedChar;
                                break;

                            case 6:
                                CheckTimeout();
                                // Restores the loop pair popped on loop exit.
                                count = runtrack[runtrackpos++];
                                runstack[--runstackpos] = runtrack[runtrackpos++];
                                runstack[--runstackpos] = count;
                                break;

                            case 7:
                                CheckTimeout();
                                // Drops one name-character iteration and retries the ';' from
                                // where it began.
                                count = runstack[runstackpos++] - 1;
                                if (count >= 0)
                                {
                                    runtextpos = runstack[runstackpos++];
                                    runtrack[--runtrackpos] = count;
                                    runtrack[--runtrackpos] = 6;
                                    state = StateSemicolon;
                                    break;
                                }
                                runstack[runstackpos] = runtrack[runtrackpos++];
                                runstack[--runstackpos] = count;
                                break;

                            case 8:
                                state = StateNameChar;
                                break;

                            case 9:
                                CheckTimeout();
                                // Undoes the capture and puts the start position back on runstack.
                                runstack[--runstackpos] = runtrack[runtrackpos++];
                                Uncapture();
                                break;

                            default:
                                // Code 0: restores the position and returns without a capture, so
                                // there is no match here.
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = StateDone;
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Advances to the first character in this runner's class, with the same return rules as
        /// the full matcher's scan.
        /// </summary>
        protected override bool FindFirstChar()
        {
            int runtextpos = this.runtextpos;
            string runtext = this.runtext;
            int num = this.runtextend - runtextpos;
            if (num > 0)
            {
                while (!RegexRunner.CharInClass(runtext[runtextpos++], "\0\u0004\0DEST"))
                {
                    if (--num > 0)
                    {
                        continue;
                    }
                    this.runtextpos = runtextpos;
                    return false;
                }
                runtextpos--;
                this.runtextpos = runtextpos;
                return true;
            }
            return false;
        }

        protected override void InitTrackCount()
        {
            // Sizes the stacks; Go's thresholds of 40 and 30 are derived from this 10.
            this.runtrackcount = 10;
        }
    }

    internal class SQL_CONNECTION_STRING_SERVER_PATTERNFactory60 : RegexRunnerFactory
    {

        /// <summary>
        /// Returns a new server runner on each call.
        /// </summary>
        protected override RegexRunner CreateInstance()
        {
            return new SQL_CONNECTION_STRING_SERVER_PATTERNRunner60();
        }
    }

    /// <summary>
    /// Regex wrapper for the server entry. capsize 1 holds only group 0, since ExplicitCapture
    /// leaves the pattern's groups uncaptured.
    /// </summary>
    public class SQL_CONNECTION_STRING_SERVER_PATTERN : Regex
    {
        public SQL_CONNECTION_STRING_SERVER_PATTERN()
        {
            // The 1-to-30 repeat and the optional backslash pair in this pattern are the outer and
            // inner loops of the runner.
            this.pattern = "(?:Server|DataSource)=(?:[a-zA-Z0-9_.,?\\-](?:\\\\[a-zA-Z0-9_.,?\\-])?){1,30};";
            this.roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
            this.internalMatchTimeout = InfiniteMatchTimeout;
            this.factory = new SQL_CONNECTION_STRING_SERVER_PATTERNFactory60();
            this.capsize = 1;
            InitializeReferences();
        }

        public SQL_CONNECTION_STRING_SERVER_PATTERN(TimeSpan matchTimeout)
            : this()
        {
            // Overrides the infinite timeout set by this() after checking that the value is
            // accepted.
            Regex.ValidateMatchTimeout(matchTimeout);
            this.internalMatchTimeout = matchTimeout;
        }
    }

    /// <summary>
    /// Matches only the Database or InitialCatalog entry up to its ';'. It uses the same counted
    /// repetition and one-character give-back as the database part of the full matcher.
    /// </summary>
    internal class SQL_CONNECTION_STRING_DATABASE_PATTERNRunner61 : RegexRunner
    {
        private const int StateDatabaseKeyword = 0;
        private const int StateInitialCatalogKeyword = 1;
        private const int StateEquals = 2;
        private const int StateNameChar = 3;
        private const int StateRepeat = 4;
        private const int StateSemicolon = 5;
        private const int StateDone = 6;
        private const int StateBacktrack = 7;

        protected override void Go()
        {
            string runtext = this.runtext;
            int runtextend = this.runtextend;
            int runtextpos = this.runtextpos;
            int[] runtrack = this.runtrack;
            int runtrackpos = this.runtrackpos;
            int[] runstack = this.runstack;
            int runstackpos = this.runstackpos;
            int count;
            int mark;

            CheckTimeout();
            // Code 0 gives up, code 1 drops the start position, and code 2 retries the start with
            // InitialCatalog.
            runtrack[--runtrackpos] = runtextpos;
            runtrack[--runtrackpos] = 0;
            CheckTimeout();
            runstack[--runstackpos] = runtextpos;
            runtrack[--runtrackpos] = 1;
            CheckTimeout();
            runtrack[--runtrackpos] = runtextpos;
            runtrack[--runtrackpos] = 2;
            CheckTimeout();

            int state = StateDatabaseKeyword;
            while (true)
            {
                switch (state)
                {
                    case StateDatabaseKeyword:
                        if (runtextend - runtextpos < 8 || runtext[runtextpos] != 'D' || runtext[runtextpos + 1] != 'a' || runtext[runtextpos + 2] != 't' || runtext[runtextpos + 3] != 'a' || runtext[runtextpos + 4] != 'b' || runtext[runtextpos + 5] != 'a' || runtext[runtextpos + 6] != 's' || runtext[runtextpos + 7] != 'e')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        runtextpos += 8;
                        CheckTimeout();
                        state = StateEquals;
                        break;

                    case StateInitialCatalogKeyword:
                        CheckTimeout();
                        // Checks InitialCatalog without a space. The space in the pattern text is
                        // ignored because the options include IgnorePatternWhitespace.
                        if (runtextend - runtextpos < 14 || runtext[runtextpos] != 'I' || runtext[runtextpos + 1] != 'n' || runtext[runtextpos + 2] != 'i' || runtext[runtextpos + 3] != 't' || runtext[runtextpos + 4] != 'i' || runtext[runtextpos + 5] != 'a' || runtext[runtextpos + 6] != 'l' || runtext[runtextpos + 7] != 'C' || runtext[runtextpos + 8] != 'a' || runtext[runtextpos + 9] != 't' || runtext[runtextpos + 10] != 'a' || runtext[runtextpos + 11] != 'l' || runtext[runtextpos + 12] != 'o' || runtext[runtextpos + 13] != 'g')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        runtextpos += 14;
                        state = StateEquals;
                        break;

                    case StateEquals:
                        CheckTimeout();
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '=')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        CheckTimeout();
                        // Opens the repetition with the position after '=' and count 0. Code 3
                        // discards the pair.
                        runstack[--runstackpos] = runtextpos;
                        runstack[--runstackpos] = 0;
                        runtrack[--runtrackpos] = 3;
                        state = StateNameChar;
                        break;

                    case StateNameChar:
                        CheckTimeout();
                        if (runtextpos >= runtextend || !RegexRunner.CharInClass(runtext[runtextpos++], "\0\n\00:?@A[_`a{"))
                        {
                            state = StateBacktrack;
                            break;
                        }
                        CheckTimeout();
                        // limit is the smaller of the remaining length and 1. The optional second
                        // character is taken greedily and recorded under code 4 so it can be given
                        // back.
                        int limit = runtextend - runtextpos;
                        if (runtextend - runtextpos >= 1)
                        {
                            limit = 1;
                        }
                        mark = limit;
                        count = limit + 1;
                        while (--count > 0)
                        {
                            if (!RegexRunner.CharInClass(runtext[runtextpos++], "\0\0\u0001d"))
                            {
                                runtextpos--;
                                break;
                            }
                        }
                        // Example: when the optional character is taken, mark 1 and count 0 push 0
                        // more give-backs and the position before that character.
                        if (mark > count)
                        {
                            runtrack[--runtrackpos] = mark - count - 1;
                            runtrack[--runtrackpos] = runtextpos - 1;
                            runtrack[--runtrackpos] = 4;
                        }
                        state = StateRepeat;
                        break;

                    case StateRepeat:
                        CheckTimeout();
                        count = runstack[runstackpos++];
                        mark = runstack[runstackpos++];
                        runtrack[--runtrackpos] = mark;
                        // count < 29 plus the part matched on entry gives 1 to 30 parts, as {1,30}
                        // in the pattern.
                        if ((mark != runtextpos || count < 0) && count < 29)
                        {
                            runstack[--runstackpos] = runtextpos;
                            runstack[--runstackpos] = count + 1;
                            runtrack[--runtrackpos] = 5;
                            // 32 and 24 are four and three times the runtrackcount of 8. Code 6
                            // resumes at StateNameChar after EnsureStorage.
                            if (runtrackpos > 32 && runstackpos > 24)
                            {
                                state = StateNameChar;
                                break;
                            }
                            runtrack[--runtrackpos] = 6;
                            state = StateBacktrack;
                            break;
                        }
                        runtrack[--runtrackpos] = count;
                        runtrack[--runtrackpos] = 7;
                        state = StateSemicolon;
                        break;

                    case StateSemicolon:
                        CheckTimeout();
                        if (runtextpos >= runtextend || runtext[runtextpos++] != ';')
                        {
                            state = StateBacktrack;
                            break;
                        }
                        CheckTimeout();
                        // Records group 0 from the saved start to just past the ';'. Code 8 undoes
                        // it.
                        count = runstack[runstackpos++];
                        Capture(0, count, runtextpos);
                        runtrack[--runtrackpos] = count;
                        runtrack[--runtrackpos] = 8;
                        state = StateDone;
                        break;

                    case StateDone:
                        CheckTimeout();
                        this.runtextpos = runtextpos;
                        return;

                    default:
                        this.runtrackpos = runtrackpos;
                        this.runstackpos = runstackpos;
                        EnsureStorage();
                        runtrackpos = this.runtrackpos;
                        runstackpos = this.runstackpos;
                        runtrack = this.runtrack;
                        runstack = this.runstack;
                        switch (runtrack[runtrackpos++])
                        {
                            case 1:
                                CheckTimeout();
                                runstackpos++;
                                break;

                            case 2:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = StateInitialCatalogKeyword;
                                break;

                            case 3:
                                CheckTimeout();
                                runstackpos += 2;
                                break;

                            case 4:
                                CheckTimeout();
                                // Gives back the optional character and reruns the repetition test
                                // at the earlier position.
                                runtextpos = runtrack[runtrackpos++];
                                count = runtrack[runtrackpos++];
                                if (count > 0)
                                {
                                    runtrack[--runtrackpos] = count - 1;
                                    runtrack[--runtrackpos] = runtextpos - 1;
                                    runtrack[--runtrackpos] = 4;
                                }
                                state = StateRepeat;
                                break;

                            case 5:
                                CheckTimeout();
                                // Drops one repetition and tries the ';' from where it began.
                                // Otherwise it restores the pair and keeps backtracking.
                                count = runstack[runstackpos++] - 1;
                                if (count >= 0)
                                {
                                    runtextpos = runstack[runstackpos++];
                                    runtrack[--runtrackpos] = count;
                                    runtrack[--runtrackpos] = 7;
                                    state = StateSemicolon;
                                    break;
                                }
                                runstack[runstackpos] = runtrack[runtrackpos++];
                                runstack[--runstackpos] = count;
                                break;

                            case 6:
                                state = StateNameChar;
                                break;

                            case 7:
                                CheckTimeout();
                                // Restores the loop's (mark, count) pair popped on loop exit.
                                count = runtrack[runtrackpos++];
                                runstack[--runstackpos] = runtrack[runtrackpos++];
                                runstack[--runstackpos] = count;
                                break;

                            case 8:
                                CheckTimeout();
                                runstack[--runstackpos] = runtrack[runtrackpos++];
                                Uncapture();
                                break;

                            default:
                                // Code 0: restores the position and leaves without a capture.
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = StateDone;
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Skips to the first character in this runner's class, or returns false when the text runs
        /// out.
        /// </summary>
        protected override bool FindFirstChar()
        {
            int runtextpos = this.runtextpos;
            string runtext = this.runtext;
            int num = this.runtextend - runtextpos;
            if (num > 0)
            {
                while (!RegexRunner.CharInClass(runtext[runtextpos++], "\0\u0004\0DEIJ"))
                {
                    if (--num > 0)
                    {
                        continue;
                    }
                    this.runtextpos = runtextpos;
                    return false;
                }
                runtextpos--;
                this.runtextpos = runtextpos;
                return true;
            }
            return false;
        }

        protected override void InitTrackCount()
        {
            // Sizes the stacks; the thresholds 32 and 24 in Go come from this 8.
            this.runtrackcount = 8;
        }
    }

    internal class SQL_CONNECTION_STRING_DATABASE_PATTERNFactory61 : RegexRunnerFactory
    {

        /// <summary>
        /// Returns a new database runner on each call.
        /// </summary>
        protected override RegexRunner CreateInstance()
        {
            return new SQL_CONNECTION_STRING_DATABASE_PATTERNRunner61();
        }

    }

    public class SQL_CONNECTION_STRING_DATABASE_PATTERN : Regex
    {
        public SQL_CONNECTION_STRING_DATABASE_PATTERN()
        {
            // The nested groups capture nothing under ExplicitCapture, so only group 0 is
            // reported, which matches capsize 1.
            this.pattern = "((((Database)|(Initial Catalog)){1}[=]{1}([A-Za-z0-9_?]\\s?){1,30};){1})";
            this.roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
            this.internalMatchTimeout = InfiniteMatchTimeout;
            this.factory = new SQL_CONNECTION_STRING_DATABASE_PATTERNFactory61();
            this.capsize = 1;
            InitializeReferences();
        }

        public SQL_CONNECTION_STRING_DATABASE_PATTERN(TimeSpan matchTimeout)
            : this()
        {
            // Validates the given timeout and then replaces the infinite default set by this().
            Regex.ValidateMatchTimeout(matchTimeout);
            this.internalMatchTimeout = matchTimeout;
        }
    }

}
