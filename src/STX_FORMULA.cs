/*
 * Finds, scanning right to left, formulas of the form "{=name" or "{={p0;...;p9}" that end in a
 * white-space character and are not preceded by ´ or {. The Regex subclass sets up the pattern,
 * options and group names, and hands matching to the runner through the factory. FindFirstChar
 * picks the character a match must end at, then Go walks leftwards through a state machine, trying
 * the unbraced p0 first and the braced parameter list on backtrack. Go's states share runtrack,
 * whose entries each end in a code telling the backtrack branch what to undo or retry, and
 * runstack, which holds the right end of each open capture.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace org.structs.root.Logging {
using System.Text.RegularExpressions;

class STX_FORMULARunner14: RegexRunner
{
/// <summary>
/// Each state reads leftwards from search_position, and a failed test sets step to Backtrack, which
/// pops the newest runtrack code and resumes wherever that code says.
/// </summary>
protected override void Go() {

		  int
		  	runtrack_position, 
		  	runstack_position, 
		  	matchstart, 
		  	param_number, 
		  	count, 
		  	available;

		// states of the right to left matcher 
		const int Start = 0;
		const int FirstParam = 1;
		const int CloseBrace = 2;
		const int ParamStart = 3;
		const int ParamLoop = 4;
		const int ParamEnd = 5;
		const int OpenBrace = 6;
		const int FormulaStart = 7;
		// Backtrack has no case label of its own, so the switch's default branch handles it.
		const int Backtrack = 8;

		string runtext = this.runtext;
		int runtextbeg = this.runtextbeg;

		int search_position = runtextpos;

		// Both arrays fill downwards, so every push pre-decrements its position and every pop
		// post-increments it.
		int[] runtrack = this.runtrack;
		// cache the global back-tracking stack pointer 
		runtrack_position = runtrackpos;
		int[] runstack = this.runstack;
		runstack_position = runstackpos;

		// Group numbers are param_number + 1, so p0 is capture 1 and p9 is capture 10, matching
		// capnames.
		param_number = 0;
		int step = Start;

		while (true)
		{
			switch (step)
			{
				case Start:
					// place our current string position on the track 
					CheckTimeout();
					runtrack[--runtrack_position] = search_position;
					// Code 0 is the bottom entry: the inner default branch pops it once every
					// capture has been undone, and it ends the attempt without a group 0 capture.
					runtrack[--runtrack_position] = 0;

					CheckTimeout();
					// This right end of the whole match stays on runstack until FormulaStart pops
					// it for Capture(0); every later push is popped before then.
					runstack[--runstack_position] = search_position;
					runtrack[--runtrack_position] = 1;

					// the trailing white space 
					CheckTimeout();
					// The pre-decrement consumes the character; at runtextbeg there is nothing
					// left of the position, so the attempt fails.
					if (search_position <= runtextbeg || !RegexRunner.CharInClass(runtext[--search_position], "\0\0\u0001d"))
					{
						step = Backtrack;
						continue;
					}

					// first alternative: p0 without braces, the second one is tried on backtrack 
					CheckTimeout();
					runtrack[--runtrack_position] = search_position;
					// Code 3 keeps the position just left of the white space, so the brace form is
					// retried from the same spot.
					runtrack[--runtrack_position] = 3;

					CheckTimeout();
					runstack[--runstack_position] = search_position;
					runtrack[--runtrack_position] = 1;

					// greedy run of non-space characters, leftwards 
					CheckTimeout();
					// The loop reads at most `available` characters. For example, with available 3
					// and all three matching, count ends at 0 and three characters are taken; if
					// the first one fails, search_position is restored and count stays 3.
					count = (available = search_position - runtextbeg) + 1;
					while (--count > 0)
					{
						if (!RegexRunner.CharInClass(runtext[--search_position], "\0\0\u0001\uFF9C"))
						{
							search_position++;
							break;
						}
					}
					// Characters taken = available - count. The entry pre-gives-back one character
					// (position + 1) and allows taken - 1 more give-backs, so FirstParam always
					// has a character to test.
					if (available > count)
					{
						runtrack[--runtrack_position] = available - count - 1;
						runtrack[--runtrack_position] = search_position + 1;
						runtrack[--runtrack_position] = 4;
					}
					step = FirstParam;
					continue;

				case FirstParam:
					// NO Space or '{' 
					CheckTimeout();
					// Because matching runs leftwards, \S* was taken first and this is the
					// leftmost character of p0.
					if (search_position <= runtextbeg || !RegexRunner.CharInClass(runtext[--search_position], "\u0001\u0002\u0001{|d"))
					{
						step = Backtrack;
						continue;
					}
					CheckTimeout();
					matchstart = runstack[runstack_position++];
					Capture(1, matchstart, search_position);
					// Code 2 lets backtracking put this start back on runstack and undo the
					// capture.
					runtrack[--runtrack_position] = matchstart;
					runtrack[--runtrack_position] = 2;
					step = FormulaStart;
					continue;

				case CloseBrace:
					// second alternative: the closing brace, then p9 down to p0 
					CheckTimeout();
					if (search_position <= runtextbeg || runtext[--search_position] != '}')
					{
						step = Backtrack;
						continue;
					}
					// Parameters are matched from the right, so p9 comes first and param_number
					// counts down to 0.
					param_number = 9;
					step = ParamStart;
					continue;

				case ParamStart:
					// the optional param: leaving it out is tried on backtrack 
					CheckTimeout();
					runtrack[--runtrack_position] = search_position;
					runtrack[--runtrack_position] = param_number;
					// The optional group is tried first; code 5 skips both the parameter and its
					// ';'.
					runtrack[--runtrack_position] = 5;

					CheckTimeout();
					runstack[--runstack_position] = search_position;
					runtrack[--runtrack_position] = 1;
					step = ParamLoop;
					continue;

				case ParamLoop:
					// one more char of the param, leftwards: ´´ | ´{ | ´; | ´} | {{ | {; | {} | [^;}] 
					CheckTimeout();
					// Near the ends of the arrays, code 8 detours through the default branch so
					// EnsureStorage runs, then resumes here with the same parameter and position.
					if (runtrack_position < 280 || runstack_position < 210)
					{
						runtrack[--runtrack_position] = param_number;
						runtrack[--runtrack_position] = 8;
						step = Backtrack;
						continue;
					}
					available = search_position - runtextbeg;
					// The pair is read as text[pos-2], text[pos-1], so it keeps its left-to-right
					// order while being consumed leftwards.
					if (available >= 2 &&
						((runtext[search_position - 2] == '´' &&
						  (runtext[search_position - 1] == '´' || runtext[search_position - 1] == '{' ||
						   runtext[search_position - 1] == ';' || runtext[search_position - 1] == '}')) ||
						 (runtext[search_position - 2] == '{' &&
						  (runtext[search_position - 1] == '{' || runtext[search_position - 1] == ';' ||
						   runtext[search_position - 1] == '}'))))
					{
						runtrack[--runtrack_position] = search_position;
						runtrack[--runtrack_position] = param_number;
						runtrack[--runtrack_position] = 6;
						// Code 7 is pushed after code 6, so it is popped first: the
						// single-character reading is retried before the parameter is cut short.
						if (RegexRunner.CharInClass(runtext[search_position - 1], "\u0001\u0004\0;<}~"))
						{
							runtrack[--runtrack_position] = search_position;
							runtrack[--runtrack_position] = param_number;
							runtrack[--runtrack_position] = 7;
						}
						search_position -= 2;
						// step stays ParamLoop, so the greedy loop goes on taking characters.
						continue;
					}
					if (available >= 1 && RegexRunner.CharInClass(runtext[search_position - 1], "\u0001\u0004\0;<}~"))
					{
						runtrack[--runtrack_position] = search_position;
						runtrack[--runtrack_position] = param_number;
						runtrack[--runtrack_position] = 6;
						search_position -= 1;
						continue;
					}
					// Nothing more fits, so the repetition ends here; code 6 entries let
					// backtracking end it earlier.
					step = ParamEnd;
					continue;

				case ParamEnd:
					CheckTimeout();
					matchstart = runstack[runstack_position++];
					Capture(param_number + 1, matchstart, search_position);
					runtrack[--runtrack_position] = matchstart;
					runtrack[--runtrack_position] = 2;

					// p0 has no ';' to its left; its '{' follows.
					if (param_number == 0)
					{
						step = OpenBrace;
						continue;
					}
					CheckTimeout();
					if (search_position <= runtextbeg || runtext[--search_position] != ';')
					{
						step = Backtrack;
						continue;
					}
					// The ';' belongs to the optional group of the parameter just captured.
					param_number--;
					step = ParamStart;
					continue;

				case OpenBrace:
					CheckTimeout();
					if (search_position <= runtextbeg || runtext[--search_position] != '{')
					{
						step = Backtrack;
						continue;
					}
					step = FormulaStart;
					continue;

				case FormulaStart:
					// "{=" 
					CheckTimeout();
					// Both characters are tested before moving, so a failure leaves
					// search_position unchanged.
					if (search_position - runtextbeg < 2 ||
						runtext[search_position - 1] != '=' ||
						runtext[search_position - 2] != '{')
					{
						step = Backtrack;
						continue;
					}
					search_position -= 2;

					// look behind: ^ or [^´{] 
					CheckTimeout();
					// The look-behind only tests and does not consume; it always passes at
					// runtextbeg.
					if (search_position > runtextbeg && !RegexRunner.CharInClass(runtext[search_position - 1], "\u0001\u0004\0{|\u00B4\u00B5"))
					{
						step = Backtrack;
						continue;
					}

					CheckTimeout();
					matchstart = runstack[runstack_position++];
					Capture(0, matchstart, search_position);
					runtrack[--runtrack_position] = matchstart;
					runtrack[--runtrack_position] = 2;

					CheckTimeout();
					// The left end of the match becomes runtextpos, as needed by a right-to-left
					// search.
					runtextpos = search_position;
					return;

				default:
					runtrackpos = runtrack_position;
					runstackpos = runstack_position;

					// EnsureStorage may replace the arrays, so positions are written back first
					// and then reloaded together with the array references.
					EnsureStorage();

					runtrack_position = runtrackpos;
					runstack_position = runstackpos;

					runtrack = this.runtrack;
					runstack = this.runstack;

					switch (runtrack[runtrack_position++])
					{
						case 1:
							CheckTimeout();
							// Code 1 drops a runstack entry whose capture never completed.
							runstack_position++;
							break;
						case 2:
							CheckTimeout();
							runstack[--runstack_position] = runtrack[runtrack_position++];
							Uncapture();
							break;
						case 3:
							// try the second alternative 
							CheckTimeout();
							search_position = runtrack[runtrack_position++];
							step = CloseBrace;
							break;
						case 4:
							// give back one character of the non-space run 
							CheckTimeout();
							search_position = runtrack[runtrack_position++];
							count = runtrack[runtrack_position++];
							if (count > 0)
							{
								// Each retry re-pushes itself until every taken character has been
								// given back. For example, pos 8 with count 2 becomes pos 9 with
								// count 1.
								runtrack[--runtrack_position] = count - 1;
								runtrack[--runtrack_position] = search_position + 1;
								runtrack[--runtrack_position] = 4;
							}
							step = FirstParam;
							break;
						case 5:
							// leave the param out 
							CheckTimeout();
							param_number = runtrack[runtrack_position++];
							search_position = runtrack[runtrack_position++];
							// Skipping p0 leaves only its '{' to match.
							if (param_number == 0)
							{
								step = OpenBrace;
								break;
							}
							param_number--;
							step = ParamStart;
							break;
						case 6:
							// stop the param here 
							CheckTimeout();
							param_number = runtrack[runtrack_position++];
							search_position = runtrack[runtrack_position++];
							step = ParamEnd;
							break;
						case 7:
							// take a single [^;}] instead of the pair 
							CheckTimeout();
							param_number = runtrack[runtrack_position++];
							// The saved position is where the pair began, so minus 1 consumes only
							// its right-hand character.
							search_position = runtrack[runtrack_position++] - 1;
							step = ParamLoop;
							break;
						case 8:
							param_number = runtrack[runtrack_position++];
							step = ParamLoop;
							break;
						default:
							CheckTimeout();
							search_position = runtrack[runtrack_position++];
							CheckTimeout();
							runtextpos = search_position;
							return;
					}
					// Codes 1 and 2 leave step at Backtrack, so popping continues until some entry
					// picks a state.
					continue;
			}
		}
	}
/// <summary>
/// Searching leftwards from runtextpos, sets runtextpos just right of the first character in the
/// class, so Go's Start state consumes that character itself.
/// </summary>
protected override bool FindFirstChar() {
		
		  int
		  	start_point;

		int runtextbeg = this.runtextbeg;

		string text = this.runtext;

		start_point = runtextpos;

		// right to left: look for the white space that ends a formula 
		while (start_point > runtextbeg)
		{
			if (RegexRunner.CharInClass(text[start_point - 1], "\0\0\u0001d"))
			{
				runtextpos = start_point;
				return true;
			}
			start_point -= 1;
		}

		// No candidate is found, so runtextpos is left at the start of the range and false is
		// returned.
		runtextpos = runtextbeg;

		return false;
	}
protected override void InitTrackCount() {
// Fixed count handed to the base RegexRunner; the ParamLoop check grows the arrays as needed.
runtrackcount = 70;
	}
}

/// <summary>
/// Regex calls CreateInstance through this factory whenever it needs a runner.
/// </summary>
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
// RightToLeft is why the runner reads leftwards, and ExplicitCapture keeps the unnamed groups of
// the pattern from capturing.
roptions = RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace
			| RegexOptions.RightToLeft;
// No time limit unless the TimeSpan constructor sets one.
internalMatchTimeout = InfiniteMatchTimeout;
factory = new STX_FORMULAFactory14();
// These numbers must match the ones Go passes to Capture.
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
// Group 0 plus p0 through p9 gives 11 groups.
capsize = 11;
 InitializeReferences();
}

public STX_FORMULA(TimeSpan matchTimeout) : this() {
	// Values out of range are rejected before the limit is stored.
	ValidateMatchTimeout(matchTimeout);
	internalMatchTimeout = matchTimeout;
}
}
}
