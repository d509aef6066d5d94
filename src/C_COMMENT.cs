namespace org.structs.root.Logging
{
    using System.Text.RegularExpressions;

    internal class C_COMMENTRunner76 : RegexRunner
    {
        protected override void Go()
        {
            string text = this.runtext;
            int textend = this.runtextend;
            int start = this.runtextpos;
            int pos = start;

            this.CheckTimeout();

            // "/\*(\s*|.*?)*\*/": "\s*" takes '\n' and ".*?" anything else, one char at a time,
            // and an empty turn leaves the loop, so "\*/" is tried at every position after "/*"
            // and the first "*/" ends the match. With no "*/" it fails, and so does "//".
            if (textend - pos >= 2 && text[pos] == '/' && text[pos + 1] == '*')
            {
                for (pos += 2; pos < textend - 1; pos++)
                {
                    this.CheckTimeout();
                    if (text[pos] == '*' && text[pos + 1] == '/')
                    {
                        pos += 2;
                        this.Capture(0, start, pos);
                        this.runtextpos = pos;
                        return;
                    }
                }
                return;
            }

            // "//.*"
            if (textend - pos < 2 || text[pos] != '/' || text[pos + 1] != '/')
            {
                return;
            }
            pos += 2;
            // Only '\n' ends the run, so on "\r\n" text the capture keeps a trailing '\r'.
            while (pos < textend && text[pos] != '\n')
            {
                pos++;
            }

            this.Capture(0, start, pos);
            this.runtextpos = pos;
        }

        protected override bool FindFirstChar()
        {
            string text = this.runtext;
            int textend = this.runtextend;

            for (int pos = this.runtextpos; pos < textend; pos++)
            {
                if (text[pos] == '/')
                {
                    this.runtextpos = pos;
                    return true;
                }
            }

            this.runtextpos = textend;
            return false;
        }

        protected override void InitTrackCount()
        {
            this.runtrackcount = 3;
        }
    }

    internal class C_COMMENTFactory76 : RegexRunnerFactory
    {
        protected override RegexRunner CreateInstance()
        {
            return new C_COMMENTRunner76();
        }
    }

    public class C_COMMENT : Regex
    {
        public C_COMMENT()
        {
            this.pattern = "(/\\*(\\s*|.*?)*\\*/)|(//.*)";
            this.roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
            this.internalMatchTimeout = InfiniteMatchTimeout;
            this.factory = new C_COMMENTFactory76();
            // ExplicitCapture leaves the pattern's unnamed groups uncaptured, so group 0 is the
            // only slot.
            this.capsize = 1;
            base.InitializeReferences();
        }

        public C_COMMENT(System.TimeSpan matchTimeout) : this()
        {
            Regex.ValidateMatchTimeout(matchTimeout);
            this.internalMatchTimeout = matchTimeout;
        }
    }
}
