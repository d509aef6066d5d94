/*
 * Recognizes text that either is BE plus ten digits running to the end of the input, or starts the
 * input with BE and then a digit and three dot-separated groups of three digits, as set out in the
 * pattern string. BE_VAT fills in the Regex fields and installs BE_VATFactory97, so every match
 * attempt runs on a BE_VATRunner97. For each attempt the base scanning loop calls FindFirstChar to
 * jump to the next 'B' and then Go, a state machine over the text. Go pushes undo records onto
 * runtrack, each made of saved values with a numeric code on top, and keeps the match start on
 * runstack. A failing step jumps to Backtrack, which pops the newest record and resumes at the
 * state that record names.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;

namespace org.structs.root.Logging
{
	/// <summary>
	/// This class contains the pattern evaluator to implement the following regular expression:
	/// "\b(BE)[0-1]{1}[0-9]{9}$|^((BE)|(BE ))[0-1]{1}(\d{3})([.]{1})(\d{3})([.]{1})(\d{3})"
	/// </summary>
    internal class BE_VATRunner97 : RegexRunner
    {
		/// <summary>
		/// Scans the string to find uses of matching patterns and perform the necessary actions when one is found.
		/// See the class constructors for a detailed description of the regular expression pattern and how the actions are performed.
		/// </summary>
        override protected void Go()
        {
            // States of Go. Backtrack does not consume text; it pops an undo record and chooses
            // the next state from it.
            const int Start = 0;
            const int SecondAlternative = 1;
            const int SecondPrefix = 2;
            const int GroupedDigits = 3;
            const int Matched = 4;
            const int Finish = 5;
            const int Backtrack = 6;

            // Working copies of the runner fields. They are written back before EnsureStorage and
            // at Finish, because the base class reads the fields and not these locals.
            string runtext = base.runtext;
            int runtextend = base.runtextend;
            int runtextbeg = base.runtextbeg;
            int runtextpos = base.runtextpos;
            int[] runtrack = base.runtrack;
            int runtrackpos = base.runtrackpos;
            int[] runstack = base.runstack;
            int runstackpos = base.runstackpos;
            int count;
            int matchStart;
            int step = Start;

            while (true)
            {
                switch (step)
                {
                    case Start:
                        CheckTimeout();
                        // Sentinel record (position, code 0). Once every alternative has failed,
                        // Backtrack reaches it, restores the starting position and finishes
                        // without a capture, which means no match at this position.
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 0;
                        CheckTimeout();

                        // Match start, kept on runstack until Matched pops it for Capture. Code 1
                        // discards it again if backtracking passes this point.
                        runstack[--runstackpos] = runtextpos;
                        runtrack[--runtrackpos] = 1;
                        CheckTimeout();

                        // Alternation point. If the first alternative fails at any step, code 2
                        // restores this position and resumes at SecondAlternative.
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 2;
                        CheckTimeout();
                        // Word boundary of the first alternative. The second alternative has no
                        // boundary, only a start-of-input anchor.
                        if (!IsBoundary(runtextpos, runtextbeg, runtextend))
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        // Literal BE. The length test comes first so both index reads stay before
                        // runtextend.
                        if ((2 > (runtextend - runtextpos)) || (runtext[runtextpos] != 'B') || (runtext[runtextpos + 1] != 'E'))
                        {
                            step = Backtrack;
                            continue;
                        }
                        runtextpos += 2;
                        CheckTimeout();
                        // One character from the class that follows BE in the first alternative.
                        // runtextpos moves past it before the test result is used, and a failure
                        // restores a saved position anyway.
                        if ((runtextpos >= runtextend) || !CharInClass(runtext[runtextpos++], "\0\u0002\002"))
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        // Fixed run of nine characters. Go checks the length once, jumps ahead,
                        // then tests each of the nine from left to right through runtextpos -
                        // count. A count still above zero marks the first mismatch.
                        if (9 > (runtextend - runtextpos))
                        {
                            step = Backtrack;
                            continue;
                        }
                        runtextpos += 9;
                        count = 9;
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
                        // End-of-input test for $. It succeeds at runtextend, or one before it
                        // when that last character is '\n'. Example: in "BE0123456789\n" the
                        // position after the ninth digit is 12, the end is 13 and text[12] is
                        // '\n', so this alternative matches.
                        if ((runtextpos < (runtextend - 1)) || ((runtextpos < runtextend) && (runtext[runtextpos] != '\n')))
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        step = Matched;
                        continue;

                    case SecondAlternative:
                        CheckTimeout();
                        // ^ without Multiline succeeds only at runtextbeg, so this alternative can
                        // match only at the start of the searched range.
                        if (runtextpos > runtextbeg)
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        // Second alternation point, over the prefix forms. Code 3 brings Go back
                        // here at SecondPrefix.
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 3;
                        CheckTimeout();
                        if ((2 > (runtextend - runtextpos)) || (runtext[runtextpos] != 'B') || (runtext[runtextpos + 1] != 'E'))
                        {
                            step = Backtrack;
                            continue;
                        }
                        runtextpos += 2;
                        CheckTimeout();
                        step = GroupedDigits;
                        continue;

                    // Last prefix form. Under IgnorePatternWhitespace the space in "(BE )" is not
                    // part of the pattern, so this form is also just the two letters BE.
                    case SecondPrefix:
                        CheckTimeout();
                        if ((2 > (runtextend - runtextpos)) || (runtext[runtextpos] != 'B') || (runtext[runtextpos + 1] != 'E'))
                        {
                            step = Backtrack;
                            continue;
                        }
                        runtextpos += 2;
                        step = GroupedDigits;
                        continue;

                    case GroupedDigits:
                        CheckTimeout();
                        // Tail shared by the prefix forms: one class character, then three groups
                        // of three separated by single dots. Example: "BE0123.456.789" is BE, 0,
                        // 123, dot, 456, dot, 789.
                        if ((runtextpos >= runtextend) || !CharInClass(runtext[runtextpos++], "\0\u0002\002"))
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        if (3 > (runtextend - runtextpos))
                        {
                            step = Backtrack;
                            continue;
                        }
                        runtextpos += 3;
                        count = 3;
                        while (0 < count && CharInClass(runtext[runtextpos - count], "\0\0\u0001\t"))
                        {
                            count--;
                        }
                        if (0 < count)
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        // Literal '.' separator. [.]{1} in the pattern is one dot.
                        if ((runtextpos >= runtextend) || (runtext[runtextpos++] != '.'))
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        if (3 > (runtextend - runtextpos))
                        {
                            step = Backtrack;
                            continue;
                        }
                        runtextpos += 3;
                        count = 3;
                        while (0 < count && CharInClass(runtext[runtextpos - count], "\0\0\u0001\t"))
                        {
                            count--;
                        }
                        if (0 < count)
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        if ((runtextpos >= runtextend) || (runtext[runtextpos++] != '.'))
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        if (3 > (runtextend - runtextpos))
                        {
                            step = Backtrack;
                            continue;
                        }
                        runtextpos += 3;
                        count = 3;
                        while (0 < count && CharInClass(runtext[runtextpos - count], "\0\0\u0001\t"))
                        {
                            count--;
                        }
                        if (0 < count)
                        {
                            step = Backtrack;
                            continue;
                        }
                        // This alternative has no end anchor, so any text after the third group is
                        // allowed and left outside the match.
                        step = Matched;
                        continue;

                    case Matched:
                        CheckTimeout();
                        // Pops the start that Start pushed and records group 0 from it to the
                        // current position. Code 4 undoes that capture and pushes the start again
                        // if later backtracking reaches it.
                        matchStart = runstack[runstackpos++];
                        base.Capture(0, matchStart, runtextpos);
                        runtrack[--runtrackpos] = matchStart;
                        runtrack[--runtrackpos] = 4;
                        step = Finish;
                        continue;

                    case Finish:
                        CheckTimeout();
                        // Publishing runtextpos tells the caller where scanning stopped. The
                        // captures show whether a match was found.
                        base.runtextpos = runtextpos;
                        return;

                    case Backtrack:
                        // The locals are stored before EnsureStorage and reloaded after it,
                        // because EnsureStorage may replace runtrack or runstack with larger
                        // arrays. Stale locals would write into the old arrays.
                        base.runtrackpos = runtrackpos;
                        base.runstackpos = runstackpos;
                        base.EnsureStorage();
                        runtrackpos = base.runtrackpos;
                        runstackpos = base.runstackpos;
                        runtrack = base.runtrack;
                        runstack = base.runstack;
                        // Each record has its code on top and its saved values beneath. The code
                        // is read first, then the values in the reverse order of pushing.
                        switch (runtrack[runtrackpos++])
                        {
                            case 1:
                                CheckTimeout();
                                runstackpos++;
                                break;

                            case 2:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                step = SecondAlternative;
                                break;

                            case 3:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                step = SecondPrefix;
                                break;

                            case 4:
                                CheckTimeout();
                                runstack[--runstackpos] = runtrack[runtrackpos++];
                                Uncapture();
                                break;

                            default:
                                CheckTimeout();
                                // Code 0 restores the attempt's starting position and finishes
                                // without a capture.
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
            // Every alternative begins with BE, so only a 'B' can start a match. On success
            // runtextpos is left on that 'B'. When no 'B' remains, runtextpos is left at
            // runtextend and false is returned.
            int runtextpos = base.runtextpos;
            string runtext = base.runtext;
            int remaining = this.runtextend - runtextpos;
            if (remaining > 0)
            {
                while (runtext[runtextpos++] != 'B')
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
            // The base class uses this count when it sizes the backtracking storage for Go.
            base.runtrackcount = 7;
        }
    }

	/// <summary>
	/// This class constructs instances of BE_VATRunner97 for use by the BE_VAT class.
	/// </summary>
    internal class BE_VATFactory97 : RegexRunnerFactory
    {
		/// <summary>
		/// Creates an instance of the BE_VATRunner97 class that uses the functionality provided in the implementation of RegexRunner.
		/// </summary>
		/// <returns></returns>
        protected override RegexRunner CreateInstance()
        {
            return new BE_VATRunner97();
        }
    }

	/// <summary>
	/// This class represents the regular expression that allows to find a valid BE VAT number.
	/// </summary>
    public class BE_VAT : Regex
    {
		/// <summary>
		/// Creates a new instance of the regular expression BE_VAT class.
		/// </summary>
        public BE_VAT()
        {
            // The base class keeps this pattern text, but matching runs through the factory
            // assigned below.
            pattern = "\\b(BE)[0-1]{1}[0-9]{9}$|^((BE)|(BE ))[0-1]{1}(\\d{3})([.]{1})(\\d{3})([.]{1})(\\d{3})";
            // ExplicitCapture leaves the parenthesized groups uncaptured, so only group 0 is
            // recorded, which agrees with capsize being 1.
            roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
            // By default there is no match timeout. The TimeSpan constructor replaces this value.
            internalMatchTimeout = InfiniteMatchTimeout;
			factory = new BE_VATFactory97();
            capsize = 1;
            // Completes the base setup once the pattern, the options and the factory are assigned.
            InitializeReferences();
        }

		/// <summary>
		/// Creates a new instance of the regular expression BE_VAT class using the provided timeout interval.
		/// </summary>
		/// <param name="matchTimeout"></param>
        public BE_VAT(TimeSpan matchTimeout) : this()
        {
            // Runs after this() has already set the infinite default. An out-of-range value
            // throws, so no instance is created with it.
            ValidateMatchTimeout(matchTimeout);
            internalMatchTimeout = matchTimeout;
        }
    }
}
