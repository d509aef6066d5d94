namespace org.structs.root.Logging
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Text.RegularExpressions;
    
    
    internal partial class DATE_ISORunner90 : RegexRunner {
        
        protected override bool FindFirstChar() {
            int textPos = this.runtextpos;
            string text = this.runtext;
            int remaining = (this.runtextend - textPos);
            if ((remaining > 0)) {
                int test = 0;
                while ((remaining > 0)) {
                    remaining--;
                    if (RegexRunner.CharInClass(text[textPos++], "\0\0\u0001\t")) {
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
            return new DATE_ISORunner90();
        }
    }
    
    
    public class DATE_ISO : Regex {
        
        public DATE_ISO() {
            this.pattern = "\\b(\\d{4})\\D?(0[1-9]|1[0-2])\\D?([12]\\d|0[1-9]|3[01])(\\D?([01]\\d|2[0-3])\\D" +
                "?([0-5]\\d)\\D?([0-5]\\d)?)?\\b";
            this.roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
            this.internalMatchTimeout = new TimeSpan(-10000L);
            this.factory = new DATE_ISOFactory90();
            this.capsize = 1;
            this.InitializeReferences();
        }
        
        public DATE_ISO(TimeSpan matchTimeout) : 
                this() {
            ValidateMatchTimeout(matchTimeout);
            this.internalMatchTimeout = matchTimeout;
        }
    }
}
