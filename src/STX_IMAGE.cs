/*
 * Recognizes an image command that opens with '{g' and ends with one trailing character. It comes
 * in two forms: a link run, or a nested '{' with an Icon followed by optional Height,
 * VerticalAlign and Width parts, each introduced by ';', and an optional '}'. STX_IMAGE supplies
 * the pattern, the five named groups and STX_IMAGEFactory17, which creates STX_IMAGERunner17. The
 * runner's FindFirstChar finds '{g' pairs, and its Go walks the pattern as a Step state machine
 * with undo opcodes on runtrack and saved positions on runstack. XTX_IMAGE is a separate Regex
 * built from its own pattern through the base constructor, with cmd, Icon, Height and
 * VerticalAlign groups.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
namespace org.structs.root.Logging {
internal class STX_IMAGERunner17 : RegexRunner
{
	/// <summary>
	/// Step numbers for Go; Fail (20) falls into the default branch, which pops runtrack opcodes 0
	/// to 19 to undo the newest choice.
	/// </summary>
	private const int Begin=0;
	private const int CaptureLink=1;
	private const int IconOpen=2;
	private const int IconClose=3;
	private const int IconText=4;
	private const int CaptureIcon=5;
	private const int HeightBody=6;
	private const int CaptureHeight=7;
	private const int HeightLoop=8;
	private const int AlignStart=9;
	private const int AlignBody=10;
	private const int CaptureAlign=11;
	private const int AlignLoop=12;
	private const int WidthStart=13;
	private const int WidthBody=14;
	private const int CaptureWidth=15;
	private const int WidthLoop=16;
	private const int ClosingBrace=17;
	private const int TrailingSpace=18;
	private const int Done=19;
	private const int Fail=20;

	/// <summary>
	/// One attempt at runtextpos. The link branch is tried first, and a failure anywhere in it
	/// unwinds to opcode 2, which retries with the brace branch at IconOpen.
	/// </summary>
	protected override void Go()
	{
		String text=runtext;
		int RunnerTextEnd=runtextend;
		int RunnerTextPos=runtextpos;
		int[] Backtrack=runtrack;
		int TrackPosition=runtrackpos;
		int[] BackState=runstack;
		int StatePos=runstackpos;
		int CaptureIndex=0;
		int CharPos=0;
		int CharsLeft=0;
		int LoopCount=0;
		int LoopStart=0;
		int Step=Begin;
		while(true)
		{
			switch(Step)
			{
				case Begin:
					CheckTimeout();
					// Opcode 0 at the bottom saves the start; reaching it means both branches
					// failed, and Go returns without a group 0 capture.
					Backtrack[--TrackPosition]=RunnerTextPos;
					Backtrack[--TrackPosition]=0;
					CheckTimeout();
					BackState[--StatePos]=RunnerTextPos;
					Backtrack[--TrackPosition]=1;
					CheckTimeout();
					// '{' and 'g' are checked together, and the check fails when fewer than two
					// characters remain.
					if(((RunnerTextEnd - RunnerTextPos) < 2) || (text[RunnerTextPos] != '{') || (text[RunnerTextPos + 1] != 'g'))
					{
						Step=Fail;
						break;
					}
					RunnerTextPos += 2;
					CheckTimeout();
					// This is the alternation point: opcode 2 with this position sends a
					// link-branch failure to IconOpen.
					Backtrack[--TrackPosition]=RunnerTextPos;
					Backtrack[--TrackPosition]=2;
					CheckTimeout();
					BackState[--StatePos]=RunnerTextPos;
					Backtrack[--TrackPosition]=1;
					CheckTimeout();
					// A greedy link run. For 4 remaining characters and a stop after 2, CharsLeft
					// is 2, and opcode 3 records 1 further give-back after the first.
					CharsLeft=(CharPos=RunnerTextEnd - RunnerTextPos) + 1;
					while(--CharsLeft > 0)
					{
						if(!RegexRunner.CharInClass(text[RunnerTextPos++],"\u0001\u0002\u0001{|d"))
						{
							RunnerTextPos--;
							break;
						}
					}
					if(CharPos > CharsLeft)
					{
						Backtrack[--TrackPosition]=((CharPos - CharsLeft) - 1);
						Backtrack[--TrackPosition]=RunnerTextPos - 1;
						Backtrack[--TrackPosition]=3;
					}
					Step=CaptureLink;
					break;
				// Captures link as group 1 and goes straight to the trailing character, so the
				// brace-branch groups stay uncaptured.
				case CaptureLink:
					CheckTimeout();
					CaptureIndex=BackState[StatePos++];
					Capture(1,CaptureIndex,RunnerTextPos);
					Backtrack[--TrackPosition]=CaptureIndex;
					Backtrack[--TrackPosition]=4;
					CheckTimeout();
					Step=TrailingSpace;
					break;
				// The second branch needs '{' after '{g', and the Icon capture starts after it.
				// Icon has three choices tried in order: the pair checked here, the pair at
				// IconClose and the run at IconText, with opcodes 5 and 6 leading from one to the
				// next.
				case IconOpen:
					CheckTimeout();
					if((RunnerTextPos >= RunnerTextEnd) || (text[RunnerTextPos++] != '{'))
					{
						Step=Fail;
						break;
					}
					CheckTimeout();
					BackState[--StatePos]=RunnerTextPos;
					Backtrack[--TrackPosition]=1;
					CheckTimeout();
					Backtrack[--TrackPosition]=RunnerTextPos;
					Backtrack[--TrackPosition]=5;
					CheckTimeout();
					// Compares the first character's value with 180 and the second with ';'; fewer
					// than two remaining characters fails.
					if((RunnerTextEnd - RunnerTextPos) < 2 || text[RunnerTextPos] != 180 || text[RunnerTextPos + 1] != ';')
					{
						Step=Fail;
						break;
					}
					RunnerTextPos += 2;
					CheckTimeout();
					Step=CaptureIcon;
					break;
				// The second Icon choice, reached through opcode 5 from the position after '{'.
				case IconClose:
					CheckTimeout();
					Backtrack[--TrackPosition]=RunnerTextPos;
					Backtrack[--TrackPosition]=6;
					CheckTimeout();
					if((RunnerTextEnd - RunnerTextPos) < 2 || text[RunnerTextPos] != 180 || text[RunnerTextPos + 1] != '}')
					{
						Step=Fail;
						break;
					}
					RunnerTextPos += 2;
					CheckTimeout();
					Step=CaptureIcon;
					break;
				// The third Icon choice, reached through opcode 6: a greedy run that may be empty,
				// with opcode 7 for give-backs.
				case IconText:
					CheckTimeout();
					CharsLeft=(CharPos=RunnerTextEnd - RunnerTextPos) + 1;
					while(--CharsLeft > 0)
					{
						if(!RegexRunner.CharInClass(text[RunnerTextPos++],"\u0001\u0004\0;<}~"))
						{
							RunnerTextPos--;
							break;
						}
					}
					if(CharPos > CharsLeft)
					{
						Backtrack[--TrackPosition]=((CharPos - CharsLeft) - 1);
						Backtrack[--TrackPosition]=RunnerTextPos - 1;
						Backtrack[--TrackPosition]=7;
					}
					Step=CaptureIcon;
					break;
				// All three Icon choices end here. Icon becomes group 2, and the optional Height
				// loop is seeded with count 0 and start -1.
				case CaptureIcon:
					CheckTimeout();
					CaptureIndex=BackState[StatePos++];
					Capture(2,CaptureIndex,RunnerTextPos);
					Backtrack[--TrackPosition]=CaptureIndex;
					Backtrack[--TrackPosition]=4;
					CheckTimeout();
					BackState[--StatePos]=-1;
					BackState[--StatePos]=0;
					Backtrack[--TrackPosition]=8;
					CheckTimeout();
					Step=HeightLoop;
					break;
				// Height starts with a ';', which is included in its capture, followed by a greedy
				// run that may be empty; opcode 9 gives characters back.
				case HeightBody:
					CheckTimeout();
					BackState[--StatePos]=RunnerTextPos;
					Backtrack[--TrackPosition]=1;
					CheckTimeout();
					if((RunnerTextPos >= RunnerTextEnd) || (text[RunnerTextPos++] != ';'))
					{
						Step=Fail;
						break;
					}
					CheckTimeout();
					CharsLeft=(CharPos=RunnerTextEnd - RunnerTextPos) + 1;
					while(--CharsLeft > 0)
					{
						if(!RegexRunner.CharInClass(text[RunnerTextPos++],"\u0001\u0004\0;<}~"))
						{
							RunnerTextPos--;
							break;
						}
					}
					if(CharPos > CharsLeft)
					{
						Backtrack[--TrackPosition]=((CharPos - CharsLeft) - 1);
						Backtrack[--TrackPosition]=RunnerTextPos - 1;
						Backtrack[--TrackPosition]=9;
					}
					Step=CaptureHeight;
					break;
				// Height is group 3; the loop check that follows ends the group after one pass.
				case CaptureHeight:
					CheckTimeout();
					CaptureIndex=BackState[StatePos++];
					Capture(3,CaptureIndex,RunnerTextPos);
					Backtrack[--TrackPosition]=CaptureIndex;
					Backtrack[--TrackPosition]=4;
					Step=HeightLoop;
					break;
				// An optional group run as a loop of at most one pass (count below 1). A pass at
				// an unchanged position is refused unless the count is negative, and on exit
				// opcode 12 keeps the count and start for restoring.
				case HeightLoop:
					CheckTimeout();
					LoopCount=BackState[StatePos++];
					LoopStart=BackState[StatePos++];
					Backtrack[--TrackPosition]=LoopStart;
					if((LoopStart != RunnerTextPos || LoopCount < 0) && LoopCount < 1)
					{
						BackState[--StatePos]=RunnerTextPos;
						BackState[--StatePos]=LoopCount + 1;
						Backtrack[--TrackPosition]=10;
						// If there is too little room, opcode 11 is pushed and Fail's
						// EnsureStorage grows the arrays, after which opcode 11 resumes
						// HeightBody.
						if((TrackPosition > 136) && (StatePos > 102))
						{
							Step=HeightBody;
							break;
						}
						Backtrack[--TrackPosition]=11;
						Step=Fail;
						break;
					}
					Backtrack[--TrackPosition]=LoopCount;
					Backtrack[--TrackPosition]=12;
					Step=AlignStart;
					break;
				// Seeds the VerticalAlign loop in the same way as Height's; opcode 8 discards
				// these two entries when backtracked.
				case AlignStart:
					CheckTimeout();
					BackState[--StatePos]=-1;
					BackState[--StatePos]=0;
					Backtrack[--TrackPosition]=8;
					CheckTimeout();
					Step=AlignLoop;
					break;
				// Same shape as HeightBody: ';' then a greedy run, captured as group 4, with
				// opcode 13 for give-backs.
				case AlignBody:
					CheckTimeout();
					BackState[--StatePos]=RunnerTextPos;
					Backtrack[--TrackPosition]=1;
					CheckTimeout();
					if((RunnerTextPos >= RunnerTextEnd) || (text[RunnerTextPos++] != ';'))
					{
						Step=Fail;
						break;
					}
					CheckTimeout();
					CharsLeft=(CharPos=RunnerTextEnd - RunnerTextPos) + 1;
					while(--CharsLeft > 0)
					{
						if(!RegexRunner.CharInClass(text[RunnerTextPos++],"\u0001\u0004\0;<}~"))
						{
							RunnerTextPos--;
							break;
						}
					}
					if(CharPos > CharsLeft)
					{
						Backtrack[--TrackPosition]=((CharPos - CharsLeft) - 1);
						Backtrack[--TrackPosition]=RunnerTextPos - 1;
						Backtrack[--TrackPosition]=13;
					}
					Step=CaptureAlign;
					break;
				case CaptureAlign:
					CheckTimeout();
					CaptureIndex=BackState[StatePos++];
					Capture(4,CaptureIndex,RunnerTextPos);
					Backtrack[--TrackPosition]=CaptureIndex;
					Backtrack[--TrackPosition]=4;
					Step=AlignLoop;
					break;
				// VerticalAlign's optional loop; opcodes 14 and 15 play the roles that 10 and 11
				// play for Height.
				case AlignLoop:
					CheckTimeout();
					LoopCount=BackState[StatePos++];
					LoopStart=BackState[StatePos++];
					Backtrack[--TrackPosition]=LoopStart;
					if((LoopStart != RunnerTextPos || LoopCount < 0) && LoopCount < 1)
					{
						BackState[--StatePos]=RunnerTextPos;
						BackState[--StatePos]=LoopCount + 1;
						Backtrack[--TrackPosition]=14;
						if((TrackPosition > 136) && (StatePos > 102))
						{
							Step=AlignBody;
							break;
						}
						Backtrack[--TrackPosition]=15;
						Step=Fail;
						break;
					}
					Backtrack[--TrackPosition]=LoopCount;
					Backtrack[--TrackPosition]=12;
					Step=WidthStart;
					break;
				// Seeds the Width loop.
				case WidthStart:
					CheckTimeout();
					BackState[--StatePos]=-1;
					BackState[--StatePos]=0;
					Backtrack[--TrackPosition]=8;
					CheckTimeout();
					Step=WidthLoop;
					break;
				// ';' then a greedy run, captured as group 5, with opcode 16 giving characters
				// back.
				case WidthBody:
					CheckTimeout();
					BackState[--StatePos]=RunnerTextPos;
					Backtrack[--TrackPosition]=1;
					CheckTimeout();
					if((RunnerTextPos >= RunnerTextEnd) || (text[RunnerTextPos++] != ';'))
					{
						Step=Fail;
						break;
					}
					CheckTimeout();
					CharsLeft=(CharPos=RunnerTextEnd - RunnerTextPos) + 1;
					while(--CharsLeft > 0)
					{
						if(!RegexRunner.CharInClass(text[RunnerTextPos++],"\u0001\u0004\0;<}~"))
						{
							RunnerTextPos--;
							break;
						}
					}
					if(CharPos > CharsLeft)
					{
						Backtrack[--TrackPosition]=((CharPos - CharsLeft) - 1);
						Backtrack[--TrackPosition]=RunnerTextPos - 1;
						Backtrack[--TrackPosition]=16;
					}
					Step=CaptureWidth;
					break;
				case CaptureWidth:
					CheckTimeout();
					CaptureIndex=BackState[StatePos++];
					Capture(5,CaptureIndex,RunnerTextPos);
					Backtrack[--TrackPosition]=CaptureIndex;
					Backtrack[--TrackPosition]=4;
					Step=WidthLoop;
					break;
				// Width's optional loop uses opcodes 17 and 18, and leaving it goes to
				// ClosingBrace.
				case WidthLoop:
					CheckTimeout();
					LoopCount=BackState[StatePos++];
					LoopStart=BackState[StatePos++];
					Backtrack[--TrackPosition]=LoopStart;
					if((LoopStart != RunnerTextPos || LoopCount < 0) && LoopCount < 1)
					{
						BackState[--StatePos]=RunnerTextPos;
						BackState[--StatePos]=LoopCount + 1;
						Backtrack[--TrackPosition]=17;
						if((TrackPosition > 136) && (StatePos > 102))
						{
							Step=WidthBody;
							break;
						}
						Backtrack[--TrackPosition]=18;
						Step=Fail;
						break;
					}
					Backtrack[--TrackPosition]=LoopCount;
					Backtrack[--TrackPosition]=12;
					Step=ClosingBrace;
					break;
				// The optional '}': CharPos is capped at 1, so the loop takes at most one brace
				// and opcode 19 lets a failure give it back. With no text left, CharPos is 0 and
				// nothing is read.
				case ClosingBrace:
					CheckTimeout();
					CharPos=RunnerTextEnd - RunnerTextPos;
					if(CharPos >= 1)
					{
						CharPos=1;
					}
					CharsLeft=CharPos + 1;
					while(--CharsLeft > 0)
					{
						if(text[RunnerTextPos++] != '}')
						{
							RunnerTextPos--;
							break;
						}
					}
					if(CharPos > CharsLeft)
					{
						Backtrack[--TrackPosition]=((CharPos - CharsLeft) - 1);
						Backtrack[--TrackPosition]=RunnerTextPos - 1;
						Backtrack[--TrackPosition]=19;
					}
					Step=TrailingSpace;
					break;
				// Both branches meet here: one trailing character must be in the class before
				// group 0 is captured from the start saved at Begin.
				case TrailingSpace:
					CheckTimeout();
					if((RunnerTextPos >= RunnerTextEnd) || (!RegexRunner.CharInClass(text[RunnerTextPos++],"\0\0\u0001d")))
					{
						Step=Fail;
						break;
					}
					CheckTimeout();
					CaptureIndex=BackState[StatePos++];
					Capture(0,CaptureIndex,RunnerTextPos);
					Backtrack[--TrackPosition]=CaptureIndex;
					Backtrack[--TrackPosition]=4;
					Step=Done;
					break;
				// Setting runtextpos to the end position reports where the match ended.
				case Done:
					CheckTimeout();
					runtextpos=RunnerTextPos;
					return;
				default:
					// Fail stores the cached positions for EnsureStorage, then reloads arrays and
					// positions, since growing may replace the arrays.
					runtrackpos=TrackPosition;
					runstackpos=StatePos;
					EnsureStorage();
					TrackPosition=runtrackpos;
					StatePos=runstackpos;
					Backtrack=runtrack;
					BackState=runstack;
					switch(Backtrack[TrackPosition++])
					{
						case 1:
							CheckTimeout();
							StatePos++;
							break;
						case 2:
							CheckTimeout();
							// The link branch failed, so the position after '{g' is restored and
							// the brace branch is tried.
							RunnerTextPos=Backtrack[TrackPosition++];
							Step=IconOpen;
							break;
						case 3:
							CheckTimeout();
							// Gives back one link character and captures again.
							RunnerTextPos=Backtrack[TrackPosition++];
							CharsLeft=Backtrack[TrackPosition++];
							if(CharsLeft > 0)
							{
								Backtrack[--TrackPosition]=CharsLeft - 1;
								Backtrack[--TrackPosition]=RunnerTextPos - 1;
								Backtrack[--TrackPosition]=3;
							}
							Step=CaptureLink;
							break;
						case 4:
							CheckTimeout();
							BackState[--StatePos]=Backtrack[TrackPosition++];
							Uncapture();
							break;
						case 5:
							CheckTimeout();
							// The first Icon pair failed, so the position after '{' is restored
							// and IconClose is tried.
							RunnerTextPos=Backtrack[TrackPosition++];
							Step=IconClose;
							break;
						case 6:
							CheckTimeout();
							// The second pair failed, so the run at IconText is tried from the
							// same position.
							RunnerTextPos=Backtrack[TrackPosition++];
							Step=IconText;
							break;
						case 7:
							CheckTimeout();
							// Shortens the Icon run by one character and captures again.
							RunnerTextPos=Backtrack[TrackPosition++];
							CharsLeft=Backtrack[TrackPosition++];
							if(CharsLeft > 0)
							{
								Backtrack[--TrackPosition]=CharsLeft - 1;
								Backtrack[--TrackPosition]=RunnerTextPos - 1;
								Backtrack[--TrackPosition]=7;
							}
							Step=CaptureIcon;
							break;
						case 8:
							CheckTimeout();
							// Discards a loop's count and start.
							StatePos += 2;
							break;
						case 9:
							CheckTimeout();
							RunnerTextPos=Backtrack[TrackPosition++];
							CharsLeft=Backtrack[TrackPosition++];
							if(CharsLeft > 0)
							{
								Backtrack[--TrackPosition]=CharsLeft - 1;
								Backtrack[--TrackPosition]=RunnerTextPos - 1;
								Backtrack[--TrackPosition]=9;
							}
							Step=CaptureHeight;
							break;
						case 10:
							CheckTimeout();
							// Backs out of the Height pass by restoring the position from before
							// it, then continues at AlignStart without Height.
							if((LoopCount=BackState[StatePos++] - 1) >= 0)
							{
								RunnerTextPos=BackState[StatePos++];
								Backtrack[--TrackPosition]=LoopCount;
								Backtrack[--TrackPosition]=12;
								Step=AlignStart;
								break;
							}
							BackState[StatePos]=Backtrack[TrackPosition++];
							BackState[--StatePos]=LoopCount;
							break;
						case 11:
							Step=HeightBody;
							break;
						case 12:
							CheckTimeout();
							// Puts back the count and start that a loop popped on exit; all three
							// optional loops share this opcode.
							LoopCount=Backtrack[TrackPosition++];
							BackState[--StatePos]=Backtrack[TrackPosition++];
							BackState[--StatePos]=LoopCount;
							break;
						case 13:
							CheckTimeout();
							RunnerTextPos=Backtrack[TrackPosition++];
							CharsLeft=Backtrack[TrackPosition++];
							if(CharsLeft > 0)
							{
								Backtrack[--TrackPosition]=CharsLeft - 1;
								Backtrack[--TrackPosition]=RunnerTextPos - 1;
								Backtrack[--TrackPosition]=13;
							}
							Step=CaptureAlign;
							break;
						case 14:
							CheckTimeout();
							// Backs out of VerticalAlign and continues at WidthStart without it.
							if((LoopCount=BackState[StatePos++] - 1) >= 0)
							{
								RunnerTextPos=BackState[StatePos++];
								Backtrack[--TrackPosition]=LoopCount;
								Backtrack[--TrackPosition]=12;
								Step=WidthStart;
								break;
							}
							BackState[StatePos]=Backtrack[TrackPosition++];
							BackState[--StatePos]=LoopCount;
							break;
						case 15:
							Step=AlignBody;
							break;
						case 16:
							CheckTimeout();
							RunnerTextPos=Backtrack[TrackPosition++];
							CharsLeft=Backtrack[TrackPosition++];
							if(CharsLeft > 0)
							{
								Backtrack[--TrackPosition]=CharsLeft - 1;
								Backtrack[--TrackPosition]=RunnerTextPos - 1;
								Backtrack[--TrackPosition]=16;
							}
							Step=CaptureWidth;
							break;
						case 17:
							CheckTimeout();
							// Backs out of Width and continues at ClosingBrace.
							if((LoopCount=BackState[StatePos++] - 1) >= 0)
							{
								RunnerTextPos=BackState[StatePos++];
								Backtrack[--TrackPosition]=LoopCount;
								Backtrack[--TrackPosition]=12;
								Step=ClosingBrace;
								break;
							}
							BackState[StatePos]=Backtrack[TrackPosition++];
							BackState[--StatePos]=LoopCount;
							break;
						case 18:
							Step=WidthBody;
							break;
						case 19:
							CheckTimeout();
							// Gives back the optional '}' and retries TrailingSpace.
							RunnerTextPos=Backtrack[TrackPosition++];
							CharsLeft=Backtrack[TrackPosition++];
							if(CharsLeft > 0)
							{
								Backtrack[--TrackPosition]=CharsLeft - 1;
								Backtrack[--TrackPosition]=RunnerTextPos - 1;
								Backtrack[--TrackPosition]=19;
							}
							Step=TrailingSpace;
							break;
						default:
							CheckTimeout();
							// The bottom record restores the start and returns with no match at
							// this position.
							RunnerTextPos=Backtrack[TrackPosition++];
							Step=Done;
							break;
					}
					break;
			}
		}
	}

	/// <summary>
	/// Looks for the '{g' pair by testing the 'g' position, starting one past runtextpos so the '{'
	/// may sit at runtextpos. A character that is neither 'g' nor '{' can be neither the 'g' here
	/// nor the '{' before a 'g' at the next position, so the scan moves by 2. A '{' may precede a
	/// 'g' at the next position, so then it moves by 1.
	/// </summary>
	protected override bool FindFirstChar()
	{
		int pos;
		String text=runtext;
		int RunnerTextEnd=runtextend;
		pos=runtextpos + 1;
		while(pos < RunnerTextEnd)
		{
			char Current=text[pos];
			if(Current == 'g')
			{
				if(text[pos - 1] == '{')
				{
					runtextpos=pos - 1;
					return true;
				}
				pos+=1;
			}
			else if(Current == '{')
			{
				pos+=1;
			}
			else
			{
				pos+=2;
			}
		}
		runtextpos=RunnerTextEnd;
		return false;
	}
	protected override void InitTrackCount()
	{
		// Sizing value for this runner's backtracking storage; it is larger than the single-group
		// runners' value of 12.
		runtrackcount=34;
	}
	public STX_IMAGERunner17()
	{
	}
}

internal class STX_IMAGEFactory17 : RegexRunnerFactory
{
	/// <summary>
	/// Supplies STX_IMAGERunner17 instances to the engine.
	/// </summary>
	protected override RegexRunner CreateInstance()
	{
		return new STX_IMAGERunner17();
	}
	public STX_IMAGEFactory17()
	{
	}
}
public class STX_IMAGE : System.Text.RegularExpressions.Regex
{
	/// <summary>
	/// Fills the base Regex fields directly: pattern, options, infinite timeout, factory and the
	/// capture tables.
	/// </summary>
	public STX_IMAGE()
	{
		// With IgnorePatternWhitespace, the line breaks, tabs and spaces in this text are dropped,
		// and each # starts a comment running to the line break.
		pattern="(?nx)\\{g(\r\n(?'link'([^{\\s]*))\r\n|\\{\r\n\t(?'Icon'\t´; | ´\\} | [^;}]*)\t#Icon URL must be given!\r\n\t(?'Height'\t;[^;}]*)?\t\t\t#Height is optional either absolute or *LineHeight\r\n\t(?'VerticalAlign'\t;[^;}]*)?\t#^v or -\r\n\t(?'Width'\t;[^;}]*)?\t\t#optional\r\n\\}?)\\s";
		roptions=System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace;
		internalMatchTimeout=InfiniteMatchTimeout;
		factory=new STX_IMAGEFactory17();
		capnames=new System.Collections.Hashtable();
		// The numbers 1 to 5 given here are the group numbers Go passes to Capture for link, Icon,
		// Height, VerticalAlign and Width.
		capnames.Add(@"0",0);
		capnames.Add(@"link",1);
		capnames.Add(@"Icon",2);
		capnames.Add(@"Height",3);
		capnames.Add(@"VerticalAlign",4);
		capnames.Add(@"Width",5);
		capslist=new string[6];
		capslist[0]="0";
		capslist[1]="link";
		capslist[2]="Icon";
		capslist[3]="Height";
		capslist[4]="VerticalAlign";
		capslist[5]="Width";
		capsize=6;
		InitializeReferences();
	}
	public STX_IMAGE(System.TimeSpan matchTimeout) : this()
	{
		// Validates the timeout before replacing the infinite one set by the chained constructor.
		System.Text.RegularExpressions.Regex.ValidateMatchTimeout(matchTimeout);
		internalMatchTimeout=matchTimeout;
	}
}

    ///<summary>
    ///<para>Matches an image tag of the form {g{'icon' text;Height;VerticalAlign}} followed by a space.</para>
    ///<para>The command is captured as "cmd", the parts as "Icon", "Height" and "VerticalAlign".</para>
    ///</summary>
    public class XTX_IMAGE : Regex
    {
        /// <summary>
        /// Icon takes either '{', optional whitespace and quoted text, or text that starts with any
        /// character but a quote and runs up to ';', ',' or ')'. Height and VerticalAlign each need
        /// a leading ';', which stays outside their capture, and up to two '}' may follow before
        /// the final whitespace character.
        /// </summary>
        private const string ImagePattern = "(?nx)\\{\r\n(?'cmd'g)(?'Icon'(\\{\\s*'[^']+'|[^'][^;,)]*))\\s* \r\n(;(?'Height'[^;})]*))?\\s*\r\n(;(?'VerticalAlign'[^;})]*))?\\s*\\}?\\}?\\s";

        /// <summary>
        /// ExplicitCapture stops the unnamed groups in the pattern from capturing, so only the
        /// named ones appear in a Match.
        /// </summary>
        private const RegexOptions ImageOptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;

        /// <summary>
        /// Construct the regex
        /// </summary>
        public XTX_IMAGE()
            : base(ImagePattern, ImageOptions, Regex.InfiniteMatchTimeout)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="System.Text.RegularExpressions.Regex"/> class, using a time-out interval and a specified regular expression matching pattern.
        /// </summary>
        /// <param name='matchTimeout'>
        /// A time-out interval, or <see cref='System.Text.RegularExpressions.Regex.InfiniteMatchTimeout'/> to indicate that the method should not time out.
        /// </param>
        /// <exception cref='ArgumentOutOfRangeException'>
        /// <paramref name="matchTimeout"/> is negative, zero, or greater than approximately 24 days.
        /// </exception>
        public XTX_IMAGE(TimeSpan matchTimeout)
            : base(ImagePattern, ImageOptions, matchTimeout)
        {
        }
    }
}
