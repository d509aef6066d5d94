namespace org.structs.root.Logging
{
    using System.Text.RegularExpressions;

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
            this.internalMatchTimeout = System.TimeSpan.FromTicks(-10000L);
            this.factory = new C_COMMENTFactory76();
            this.capsize = 1;
            base.InitializeReferences();
        }

        public C_COMMENT(System.TimeSpan alarm) : this()
        {
            Regex.ValidateMatchTimeout(alarm);
            this.internalMatchTimeout = alarm;
        }
    }
}
