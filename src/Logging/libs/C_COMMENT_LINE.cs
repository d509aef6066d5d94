namespace org.structs.root.Logging
{
    using System.Text.RegularExpressions;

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
            this.internalMatchTimeout = System.TimeSpan.FromTicks(-10000L);
            this.factory = new C_COMMENT_LINEFactory77();
            this.capsize = 1;
            base.InitializeReferences();
        }

        public C_COMMENT_LINE(System.TimeSpan alarm) : this()
        {
            Regex.ValidateMatchTimeout(alarm);
            this.internalMatchTimeout = alarm;
        }
    }
}
