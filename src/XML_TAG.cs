/*
 * Matches one XML-style tag: '<', a run from SlashQuestionSpaceClass, element prefixes ending in
 * ':', a tag name, then attributes of the form name=value with optional prefixes, and finally '>'
 * after optional spaces and '/'. Go is a backtracking state machine. Each step consumes text,
 * pushes undo entries on runtrack and start marks on runstack, and names the next step. A failure
 * pops runtrack entries until one resumes a step. Captures go into numbered slots that the Regex
 * subclass names through capnames and capslist.
 */
namespace org.structs.root.Logging
{
    using System.Text.RegularExpressions;

    internal class XML_TAGRunner73 : RegexRunner
    {
        /// <summary>
        /// The class strings are CharInClass sets for the pattern pieces named in the comments
        /// inside Go.
        /// </summary>
        private const string SlashQuestionSpaceClass = "\u0000\u0004\u0001/0?@d";
        private const string WordClass = "\u0000\u0000\u000A\u0000\u0002\u0004\u0005\u0003\u0001\u0006\u0009\u0013\u0000";
        private const string SpaceClass = "\u0000\u0000\u0001d";
        private const string UnquotedClass = "\u0001\u0002\u0001>?d";

        /// <summary>
        /// Steps index the states of Go's loop, and several of them are also stored in code 3
        /// entries as the step to resume. Their values must therefore stay distinct from one
        /// another and from StepBacktrack.
        /// </summary>
        private const int StepStart = 0;
        private const int StepPrefixLoopStart = 1;
        private const int StepPrefix = 2;
        private const int StepPrefixLoop = 3;
        private const int StepTagName = 4;
        private const int StepTagNameEnd = 5;
        private const int StepAttributes = 6;
        private const int StepAttribute = 7;
        private const int StepAttributePrefix = 8;
        private const int StepAttributePrefixLoop = 9;
        private const int StepName = 10;
        private const int StepValue = 11;
        private const int StepSingleQuoted = 12;
        private const int StepUnquoted = 13;
        private const int StepValueEnd = 14;
        private const int StepAttributeEnd = 15;
        private const int StepAttributeLoop = 16;
        private const int StepTagEnd = 17;
        private const int StepStop = 18;
        /// <summary>
        /// StepBacktrack has no case of its own and is handled by the default branch.
        /// </summary>
        private const int StepBacktrack = 19;

