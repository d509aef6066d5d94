using System;
using System.Text.RegularExpressions;

namespace org.structs.root.Logging
{
    using System.Runtime;

    internal class SQL_CONNECTION_STRING_PATTERNFactory59 : RegexRunnerFactory
    {

        protected override RegexRunner CreateInstance()
        {
            return new SQL_CONNECTION_STRING_PATTERNRunner59();
        }
    }

    internal class SQL_CONNECTION_STRING_SERVER_PATTERNRunner60 : RegexRunner
    {
        private const int StateServerKeyword = 0;
        private const int StateDataSourceKeyword = 1;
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
                        if ((mark != runtextpos || count < 0) && count < 1)
                        {
                            runstack[--runstackpos] = runtextpos;
                            runstack[--runstackpos] = count + 1;
                            runtrack[--runtrackpos] = 4;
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
                        if ((mark != runtextpos || count < 0) && count < 29)
                        {
                            runstack[--runstackpos] = runtextpos;
                            runstack[--runstackpos] = count + 1;
                            runtrack[--runtrackpos] = 7;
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
                                count = runtrack[runtrackpos++];
                                runstack[--runstackpos] = runtrack[runtrackpos++];
                                runstack[--runstackpos] = count;
                                break;

                            case 7:
                                CheckTimeout();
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
                                runstack[--runstackpos] = runtrack[runtrackpos++];
                                Uncapture();
                                break;

                            default:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = StateDone;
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
            this.runtrackcount = 10;
        }
    }

    internal class SQL_CONNECTION_STRING_SERVER_PATTERNFactory60 : RegexRunnerFactory
    {

        protected override RegexRunner CreateInstance()
        {
            return new SQL_CONNECTION_STRING_SERVER_PATTERNRunner60();
        }
    }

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
                        if ((mark != runtextpos || count < 0) && count < 29)
                        {
                            runstack[--runstackpos] = runtextpos;
                            runstack[--runstackpos] = count + 1;
                            runtrack[--runtrackpos] = 5;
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
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                state = StateDone;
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
            this.runtrackcount = 8;
        }
    }

    internal class SQL_CONNECTION_STRING_DATABASE_PATTERNFactory61 : RegexRunnerFactory
    {

        protected override RegexRunner CreateInstance()
        {
            return new SQL_CONNECTION_STRING_DATABASE_PATTERNRunner61();
        }

    }

    public class SQL_CONNECTION_STRING_DATABASE_PATTERN : Regex
    {
        public SQL_CONNECTION_STRING_DATABASE_PATTERN()
        {
            this.pattern = "((((Database)|(Initial Catalog)){1}[=]{1}([A-Za-z0-9_?]\\s?){1,30};){1})";
            this.roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
            this.internalMatchTimeout = TimeSpan.FromTicks(-10000L);
            this.factory = new SQL_CONNECTION_STRING_DATABASE_PATTERNFactory61();
            this.capsize = 1;
            InitializeReferences();
        }

        public SQL_CONNECTION_STRING_DATABASE_PATTERN(TimeSpan matchTimeout)
            : this()
        {
            Regex.ValidateMatchTimeout(matchTimeout);
            this.internalMatchTimeout = matchTimeout;
        }
    }

}
