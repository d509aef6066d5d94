/*
 * Finds a "//" line comment and captures it from the slashes up to, but not including, the next
 * '\n', or to the end of the text. FindFirstChar jumps straight to the next "//" pair, Go rechecks
 * the pair and extends the capture, and the Regex subclass supplies this runner through its
 * factory.
 */
namespace org.structs.root.Logging
{
    using System.Text.RegularExpressions;

    internal class C_COMMENT_LINERunner77 : RegexRunner
    {
        protected override void Go()
        {
            string text = this.runtext;
            int textend = this.runtextend;
            int start = this.runtextpos;
            int pos = start;

            this.CheckTimeout();

            // "//"
            if (textend - pos < 2 || text[pos] != '/' || text[pos + 1] != '/')
            {
                return;
            }
            pos += 2;

            // ".*": up to the end of the line
            while (pos < textend && text[pos] != '\n')
            {
                pos++;
            }

            // For "// a\r\nb" the capture is "// a\r", since '\r' does not stop the run.
            this.Capture(0, start, pos);
            this.runtextpos = pos;
        }

        protected override bool FindFirstChar()
        {
            string text = this.runtext;
            int textend = this.runtextend;

            // Stopping one short of textend keeps text[pos + 1] in range, so a '/' as the last
            // char is never a candidate.
            for (int pos = this.runtextpos; pos < textend - 1; pos++)
            {
                if (text[pos] == '/' && text[pos + 1] == '/')
                {
                    this.runtextpos = pos;
                    return true;
                }
            }

            // With no pair left, runtextpos moves to textend and the search ends.
            this.runtextpos = textend;
            return false;
        }

        protected override void InitTrackCount()
        {
            this.runtrackcount = 3;
        }
    }

    internal class C_COMMENT_LINEFactory77 : RegexRunnerFactory
    {
        protected override RegexRunner CreateInstance()
        {
            return new C_COMMENT_LINERunner77();
        }
    }

    public class C_COMMENT_LINE : Regex
    {
        public C_COMMENT_LINE()
        {
            this.pattern = "//.*";
            this.roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
            this.internalMatchTimeout = InfiniteMatchTimeout;
            this.factory = new C_COMMENT_LINEFactory77();
            this.capsize = 1;
            base.InitializeReferences();
        }

        public C_COMMENT_LINE(System.TimeSpan matchTimeout) : this()
        {
            Regex.ValidateMatchTimeout(matchTimeout);
            this.internalMatchTimeout = matchTimeout;
        }
    }
}