        /// <summary>
        /// Each pass of the loop runs one step. A failing step sets StepBacktrack instead of
        /// returning, so every choice recorded on runtrack is retried before the start position is
        /// given up.
        /// </summary>
        protected override void Go()
        {
            // The fields are cached in locals. Positions go back to the fields only before
            // EnsureStorage, and runtextpos once more at StepStop.
            string runtext = this.runtext;
            int runtextend = this.runtextend;
            int runtextpos = this.runtextpos;
            int[] runtrack = this.runtrack;
            int runtrackpos = this.runtrackpos;
            int[] runstack = this.runstack;
            int runstackpos = this.runstackpos;
            int count;
            int mark;
            int step = StepStart;

            // runtrack holds the backtrack entries, the code on top:
            // 0 = give up (no match), 1 = drop a mark, 2 = undo a capture,
            // 3 = give back one char of a greedy loop (then resume at the step below it),
            // 4/7/10 = stop a group loop after its last iteration, 5/8/11 = run a loop iteration after EnsureStorage,
            // 6 = put back the mark of a group loop, 9/12 = next alternative of Value.
            while (true)
            {
                CheckTimeout();
                switch (step)
                {
                    case StepStart:
                        // Code 0 with the start position sits below everything else on runtrack,
                        // so it is popped only after every other choice has been undone.
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 0;
                        // This runstack mark is group 0's start. It stays at the bottom of
                        // runstack and is popped only for the final Capture(0).
                        runstack[--runstackpos] = runtextpos;
                        runtrack[--runtrackpos] = 1;
                        // (?<STag><)
                        runstack[--runstackpos] = runtextpos;
                        // Track code 1 pairs with the STag mark, so a missing '<' drops that mark
                        // and then the group 0 mark before unwinding to code 0.
                        runtrack[--runtrackpos] = 1;
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '<')
                        {
                            step = StepBacktrack;
                            break;
                        }
                        mark = runstack[runstackpos++];
                        Capture(1, mark, runtextpos);
                        // The mark is pushed with code 2, so backtracking past this point puts it
                        // back on runstack and undoes the STag capture.
                        runtrack[--runtrackpos] = mark;
                        runtrack[--runtrackpos] = 2;
                        // [/\?\s]*
                        count = 0;
                        while (runtextpos < runtextend && RegexRunner.CharInClass(runtext[runtextpos], SlashQuestionSpaceClass))
                        {
                            runtextpos++;
                            count++;
                        }
                        // Only a nonempty run leaves a code 3 entry, which holds the resume step,
                        // the position of the run's last char and one less than its length.
                        if (count > 0)
                        {
                            runtrack[--runtrackpos] = count - 1;
                            runtrack[--runtrackpos] = runtextpos - 1;
                            runtrack[--runtrackpos] = StepPrefixLoopStart;
                            runtrack[--runtrackpos] = 3;
                        }
                        step = StepPrefixLoopStart;
                        break;

                    case StepPrefixLoopStart:
                        // (?<Prefix>\w*:)*
                        runstack[--runstackpos] = -1;
                        runtrack[--runtrackpos] = 1;
                        step = StepPrefixLoop;
                        break;

                    case StepPrefix:
                        runstack[--runstackpos] = runtextpos;
                        runtrack[--runtrackpos] = 1;
                        // This word run leaves no code 3 entry, so it is never shortened; the
                        // iteration succeeds only if ':' follows directly.
                        while (runtextpos < runtextend && RegexRunner.CharInClass(runtext[runtextpos], WordClass))
                        {
                            runtextpos++;
                        }
                        if (runtextpos >= runtextend || runtext[runtextpos++] != ':')
                        {
                            step = StepBacktrack;
                            break;
                        }
                        mark = runstack[runstackpos++];
                        // Group 2 gets one capture per prefix, for example "a:" in "<a:b>",
                        // including the ':'.
                        Capture(2, mark, runtextpos);
                        runtrack[--runtrackpos] = mark;
                        runtrack[--runtrackpos] = 2;
                        step = StepPrefixLoop;
                        break;

                    case StepPrefixLoop:
                        // mark holds where the previous iteration started, or -1. The saved mark,
                        // the position and code 4 let a later failure end the loop right before
                        // the iteration that starts here.
                        mark = runstack[runstackpos++];
                        if (runtextpos != mark)
                        {
                            runtrack[--runtrackpos] = mark;
                            runtrack[--runtrackpos] = runtextpos;
                            runtrack[--runtrackpos] = 4;
                            runstack[--runstackpos] = runtextpos;
                            // When either position is at or below its bound, the iteration is
                            // deferred through code 5 on the backtrack path. The code 4 entry and
                            // the new mark are already pushed, so both routes start StepPrefix
                            // with the same undo state.
                            if (runtrackpos > 152 && runstackpos > 114)
                            {
                                step = StepPrefix;
                                break;
                            }
                            runtrack[--runtrackpos] = 5;
                            step = StepBacktrack;
                            break;
                        }
                        // an empty iteration ends the loop
                        runtrack[--runtrackpos] = mark;
                        runtrack[--runtrackpos] = 6;
                        step = StepTagName;
                        break;

                    case StepTagName:
                        // (?<TagName>\w*)
                        runstack[--runstackpos] = runtextpos;
                        runtrack[--runtrackpos] = 1;
                        count = 0;
                        while (runtextpos < runtextend && RegexRunner.CharInClass(runtext[runtextpos], WordClass))
                        {
                            runtextpos++;
                            count++;
                        }
                        // The code 3 entry lets a later failure shorten TagName one char at a
                        // time, resuming at StepTagNameEnd, which captures the shorter name.
                        if (count > 0)
                        {
                            runtrack[--runtrackpos] = count - 1;
                            runtrack[--runtrackpos] = runtextpos - 1;
                            runtrack[--runtrackpos] = StepTagNameEnd;
                            runtrack[--runtrackpos] = 3;
                        }
                        step = StepTagNameEnd;
                        break;

                    case StepTagNameEnd:
                        mark = runstack[runstackpos++];
                        // This pops the TagName start pushed in StepTagName. On backtrack the code
                        // 2 entry pushes it back, so a retry here finds it again.
                        Capture(3, mark, runtextpos);
                        runtrack[--runtrackpos] = mark;
                        runtrack[--runtrackpos] = 2;
                        // \s*
                        count = 0;
                        while (runtextpos < runtextend && RegexRunner.CharInClass(runtext[runtextpos], SpaceClass))
                        {
                            runtextpos++;
                            count++;
                        }
                        if (count > 0)
                        {
                            runtrack[--runtrackpos] = count - 1;
                            runtrack[--runtrackpos] = runtextpos - 1;
                            runtrack[--runtrackpos] = StepAttributes;
                            runtrack[--runtrackpos] = 3;
                        }
                        step = StepAttributes;
                        break;

                    case StepAttributes:
                        // (?<Attributes>(?<Attribute>...)*)
                        runstack[--runstackpos] = runtextpos;
                        runtrack[--runtrackpos] = 1;
                        runstack[--runstackpos] = -1;
                        runtrack[--runtrackpos] = 1;
                        step = StepAttributeLoop;
                        break;

                    case StepAttribute:
                        // The Attribute start stays on runstack through the prefix loop, Name and
                        // Value, and is popped in StepAttributeEnd.
                        runstack[--runstackpos] = runtextpos;
                        runtrack[--runtrackpos] = 1;
                        // ((?<Prefix>\w*)\s*:\s*)*
                        runstack[--runstackpos] = -1;
                        runtrack[--runtrackpos] = 1;
                        step = StepAttributePrefixLoop;
                        break;

                    case StepAttributePrefix:
                        runstack[--runstackpos] = runtextpos;
                        runtrack[--runtrackpos] = 1;
                        while (runtextpos < runtextend && RegexRunner.CharInClass(runtext[runtextpos], WordClass))
                        {
                            runtextpos++;
                        }
                        mark = runstack[runstackpos++];
                        // Attribute prefixes also land in group 2, so Prefix lists element and
                        // attribute prefixes together in text order. This capture is made before
                        // ':' is checked and is undone by its code 2 entry if ':' is missing.
                        Capture(2, mark, runtextpos);
                        runtrack[--runtrackpos] = mark;
                        runtrack[--runtrackpos] = 2;
                        // The spaces before ':' leave no code 3 entry; only those after it can be
                        // given back.
                        while (runtextpos < runtextend && RegexRunner.CharInClass(runtext[runtextpos], SpaceClass))
                        {
                            runtextpos++;
                        }
                        if (runtextpos >= runtextend || runtext[runtextpos++] != ':')
                        {
                            step = StepBacktrack;
                            break;
                        }
                        count = 0;
                        while (runtextpos < runtextend && RegexRunner.CharInClass(runtext[runtextpos], SpaceClass))
                        {
                            runtextpos++;
                            count++;
                        }
                        if (count > 0)
                        {
                            runtrack[--runtrackpos] = count - 1;
                            runtrack[--runtrackpos] = runtextpos - 1;
                            runtrack[--runtrackpos] = StepAttributePrefixLoop;
                            runtrack[--runtrackpos] = 3;
                        }
                        step = StepAttributePrefixLoop;
                        break;

                    case StepAttributePrefixLoop:
                        mark = runstack[runstackpos++];
                        // This loop works like StepPrefixLoop. Code 7 ends it at the start of a
                        // failed iteration and continues with StepName, and code 8 runs an
                        // iteration after EnsureStorage.
                        if (runtextpos != mark)
                        {
                            runtrack[--runtrackpos] = mark;
                            runtrack[--runtrackpos] = runtextpos;
                            runtrack[--runtrackpos] = 7;
                            runstack[--runstackpos] = runtextpos;
                            if (runtrackpos > 152 && runstackpos > 114)
                            {
                                step = StepAttributePrefix;
                                break;
                            }
                            runtrack[--runtrackpos] = 8;
                            step = StepBacktrack;
                            break;
                        }
                        runtrack[--runtrackpos] = mark;
                        runtrack[--runtrackpos] = 6;
                        step = StepName;
                        break;

                    case StepName:
                        // (?<Name>\w*)\s*=\s*
                        runstack[--runstackpos] = runtextpos;
                        runtrack[--runtrackpos] = 1;
                        while (runtextpos < runtextend && RegexRunner.CharInClass(runtext[runtextpos], WordClass))
                        {
                            runtextpos++;
                        }
                        mark = runstack[runstackpos++];
                        Capture(6, mark, runtextpos);
                        runtrack[--runtrackpos] = mark;
                        runtrack[--runtrackpos] = 2;
                        while (runtextpos < runtextend && RegexRunner.CharInClass(runtext[runtextpos], SpaceClass))
                        {
                            runtextpos++;
                        }
                        // A missing '=' is what ends the attribute loop. Once the choices inside
                        // this attribute are used up, unwinding reaches the code 10 entry, and
                        // StepTagEnd retries from where this attribute began.
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '=')
                        {
                            step = StepBacktrack;
                            break;
                        }
                        count = 0;
                        while (runtextpos < runtextend && RegexRunner.CharInClass(runtext[runtextpos], SpaceClass))
                        {
                            runtextpos++;
                            count++;
                        }
                        if (count > 0)
                        {
                            runtrack[--runtrackpos] = count - 1;
                            runtrack[--runtrackpos] = runtextpos - 1;
                            runtrack[--runtrackpos] = StepValue;
                            runtrack[--runtrackpos] = 3;
                        }
                        step = StepValue;
                        break;

                    case StepValue:
                        // (?<Value>"[^"]*"|'[^']*'|[^>\s]*)
                        runstack[--runstackpos] = runtextpos;
                        runtrack[--runtrackpos] = 1;
                        // The code 9 entry keeps the Value start, so a failed double-quoted try
                        // can restart there with the single-quoted one. That try in turn pushes
                        // code 12 to fall back to the unquoted form.
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 9;
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '"')
                        {
                            step = StepBacktrack;
                            break;
                        }
                        // The scan stops only at '"', so a quoted value may contain '>' or '\n':
                        // in <a x="1>2"> Value is "1>2" with its quotes. An unclosed quote fails
                        // this form without any shorter retry.
                        while (runtextpos < runtextend && runtext[runtextpos] != '"')
                        {
                            runtextpos++;
                        }
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '"')
                        {
                            step = StepBacktrack;
                            break;
                        }
                        step = StepValueEnd;
                        break;

