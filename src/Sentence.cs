/*
 * Finds runs of whitespace that end a sentence. Such a run must be preceded by a word or
 * whitespace character, then one or more punctuation or space characters, optional spaces and
 * optional quote characters. It must not be followed by a quote character that has no word
 * character after it. Sentence sets the pattern and options and installs SentenceFactory96, so
 * matching runs on SentenceRunner96. FindFirstChar moves to a character that can begin the
 * whitespace run. Go then checks the lookbehind by scanning leftward, consumes the run forward and
 * tests the nested negative lookaheads. runtrack holds undo records. runstack holds the match
 * start, saved positions and lookaround frames, and these are pushed and popped in strict reverse
 * order.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;

namespace org.structs.root.Logging {
	/// <summary>
	/// This class contains the pattern evaluator to implement the following regular expression:
	/// (?&lt;=[\w\s](?:[\.\!\? ]+[\x20]*[\x22\xBB]*))(?:\s+(?![\x22\xBB](?!\w)))
	/// </summary>
    internal class SentenceRunner96 : RegexRunner
    {
		/// <summary>
		/// Scans the string to find uses of matching patterns and perform the necessary actions when one is found.
		/// See the class constructors for a detailed description of the regular expression pattern and how the actions are performed.
		/// </summary>
        override protected void Go()
        {
            // States of Go. Each name marks the point in the pattern where matching resumes, and
            // Backtrack pops an undo record instead of reading text.
            const int Start = 0;
            const int AfterQuotes = 1;
            const int AfterSpaces = 2;
            const int AfterPunctuation = 3;
            const int AfterWhitespace = 4;
            const int QuoteWithoutWord = 5;
            const int NoQuoteAhead = 6;
            const int Finish = 7;
            const int Backtrack = 8;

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
            int available;
            int count;
            int crawl;
            int step = Start;

            while (true)
            {
                switch (step)
                {
                    case Start:
                        CheckTimeout();
                        // Sentinel record (position, code 0). If backtracking reaches it, the
                        // attempt finishes at its starting position without a capture.
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 0;
                        CheckTimeout();

                        // Match start for group 0. NoQuoteAhead pops it, and code 1 discards it if
                        // backtracking passes here.
                        runstack[--runstackpos] = runtextpos;
                        runtrack[--runtrackpos] = 1;
                        CheckTimeout();

                        // Lookbehind frame: the runtrack depth and the capture count. The depth is
                        // stored as a distance from the array's end, to match how runtrack fills
                        // downward. AfterPunctuation pops both values to cut away every record
                        // pushed inside the lookbehind.
                        runstack[--runstackpos] = base.runtrack.Length - runtrackpos;
                        runstack[--runstackpos] = Crawlpos();
                        runtrack[--runtrackpos] = 2;
                        CheckTimeout();

                        // Position to return to after the lookbehind, because the lookbehind moves
                        // runtextpos leftward.
                        runstack[--runstackpos] = runtextpos;
                        runtrack[--runtrackpos] = 1;
                        CheckTimeout();

                        // The lookbehind runs right to left, so its last part, the quote
                        // characters, is scanned first. The loop reads at most runtextpos -
                        // runtextbeg characters going left and stops on the first non-member,
                        // leaving runtextpos just right of it.
                        count = (available = runtextpos - runtextbeg) + 1;
                        while (0 < --count)
                        {
                            if (!CharInClass(runtext[--runtextpos], "\0\u0004\0\"#»¼"))
                            {
                                runtextpos++;
                                break;
                            }
                        }
                        // If any characters were taken, code 3 stores the number of further
                        // give-backs and the position after one give-back. Example: 5 characters
                        // available and 2 quotes directly to the left; the loop ends with count 3,
                        // so 2 were taken, and the record stores 1 and pos + 1.
                        if (available > count)
                        {
                            runtrack[--runtrackpos] = available - count - 1;
                            runtrack[--runtrackpos] = runtextpos + 1;
                            runtrack[--runtrackpos] = 3;
                        }
                        step = AfterQuotes;
                        continue;

                    case AfterQuotes:
                        CheckTimeout();
                        count = (available = runtextpos - runtextbeg) + 1;
                        while (0 < --count)
                        {
                            // The spaces of [\x20]* in the lookbehind, scanned leftward in the
                            // same way. Code 4 gives these characters back.
                            if (runtext[--runtextpos] != ' ')
                            {
                                runtextpos++;
                                break;
                            }
                        }
                        if (available > count)
                        {
                            runtrack[--runtrackpos] = available - count - 1;
                            runtrack[--runtrackpos] = runtextpos + 1;
                            runtrack[--runtrackpos] = 4;
                        }
                        step = AfterSpaces;
                        continue;

                    case AfterSpaces:
                        CheckTimeout();
                        // First of the required punctuation-or-space characters, so at least one
                        // must be present. The guard keeps the leftward read from going before
                        // runtextbeg.
                        if (runtextpos - runtextbeg < 1 || !CharInClass(runtext[--runtextpos], "\0\u0006\0 \"./?@"))
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        // Rest of that run, taken greedily leftward. Code 5 gives characters back
                        // one at a time.
                        count = (available = runtextpos - runtextbeg) + 1;
                        while (0 < --count)
                        {
                            if (!CharInClass(runtext[--runtextpos], "\0\u0006\0 \"./?@"))
                            {
                                runtextpos++;
                                break;
                            }
                        }
                        if (available > count)
                        {
                            runtrack[--runtrackpos] = available - count - 1;
                            runtrack[--runtrackpos] = runtextpos + 1;
                            runtrack[--runtrackpos] = 5;
                        }
                        step = AfterPunctuation;
                        continue;

                    case AfterPunctuation:
                        CheckTimeout();
                        // Leftmost element of the lookbehind, one word or whitespace character. If
                        // it fails, backtracking pops the newest records first, giving back
                        // characters through codes 5, 4 and then 3 before the attempt fails.
                        if (runtextpos <= runtextbeg || !CharInClass(runtext[--runtextpos], "\0\0\u000B\0\u0002\u0004\u0005\u0003\u0001\u0006\u0009\u0013\0d"))
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        // The lookbehind succeeded, so runtextpos returns to the position saved
                        // before it.
                        runtrack[--runtrackpos] = runtextpos = runstack[runstackpos++];
                        runtrack[--runtrackpos] = 6;
                        CheckTimeout();
                        // Popping the frame and resetting runtrackpos discards every record made
                        // inside the lookbehind, so a later failure cannot re-enter it. Code 7
                        // keeps the capture count so captures made after this point can be undone.
                        crawl = runstack[runstackpos++];
                        runtrackpos = base.runtrack.Length - runstack[runstackpos++];
                        runtrack[--runtrackpos] = crawl;
                        runtrack[--runtrackpos] = 7;
                        CheckTimeout();
                        // \s+ going forward: one required character, then a greedy run. Its code 8
                        // record gives back one character per backtrack and never gives back the
                        // first one.
                        if (runtextpos >= runtextend || !CharInClass(runtext[runtextpos++], "\0\0\u0001d"))
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        count = (available = runtextend - runtextpos) + 1;
                        while (0 < --count)
                        {
                            if (!CharInClass(runtext[runtextpos++], "\0\0\u0001d"))
                            {
                                runtextpos--;
                                break;
                            }
                        }
                        if (available > count)
                        {
                            runtrack[--runtrackpos] = available - count - 1;
                            // The saved position is one left of the end of the run, which is the
                            // state after one give-back.
                            runtrack[--runtrackpos] = runtextpos - 1;
                            runtrack[--runtrackpos] = 8;
                        }
                        step = AfterWhitespace;
                        continue;

                    case AfterWhitespace:
                        CheckTimeout();
                        // Outer negative lookahead, a quote not followed by a word character. It
                        // gets a frame plus code 9. When its content fails, code 9 leads to
                        // NoQuoteAhead, meaning the lookahead holds.
                        runstack[--runstackpos] = base.runtrack.Length - runtrackpos;
                        runstack[--runstackpos] = Crawlpos();
                        runtrack[--runtrackpos] = 2;
                        CheckTimeout();
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 9;
                        CheckTimeout();
                        // The outer lookahead's content starts with one character from the
                        // pattern's quote class.
                        if (runtextpos >= runtextend || !CharInClass(runtext[runtextpos++], "\0\u0004\0\"#»¼"))
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        // Inner negative lookahead for a word character, framed in the same way.
                        // Code 10 leads to QuoteWithoutWord when no word character follows the
                        // quote.
                        runstack[--runstackpos] = base.runtrack.Length - runtrackpos;
                        runstack[--runstackpos] = Crawlpos();
                        runtrack[--runtrackpos] = 2;
                        CheckTimeout();
                        runtrack[--runtrackpos] = runtextpos;
                        runtrack[--runtrackpos] = 10;
                        CheckTimeout();
                        // Reading at runtextend counts as no word character, so a quote at the
                        // very end of the text leads to QuoteWithoutWord.
                        if (runtextpos >= runtextend || !CharInClass(runtext[runtextpos++], "\0\0\u000A\0\u0002\u0004\u0005\u0003\u0001\u0006\u0009\u0013\0"))
                        {
                            step = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        // A word character follows the quote, so the inner lookahead fails.
                        // Popping its frame leaves code 9 on top, so Backtrack goes to
                        // NoQuoteAhead and the match proceeds.
                        crawl = runstack[runstackpos++];
                        runtrackpos = base.runtrack.Length - runstack[runstackpos++];
                        while (crawl != Crawlpos())
                        {
                            Uncapture();
                        }
                        step = Backtrack;
                        continue;

                    // The inner lookahead held, so the outer content matched and the outer
                    // negative lookahead fails. Once both frames are popped, the top record is the
                    // code 8 or code 7 record from the \s+ step, so one whitespace character is
                    // given back and the lookahead is tried again. Example: in a, dot, space,
                    // space, quote, the run at index 2 first takes both spaces and sees the final
                    // quote. It then gives one space back and matches index 2 only.
                    case QuoteWithoutWord:
                        CheckTimeout();
                        crawl = runstack[runstackpos++];
                        runtrackpos = base.runtrack.Length - runstack[runstackpos++];
                        runtrack[--runtrackpos] = crawl;
                        runtrack[--runtrackpos] = 7;
                        CheckTimeout();
                        crawl = runstack[runstackpos++];
                        runtrackpos = base.runtrack.Length - runstack[runstackpos++];
                        while (crawl != Crawlpos())
                        {
                            Uncapture();
                        }
                        step = Backtrack;
                        continue;

                    // The outer negative lookahead held. Its frame is dropped, with code 7
                    // recorded so captures can be undone. runtextpos was already restored by code
                    // 9, and the match start popped from runstack bounds group 0.
                    case NoQuoteAhead:
                        CheckTimeout();
                        crawl = runstack[runstackpos++];
                        runtrackpos = base.runtrack.Length - runstack[runstackpos++];
                        runtrack[--runtrackpos] = crawl;
                        runtrack[--runtrackpos] = 7;
                        CheckTimeout();
                        crawl = runstack[runstackpos++];
                        base.Capture(0, crawl, runtextpos);
                        runtrack[--runtrackpos] = crawl;
                        runtrack[--runtrackpos] = 11;
                        step = Finish;
                        continue;

                    case Finish:
                        CheckTimeout();
                        base.runtextpos = runtextpos;
                        return;

                    case Backtrack:
                        // The locals are stored before EnsureStorage, which may enlarge runtrack
                        // or runstack, and reloaded after it.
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

                            // Code 2 discards a lookaround frame, two runstack slots, when
                            // backtracking passes the point where the frame was pushed.
                            case 2:
                                CheckTimeout();
                                runstackpos += 2;
                                break;

                            // Codes 3, 4 and 5 each give back one character of a leftward run. The
                            // saved position is one to the right, and the record is pushed again
                            // while give-backs remain.
                            case 3:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                count = runtrack[runtrackpos++];
                                if (0 < count)
                                {
                                    runtrack[--runtrackpos] = count - 1;
                                    runtrack[--runtrackpos] = runtextpos + 1;
                                    runtrack[--runtrackpos] = 3;
                                }
                                step = AfterQuotes;
                                break;

                            case 4:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                count = runtrack[runtrackpos++];
                                if (0 < count)
                                {
                                    runtrack[--runtrackpos] = count - 1;
                                    runtrack[--runtrackpos] = runtextpos + 1;
                                    runtrack[--runtrackpos] = 4;
                                }
                                step = AfterSpaces;
                                break;

                            case 5:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                count = runtrack[runtrackpos++];
                                if (0 < count)
                                {
                                    runtrack[--runtrackpos] = count - 1;
                                    runtrack[--runtrackpos] = runtextpos + 1;
                                    runtrack[--runtrackpos] = 5;
                                }
                                step = AfterPunctuation;
                                break;

                            case 6:
                                CheckTimeout();
                                runstack[--runstackpos] = runtrack[runtrackpos++];
                                break;

                            // Code 7 undoes every capture made after the recorded capture count.
                            case 7:
                                CheckTimeout();
                                crawl = runtrack[runtrackpos++];
                                while (crawl != Crawlpos())
                                {
                                    Uncapture();
                                }
                                break;

                            // Code 8 gives back one character of the forward \s+ run, so the saved
                            // position moves left with each new record.
                            case 8:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                count = runtrack[runtrackpos++];
                                if (0 < count)
                                {
                                    runtrack[--runtrackpos] = count - 1;
                                    runtrack[--runtrackpos] = runtextpos - 1;
                                    runtrack[--runtrackpos] = 8;
                                }
                                step = AfterWhitespace;
                                break;

                            case 9:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                step = NoQuoteAhead;
                                break;

                            case 10:
                                CheckTimeout();
                                runtextpos = runtrack[runtrackpos++];
                                step = QuoteWithoutWord;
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
                // Stops on the first character that can begin the whitespace run. The lookbehind
                // is not checked here; Go checks it.
                while (!CharInClass(runtext[runtextpos++], "\0\0\u0001d"))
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
	/// This class constructs instances of SentenceRunner96 for use by the Sentence class.
	/// </summary>
    internal class SentenceFactory96 : RegexRunnerFactory
    {
		/// <summary>
		/// Creates an instance of the SentenceRunner96 class that uses the functionality provided in the implementation of RegexRunner.
		/// </summary>
		/// <returns></returns>
        protected override RegexRunner CreateInstance()
        {
            return new SentenceRunner96();
        }
    }

	/// <summary>
	/// This class represents the regular expression that allows the clever finding of sentences in a string.
	/// </summary>
    public class Sentence : Regex
    {
		/// <summary>
		/// Creates a new instance of the regular expression Sentence class.
		/// </summary>
        public Sentence()
        {
            pattern = "(?<=[\\w\\s](?:[\\.\\!\\? ]+[\\x20]*[\\x22\\xBB]*))(?:\\s+(?![\\x22\\xBB](?!\\w)))";
            // Only group 0 is recorded, which agrees with capsize being 1.
            roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
            internalMatchTimeout = InfiniteMatchTimeout;
            factory = new SentenceFactory96();
            capsize = 1;
            InitializeReferences();
        }

		/// <summary>
		/// Creates a new instance of the regular expression Sentence class using the provided timeout interval.
		/// </summary>
		/// <param name="matchTimeout"></param>
        public Sentence(TimeSpan matchTimeout) : this()
        {
            // Validation runs after this() has already set the infinite default. An invalid value
            // throws.
            ValidateMatchTimeout(matchTimeout);
            internalMatchTimeout = matchTimeout;
        }
    }
}
