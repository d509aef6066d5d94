/*
 * Recognises text that begins with "ISBN" and one SpaceClass char, followed by exactly 13
 * LookaheadClass chars that reach the end of the text or a final '\n', and captures from "ISBN"
 * through the grouped number. FindFirstChar only stops at an 'I'. Go then checks that prefix,
 * tests the 13-char window without consuming it, and matches three DigitClass runs, each closed by
 * a SeparatorClass char, followed by a last run.
 */
namespace org.structs.root.Logging
{
    using System.Text.RegularExpressions;

    internal class ISBNRunner74 : RegexRunner
    {
        private const string SpaceClass = "\0\0\u0001d";
        private const string LookaheadClass = "\0\n\0 !-.0:XYxy";
        private const string DigitClass = "\0\u0002\00:";
        private const string SeparatorClass = "\0\u0004\0 !-.";
        private const string LastCharClass = "\0\u0006\00:XYxy";

        protected override void Go()
        {
            string text = this.runtext;
            int textend = this.runtextend;
            int start = this.runtextpos;
            int pos = start;
            int digits;

            this.CheckTimeout();

            // "ISBN\s"
            if (textend - pos < 5 || text[pos] != 'I' || text[pos + 1] != 'S' || text[pos + 2] != 'B' || text[pos + 3] != 'N'
                || !CharInClass(text[pos + 4], SpaceClass))
            {
                return;
            }
            pos += 5;

            // "(?=[-0-9xX ]{13}$)"
            if (textend - pos < 13)
            {
                return;
            }
            // The window test reads text[pos] to text[pos + 12] but leaves pos alone, so the
            // captured number can end before the window does.
            for (int i = 0; i < 13; i++)
            {
                if (!CharInClass(text[pos + i], LookaheadClass))
                {
                    return;
                }
            }
            // Without Multiline, "$" holds at textend or before a '\n' that is the last char. For
            // "ISBN 1-23-456789-0", pos is 5 and pos + 13 is 18, equal to textend, so the test
            // passes.
            if (pos + 13 < textend - 1 || (pos + 13 < textend && text[pos + 13] != '\n'))
            {
                return;
            }

            // "(?:[0-9]+[- ]){3}": a digit given back by "[0-9]+" can't match "[- ]"
            for (int group = 0; group < 3; group++)
            {
                digits = 0;
                while (pos < textend && CharInClass(text[pos], DigitClass))
                {
                    pos++;
                    digits++;
                }
                // An empty run or a missing separator fails the match outright.
                if (digits == 0 || pos >= textend || !CharInClass(text[pos], SeparatorClass))
                {
                    return;
                }
                pos++;
            }

            // "[0-9]*[xX0-9]": the char after the digits, else the last digit given back
            digits = 0;
            while (pos < textend && CharInClass(text[pos], DigitClass))
            {
                pos++;
                digits++;
            }
            // In "ISBN 1-23-456789-0" the last run is "0" at index 17 with nothing after it, so
            // the given-back case applies and group 0 spans indices 0 to 18. An empty run with no
            // LastCharClass char after it has nothing to give back and fails.
            if (pos < textend && CharInClass(text[pos], LastCharClass))
            {
                pos++;
            }
            else if (digits == 0)
            {
                return;
            }

            // Group 0 starts at "ISBN", not at the number.
            this.Capture(0, start, pos);
            this.runtextpos = pos;
        }

        protected override bool FindFirstChar()
        {
            string text = this.runtext;
            int textend = this.runtextend;

            for (int pos = this.runtextpos; pos < textend; pos++)
            {
                if (text[pos] == 'I')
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

    internal class ISBNFactory74 : RegexRunnerFactory
    {
        protected override RegexRunner CreateInstance()
        {
            return new ISBNRunner74();
        }
    }

    public class ISBN : Regex
    {
        public ISBN()
        {
            this.pattern = "ISBN\\s(?=[-0-9xX ]{13}$)(?:[0-9]+[- ]){3}[0-9]*[xX0-9]";
            this.roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
            this.internalMatchTimeout = InfiniteMatchTimeout;
            this.factory = new ISBNFactory74();
            this.capsize = 1;
            base.InitializeReferences();
        }

        public ISBN(System.TimeSpan matchTimeout) : this()
        {
            Regex.ValidateMatchTimeout(matchTimeout);
            this.internalMatchTimeout = matchTimeout;
        }
    }
}
