/*
 * Defines three regular expressions as Regex subclasses: a '#' anchor token with ListStyle and
 * CounterIncrement groups, a run of dot-led file extensions, and single quote, comment or
 * semicolon markers, plain or percent-encoded. Each subclass constructor fills the protected Regex
 * fields and installs a factory whose runner does the matching. At each candidate start,
 * FindFirstChar picks the position and then Go runs a step state machine. Go pushes undo codes
 * onto runtrack and saved positions onto runstack, and Backtrack pops a code to resume at the last
 * open choice. A match is recorded by Capture(0, ...) before Done; an attempt that unwinds to its
 * first track entry returns without it.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace org.structs.root.Logging
{

    /// <summary>
    /// Runner for STX_ANCHOR; Go tries one match at the position FindFirstChar leaves in
    /// runtextpos.
    /// </summary>
    internal class STX_ANCHORRunner20: System.Text.RegularExpressions.RegexRunner
    {
        /// <summary>
        /// Drives the steps below in a loop; every failure jumps to Backtrack, which pops the
        /// newest undo code from runtrack and either restores state and keeps popping or resumes at
        /// a named step.
        /// </summary>
        protected override void Go()
        {
            // Step numbers for the switch; they are unrelated to the undo codes pushed onto
            // runtrack, which are only read inside the Backtrack case.
            const int Start = 0;
            const int LineStart = 1;
            const int Anchor = 2;
            const int AfterListStyle = 3;
            const int CounterIncrement = 4;
            const int AfterCounterIncrement = 5;
            const int Done = 6;
            const int Backtrack = 7;

            // Fields are copied into locals for speed; they must be written back before
            // EnsureStorage and at Done, because the base class reads the fields, not these
            // copies.
            string runtext = this.runtext;
            int runtextbeg = this.runtextbeg;
            int runtextend = this.runtextend;
            int runtextpos = this.runtextpos;

            int[] runtrack = this.runtrack;
            int runtrackpos = this.runtrackpos;

            int[] runstack = this.runstack;
            int runstackpos = this.runstackpos;

            int value;
            int count;
            int limit;
            int step = Start;

            while (true)
            {
                switch (step)
                {
                    case Start:
                        CheckTimeout();
                        // Bottom entry with code 0: when Backtrack reaches it, the default case
                        // restores the start position and ends Go with no capture, which is how a
                        // failed attempt is reported.
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 0;

                        CheckTimeout();
                        // Start of the whole match; it stays on runstack until the final
                        // Capture(0, ...) pops it, so the span begins at this position and not at
                        // the lookbehind character.
                        runstack[--runstackpos] = runtextpos;
                        runtrack[--runtrackpos] = 1;

                        CheckTimeout();
                        // Lookbehind frame: the runtrack depth and current capture count are saved
                        // so Anchor can discard every undo entry made inside the lookbehind and
                        // later undo captures back to this count.
                        runstack[--runstackpos] = runtrack.Length - runtrackpos;
                        runstack[--runstackpos] = Crawlpos();
                        runtrack[--runtrackpos] = 2;

                        CheckTimeout();
                        // Position to return to once the lookbehind finishes, since its test moves
                        // runtextpos leftwards.
                        runstack[--runstackpos] = runtextpos;
                        runtrack[--runtrackpos] = 1;

                        CheckTimeout();
                        // Choice point of the lookbehind alternation: if the whitespace branch
                        // fails, undo code 3 restores this position and tries the LineStart branch
                        // instead.
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 3;

                        /// (?<=\s|^)
                        CheckTimeout();
                        // Reads the character before the position by decrementing runtextpos; at
                        // runtextbeg there is none, so only the LineStart branch can succeed
                        // there.
                        if (runtextpos <= runtextbeg || !CharInClass(runtext[--runtextpos], "\0\0\u0001d"))
                        {
                            step = Backtrack;
                            break;
                        }
                        CheckTimeout();
                        step = Anchor;
                        break;

                    case LineStart:
                        CheckTimeout();
                        // This branch holds only when the position equals runtextbeg; a position
                        // after any character, even a newline, backtracks, because no multiline
                        // option is set.
                        if (runtextpos > runtextbeg)
                        {
                            step = Backtrack;
                            break;
                        }
                        step = Anchor;
                        break;

                    case Anchor:
                        CheckTimeout();
                        // Restores the pre-lookbehind position, so the lookbehind consumes
                        // nothing.
                        runtrack[--runtrackpos] = runtextpos = runstack[runstackpos++];
                        runtrack[--runtrackpos] = 4;

                        CheckTimeout();
                        value = runstack[runstackpos++];
                        // Cuts runtrack back to the saved depth, dropping the alternation choice
                        // so a later failure cannot re-enter the lookbehind; the pushed capture
                        // count with code 5 lets backtracking undo any captures made after this
                        // point.
                        runtrackpos = runtrack.Length - runstack[runstackpos++];
                        runtrack[--runtrackpos] = value;
                        runtrack[--runtrackpos] = 5;

                        /// #
                        CheckTimeout();
                        // The literal '#' the match must start with; FindFirstChar already stopped
                        // on one, so this fails only after the lookbehind has been tried.
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '#')
                        {
                            step = Backtrack;
                            break;
                        }

                        CheckTimeout();
                        // Start position of the ListStyle group, popped in AfterListStyle.
                        runstack[--runstackpos] = runtextpos;
                        runtrack[--runtrackpos] = 1;

                        /// (?'ListStyle'[a-z0-9]*)
                        CheckTimeout();
                        // Greedy loop: count begins at remaining length plus one and drops once
                        // per accepted character, so the consumed total is limit minus count; with
                        // "ab!" ahead, limit is 3, two characters are taken and count stops at 1.
                        count = (limit = runtextend - runtextpos) + 1;
                        while (--count > 0)
                        {
                            if (!CharInClass(runtext[runtextpos++], "\0\u0004\00:a{"))
                            {
                                runtextpos--;
                                break;
                            }
                        }
                        // When at least one character was taken, records how many can still be
                        // given back and where; for "ab" taken from position 10 it pushes 1 and 11
                        // with code 6, and each later backtrack returns one character.
                        if (limit > count)
                        {
                            runtrack[--runtrackpos] = limit - count - 1;
                            runtrack[--runtrackpos] = runtextpos - 1;
                            runtrack[--runtrackpos] = 6;
                        }
                        step = AfterListStyle;
                        break;

                    case AfterListStyle:
                        // Capture
                        CheckTimeout();
                        // Pops the group start and records group 1, which capnames maps to
                        // ListStyle; code 7 pushes the start back and uncaptures if this is
                        // undone.
                        value = runstack[runstackpos++];
                        Capture(1, value, runtextpos);
                        runtrack[--runtrackpos] = value;
                        runtrack[--runtrackpos] = 7;

                        /// _?
                        CheckTimeout();
                        // The optional underscore: limit is 1, or 0 at the end of text, so the
                        // loop takes at most one '_' and records a give-back only when it took
                        // one.
                        limit = Math.Min(runtextend - runtextpos, 1);
                        count = limit + 1;
                        while (--count > 0)
                        {
                            if (runtext[runtextpos++] != '_')
                            {
                                runtextpos--;
                                break;
                            }
                        }
                        if (limit > count)
                        {
                            runtrack[--runtrackpos] = limit - count - 1;
                            runtrack[--runtrackpos] = runtextpos - 1;
                            runtrack[--runtrackpos] = 8;
                        }
                        step = CounterIncrement;
                        break;

                    case CounterIncrement:
                        CheckTimeout();
                        runstack[--runstackpos] = runtextpos;
                        runtrack[--runtrackpos] = 1;

                        /// (?'CounterIncrement'[a-z0-9_]*)
                        CheckTimeout();
                        // Same greedy scheme for the CounterIncrement class, which also takes
                        // underscores, so any underscores after the optional one land in this
                        // group.
                        count = (limit = runtextend - runtextpos) + 1;
                        while (--count > 0)
                        {
                            if (!CharInClass(runtext[runtextpos++], "\0\u0006\00:_`a{"))
                            {
                                runtextpos--;
                                break;
                            }
                        }
                        if (limit > count)
                        {
                            runtrack[--runtrackpos] = limit - count - 1;
                            runtrack[--runtrackpos] = runtextpos - 1;
                            runtrack[--runtrackpos] = 9;
                        }
                        step = AfterCounterIncrement;
                        break;

                    case AfterCounterIncrement:
                        // Capture
                        CheckTimeout();
                        value = runstack[runstackpos++];
                        // Records group 2, matching the CounterIncrement entry in capnames.
                        Capture(2, value, runtextpos);
                        runtrack[--runtrackpos] = value;
                        runtrack[--runtrackpos] = 7;

                        CheckTimeout();
                        // Lookahead frame, saved the same way as the lookbehind frame, so the
                        // lookahead can be cut off atomically below.
                        runstack[--runstackpos] = runtrack.Length - runtrackpos;
                        runstack[--runstackpos] = Crawlpos();
                        runtrack[--runtrackpos] = 2;

                        CheckTimeout();
                        runstack[--runstackpos] = runtextpos;
                        runtrack[--runtrackpos] = 1;

                        /// (?=[^a-z0-9_])
                        CheckTimeout();
                        // The lookahead needs one more character outside the CounterIncrement
                        // class; at the end of text it fails, so a token that ends the text never
                        // matches, e.g. "x #ab" fails while "x #ab." matches "#ab".
                        if (runtextpos >= runtextend || !CharInClass(runtext[runtextpos++], "\u0001\u0006\00:_`a{"))
                        {
                            step = Backtrack;
                            break;
                        }

                        CheckTimeout();
                        // Returns to the position before the lookahead character, so that
                        // character is not part of the match.
                        runtrack[--runtrackpos] = runtextpos = runstack[runstackpos++];
                        runtrack[--runtrackpos] = 10;

                        CheckTimeout();
                        value = runstack[runstackpos++];
                        runtrackpos = runtrack.Length - runstack[runstackpos++];
                        runtrack[--runtrackpos] = value;
                        runtrack[--runtrackpos] = 5;

                        CheckTimeout();
                        value = runstack[runstackpos++];
                        // Pops the match start pushed in Start and records the whole match from
                        // the '#' to the end of CounterIncrement.
                        Capture(0, value, runtextpos);
                        runtrack[--runtrackpos] = value;
                        runtrack[--runtrackpos] = 7;
                        step = Done;
                        break;

                    case Done:
                        CheckTimeout();
                        // Publishes the end position; the base class reads it as the end of this
                        // match.
                        this.runtextpos = runtextpos;
                        return;

                    case Backtrack:
                        // EnsureStorage may replace runtrack and runstack with larger arrays, so
                        // the positions are stored first and all four locals reloaded afterwards.
                        this.runtrackpos = runtrackpos; this.runstackpos = runstackpos;
                        EnsureStorage();
                        runtrackpos = this.runtrackpos; runstackpos = this.runstackpos; runtrack = this.runtrack; runstack = this.runstack;
                        switch (runtrack[runtrackpos++])
                        {
                            // Code 1 drops one runstack value pushed alongside it.
                            case 1:
                                CheckTimeout();
                                runstackpos++;
                                break;
                            // Code 2 drops the two values of a lookaround frame.
                            case 2:
                                CheckTimeout();
                                runstackpos += 2;
                                break;
                            // Code 3: the whitespace branch failed, so the saved position is
                            // restored and the start-of-text branch is tried.
                            case 3:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                step = LineStart;
                                break;
                            // Code 4 puts the pre-lookbehind position back onto runstack.
                            case 4:
                                CheckTimeout();
                                runstack[--runstackpos] = runtrack[runtrackpos++];
                                break;
                            // Code 5 undoes captures until the capture count equals the one saved
                            // when the lookaround frame opened.
                            case 5:
                                CheckTimeout();
                                value = runtrack[runtrackpos++];
                                while (value != Crawlpos())
                                {
                                    Uncapture();
                                }
                                break;
                            // Code 6 gives back one ListStyle character: position and remaining
                            // count are popped, and a new record is pushed only while more remain;
                            // for 2 taken from 10 the resumes are at 11 and then 10.
                            case 6:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                count = runtrack[runtrackpos++];
                                if (count > 0)
                                {
                                    runtrack[--runtrackpos] = count - 1;
                                    runtrack[--runtrackpos] = runtextpos - 1;
                                    runtrack[--runtrackpos] = 6;
                                }
                                step = AfterListStyle;
                                break;
                            // Code 7 restores the group start that the capture popped and removes
                            // that capture.
                            case 7:
                                CheckTimeout();
                                runstack[--runstackpos] = runtrack[runtrackpos++];
                                Uncapture();
                                break;
                            case 8:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                count = runtrack[runtrackpos++];
                                if (count > 0)
                                {
                                    runtrack[--runtrackpos] = count - 1;
                                    runtrack[--runtrackpos] = runtextpos - 1;
                                    runtrack[--runtrackpos] = 8;
                                }
                                step = CounterIncrement;
                                break;
                            case 9:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                count = runtrack[runtrackpos++];
                                if (count > 0)
                                {
                                    runtrack[--runtrackpos] = count - 1;
                                    runtrack[--runtrackpos] = runtextpos - 1;
                                    runtrack[--runtrackpos] = 9;
                                }
                                step = AfterCounterIncrement;
                                break;
                            case 10:
                                CheckTimeout();
                                runstack[--runstackpos] = runtrack[runtrackpos++];
                                break;
                            // Code 0, the bottom entry: ends the attempt at its original position
                            // without a match.
                            default:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                step = Done;
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Every match begins at a '#' because the lookbehind is zero width, so this moves
        /// runtextpos to the next '#'; with none left it moves to the end and returns false, which
        /// ends the search.
        /// </summary>
        protected override bool FindFirstChar()
        {
            var runtext = base.runtext;
            int runtextend = base.runtextend;

            for (int i = base.runtextpos; i < runtextend; i++)
            {
                if (runtext[i] == '#')
                {
                    base.runtextpos = i;
                    return true;
                }
            }
            base.runtextpos = runtextend;
            return false;
        }

        public STX_ANCHORRunner20()
        {
        }

        /// <summary>
        /// Sizing hint the base class uses when allocating runtrack and runstack; EnsureStorage
        /// grows them when they run short.
        /// </summary>
        protected override void InitTrackCount()
        {
            base.runtrackcount = 20;
        }

    } // class STX_ANCHORRunner



    /// <summary>
    /// Gives Regex a new STX_ANCHORRunner20 when it needs a runner for a match.
    /// </summary>
    internal class STX_ANCHORFactory20: System.Text.RegularExpressions.RegexRunnerFactory
    {
        protected override RegexRunner CreateInstance()
        {
            return new STX_ANCHORRunner20();
        }

    } // class STX_ANCHORFactory

    /// <summary>
    /// Regex whose matches are '#' tokens preceded by whitespace or the start of text, exposing
    /// ListStyle and CounterIncrement groups.
    /// </summary>
    public class STX_ANCHOR : Regex
    {
        public STX_ANCHOR()
        {
            // Under the x option, text from an unescaped '#' to the end of the line is a pattern
            // comment, so "#Line-Start or leading Space" is ignored and the literal hash must be
            // written \#.
            pattern = "(?nx)(?<=\\s|^)\t#Line-Start or leading Space\r\n\\#(?'ListStyle'[a-z0-9]*)_?(?'CounterIncrement'[a-z0-9_]*)(?=[^a-z0-9_])";
            roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
            internalMatchTimeout = Regex.InfiniteMatchTimeout;
            factory = new STX_ANCHORFactory20();
            // Group names and numbers here must agree with the Capture(1, ...) and Capture(2, ...)
            // calls in Go; capsize 3 counts group 0 and the two named groups.
            capnames = new Hashtable();
            capnames.Add("0", 0);
            capnames.Add("ListStyle", 1);
            capnames.Add("CounterIncrement", 2);
            capslist = new string[3];
            capslist[0] = "0";
            capslist[1] = "ListStyle";
            capslist[2] = "CounterIncrement";
            capsize = 3;
            InitializeReferences();
        }

        /// <summary>
        /// Runs the default constructor first, then replaces its infinite timeout after
        /// ValidateMatchTimeout rejects an out-of-range value; the CheckTimeout calls in Go enforce
        /// it.
        /// </summary>
        public STX_ANCHOR(TimeSpan matchTimeout) : this()
        {
            Regex.ValidateMatchTimeout(matchTimeout);
            internalMatchTimeout = matchTimeout;
        }
    }

    /// <summary>
    /// Runner for FILE_EXTENSION: one or more "." plus class-character segments between word
    /// boundaries.
    /// </summary>
    internal class FILE_EXTENSIONRunner21: System.Text.RegularExpressions.RegexRunner
    {
        protected override void Go()
        {
            const int Start = 0;
            const int Dot = 1;
            const int AfterChars = 2;
            const int EndBoundary = 3;
            const int Done = 4;
            const int Backtrack = 5;

            string runtext = this.runtext;
            int runtextbeg = this.runtextbeg;
            int runtextend = this.runtextend;
            int runtextpos = this.runtextpos;

            int[] runtrack = this.runtrack;
            int runtrackpos = this.runtrackpos;

            int[] runstack = this.runstack;
            int runstackpos = this.runstackpos;

            int value;
            int count;
            int limit;
            int step = Start;

            while (true)
            {
                switch (step)
                {
                    case Start:
                        CheckTimeout();
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 0;

                        CheckTimeout();
                        // Start of the whole match, popped in EndBoundary for Capture(0, ...).
                        runstack[--runstackpos] = runtextpos;
                        runtrack[--runtrackpos] = 1;

                        /// \b
                        CheckTimeout();
                        // Because the next character must be '.', a non-word character, this
                        // boundary holds only when a word character precedes it, e.g. "file.txt"
                        // can match ".txt" but " .txt" cannot.
                        if (!IsBoundary(runtextpos, runtextbeg, runtextend))
                        {
                            step = Backtrack;
                            break;
                        }

                        // Capture
                        CheckTimeout();
                        // Start of the current extension segment, compared in AfterChars to see
                        // whether the segment consumed text.
                        runstack[--runstackpos] = runtextpos;
                        runtrack[--runtrackpos] = 1;
                        step = Dot;
                        break;

                    case Dot:
                        /// \.
                        CheckTimeout();
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '.')
                        {
                            step = Backtrack;
                            break;
                        }

                        /// [A-Za-z0-9\-_\(\)~]+
                        CheckTimeout();
                        // The + quantifier needs one class character right after the dot, checked
                        // before the greedy loop takes the rest.
                        if (1 > runtextend - runtextpos)
                        {
                            step = Backtrack;
                            break;
                        }
                        if (!CharInClass(runtext[runtextpos++], "\0\u000E\0(*-.0:A[_`a{~\u007F"))
                        {
                            step = Backtrack;
                            break;
                        }

                        CheckTimeout();
                        // Greedy tail of the segment, counted the same way as in the anchor
                        // runner; backtracking can give back only these extra characters, never
                        // the first one.
                        count = (limit = runtextend - runtextpos) + 1;
                        while (--count > 0)
                        {
                            if (!CharInClass(runtext[runtextpos++], "\0\u000E\0(*-.0:A[_`a{~\u007F"))
                            {
                                runtextpos--;
                                break;
                            }
                        }
                        if (limit > count)
                        {
                            runtrack[--runtrackpos] = limit - count - 1;
                            runtrack[--runtrackpos] = runtextpos - 1;
                            runtrack[--runtrackpos] = 2;
                        }
                        step = AfterChars;
                        break;

                    case AfterChars:
                        CheckTimeout();
                        // Pops the segment start; a segment always consumes at least the dot and
                        // one character, so the position has moved and another segment is
                        // attempted.
                        value = runstack[runstackpos++];
                        runtrack[--runtrackpos] = value;
                        if (value != runtextpos)
                        {
                            runtrack[--runtrackpos] = runtextpos;
                            // Saves the new segment end as the next segment start and, under code
                            // 3, as the point to stop repeating if the next segment fails.
                            runstack[--runstackpos] = runtextpos;
                            runtrack[--runtrackpos] = 3;
                            // Continues straight to Dot only while both stacks have room above
                            // these thresholds; otherwise code 4 routes through Backtrack so
                            // EnsureStorage grows the arrays before Dot resumes.
                            if (runtrackpos > 24 && runstackpos > 18)
                            {
                                step = Dot;
                                break;
                            }
                            runtrack[--runtrackpos] = 4;
                            step = Backtrack;
                            break;
                        }
                        runtrack[--runtrackpos] = 5;
                        step = EndBoundary;
                        break;

                    case EndBoundary:
                        /// \b
                        CheckTimeout();
                        // The closing boundary can fail after a non-word last character; in
                        // "x.ab)" the greedy run takes "ab)", the end test fails, one character is
                        // given back, and ".ab" matches.
                        if (!IsBoundary(runtextpos, runtextbeg, runtextend))
                        {
                            step = Backtrack;
                            break;
                        }

                        // Capture
                        CheckTimeout();
                        value = runstack[runstackpos++];
                        // Pops the match start saved in Start and records the extension run.
                        Capture(0, value, runtextpos);
                        runtrack[--runtrackpos] = value;
                        runtrack[--runtrackpos] = 6;
                        step = Done;
                        break;

                    case Done:
                        CheckTimeout();
                        this.runtextpos = runtextpos;
                        return;

                    case Backtrack:
                        this.runtrackpos = runtrackpos; this.runstackpos = runstackpos;
                        EnsureStorage();
                        runtrackpos = this.runtrackpos; runstackpos = this.runstackpos; runtrack = this.runtrack; runstack = this.runstack;
                        switch (runtrack[runtrackpos++])
                        {
                            case 1:
                                CheckTimeout();
                                runstackpos++;
                                break;
                            // Code 2 gives back one tail character and re-runs AfterChars, which
                            // tries another segment from the shorter end.
                            case 2:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                count = runtrack[runtrackpos++];
                                if (count > 0)
                                {
                                    runtrack[--runtrackpos] = count - 1;
                                    runtrack[--runtrackpos] = runtextpos - 1;
                                    runtrack[--runtrackpos] = 2;
                                }
                                step = AfterChars;
                                break;
                            // Code 3: a further segment failed, so the position returns to the
                            // last complete segment end, its start is dropped from runstack, and
                            // code 5 is left to restore it if the end boundary also fails.
                            case 3:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                runstackpos++;
                                runtrack[--runtrackpos] = 5;
                                step = EndBoundary;
                                break;
                            // Code 4 only resumes at Dot; the stack growth already happened in
                            // EnsureStorage above.
                            case 4:
                                step = Dot;
                                break;
                            // Code 5 restores the segment start that AfterChars popped.
                            case 5:
                                CheckTimeout();
                                runstack[--runstackpos] = runtrack[runtrackpos++];
                                break;
                            case 6:
                                CheckTimeout();
                                runstack[--runstackpos] = runtrack[runtrackpos++];
                                Uncapture();
                                break;
                            default:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                step = Done;
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Every match begins at a '.', so this moves runtextpos to the next dot; with none it
        /// moves to the end and returns false.
        /// </summary>
        protected override bool FindFirstChar()
        {
            int runtextpos = base.runtextpos;
            string runtext = base.runtext;
            int runtextend = base.runtextend;

            int remaining = runtextend - runtextpos;
            while ( remaining > 0 ) {
                // Steps past each character; on a dot it steps back one so runtextpos points at
                // the dot itself.
                if( runtext[runtextpos++] != '.'){remaining--; continue;} runtextpos--;

                base.runtextpos = runtextpos;
                return true;
            }
            runtextpos = runtextend;

            base.runtextpos = runtextpos;
            return false;
            
        }

        public FILE_EXTENSIONRunner21()
        {
        }

        protected override void InitTrackCount()
        {
            base.runtrackcount = 6;
        }

    } // class FILE_EXTENSIONRunner


    internal class FILE_EXTENSIONFactory21: System.Text.RegularExpressions.RegexRunnerFactory
    {
        protected override RegexRunner CreateInstance()
        {
            return new FILE_EXTENSIONRunner21();
        }

    } // class FILE_EXTENSIONFactory

    public class FILE_EXTENSION : Regex
    {
        public FILE_EXTENSION()
        {
            // ExplicitCapture makes the unnamed groups non-capturing, which is why capsize is 1
            // and Go records only group 0.
            pattern = "\\b((\\.[A-Za-z0-9\\-_\\(\\)~]+)+)\\b";
            roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
            internalMatchTimeout = Regex.InfiniteMatchTimeout;
            factory = new FILE_EXTENSIONFactory21();
            capsize = 1;
            InitializeReferences();
        }

        public FILE_EXTENSION(TimeSpan matchTimeout) : this()
        {
            Regex.ValidateMatchTimeout(matchTimeout);
            internalMatchTimeout = matchTimeout;
        }
    }

    /// <summary>
    /// Runner for URL_SQL_INJECTION: a single alternation of seven literal markers; the first
    /// branch that matches at the position ends the attempt.
    /// </summary>
    internal class URL_SQL_INJECTIONRunner22: System.Text.RegularExpressions.RegexRunner
    {
        protected override void Go()
        {
            const int Start = 0;
            const int Quote = 1;
            const int Dashes = 2;
            const int EncodedHash = 3;
            const int Match = 4;
            const int Done = 5;
            const int Backtrack = 6;
            const int Hash = 7;
            const int EncodedSemicolon = 8;
            const int Semicolon = 9;

            string runtext = this.runtext;
            int runtextend = this.runtextend;
            int runtextpos = this.runtextpos;

            int[] runtrack = this.runtrack;
            int runtrackpos = this.runtrackpos;

            int[] runstack = this.runstack;
            int runstackpos = this.runstackpos;

            int value;
            int step = Start;

            while (true)
            {
                switch (step)
                {
                    case Start:
                        CheckTimeout();
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 0;

                        CheckTimeout();
                        // Match start, popped in the Match step for Capture(0, ...).
                        runstack[--runstackpos] = runtextpos;
                        runtrack[--runtrackpos] = 1;

                        CheckTimeout();
                        // Each branch first pushes a code naming the next branch, so a failure
                        // resumes with the next alternative at the same position; branch order
                        // follows the pattern.
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 2;

                        /// \%27
                        CheckTimeout();
                        // Needs three characters left; the comparisons are exact and
                        // case-sensitive, as in every percent-encoded branch.
                        if (3 > runtextend - runtextpos || runtext[runtextpos] != '%' || runtext[runtextpos+1] != '2' || runtext[runtextpos+2] != '7')
                        {
                            step = Backtrack;
                            break;
                        }
                        runtextpos += 3;
                        CheckTimeout();
                        step = Match;
                        break;

                    case Quote:
                        CheckTimeout();
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 3;

                        /// \'
                        CheckTimeout();
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '\'')
                        {
                            step = Backtrack;
                            break;
                        }
                        CheckTimeout();
                        step = Match;
                        break;

                    case Dashes:
                        CheckTimeout();
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 4;

                        /// \-\-
                        CheckTimeout();
                        if (2 > runtextend - runtextpos || runtext[runtextpos] != '-' || runtext[runtextpos+1] != '-')
                        {
                            step = Backtrack;
                            break;
                        }
                        runtextpos += 2;
                        CheckTimeout();
                        step = Match;
                        break;

                    case EncodedHash:
                        CheckTimeout();
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 5;

                        /// \%23
                        CheckTimeout();
                        if (3 > runtextend - runtextpos || runtext[runtextpos] != '%' || runtext[runtextpos+1] != '2' || runtext[runtextpos+2] != '3')
                        {
                            step = Backtrack;
                            break;
                        }
                        runtextpos += 3;
                        CheckTimeout();
                        step = Match;
                        break;

                    case Hash:
                        CheckTimeout();
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 7;

                        /// \#
                        CheckTimeout();
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '#')
                        {
                            step = Backtrack;
                            break;
                        }
                        CheckTimeout();
                        step = Match;
                        break;

                    case EncodedSemicolon:
                        CheckTimeout();
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 8;

                        /// \%3B
                        CheckTimeout();
                        // Only an uppercase 'B' is accepted, so "%3b" is not matched by this
                        // branch and no later branch matches it either.
                        if (3 > runtextend - runtextpos || runtext[runtextpos] != '%' || runtext[runtextpos+1] != '3' || runtext[runtextpos+2] != 'B')
                        {
                            step = Backtrack;
                            break;
                        }
                        runtextpos += 3;
                        CheckTimeout();
                        step = Match;
                        break;

                    // Last branch, so it pushes no further code; if it fails, Backtrack pops code
                    // 1 and then code 0, ending the attempt with no match at this position.
                    case Semicolon:
                        /// ;
                        CheckTimeout();
                        if (runtextpos >= runtextend || runtext[runtextpos++] != ';')
                        {
                            step = Backtrack;
                            break;
                        }
                        CheckTimeout();
                        step = Match;
                        break;

                    case Match:
                        CheckTimeout();
                        // Records group 0 from the saved start to just past the matched marker,
                        // e.g. at ";" in "a;b" the span is one character.
                        value = runstack[runstackpos++];
                        Capture(0, value, runtextpos);
                        runtrack[--runtrackpos] = value;
                        runtrack[--runtrackpos] = 6;
                        step = Done;
                        break;

                    case Done:
                        CheckTimeout();
                        this.runtextpos = runtextpos;
                        return;

                    // Each numbered code below restores the saved position and moves to the next
                    // branch; code 6 undoes the capture.
                    case Backtrack:
                        this.runtrackpos = runtrackpos; this.runstackpos = runstackpos;
                        EnsureStorage();
                        runtrackpos = this.runtrackpos; runstackpos = this.runstackpos; runtrack = this.runtrack; runstack = this.runstack;
                        switch (runtrack[runtrackpos++])
                        {
                            case 1:
                                CheckTimeout();
                                runstackpos++;
                                break;
                            case 2:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                step = Quote;
                                break;
                            case 3:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                step = Dashes;
                                break;
                            case 4:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                step = EncodedHash;
                                break;
                            case 5:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                step = Hash;
                                break;
                            case 6:
                                CheckTimeout();
                                runstack[--runstackpos] = runtrack[runtrackpos++];
                                Uncapture();
                                break;
                            case 7:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                step = EncodedSemicolon;
                                break;
                            case 8:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                step = Semicolon;
                                break;
                            default:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                step = Done;
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// No prefilter: Go is attempted at every position, since any of several first characters
        /// can begin a match.
        /// </summary>
        protected override bool FindFirstChar()
        {
            return true;
        }

        public URL_SQL_INJECTIONRunner22()
        {
        }

        protected override void InitTrackCount()
        {
            // Sizing hint for runtrack and runstack, which EnsureStorage grows when needed.
            base.runtrackcount = 11;
        }

    } // class URL_SQL_INJECTIONRunner


    internal class URL_SQL_INJECTIONFactory22: System.Text.RegularExpressions.RegexRunnerFactory
    {
        protected override RegexRunner CreateInstance()
        {
            return new URL_SQL_INJECTIONRunner22();
        }

    } // class URL_SQL_INJECTIONFactory

    public class URL_SQL_INJECTION : Regex
    {
        public URL_SQL_INJECTION()
        {
            // The hash is escaped because IgnorePatternWhitespace would otherwise read an
            // unescaped '#' as the start of a pattern comment.
            pattern = "\\%27|\\'|\\-\\-|\\%23|\\#|\\%3B|;";
            roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
            internalMatchTimeout = Regex.InfiniteMatchTimeout;
            factory = new URL_SQL_INJECTIONFactory22();
            capsize = 1;
            InitializeReferences();
        }

        public URL_SQL_INJECTION(TimeSpan matchTimeout) : this()
        {
            Regex.ValidateMatchTimeout(matchTimeout);
            internalMatchTimeout = matchTimeout;
        }
    }
} // namespace org.structs.root.Logging
