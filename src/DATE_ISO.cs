/*
 * Matches dates written as a four-digit year, a month and a day, each optionally preceded by one
 * non-digit, with an optional time of hours, minutes and optional seconds, all between word
 * boundaries. DATE_ISO sets the pattern and options. Its factory hands the regex engine a
 * DATE_ISORunner90. The runner's FindFirstChar moves runtextpos to a candidate start, and its Go
 * tries a match there. Go keeps its backtracking state on runtrack as pairs pushed position first,
 * then code, so each pop reads the code and then the position.
 */
namespace org.structs.root.Logging
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Text.RegularExpressions;
    
    
    internal partial class DATE_ISORunner90 : RegexRunner {
        
        /// <summary>
        /// States of Go's loop: Date runs the required date and the time group up to the separator
        /// before the seconds, Second and Boundary are where popped choice points resume, and
        /// Backtrack pops the latest choice point.
        /// </summary>
        private enum Step {
            Date,
            Second,
            Boundary,
            Backtrack,
        }
        
        /// <summary>
        /// Runs once per candidate start; a match calls Capture for group 0, while returning
        /// without Capture reports no match at this start.
        /// </summary>
        protected override void Go() {
            string text = this.runtext;
            int textBeg = this.runtextbeg;
            int textEnd = this.runtextend;
            int textPos = this.runtextpos;
            int matchStart = textPos;
            Step step = Step.Date;
            for (; ; ) {
                switch (step) {
                    case Step.Date:
                        // Bottom entry with code 0: popping it means every alternative failed, so
                        // Go restores the start position and returns with no capture.
                        this.runtrack[--this.runtrackpos] = textPos;
                        this.runtrack[--this.runtrackpos] = 0;
                        // \b(\d{4})
                        if ((!this.IsBoundary(textPos, textBeg, textEnd) 
                                    || ((textEnd - textPos) < 4) 
                                    || !RegexRunner.CharInClass(text[textPos], "\0\0\u0001\t") 
                                    || !RegexRunner.CharInClass(text[(textPos + 1)], "\0\0\u0001\t") 
                                    || !RegexRunner.CharInClass(text[(textPos + 2)], "\0\0\u0001\t") 
                                    || !RegexRunner.CharInClass(text[(textPos + 3)], "\0\0\u0001\t"))) {
                            step = Step.Backtrack;
                            break;
                        }
                        textPos = (textPos + 4);
                        // \D?(0[1-9]|1[0-2]): a digit follows each \D?, so it never gives back
                        if (((textPos < textEnd) 
                                    && RegexRunner.CharInClass(text[textPos], "\0\0\u0001\ufff7"))) {
                            textPos = (textPos + 1);
                        }
                        // Month must be 01 to 12; the length test comes first, so fewer than two
                        // characters left fails before any indexing.
                        if ((((textEnd - textPos) < 2) 
                                    || !(((text[textPos] == '0') 
                                    && RegexRunner.CharInClass(text[(textPos + 1)], "\0\u0002\01:")) 
                                    || ((text[textPos] == '1') 
                                    && RegexRunner.CharInClass(text[(textPos + 1)], "\0\u0002\003"))))) {
                            step = Step.Backtrack;
                            break;
                        }
                        textPos = (textPos + 2);
                        // \D?([12]\d|0[1-9]|3[01])
                        if (((textPos < textEnd) 
                                    && RegexRunner.CharInClass(text[textPos], "\0\0\u0001\ufff7"))) {
                            textPos = (textPos + 1);
                        }
                        // Day accepts 10 to 29, 01 to 09, or 30 and 31; nothing ties the day to
                        // the month or year, so 2023-02-31 matches.
                        if ((((textEnd - textPos) < 2) 
                                    || !((RegexRunner.CharInClass(text[textPos], "\0\u0002\013") 
                                    && RegexRunner.CharInClass(text[(textPos + 1)], "\0\0\u0001\t")) 
                                    || ((text[textPos] == '0') 
                                    && RegexRunner.CharInClass(text[(textPos + 1)], "\0\u0002\01:")) 
                                    || ((text[textPos] == '3') 
                                    && RegexRunner.CharInClass(text[(textPos + 1)], "\0\u0002\002"))))) {
                            step = Step.Backtrack;
                            break;
                        }
                        textPos = (textPos + 2);
                        // (\D?([01]\d|2[0-3])\D?([0-5]\d)\D?([0-5]\d)?)? : backtracking skips the group
                        this.runtrack[--this.runtrackpos] = textPos;
                        this.runtrack[--this.runtrackpos] = 1;
                        if (((textPos < textEnd) 
                                    && RegexRunner.CharInClass(text[textPos], "\0\0\u0001\ufff7"))) {
                            textPos = (textPos + 1);
                        }
                        // Hours 00 to 23, then minutes 00 to 59, each needing two characters left
                        // before the digits are read.
                        if ((((textEnd - textPos) < 2) 
                                    || !((RegexRunner.CharInClass(text[textPos], "\0\u0002\002") 
                                    && RegexRunner.CharInClass(text[(textPos + 1)], "\0\0\u0001\t")) 
                                    || ((text[textPos] == '2') 
                                    && RegexRunner.CharInClass(text[(textPos + 1)], "\0\u0002\004"))))) {
                            step = Step.Backtrack;
                            break;
                        }
                        textPos = (textPos + 2);
                        if (((textPos < textEnd) 
                                    && RegexRunner.CharInClass(text[textPos], "\0\0\u0001\ufff7"))) {
                            textPos = (textPos + 1);
                        }
                        if ((((textEnd - textPos) < 2) 
                                    || !RegexRunner.CharInClass(text[textPos], "\0\u0002\006") 
                                    || !RegexRunner.CharInClass(text[(textPos + 1)], "\0\0\u0001\t"))) {
                            step = Step.Backtrack;
                            break;
                        }
                        textPos = (textPos + 2);
                        // \D? : backtracking gives the non-digit back
                        if (((textPos < textEnd) 
                                    && RegexRunner.CharInClass(text[textPos], "\0\0\u0001\ufff7"))) {
                            // Code 2 records where the optional non-digit was taken, so a later
                            // failure can retry Second from just before it.
                            this.runtrack[--this.runtrackpos] = textPos;
                            this.runtrack[--this.runtrackpos] = 2;
                            textPos = (textPos + 1);
                        }
                        step = Step.Second;
                        break;
                    case Step.Second:
                        // ([0-5]\d)? : backtracking leaves it out
                        if ((((textEnd - textPos) >= 2) 
                                    && RegexRunner.CharInClass(text[textPos], "\0\u0002\006") 
                                    && RegexRunner.CharInClass(text[(textPos + 1)], "\0\0\u0001\t"))) {
                            // Code 3 lets a failed boundary retry without the seconds.
                            this.runtrack[--this.runtrackpos] = textPos;
                            this.runtrack[--this.runtrackpos] = 3;
                            textPos = (textPos + 2);
                        }
                        step = Step.Boundary;
                        break;
                    case Step.Boundary:
                        // \b
                        if (!this.IsBoundary(textPos, textBeg, textEnd)) {
                            step = Step.Backtrack;
                            break;
                        }
                        // Group 0 spans from the start position to the match end, and runtextpos
                        // is left at that end.
                        this.Capture(0, matchStart, textPos);
                        this.runtextpos = textPos;
                        return;
                    case Step.Backtrack:
                        // CheckTimeout throws once the configured match timeout has elapsed; with
                        // InfiniteMatchTimeout it never fires.
                        this.CheckTimeout();
                        int code = this.runtrack[this.runtrackpos++];
                        textPos = this.runtrack[this.runtrackpos++];
                        if ((code == 0)) {
                            this.runtextpos = textPos;
                            return;
                        }
                        // Code 2 resumes at Second, codes 1 and 3 at Boundary. For "2024-01-15
                        // 10:30ab", the time group takes " 10:30" and then 'a', pushing code 2 at
                        // 16; Boundary at 17 fails between 'a' and 'b'; code 2 returns to 16,
                        // where Second finds no seconds and Boundary fails between '0' and 'a';
                        // code 1 then returns to 10 and the match is "2024-01-15".
                        if ((code == 2)) {
                            step = Step.Second;
                        }
                        else {
                            step = Step.Boundary;
                        }
                        break;
                }
            }
        }
        
        /// <summary>
        /// Skips forward to the first character in the class the year's first digit is tested with,
        /// leaves runtextpos on it and returns true; if none is found, runtextpos ends at
        /// runtextend and it returns false, and with nothing left to scan it returns false without
        /// moving.
        /// </summary>
        protected override bool FindFirstChar() {
            int textPos = this.runtextpos;
            string text = this.runtext;
            int remaining = (this.runtextend - textPos);
            if ((remaining > 0)) {
                int test = 0;
                while ((remaining > 0)) {
                    remaining--;
                    if (RegexRunner.CharInClass(text[textPos++], "\0\0\u0001\t")) {
                        // The test post-increments textPos, so this steps back onto the found
                        // character.
                        textPos = (textPos - 1);
                        test = 1;
                        break;
                    }
                }
                this.runtextpos = textPos;
                return (test != 0);
            }
            return false;
        }
        
        protected override void InitTrackCount() {
            this.runtrackcount = 22;
        }
    }
    
    
    internal class DATE_ISOFactory90 : RegexRunnerFactory {
        protected override RegexRunner CreateInstance() {
            // Each call builds a fresh runner.
            return new DATE_ISORunner90();
        }
    }
    
    
    public class DATE_ISO : Regex {
        
        public DATE_ISO() {
            // ExplicitCapture turns every parenthesised group into a non-capturing one, so only
            // group 0 exists, which is why capsize is 1.
            this.pattern = "\\b(\\d{4})\\D?(0[1-9]|1[0-2])\\D?([12]\\d|0[1-9]|3[01])(\\D?([01]\\d|2[0-3])\\D" +
                "?([0-5]\\d)\\D?([0-5]\\d)?)?\\b";
            this.roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
            this.internalMatchTimeout = InfiniteMatchTimeout;
            this.factory = new DATE_ISOFactory90();
            this.capsize = 1;
            this.InitializeReferences();
        }
        
        public DATE_ISO(TimeSpan matchTimeout) : 
                this() {
            // The parameterless constructor runs first, then the given timeout is validated and
            // replaces the infinite one; ValidateMatchTimeout throws for an out-of-range value.
            ValidateMatchTimeout(matchTimeout);
            this.internalMatchTimeout = matchTimeout;
        }
    }
}
