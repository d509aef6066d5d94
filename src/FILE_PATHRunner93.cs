/*
 * Runs the FILE_PATH match as a backtracking state machine. FindFirstChar skips to a possible
 * first character, and Go tries that start: before each choice it pushes a saved position and a
 * numeric code onto runtrack, and it keeps the match start and loop marks on runstack.
 * StateBacktrack pops the latest code to undo that step and take the next option, such as a
 * leading backslash after a failed drive or a shorter segment.
 */
#pragma warning disable 162,219
#pragma warning disable 219
namespace org.structs.root.Logging
{
	using System.Text.RegularExpressions;

	/// <summary>
	/// Custom implementation of the Runner abstract class
	/// </summary>
	internal class FILE_PATHRunner93 : System.Text.RegularExpressions.RegexRunner
	{
		/// <summary>
		/// Character classes in CharInClass form, used by the drive step, the segment loop and
		/// FindFirstChar, in that order.
		/// </summary>
		private const string DriveLetterClass = "\0\u0004\0A[a{";
		private const string PathCharClass = "\u0001\u000E\0\"#*+/0:;<=>@|}";
		private const string FirstCharClass = "\0\u0006\0A[\\]a{";

		private const int StateBacktrack = 0;
		private const int StateDrive = 1;
		private const int StateUncPrefix = 2;
		private const int StateRoot = 3;
		private const int StateSegments = 4;
		private const int StateSegment = 5;
		private const int StateSegmentEnd = 6;
		private const int StateEndBoundary = 7;
		private const int StateFinish = 8;

