namespace org.structs.root.Logging
{
    using System.Text.RegularExpressions;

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
            this.internalMatchTimeout = System.TimeSpan.FromTicks(-10000L);
            this.factory = new ISBNFactory74();
            this.capsize = 1;
            base.InitializeReferences();
        }

        public ISBN(System.TimeSpan alarm) : this()
        {
            Regex.ValidateMatchTimeout(alarm);
            this.internalMatchTimeout = alarm;
        }
    }
}