                    case StepSingleQuoted:
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 12;
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '\'')
                        {
                            step = StepBacktrack;
                            break;
                        }
                        while (runtextpos < runtextend && runtext[runtextpos] != '\'')
                        {
                            runtextpos++;
                        }
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '\'')
                        {
                            step = StepBacktrack;
                            break;
                        }
                        step = StepValueEnd;
                        break;

                    case StepUnquoted:
                        count = 0;
                        // The unquoted run may be empty and has no failing exit, so Value always
                        // succeeds in this form, as with x= directly before '>'.
                        while (runtextpos < runtextend && RegexRunner.CharInClass(runtext[runtextpos], UnquotedClass))
                        {
                            runtextpos++;
                            count++;
                        }
                        if (count > 0)
                        {
                            runtrack[--runtrackpos] = count - 1;
                            runtrack[--runtrackpos] = runtextpos - 1;
                            runtrack[--runtrackpos] = StepValueEnd;
                            runtrack[--runtrackpos] = 3;
                        }
                        step = StepValueEnd;
                        break;

                    case StepValueEnd:
                        mark = runstack[runstackpos++];
                        // This pops the Value start pushed in StepValue, so the capture spans
                        // whichever form matched, quotes included.
                        Capture(7, mark, runtextpos);
                        runtrack[--runtrackpos] = mark;
                        runtrack[--runtrackpos] = 2;
                        // \s*
                        count = 0;
                        while (runtextpos < runtextend && RegexRunner.CharInClass(runtext[runtextpos], SpaceClass))
                        {
                            runtextpos++;
                            count++;
                        }
                        if (count > 0)
                        {
                            runtrack[--runtrackpos] = count - 1;
                            runtrack[--runtrackpos] = runtextpos - 1;
                            runtrack[--runtrackpos] = StepAttributeEnd;
                            runtrack[--runtrackpos] = 3;
                        }
                        step = StepAttributeEnd;
                        break;

                    case StepAttributeEnd:
                        mark = runstack[runstackpos++];
                        // Group 5 spans from the Attribute start through the value and its
                        // trailing spaces.
                        Capture(5, mark, runtextpos);
                        runtrack[--runtrackpos] = mark;
                        runtrack[--runtrackpos] = 2;
                        step = StepAttributeLoop;
                        break;

                    case StepAttributeLoop:
                        mark = runstack[runstackpos++];
                        // This loop works the same way: code 10 ends it at the start of a failed
                        // attribute and goes on to StepTagEnd. In <a:b x="1"> the second try at
                        // index 10 finds '>' where '=' is needed, and code 10 resumes StepTagEnd
                        // there.
                        if (runtextpos != mark)
                        {
                            runtrack[--runtrackpos] = mark;
                            runtrack[--runtrackpos] = runtextpos;
                            runtrack[--runtrackpos] = 10;
                            runstack[--runstackpos] = runtextpos;
                            if (runtrackpos > 152 && runstackpos > 114)
                            {
                                step = StepAttribute;
                                break;
                            }
                            runtrack[--runtrackpos] = 11;
                            step = StepBacktrack;
                            break;
                        }
                        runtrack[--runtrackpos] = mark;
                        runtrack[--runtrackpos] = 6;
                        step = StepTagEnd;
                        break;

                    case StepTagEnd:
                        mark = runstack[runstackpos++];
                        // This pops the Attributes start, so group 4 runs from after the spaces
                        // that follow TagName to the end of the last attribute, and is empty when
                        // there are none.
                        Capture(4, mark, runtextpos);
                        runtrack[--runtrackpos] = mark;
                        runtrack[--runtrackpos] = 2;
                        // \s*/?(?<ETag>>), the \s* and /? never give back before '>'
                        while (runtextpos < runtextend && RegexRunner.CharInClass(runtext[runtextpos], SpaceClass))
                        {
                            runtextpos++;
                        }
                        if (runtextpos < runtextend && runtext[runtextpos] == '/')
                        {
                            runtextpos++;
                        }
                        // '>' is still required after the optional spaces and '/'. If it is
                        // missing, unwinding goes back into the attribute and TagName choices, and
                        // after them to code 0.
                        runstack[--runstackpos] = runtextpos;
                        runtrack[--runtrackpos] = 1;
                        if (runtextpos >= runtextend || runtext[runtextpos++] != '>')
                        {
                            step = StepBacktrack;
                            break;
                        }
                        mark = runstack[runstackpos++];
                        Capture(8, mark, runtextpos);
                        runtrack[--runtrackpos] = mark;
                        runtrack[--runtrackpos] = 2;
                        // This pops the group 0 mark left at the bottom of runstack in StepStart,
                        // so group 0 spans from '<' through '>': for <a:b x="1">, indices 0 to 11.
                        mark = runstack[runstackpos++];
                        Capture(0, mark, runtextpos);
                        runtrack[--runtrackpos] = mark;
                        runtrack[--runtrackpos] = 2;
                        step = StepStop;
                        break;

                    case StepStop:
                        // StepStop serves both outcomes. After Capture(0) it ends a match; after
                        // code 0 it returns with runtextpos reset to the start and nothing in
                        // group 0.
                        this.runtextpos = runtextpos;
                        return;

                    default:
                        // Positions are written back before EnsureStorage, which can replace
                        // runtrack and runstack. The arrays and positions are then reloaded, so
                        // the pop below reads current storage.
                        this.runtrackpos = runtrackpos;
                        this.runstackpos = runstackpos;
                        EnsureStorage();
                        runtrackpos = this.runtrackpos;
                        runstackpos = this.runstackpos;
                        runtrack = this.runtrack;
                        runstack = this.runstack;
                        switch (runtrack[runtrackpos++])
                        {
                            case 0:
                                runtextpos = runtrack[runtrackpos++];
                                step = StepStop;
                                break;

                            case 1:
                                runstackpos++;
                                break;

                            // Code 2 returns a popped mark to runstack and removes the most recent
                            // capture, so the step before it sees the same runstack and captures
                            // as before.
                            case 2:
                                runstack[--runstackpos] = runtrack[runtrackpos++];
                                Uncapture();
                                break;

                            // For a run that had 3 chars the entry holds count 2. This pop resumes
                            // the saved step with 2 chars and re-pushes count 1; the next pop
                            // resumes with 1 char and pushes count 0; the last pop resumes with
                            // none and pushes nothing.
                            case 3:
                                step = runtrack[runtrackpos++];
                                runtextpos = runtrack[runtrackpos++];
                                count = runtrack[runtrackpos++];
                                if (count > 0)
                                {
                                    runtrack[--runtrackpos] = count - 1;
                                    runtrack[--runtrackpos] = runtextpos - 1;
                                    runtrack[--runtrackpos] = step;
                                    runtrack[--runtrackpos] = 3;
                                }
                                break;

                            case 4:
                                // Code 4 drops the mark of the failed iteration, moves back to
                                // where that iteration began, and turns the older mark still on
                                // runtrack into a code 6 entry. In <a:b x="1"> the second prefix
                                // try reads "b" and meets ' ' instead of ':'. Code 4 then resumes
                                // at index 3, so TagName is "b".
                                runstackpos++;
                                runtextpos = runtrack[runtrackpos++];
                                runtrack[--runtrackpos] = 6;
                                step = StepTagName;
                                break;

                            case 5:
                                step = StepPrefix;
                                break;

                            case 6:
                                // Code 6 puts back a mark that a loop step had popped, so steps
                                // further back find runstack as they left it.
                                runstack[--runstackpos] = runtrack[runtrackpos++];
                                break;

                            case 7:
                                runstackpos++;
                                runtextpos = runtrack[runtrackpos++];
                                runtrack[--runtrackpos] = 6;
                                step = StepName;
                                break;

                            case 8:
                                step = StepAttributePrefix;
                                break;

                            case 9:
                                runtextpos = runtrack[runtrackpos++];
                                step = StepSingleQuoted;
                                break;

                            case 10:
                                runstackpos++;
                                runtextpos = runtrack[runtrackpos++];
                                runtrack[--runtrackpos] = 6;
                                step = StepTagEnd;
                                break;

                            case 11:
                                step = StepAttribute;
                                break;

                            default:
                                // Code 12, pushed by StepSingleQuoted, is the entry that lands
                                // here. It returns to the Value start and tries the unquoted form.
                                runtextpos = runtrack[runtrackpos++];
                                step = StepUnquoted;
                                break;
                        }
                        break;
                }
            }
        }

        protected override bool FindFirstChar()
        {
            int runtextpos = this.runtextpos;
            string runtext = this.runtext;
            int num = this.runtextend - runtextpos;
            if (num > 0)
            {
                while (runtext[runtextpos++] != '<')
                {
                    if (--num > 0)
                    {
                        continue;
                    }
                    this.runtextpos = runtextpos;
                    return false;
                }
                // For "ab<" read from index 0, the post-increment leaves runtextpos at 3 after
                // reading '<', so it steps back to 2. When the loop runs out, runtextpos already
                // equals textend.
                runtextpos--;
                this.runtextpos = runtextpos;
                return true;
            }
            // With nothing left to read it returns false and leaves runtextpos where it was.
            return false;
        }

        protected override void InitTrackCount()
        {
            this.runtrackcount = 38;
        }
    }

    internal class XML_TAGFactory73 : RegexRunnerFactory
    {
        protected override RegexRunner CreateInstance()
        {
            return new XML_TAGRunner73();
        }
    }

    public class XML_TAG : Regex
    {
        public XML_TAG()
        {
            // capnames and capslist give each named group the slot number Go passes to Capture,
            // and capsize 9 covers slots 0 to 8. A group added to the pattern needs all three
            // changed together with Go. Both Prefix groups share slot 2.
            this.pattern = "(?<STag><)[/\\?\\s]*(?<Prefix>\\w*:)*(?<TagName>\\w*)\\s*(?<Attributes>(?<Attribute>((?<Prefix>\\w*)\\s*:\\s*)*(?<Name>\\w*)\\s*=\\s*(?<Value>\"[^\"]*\"|\'[^\']*\'|[^>\\s]*)\\s*)*)\\s*/?(?<ETag>>)";
            this.roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
            this.internalMatchTimeout = InfiniteMatchTimeout;
            this.factory = new XML_TAGFactory73();
            this.capnames = new System.Collections.Hashtable();
            this.capnames.Add("Attribute", 5);
            this.capnames.Add("Value", 7);
            this.capnames.Add("TagName", 3);
            this.capnames.Add("Attributes", 4);
            this.capnames.Add("Prefix", 2);
            this.capnames.Add("0", 0);
            this.capnames.Add("STag", 1);
            this.capnames.Add("ETag", 8);
            this.capnames.Add("Name", 6);
            this.capslist = new string[] { "0", "STag", "Prefix", "TagName", "Attributes", "Attribute", "Name", "Value", "ETag" };
            this.capsize = 9;
            base.InitializeReferences();
        }

        public XML_TAG(System.TimeSpan matchTimeout) : this()
        {
            // ValidateMatchTimeout throws for an out-of-range value before it replaces the
            // infinite default set by the chained constructor.
            Regex.ValidateMatchTimeout(matchTimeout);
            this.internalMatchTimeout = matchTimeout;
        }
    }
}
