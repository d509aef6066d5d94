/*
 * Accepts text of 8 to 30 characters, optionally followed by one final newline, that holds a
 * digit, a lowercase letter, an uppercase letter and one of the listed symbols. The match runs
 * from the start up to the last word boundary on that line. PASS_WORD sets the pattern, and its
 * factory hands the engine a PASS_WORDRunner89. The runner's Go checks each lookahead as a direct
 * scan, with no backtracking stack. FindFirstChar accepts every position, but Go gives up at once
 * anywhere but the start of the text.
 */
namespace org.structs.root.Logging
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Text.RegularExpressions;
    
    
    internal partial class PASS_WORDRunner89 : RegexRunner {
        
        protected override void Go() {
            string text = this.runtext;
            int textBeg = this.runtextbeg;
            int textEnd = this.runtextend;
            int textPos = this.runtextpos;
            // (?=^.{8,30}$)
            if ((textPos != textBeg)) {
                return;
            }
            int pos = textPos;
            // Walks over at most 30 non-newline characters; the loop below backs off one at a time
            // until pos is at the end or just before a final newline, and fails once fewer than 8
            // remain. For nine characters plus a newline, pos stops at 9 and passes; for 35
            // characters it stops at 30 and falls to 7 without reaching the end, so the match
            // fails.
            while ((((pos - textPos) < 30) 
                        && ((pos < textEnd) 
                        && (text[pos] != '\n')))) {
                pos = (pos + 1);
            }
            for (; ; ) {
                if (((pos - textPos) < 8)) {
                    return;
                }
                if (((pos == textEnd) 
                            || (((pos + 1) == textEnd) 
                            && (text[pos] == '\n')))) {
                    break;
                }
                pos = (pos - 1);
            }
            // (?=.*\d)(?=.*[a-z])(?=.*[A-Z])(?=.*[!@#$%^&*()_+}{"":;'?/>.<,])
            if ((!this.LookaheadAnyInClass(text, textPos, textEnd, "\0\0\u0001\t") 
                        || (!this.LookaheadAnyInClass(text, textPos, textEnd, "\0\u0002\0a{") 
                        || (!this.LookaheadAnyInClass(text, textPos, textEnd, "\0\u0002\0A[") 
                        || !this.LookaheadAnyInClass(text, textPos, textEnd, "\0\u000e\0!-.0:=>A^`{|}~"))))) {
                return;
            }
            // .*\b
            pos = this.DotStar(text, textPos, textEnd);
            while (!this.IsBoundary(pos, textBeg, textEnd)) {
                if ((pos == textPos)) {
                    return;
                }
                pos = (pos - 1);
            }
            // Trailing symbols are left out: for "Passw0rd!!" the scan backs from 10 to 8, the
            // boundary between 'd' and '!', and the match is "Passw0rd".
            this.Capture(0, textPos, pos);
            this.runtextpos = pos;
        }
        
        /// <summary>
        /// Returns the index of the first newline at or after textPos, or textEnd if there is none.
        /// </summary>
        private int DotStar(string text, int textPos, int textEnd) {
            while (((textPos < textEnd) 
                        && (text[textPos] != '\n'))) {
                textPos = (textPos + 1);
            }
            return textPos;
        }
        
        /// <summary>
        /// Scans backward from the end of the line to textPos and returns true on the first
        /// character in the set, so it tells whether any character on the line belongs to it.
        /// </summary>
        private bool LookaheadAnyInClass(string text, int textPos, int textEnd, string set) {
            // .* then gives back one char at a time until the class matches
            for (int pos = this.DotStar(text, textPos, textEnd); (pos >= textPos); pos = (pos - 1)) {
                if (((pos < textEnd) 
                            && RegexRunner.CharInClass(text[pos], set))) {
                    return true;
                }
            }
            return false;
        }
        
        protected override bool FindFirstChar() {
            return true;
        }
        
        protected override void InitTrackCount() {
            this.runtrackcount = 29;
        }
    }
    
    
    internal class PASS_WORDFactory89 : RegexRunnerFactory {
        protected override RegexRunner CreateInstance() {
            return new PASS_WORDRunner89();
        }
    }
    
    
    public class PASS_WORD : Regex {
        
        public PASS_WORD() {
            this.pattern = "(?=^.{8,30}$)(?=.*\\d)(?=.*[a-z])(?=.*[A-Z])(?=.*[!@#$%^&*()_+}{\"\":;\'?/>.<,]" +
                ").*\\b";
            this.roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
            this.internalMatchTimeout = InfiniteMatchTimeout;
            this.factory = new PASS_WORDFactory89();
            this.capsize = 1;
            this.InitializeReferences();
        }
        
        public PASS_WORD(TimeSpan matchTimeout) : 
                this() {
            ValidateMatchTimeout(matchTimeout);
            this.internalMatchTimeout = matchTimeout;
        }
    }
}
