/*
 * Matches durations made of P, then optional year, month and day counts, then an optional T part
 * with hours, minutes and seconds that may carry a fraction. A leading minus is optional, and word
 * boundaries surround the match. XSD_DURATION sets the pattern and options, and its factory gives
 * the engine a new XSD_DURATIONRunner88 on each call.
 */
namespace org.structs.root.Logging
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Text.RegularExpressions;
    
    
    internal class XSD_DURATIONFactory88 : RegexRunnerFactory {
        protected override RegexRunner CreateInstance() {
            return new XSD_DURATIONRunner88();
        }
    }
    
    
    public class XSD_DURATION : Regex {
        
        public XSD_DURATION() {
            // Each (?!$) makes P and T fail when they end the text.
            this.pattern = "[-]?\\bP(?!$)(?:\\d+Y)?(?:\\d+M)?(?:\\d+D)?(?:T(?!$)(?:\\d+H)?(?:\\d+M)?(?:\\d+(?:\\.\\d" +
                "+)?S)?)?\\b";
            this.roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
            this.internalMatchTimeout = InfiniteMatchTimeout;
            this.factory = new XSD_DURATIONFactory88();
            this.capsize = 1;
            this.InitializeReferences();
        }
        
        public XSD_DURATION(TimeSpan matchTimeout) : 
                this() {
            ValidateMatchTimeout(matchTimeout);
            this.internalMatchTimeout = matchTimeout;
        }
    }
}
