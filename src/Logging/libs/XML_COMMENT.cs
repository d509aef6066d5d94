namespace org.structs.root.Logging
{
    using System.Text.RegularExpressions;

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
            this.internalMatchTimeout = System.TimeSpan.FromTicks(-10000L);
            this.factory = new XML_COMMENTFactory75();
            this.capsize = 1;
            base.InitializeReferences();
        }

        public XML_COMMENT(System.TimeSpan alarm) : this()
        {
            Regex.ValidateMatchTimeout(alarm);
            this.internalMatchTimeout = alarm;
        }
    }
}