		protected override void Go()
		{
			string text = runtext;
			int textBeg = runtextbeg;
			int textEnd = runtextend;
			int pos = runtextpos;
			int[] track = runtrack;
			int trackPos = runtrackpos;
			int[] stack = runstack;
			int stackPos = runstackpos;
			int mark, count, remaining;
			int state;

			CheckTimeout();
			// Code 0 sits at the bottom of runtrack above the start position, so when everything
			// has been undone the default case restores pos and returns with no capture.
			track[--trackPos] = pos;
			track[--trackPos] = 0;
			CheckTimeout();
			stack[--stackPos] = pos;
			track[--trackPos] = 1;
			CheckTimeout();
			state = StateDrive;

			while (true)
			{
				switch (state)
				{
					case StateDrive:
						CheckTimeout();
						// Code 2 lets backtracking retry this same position as a leading backslash
						// instead of a drive.
						track[--trackPos] = pos;
						track[--trackPos] = 2;
						if (!IsBoundary(pos, textBeg, textEnd) || pos >= textEnd || !CharInClass(text[pos++], DriveLetterClass))
						{
							state = StateBacktrack;
							break;
						}
						if (pos >= textEnd || text[pos++] != ':')
						{
							state = StateBacktrack;
							break;
						}
						state = StateRoot;
						break;

					case StateUncPrefix:
						CheckTimeout();
						if (pos >= textEnd || text[pos++] != '\\')
						{
							state = StateBacktrack;
							break;
						}
						state = StateRoot;
						break;

					case StateRoot:
						CheckTimeout();
						// Code 3 sends a failure of the lone backslash, or of the end boundary
						// after it, back here to try segments instead.
						track[--trackPos] = pos;
						track[--trackPos] = 3;
						if (pos >= textEnd || text[pos++] != '\\')
						{
							state = StateBacktrack;
							break;
						}
						state = StateEndBoundary;
						break;

					case StateSegments:
						CheckTimeout();
						stack[--stackPos] = pos;
						track[--trackPos] = 1;
						state = StateSegment;
						break;

					case StateSegment:
						CheckTimeout();
						if (pos >= textEnd || text[pos++] != '\\')
						{
							state = StateBacktrack;
							break;
						}
						// The character after the segment's backslash may be anything but another
						// backslash.
						if (pos >= textEnd || text[pos++] == '\\')
						{
							state = StateBacktrack;
							break;
						}
						// The loop takes characters greedily until CharInClass rejects one. With
						// three accepted characters and none left, remaining is 3 and count ends
						// at 0, so 3 were taken, and code 4 is saved with pos-1 and 2 further
						// give-backs.
						remaining = textEnd - pos;
						count = remaining + 1;
						while (--count > 0)
						{
							if (!CharInClass(text[pos++], PathCharClass))
							{
								pos--;
								break;
							}
						}
						if (remaining > count)
						{
							track[--trackPos] = remaining - count - 1;
							track[--trackPos] = pos - 1;
							track[--trackPos] = 4;
						}
						state = StateSegmentEnd;
						break;

					case StateSegmentEnd:
						CheckTimeout();
						// The mark is where this repetition started. A pass that moved pos stores
						// a new mark, and code 5 can later stop the loop at this position.
						mark = stack[stackPos++];
						track[--trackPos] = mark;
						if (mark != pos)
						{
							track[--trackPos] = pos;
							stack[--stackPos] = pos;
							track[--trackPos] = 5;
							// When the arrays are nearly full, code 6 is pushed and control goes
							// through StateBacktrack, whose EnsureStorage grows them before code 6
							// resumes StateSegment.
							if (trackPos > 40 && stackPos > 30)
							{
								state = StateSegment;
								break;
							}
							track[--trackPos] = 6;
							state = StateBacktrack;
							break;
						}
						track[--trackPos] = 7;
						state = StateEndBoundary;
						break;

					case StateEndBoundary:
						CheckTimeout();
						if (!IsBoundary(pos, textBeg, textEnd))
						{
							state = StateBacktrack;
							break;
						}
						CheckTimeout();
						// The value popped here serves as the start of group 0. Code 8 lets
						// backtracking push it back and undo the capture.
						mark = stack[stackPos++];
						Capture(0, mark, pos);
						track[--trackPos] = mark;
						track[--trackPos] = 8;
						state = StateFinish;
						break;

					case StateFinish:
						CheckTimeout();
						runtextpos = pos;
						return;

					case StateBacktrack:
						// make sure there is room on the stacks before undoing the last step
						runtrackpos = trackPos;
						runstackpos = stackPos;
						EnsureStorage();
						trackPos = runtrackpos;
						stackPos = runstackpos;
						track = runtrack;
						stack = runstack;
						switch (track[trackPos++])
						{
							case 1:
								CheckTimeout();
								stackPos++;
								break;
							case 2:
								CheckTimeout();
								pos = track[trackPos++];
								state = StateUncPrefix;
								break;
							case 3:
								CheckTimeout();
								pos = track[trackPos++];
								state = StateSegments;
								break;
							case 4:
								CheckTimeout();
								pos = track[trackPos++];
								count = track[trackPos++];
								// Each code 4 pop gives back one more character and retries
								// StateSegmentEnd, re-saving itself until the count runs out.
								if (count > 0)
								{
									track[--trackPos] = count - 1;
									track[--trackPos] = pos - 1;
									track[--trackPos] = 4;
								}
								state = StateSegmentEnd;
								break;
							case 5:
								CheckTimeout();
								// Code 5 stops repeating at the saved position, drops the pushed
								// mark and heads for the end boundary.
								pos = track[trackPos++];
								stackPos++;
								track[--trackPos] = 7;
								state = StateEndBoundary;
								break;
							case 6:
								state = StateSegment;
								break;
							case 7:
								CheckTimeout();
								stack[--stackPos] = track[trackPos++];
								break;
							case 8:
								CheckTimeout();
								// Restores the popped start value and removes the group 0 capture
								// made in StateEndBoundary.
								stack[--stackPos] = track[trackPos++];
								Uncapture();
								break;
							default:
								CheckTimeout();
								pos = track[trackPos++];
								state = StateFinish;
								break;
						}
						break;
				}
			}
		}//# end method Go
		
		/// <summary>
		/// Returns false with runtextpos at runtextend when no candidate is left; otherwise it
		/// leaves runtextpos on the candidate for Go.
		/// </summary>
		protected override bool FindFirstChar()
		{
			int pos = runtextpos;
			string text = runtext;
			int textEnd = runtextend;

			if (pos >= textEnd)
				return false;

			while (pos < textEnd)
			{
				if (CharInClass(text[pos], FirstCharClass))
				{
					runtextpos = pos;
					return true;
				}
				pos++;
			}

			runtextpos = pos;
			return false;
		}//# end method FindFirstChar
		
		protected override void InitTrackCount() { runtrackcount = 10;
		}//# end method InitTrackCount
		
	} //# end outer class FILE_PATHRunner93 : System.Text.RegularExpressions.RegexRunner
}//# end outer namespace org.structs.root.Logging
