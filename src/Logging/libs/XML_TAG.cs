namespace org.structs.root.Logging
{
    using System.Text.RegularExpressions;

    internal class XML_TAGFactory73 : RegexRunnerFactory
    {
        protected override RegexRunner CreateInstance()
        {
            return new XML_TAGRunner73();
        }
    }

    public class XML_TAG : Regex
    {
        public XML_TAG()
        {
            this.pattern = "(?<STag><)[/\\?\\s]*(?<Prefix>\\w*:)*(?<TagName>\\w*)\\s*(?<Attributes>(?<Attribute>((?<Prefix>\\w*)\\s*:\\s*)*(?<Name>\\w*)\\s*=\\s*(?<Value>\"[^\"]*\"|\'[^\']*\'|[^>\\s]*)\\s*)*)\\s*/?(?<ETag>>)";
            this.roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
            this.internalMatchTimeout = System.TimeSpan.FromTicks(-10000L);
            this.factory = new XML_TAGFactory73();
            this.capnames = new System.Collections.Hashtable();
            this.capnames.Add("Attribute", 5);
            this.capnames.Add("Value", 7);
            this.capnames.Add("TagName", 3);
            this.capnames.Add("Attributes", 4);
            this.capnames.Add("Prefix", 2);
            this.capnames.Add("0", 0);
            this.capnames.Add("STag", 1);
            this.capnames.Add("ETag", 8);
            this.capnames.Add("Name", 6);
            this.capslist = new string[] { "0", "STag", "Prefix", "TagName", "Attributes", "Attribute", "Name", "Value", "ETag" };
            this.capsize = 9;
            base.InitializeReferences();
        }

        public XML_TAG(System.TimeSpan alarm) : this()
        {
            Regex.ValidateMatchTimeout(alarm);
            this.internalMatchTimeout = alarm;
        }
    }
}
