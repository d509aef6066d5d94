namespace org.structs.root.Logging
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Text.RegularExpressions;
    
    
    internal partial class PASS_WORDRunner89 : RegexRunner {
        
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
            this.pattern = "(?=^.{8,30}$)(?=.*\\d)(?=.*[a-z])(?=.*[A-Z])(?=.*[!@#$%^&amp;*()_+}{&quot;&" +
                "quot;:;\'?/&gt;.&lt;,]).*\\b";
            this.roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
            this.internalMatchTimeout = new TimeSpan(-10000L);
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
