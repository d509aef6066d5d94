using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace org.structs.root.Logging {
using System.Text.RegularExpressions;

class STX_FORMULAFactory14: RegexRunnerFactory
{
    protected override RegexRunner CreateInstance() {
		return new STX_FORMULARunner14();
	}
}
public class STX_FORMULA: System.Text.RegularExpressions.Regex {
public STX_FORMULA() {
	this.pattern =
		"(?<=^|[^´{])\t\t\\{=(\r\n" +
		"\t(?'p0' [^\\s{]\\S*) | \t#NO Space or '{'\r\n" +
		"(\\{(?'p0' (´´ | ´\\{ | ´; | ´\\} | \\{\\{ | \\{; | \\{\\} | [^;}])*) ?\t#opt. 0th Param\r\n" +
		"(; (?'p1' (´´ | ´\\{ | ´; | ´\\} | \\{\\{ | \\{; | \\{\\} | [^;}])*))?\t#opt. 1st Param\r\n" +
		"(; (?'p2' (´´ | ´\\{ | ´; | ´\\} | \\{\\{ | \\{; | \\{\\} | [^;}])*))?\r\n" +
		"(; (?'p3' (´´ | ´\\{ | ´; | ´\\} | \\{\\{ | \\{; | \\{\\} | [^;}])*))?\r\n" +
		"(; (?'p4' (´´ | ´\\{ | ´; | ´\\} | \\{\\{ | \\{; | \\{\\} | [^;}])*))?\r\n" +
		"(; (?'p5' (´´ | ´\\{ | ´; | ´\\} | \\{\\{ | \\{; | \\{\\} | [^;}])*))?\r\n" +
		"(; (?'p6' (´´ | ´\\{ | ´; | ´\\} | \\{\\{ | \\{; | \\{\\} | [^;}])*))?\r\n" +
		"(; (?'p7' (´´ | ´\\{ | ´; | ´\\} | \\{\\{ | \\{; | \\{\\} | [^;}])*))?\r\n" +
		"(; (?'p8' (´´ | ´\\{ | ´; | ´\\} | \\{\\{ | \\{; | \\{\\} | [^;}])*))?\r\n" +
		"(; (?'p9' (´´ | ´\\{ | ´; | ´\\} | \\{\\{ | \\{; | \\{\\} | [^;}])*))?\r\n" +
		" \\}))\\s\t\t#opt. Brace + Space";
roptions = RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace
			| RegexOptions.RightToLeft;
internalMatchTimeout = TimeSpan.FromTicks(-10000);
factory = new STX_FORMULAFactory14();
capnames = new Hashtable();	
capnames.Add("p7", 8);
capnames.Add("p9", 10);
capnames.Add("p2", 3);
capnames.Add("p6", 7);
capnames.Add("p1", 2);
capnames.Add("p3", 4);
capnames.Add("p4", 5);
capnames.Add("p8", 9);
capnames.Add("p0", 1);
capnames.Add("p5", 6);
capnames.Add("0", 0);
capslist = new String[] {
		"0"
		,"p0","p1","p2","p3","p4","p5","p6","p7","p8","p9"
			};
capsize = 11;
 InitializeReferences();
}

public STX_FORMULA(TimeSpan matchTimeout) : this() {
	ValidateMatchTimeout(matchTimeout);
	internalMatchTimeout = matchTimeout;
}
}
}
