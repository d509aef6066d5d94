/*
 * Matches a brace command made of '{', a cmd run grown lazily one character at a time, an optional
 * p1 run and one trailing character. SINGLE_DECIMAL is the Regex that callers build; it records
 * the pattern text and capture names and hands SINGLE_DECIMALFactory19 to the engine, which
 * creates SINGLE_DECIMALRunner19 instances. The runner's FindFirstChar skips to the next '{', then
 * Go walks the pattern as a state machine over Step. Go pushes undo records on runtrack and saved
 * positions on runstack, and a failed step pops the newest record and resumes from it.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
namespace org.structs.root.Logging {
internal class SINGLE_DECIMALRunner19 : RegexRunner
{
	/// <summary>
	/// Step values for Go's state machine; Fail has no case of its own, so it lands in the default
	/// branch that pops undo records.
	/// </summary>
	private const int Begin=0;
	private const int CaptureFirst=1;
	private const int DigitsBody=2;
	private const int CaptureDigits=3;
	private const int DigitsLoop=4;
	private const int TrailingSpace=5;
	private const int Done=6;
	private const int Fail=7;

	/// <summary>
	/// Runs one match attempt from runtextpos. Backtrack is runtrack and BackState is runstack,
	/// both filled downward from their positions. Each undo record is pushed as its data followed
	/// by an opcode, so the default branch pops the opcode first.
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
					// The bottom record (opcode 0) keeps the start position; popping it ends the
					// attempt without a group 0 capture, so nothing matches at this position.
					Backtrack[--TrackPosition]=RunnerTextPos;
					Backtrack[--TrackPosition]=0;
					CheckTimeout();
					// This is the start of group 0, used later by the Capture(0,...) in
					// TrailingSpace; opcode 1 discards it when backtracking.
					BackState[--StatePos]=RunnerTextPos;
					Backtrack[--TrackPosition]=1;
					CheckTimeout();
					if((RunnerTextPos >= RunnerTextEnd) || (text[RunnerTextPos++] != '{'))
					{
						Step=Fail;
						break;
					}
					CheckTimeout();
					// This is the start of cmd, which is lazy and so begins empty.
					BackState[--StatePos]=RunnerTextPos;
					Backtrack[--TrackPosition]=1;
					CheckTimeout();
					// If characters remain, opcode 2 records how many may still be tried, so a
					// later failure grows cmd by one. For example, with 3 characters after '{' it
					// records 2 and the current position.
					CharPos = RunnerTextEnd - RunnerTextPos;
					if(CharPos > 0)
					{
						Backtrack[--TrackPosition]=(CharPos - 1);
						Backtrack[--TrackPosition]=RunnerTextPos;
						Backtrack[--TrackPosition]=2;
					}
					Step=CaptureFirst;
					break;
				// Records cmd as group 1 with opcode 3 to undo it, then seeds the optional p1
				// group's loop with count 0 and start -1, so the first pass is always allowed.
				case CaptureFirst:
					CheckTimeout();
					CaptureIndex=BackState[StatePos++];
					Capture(1,CaptureIndex,RunnerTextPos);
					Backtrack[--TrackPosition]=CaptureIndex;
					Backtrack[--TrackPosition]=3;
					CheckTimeout();
					BackState[--StatePos]=-1;
					BackState[--StatePos]=0;
					Backtrack[--TrackPosition]=4;
					CheckTimeout();
					Step=DigitsLoop;
					break;
				case DigitsBody:
					CheckTimeout();
					BackState[--StatePos]=RunnerTextPos;
					Backtrack[--TrackPosition]=1;
					CheckTimeout();
					// p1 needs at least one character in its class, and the inner loop then takes
					// the greedy rest.
					if((RunnerTextPos >= RunnerTextEnd) || (!RegexRunner.CharInClass(text[RunnerTextPos++],"\0\0\u0001\t")))
					{
						Step=Fail;
						break;
					}
					CheckTimeout();
					// CharPos is the number of characters available, and CharsLeft ends at what
					// was not taken. With 5 available and 3 taken, CharsLeft is 2, and opcode 5
					// records 2 further give-backs after the first.
					CharsLeft=(CharPos=RunnerTextEnd - RunnerTextPos) + 1;
					while(--CharsLeft > 0)
					{
						if(!RegexRunner.CharInClass(text[RunnerTextPos++],"\0\0\u0001\t"))
						{
							RunnerTextPos--;
							break;
						}
					}
					if(CharPos > CharsLeft)
					{
						Backtrack[--TrackPosition]=((CharPos - CharsLeft) - 1);
						// The stored position is one before the end of the run, so the first
						// backtrack already gives back one character.
						Backtrack[--TrackPosition]=RunnerTextPos - 1;
						Backtrack[--TrackPosition]=5;
					}
					Step=CaptureDigits;
					break;
				case CaptureDigits:
					CheckTimeout();
					CaptureIndex=BackState[StatePos++];
					Capture(2,CaptureIndex,RunnerTextPos);
					Backtrack[--TrackPosition]=CaptureIndex;
					Backtrack[--TrackPosition]=3;
					Step=DigitsLoop;
					break;
				// Enters p1 only while the count is below 1, which makes the group optional. A
				// pass at an unchanged position is refused unless the count is negative, which
				// blocks empty passes, and opcode 6 lets a failure undo the pass.
				case DigitsLoop:
					CheckTimeout();
					LoopCount=BackState[StatePos++];
					LoopStart=BackState[StatePos++];
					Backtrack[--TrackPosition]=LoopStart;
					if((LoopStart != RunnerTextPos || LoopCount < 0) && LoopCount < 1)
					{
						BackState[--StatePos]=RunnerTextPos;
						BackState[--StatePos]=LoopCount + 1;
						Backtrack[--TrackPosition]=6;
						// Both stacks must have room before the body runs. If not, opcode 7 is
						// pushed and Fail's EnsureStorage grows them, after which opcode 7
						// re-enters DigitsBody.
						if((TrackPosition > 48) && (StatePos > 36))
						{
							Step=DigitsBody;
							break;
						}
						Backtrack[--TrackPosition]=7;
						Step=Fail;
						break;
					}
					// On leaving the loop, opcode 8 keeps the count and start so that a backtrack
					// can put them back on BackState.
					Backtrack[--TrackPosition]=LoopCount;
					Backtrack[--TrackPosition]=8;
					Step=TrailingSpace;
					break;
				case TrailingSpace:
					CheckTimeout();
					// One trailing character in its class is required; on success, group 0 spans
					// from the start saved in Begin.
					if((RunnerTextPos >= RunnerTextEnd) || (!RegexRunner.CharInClass(text[RunnerTextPos++],"\0\0\u0001d")))
					{
						Step=Fail;
						break;
					}
					CheckTimeout();
					CaptureIndex=BackState[StatePos++];
					Capture(0,CaptureIndex,RunnerTextPos);
					Backtrack[--TrackPosition]=CaptureIndex;
					Backtrack[--TrackPosition]=3;
					Step=Done;
					break;
				case Done:
					CheckTimeout();
					// Storing the end position is how Go reports where the match stopped.
					runtextpos=RunnerTextPos;
					return;
				default:
					// Fail writes the cached positions back so EnsureStorage can grow runtrack or
					// runstack, then reloads both arrays, since they may be replaced.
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
							// Opcode 1 drops one saved position.
							StatePos++;
							break;
						case 2:
							CheckTimeout();
							// Opcode 2 extends lazy cmd by the next character if it is in cmd's
							// class. If it is not, Step stays at Fail and the next older record is
							// popped.
							RunnerTextPos=Backtrack[TrackPosition++];
							CharPos=Backtrack[TrackPosition++];
							if(!RegexRunner.CharInClass(text[RunnerTextPos++],"\u0001\u0002\u0001{|d"))
							{
								break;
							}
							if(CharPos > 0)
							{
								Backtrack[--TrackPosition]=CharPos - 1;
								Backtrack[--TrackPosition]=RunnerTextPos;
								Backtrack[--TrackPosition]=2;
							}
							Step=CaptureFirst;
							break;
						case 3:
							CheckTimeout();
							// Puts the capture start back on BackState and removes the newest
							// capture.
							BackState[--StatePos]=Backtrack[TrackPosition++];
							Uncapture();
							break;
						case 4:
							CheckTimeout();
							// Drops the loop count and start that CaptureFirst pushed.
							StatePos += 2;
							break;
						case 5:
							CheckTimeout();
							// Gives back one more character of p1's run and retries from
							// CaptureDigits, re-pushing the record while give-backs remain.
							RunnerTextPos=Backtrack[TrackPosition++];
							CharsLeft=Backtrack[TrackPosition++];
							if(CharsLeft > 0)
							{
								Backtrack[--TrackPosition]=CharsLeft - 1;
								Backtrack[--TrackPosition]=RunnerTextPos - 1;
								Backtrack[--TrackPosition]=5;
							}
							Step=CaptureDigits;
							break;
						case 6:
							CheckTimeout();
							// Abandons the entered p1 pass: the position saved before it is
							// restored and matching continues at TrailingSpace without it.
							if((LoopCount=BackState[StatePos++] - 1) >= 0)
							{
								RunnerTextPos=BackState[StatePos++];
								Backtrack[--TrackPosition]=LoopCount;
								Backtrack[--TrackPosition]=8;
								Step=TrailingSpace;
								break;
							}
							BackState[StatePos]=Backtrack[TrackPosition++];
							BackState[--StatePos]=LoopCount;
							break;
						case 7:
							Step=DigitsBody;
							break;
						case 8:
							CheckTimeout();
							// Puts back the loop state that DigitsLoop popped when it exited.
							LoopCount=Backtrack[TrackPosition++];
							BackState[--StatePos]=Backtrack[TrackPosition++];
							BackState[--StatePos]=LoopCount;
							break;
						default:
							CheckTimeout();
							// Opcode 0 restores the start position and returns through Done
							// without a group 0 capture.
							RunnerTextPos=Backtrack[TrackPosition++];
							Step=Done;
							break;
					}
					break;
			}
		}
	}


	/// <summary>
	/// Every match begins with '{', so this moves runtextpos to the next '{' and returns true, or
	/// moves it to the end and returns false when none remains.
	/// </summary>
	protected override bool FindFirstChar()
	{
		int pos;
		String text=runtext;
		int RunnerTextEnd=runtextend;
		pos=runtextpos;
		while(pos < RunnerTextEnd)
		{
			if(text[pos] == '{')
			{
				runtextpos=pos;
				return true;
			}
			pos+=1;
		}
		runtextpos=RunnerTextEnd;
		return false;
	}
	protected override void InitTrackCount()
	{
		// Sizing value the engine reads when it allocates this runner's backtracking storage.
		runtrackcount=12;
	}
	public SINGLE_DECIMALRunner19()
	{
	}
}

internal class SINGLE_DECIMALFactory19 : RegexRunnerFactory
{
	/// <summary>
	/// The engine calls this to get a runner, and each runner carries its own match state.
	/// </summary>
	protected override RegexRunner CreateInstance()
	{
		return new SINGLE_DECIMALRunner19();
	}
	public SINGLE_DECIMALFactory19()
	{
	}
}

    public class SINGLE_DECIMAL : Regex
    {
        /// <summary>
        /// Fills the base Regex fields directly: pattern, options, timeout, factory and the capture
        /// tables, then calls InitializeReferences.
        /// </summary>
        public SINGLE_DECIMAL()
        {
            pattern = "(?nx)\t\\{(?'cmd'[^\\s{]*?)(?'p1'\\d+)?\\s";
            // With ExplicitCapture, only the named groups cmd and p1 are captured; with
            // IgnorePatternWhitespace, the tab in the pattern is ignored.
            roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
            internalMatchTimeout = Regex.InfiniteMatchTimeout;
            factory = new SINGLE_DECIMALFactory19();
            // capnames maps names to numbers and capslist maps them back; the numbers 1 and 2 must
            // match the ones Go passes to Capture.
            capnames = new Hashtable();
            capnames.Add("0", 0);
            capnames.Add("cmd", 1);
            capnames.Add("p1", 2);
            capslist = new string[3];
            capslist[0] = "0";
            capslist[1] = "cmd";
            capslist[2] = "p1";
            capsize = 3;
            InitializeReferences();
        }

        public SINGLE_DECIMAL(TimeSpan matchTimeout) : this()
        {
            // Validation comes first, so a rejected value throws before it replaces the infinite
            // timeout set by the chained constructor.
            Regex.ValidateMatchTimeout(matchTimeout);
            internalMatchTimeout = matchTimeout;
        }
    }
}
