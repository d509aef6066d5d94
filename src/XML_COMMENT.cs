/*
 * Finds an XML comment from "<!--" through the first following "-->", but only when both lie on
 * one line. FindFirstChar stops at each '<'. Go checks for "<!--" and then walks the body one char
 * at a time, testing for "-->" before each step.
 */
namespace org.structs.root.Logging
{
    using System.Text.RegularExpressions;

    internal class XML_COMMENTRunner75 : RegexRunner
    {
        protected override void Go()
        {
            string text = this.runtext;
            int textend = this.runtextend;
            int start = this.runtextpos;
            int pos = start;

            this.CheckTimeout();

            // "<!--"
            if (textend - pos < 4 || text[pos] != '<' || text[pos + 1] != '!' || text[pos + 2] != '-' || text[pos + 3] != '-')
            {
                return;
            }
            pos += 4;

            // "((?!-->).)*" stops at the first "-->", '\n' or the end; giving chars back
            // can't find an earlier "-->", so "-->" matches there or nowhere.
            while (true)
            {
                // For "<!-- a -->" the test first succeeds at index 7 and group 0 spans 0 to 10.
                // For "<!---->" it succeeds at once at index 4, matching an empty body.
                if (textend - pos >= 3 && text[pos] == '-' && text[pos + 1] == '-' && text[pos + 2] == '>')
                {
                    // "-->"
                    pos += 3;
                    this.Capture(0, start, pos);
                    this.runtextpos = pos;
                    return;
                }
                // A '\n' before "-->" fails the match, so a comment spread over lines is never
                // found. "<!-->" fails because only one char follows "<!--".
                if (pos >= textend || text[pos] == '\n')
                {
                    return;
                }
                pos++;
                this.CheckTimeout();
            }
        }

        protected override bool FindFirstChar()
        {
            string text = this.runtext;
            int textend = this.runtextend;

            for (int pos = this.runtextpos; pos < textend; pos++)
            {
                if (text[pos] == '<')
                {
                    this.runtextpos = pos;
                    return true;
                }
            }

            // With no '<' left, runtextpos moves to textend and false ends the search.
            this.runtextpos = textend;
            return false;
        }

        protected override void InitTrackCount()
        {
            this.runtrackcount = 3;
        }
    }

    internal class XML_COMMENTFactory75 : RegexRunnerFactory
    {
        protected override RegexRunner CreateInstance()
        {
            return new XML_COMMENTRunner75();
        }
    }

    public class XML_COMMENT : Regex
    {
        public XML_COMMENT()
        {
            this.pattern = "<!--((?!-->).)*-->";
            this.roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
            this.internalMatchTimeout = InfiniteMatchTimeout;
            this.factory = new XML_COMMENTFactory75();
            this.capsize = 1;
            base.InitializeReferences();
        }

        public XML_COMMENT(System.TimeSpan matchTimeout) : this()
        {
            Regex.ValidateMatchTimeout(matchTimeout);
            this.internalMatchTimeout = matchTimeout;
        }
    }
}
