/*
 * Finds text made of colon-separated hexadecimal groups, as in IPv6 addresses, using three Regex
 * subclasses whose runners are hand-built state machines. Each public class fills in its pattern,
 * options and a factory. The factory makes the runner, whose FindFirstChar moves runtextpos to a
 * candidate start and whose Go then matches from there. Go keeps loop counters and start positions
 * on runstack and undo codes with their saved values on runtrack. On any failure the Backtrack
 * state pops the newest code and either restores saved state or resumes at an earlier state.
 * MatchHexGroup and GiveBackHexDigit share a three-slot track record for the greedy one-to-four
 * digit groups.
 */
using System;
using System.Text.RegularExpressions;

namespace org.structs.root.Logging {
	/// <summary>
	/// Runner for the comma-list pattern: up to ten eight-group items, each optionally followed by
	/// a comma, with a word boundary before and after the list.
	/// </summary>
	internal class IP_V6_ADDRESS_W_COMMARunner54 : System.Text.RegularExpressions.RegexRunner
	{
		/// <summary>
		/// Class string that CharInClass tests wherever one group character is needed;
		/// MatchHexGroup and FindFirstChar both use it.
		/// </summary>
		private const string HexDigitClass = "\0\u0006\00:AGag";

		/// <summary>
		/// States of the Go loop; each names the part of the pattern matched next, and Backtrack
		/// undoes the newest track entry.
		/// </summary>
		private const int ItemStart = 0;
		private const int GroupBody = 1;
		private const int GroupSeparator = 2;
		private const int LastGroup = 3;
		private const int Comma = 4;
		private const int ItemEnd = 5;
		private const int TrailingBoundary = 6;
		private const int CaptureMatch = 7;
		private const int Finish = 8;
		private const int Backtrack = 9;

		/// <summary>
		/// Returns with runtextpos at the match end after Capture, or returns with no capture once
		/// backtracking reaches the bottom code 0.
		/// </summary>
		protected override void Go()
		{
			// Works on local copies of the base fields; Backtrack writes them back before
			// EnsureStorage and reloads them after it.
			System.String text = runtext;
			System.Int32 _beginning = runtextbeg;
			System.Int32 _end = runtextend;
			System.Int32 pos = runtextpos;
			System.Int32[] texttrack = runtrack;
			System.Int32 tempTrackCount = runtrackpos;
			System.Int32[] textStack = runstack;
			System.Int32 tempstack = runstackpos;
			System.Int32 num;
			System.Int32 start;
			System.Int32 state;

			CheckTimeout();
			// Bottom track entry: code 0 with the start position, so running out of choices lands
			// in the default case and ends without a capture.
			texttrack[--tempTrackCount] = pos;
			texttrack[--tempTrackCount] = 0;
			CheckTimeout();
			// Start of the whole match, read back in CaptureMatch; code 1 drops it again on
			// backtrack.
			textStack[--tempstack] = pos;
			texttrack[--tempTrackCount] = 1;
			CheckTimeout();
			// Leading \b; if it does not hold, Backtrack pops code 1 and then code 0, and Go
			// returns without a capture.
			if(IsBoundary(pos,_beginning,_end))
			{
				CheckTimeout();
				// Counter for the {1,10} item loop starts at 0, with the current position as its
				// start; ItemEnd raises it after each item.
				textStack[--tempstack] = pos;
				textStack[--tempstack] = 0;
				texttrack[--tempTrackCount] = 2;
				state = ItemStart;
			}
			else
			{
				state = Backtrack;
			}

			while(true)
			{
				switch(state)
				{
				case ItemStart:
					CheckTimeout();
					// Each item starts a {7} counter at -6 above the item counter; GroupSeparator
					// adds 1 per colon. Trace: the first colon pops -6 and pushes -5, and the
					// sixth pops -1 and pushes 0. The seventh pops 0, which is not negative, so
					// seven 'group:' pieces lead on to LastGroup.
					textStack[--tempstack] = pos;
					textStack[--tempstack] = -6;
					texttrack[--tempTrackCount] = 2;
					state = GroupBody;
					break;

				case GroupBody:
					// Group before each colon; code 3 lets backtracking shorten it.
					state = MatchHexGroup(text, ref pos, _end, texttrack, ref tempTrackCount, 3) ? GroupSeparator : Backtrack;
					break;

				case GroupSeparator:
					CheckTimeout();
					// The increment sits inside the test, so pos moves past the colon only when
					// one is there.
					if(pos >= _end || text[pos++] != ':')
					{
						state = Backtrack;
						break;
					}
					CheckTimeout();
					// Pops the counter and the iteration start; the start goes on the track so
					// cases 4 and 6 can put both back.
					num = textStack[tempstack++];
					start = textStack[tempstack++];
					texttrack[--tempTrackCount] = start;
					if(num < 0)
					{
						textStack[--tempstack] = pos;
						textStack[--tempstack] = num + 1;
						texttrack[--tempTrackCount] = 4;
						// Room check before another pass: at or below these indexes the code
						// pushes 5 and goes through Backtrack, whose EnsureStorage call makes
						// room, and case 5 then resumes at GroupBody.
						if((tempTrackCount > 40) && (tempstack > 30))
						{
							state = GroupBody;
							break;
						}
						texttrack[--tempTrackCount] = 5;
						state = Backtrack;
						break;
					}
					// Loop done: the counter and start are saved under code 6 so backtracking into
					// the loop puts them back on the stack.
					texttrack[--tempTrackCount] = num;
					texttrack[--tempTrackCount] = 6;
					state = LastGroup;
					break;

				case LastGroup:
					// Eighth group, with no colon after it; code 7 gives its extra digits back.
					state = MatchHexGroup(text, ref pos, _end, texttrack, ref tempTrackCount, 7) ? Comma : Backtrack;
					break;

				case Comma:
					CheckTimeout();
					// Optional comma: consumed only when present, and code 8 saves its index so
					// backtracking can retry the item without it.
					if(pos < _end && text[pos] == ',')
					{
						pos++;
						texttrack[--tempTrackCount] = pos - 1;
						texttrack[--tempTrackCount] = 8;
					}
					state = ItemEnd;
					break;

				case ItemEnd:
					CheckTimeout();
					// Pops the item counter and the position where the current item began.
					num = textStack[tempstack++];
					start = textStack[tempstack++];
					texttrack[--tempTrackCount] = start;
					// Another item is tried while fewer than ten have matched and the last item
					// moved pos. Trace: after the first item the counter is 0, so 1 is pushed;
					// after the tenth it is 9, which fails num < 9, so the loop moves on to
					// TrailingBoundary.
					if((start != pos || num < 0) && num < 9)
					{
						textStack[--tempstack] = pos;
						textStack[--tempstack] = num + 1;
						texttrack[--tempTrackCount] = 9;
						// Same room check as in GroupSeparator; code 10 resumes at ItemStart.
						if((tempTrackCount > 40) && (tempstack > 30))
						{
							state = ItemStart;
							break;
						}
						texttrack[--tempTrackCount] = 10;
						state = Backtrack;
						break;
					}
					texttrack[--tempTrackCount] = num;
					texttrack[--tempTrackCount] = 6;
					state = TrailingBoundary;
					break;

				case TrailingBoundary:
					CheckTimeout();
					// Trailing \b; if it does not hold, backtracking goes back into the items,
					// such as giving back a digit, the comma or a whole item.
					state = IsBoundary(pos,_beginning,_end) ? CaptureMatch : Backtrack;
					break;

				case CaptureMatch:
					CheckTimeout();
					// Pops the start saved before the leading \b, so group 0 spans from there to
					// pos; code 11 undoes it.
					num = textStack[tempstack++];
					Capture(0, num, pos);
					texttrack[--tempTrackCount] = num;
					texttrack[--tempTrackCount] = 11;
					state = Finish;
					break;

				case Finish:
					CheckTimeout();
					runtextpos = pos;
					return;

				case Backtrack:
					// Locals are written back before EnsureStorage and reloaded after it, because
					// it may replace runtrack and runstack and the old local arrays would then be
					// stale.
					runtrackpos = tempTrackCount;
					runstackpos = tempstack;
					EnsureStorage();
					tempTrackCount = runtrackpos;
					tempstack = runstackpos;
					texttrack = runtrack;
					textStack = runstack;
					// Dispatches on the newest undo code; cases that only break leave state at
					// Backtrack, so the next code is popped on the next pass.
					switch(texttrack[tempTrackCount++])
					{
					case 1:
						CheckTimeout();
						// Drops the match start pushed before the leading \b.
						tempstack++;
						break;
					case 2:
						CheckTimeout();
						// Drops a counter and start pair.
						tempstack += 2;
						break;
					case 3:
						CheckTimeout();
						// Shorter group, then the colon is tried again at the new pos.
						GiveBackHexDigit(texttrack, ref tempTrackCount, ref pos, 3);
						state = GroupSeparator;
						break;
					case 4:
						CheckTimeout();
						// Undoes one {7} pass: a non-negative saved counter ends the loop at the
						// saved position and goes on to LastGroup; otherwise the start from the
						// track and the counter go back on the stack and backtracking continues.
						if((num = textStack[tempstack++] - 1) >= 0)
						{
							pos = textStack[tempstack++];
							texttrack[--tempTrackCount] = num;
							texttrack[--tempTrackCount] = 6;
							state = LastGroup;
							break;
						}
						textStack[tempstack] = texttrack[tempTrackCount++];
						textStack[--tempstack] = num;
						break;
					case 5:
						// EnsureStorage has run on the way here, so matching goes on with the next
						// group.
						state = GroupBody;
						break;
					case 6:
						CheckTimeout();
						// Puts back the counter and start that a finished loop popped.
						num = texttrack[tempTrackCount++];
						textStack[--tempstack] = texttrack[tempTrackCount++];
						textStack[--tempstack] = num;
						break;
					case 7:
						CheckTimeout();
						// Shorter last group; the comma and the item end are then tried again.
						GiveBackHexDigit(texttrack, ref tempTrackCount, ref pos, 7);
						state = Comma;
						break;
					case 8:
						CheckTimeout();
						// Returns pos to the comma and runs ItemEnd again as if no comma had
						// matched.
						pos = texttrack[tempTrackCount++];
						state = ItemEnd;
						break;
					case 9:
						CheckTimeout();
						// Undoes the last item: when the saved counter is not negative, pos
						// returns to the end of the previous item and the trailing \b is tried
						// with one item fewer, which is how the greedy {1,10} gives items back.
						if((num = textStack[tempstack++] - 1) >= 0)
						{
							pos = textStack[tempstack++];
							texttrack[--tempTrackCount] = num;
							texttrack[--tempTrackCount] = 6;
							state = TrailingBoundary;
							break;
						}
						textStack[tempstack] = texttrack[tempTrackCount++];
						textStack[--tempstack] = num;
						break;
					case 10:
						// EnsureStorage has run on the way here; the next item starts.
						state = ItemStart;
						break;
					case 11:
						CheckTimeout();
						// Puts the match start back on the stack and drops the group 0 capture,
						// then keeps backtracking.
						textStack[--tempstack] = texttrack[tempTrackCount++];
						Uncapture();
						break;
					default:
						CheckTimeout();
						// Code 0: pos returns to where Go began and Finish returns with no
						// capture.
						pos = texttrack[tempTrackCount++];
						state = Finish;
						break;
					}
					break;
				}
			}
		}

		// Matches one hex digit followed greedily by up to three more, recording
		// a backtrack point for the optional digits.
		private bool MatchHexGroup(string text, ref int pos, int end, int[] track, ref int trackPos, int backtrackCode)
		{
			CheckTimeout();
			if(pos >= end || !CharInClass(text[pos], HexDigitClass))
			{
				return false;
			}
			pos++;
			CheckTimeout();
			// Extra digits are limited by the text left and by 3. Trace: with four group
			// characters starting at index 10, the first is taken at 10, limit is 3, and the loop
			// stops at pos 14 with taken 3.
			int limit = end - pos;
			if(limit > 3)
			{
				limit = 3;
			}
			int taken = 0;
			while(taken < limit && CharInClass(text[pos], HexDigitClass))
			{
				pos++;
				taken++;
			}
			// The record holds the count still to give back, the end of the last kept extra digit
			// and the caller's code, so 2, 13 and the code in the trace. There is no record when
			// only the required digit matched, since nothing can be given back.
			if(taken > 0)
			{
				track[--trackPos] = taken - 1;
				track[--trackPos] = pos - 1;
				track[--trackPos] = backtrackCode;
			}
			return true;
		}

		// Gives back one of the optional hex digits and keeps the rest for further backtracking.
		private static void GiveBackHexDigit(int[] track, ref int trackPos, ref int pos, int backtrackCode)
		{
			// Reads the record under the code that the Backtrack switch has already popped. Trace
			// from 2, 13: pos 13 and a new record 1, 12; then pos 12 and 0, 11; then pos 11 and no
			// record, leaving only the required digit.
			pos = track[trackPos++];
			int remaining = track[trackPos++];
			if(remaining > 0)
			{
				track[--trackPos] = remaining - 1;
				track[--trackPos] = pos - 1;
				track[--trackPos] = backtrackCode;
			}
		}

		protected override bool FindFirstChar()
		{
			System.Int32 pos = runtextpos, end = runtextend;
			System.String text = runtext;
			System.Int32 count = end - pos;

			// Every match needs a HexDigitClass character at its start, so the scan skips to the
			// next one.
			if(count > 0)
			{
				// The post-increment leaves pos one past the hit; with a hit at index 5, pos is 6
				// and --pos sets runtextpos to 5. With no hit, runtextpos is left at the end and
				// false is returned.
				while(!CharInClass(text[pos++],HexDigitClass))
				{
					if(--count <= 0)
					{
						runtextpos = pos;
						return false;
					}
				}
				--pos;
				runtextpos = pos;
				return true;
			}
			// Empty range: false, and runtextpos is left unchanged.
			return false;
		}
		protected override void InitTrackCount()
		{
			// Size hint that the base class uses when it allocates runtrack and runstack.
			runtrackcount = 10;
		}

		public IP_V6_ADDRESS_W_COMMARunner54() { }
	}


	/// <summary>
	/// Gives the Regex base a new runner on each CreateInstance call.
	/// </summary>
	internal class IP_V6_ADDRESS_W_COMMAFactory54 : System.Text.RegularExpressions.RegexRunnerFactory
	{
		protected override System.Text.RegularExpressions.RegexRunner CreateInstance()
		{
			return new IP_V6_ADDRESS_W_COMMARunner54();
		}
	}

	/// <summary>
	/// Regex for the comma-list pattern; the constructor sets the base fields itself and plugs in
	/// the runner factory.
	/// </summary>
	public class IP_V6_ADDRESS_W_COMMA : System.Text.RegularExpressions.Regex
	{
		public	IP_V6_ADDRESS_W_COMMA()
			: base() {
				pattern = "\\b((((?:[0-9a-fA-F]{1,4}:){7}[0-9a-fA-F]{1,4}),?){1,10})\\b";
				// ExplicitCapture makes the plain parentheses non-capturing, which is why capsize
				// is 1 and the runner captures only group 0.
				roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
				internalMatchTimeout = InfiniteMatchTimeout;
				factory = new IP_V6_ADDRESS_W_COMMAFactory54();
				capsize = 1;
				InitializeReferences();
		}
		/// <summary>Initializes a new instance of the <see cref="IP_V6_ADDRESS_W_COMMA" /> class.</summary>
		/// <param name="matchTimeout">The timeout interval of the regex.</param>
		public	IP_V6_ADDRESS_W_COMMA(TimeSpan matchTimeout)
			: this() {
				// Throws for a timeout outside the range Regex accepts, before it replaces the
				// infinite default set by this().
				ValidateMatchTimeout(matchTimeout);
				internalMatchTimeout = matchTimeout;
		}
	}
	/// <summary>
	/// Runner for a single eight-group address: the same {7} loop and group handling as the comma
	/// runner, with no item loop and no trailing \b.
	/// </summary>
	internal class IP_V6_ADDRESS_STANDARDRunner55 : System.Text.RegularExpressions.RegexRunner
	{
		private const string HexDigitClass = "\0\u0006\00:AGag";

		private const int GroupBody = 0;
		private const int GroupSeparator = 1;
		private const int LastGroup = 2;
		private const int CaptureMatch = 3;
		private const int Finish = 4;
		private const int Backtrack = 5;

		protected override void Go()
		{
			System.String text = runtext;
			System.Int32 _beginning = runtextbeg;
			System.Int32 _end = runtextend;
			System.Int32 pos = runtextpos;
			System.Int32[] texttrack = runtrack;
			System.Int32 tempTrackCount = runtrackpos;
			System.Int32[] textStack = runstack;
			System.Int32 tempstack = runstackpos;
			System.Int32 num;
			System.Int32 start;
			System.Int32 state;

			CheckTimeout();
			texttrack[--tempTrackCount] = pos;
			texttrack[--tempTrackCount] = 0;
			CheckTimeout();
			textStack[--tempstack] = pos;
			texttrack[--tempTrackCount] = 1;
			CheckTimeout();
			if(IsBoundary(pos,_beginning,_end))
			{
				CheckTimeout();
				textStack[--tempstack] = pos;
				// The {7} counter starts at -6 right after \b because there is no item loop; the
				// seventh colon pops 0 and moves on to LastGroup.
				textStack[--tempstack] = -6;
				texttrack[--tempTrackCount] = 2;
				state = GroupBody;
			}
			else
			{
				state = Backtrack;
			}

			while(true)
			{
				switch(state)
				{
				case GroupBody:
					state = MatchHexGroup(text, ref pos, _end, texttrack, ref tempTrackCount, 3) ? GroupSeparator : Backtrack;
					break;

				case GroupSeparator:
					CheckTimeout();
					if(pos >= _end || text[pos++] != ':')
					{
						state = Backtrack;
						break;
					}
					CheckTimeout();
					num = textStack[tempstack++];
					start = textStack[tempstack++];
					texttrack[--tempTrackCount] = start;
					if(num < 0)
					{
						textStack[--tempstack] = pos;
						textStack[--tempstack] = num + 1;
						texttrack[--tempTrackCount] = 4;
						// Room check with this runner's own limits; code 5 resumes at GroupBody.
						if((tempTrackCount > 28) && (tempstack > 21))
						{
							state = GroupBody;
							break;
						}
						texttrack[--tempTrackCount] = 5;
						state = Backtrack;
						break;
					}
					texttrack[--tempTrackCount] = num;
					texttrack[--tempTrackCount] = 6;
					state = LastGroup;
					break;

				case LastGroup:
					// The eighth group ends the pattern, so success goes straight to capture.
					state = MatchHexGroup(text, ref pos, _end, texttrack, ref tempTrackCount, 7) ? CaptureMatch : Backtrack;
					break;

				case CaptureMatch:
					CheckTimeout();
					num = textStack[tempstack++];
					Capture(0, num, pos);
					texttrack[--tempTrackCount] = num;
					texttrack[--tempTrackCount] = 8;
					state = Finish;
					break;

				case Finish:
					CheckTimeout();
					runtextpos = pos;
					return;

				case Backtrack:
					runtrackpos = tempTrackCount;
					runstackpos = tempstack;
					EnsureStorage();
					tempTrackCount = runtrackpos;
					tempstack = runstackpos;
					texttrack = runtrack;
					textStack = runstack;
					switch(texttrack[tempTrackCount++])
					{
					case 1:
						CheckTimeout();
						tempstack++;
						break;
					case 2:
						CheckTimeout();
						tempstack += 2;
						break;
					case 3:
						CheckTimeout();
						GiveBackHexDigit(texttrack, ref tempTrackCount, ref pos, 3);
						state = GroupSeparator;
						break;
					case 4:
						CheckTimeout();
						if((num = textStack[tempstack++] - 1) >= 0)
						{
							pos = textStack[tempstack++];
							texttrack[--tempTrackCount] = num;
							texttrack[--tempTrackCount] = 6;
							state = LastGroup;
							break;
						}
						textStack[tempstack] = texttrack[tempTrackCount++];
						textStack[--tempstack] = num;
						break;
					case 5:
						state = GroupBody;
						break;
					case 6:
						CheckTimeout();
						num = texttrack[tempTrackCount++];
						textStack[--tempstack] = texttrack[tempTrackCount++];
						textStack[--tempstack] = num;
						break;
					case 7:
						CheckTimeout();
						GiveBackHexDigit(texttrack, ref tempTrackCount, ref pos, 7);
						// Nothing follows the last group here, so a shorter last group is captured
						// at once.
						state = CaptureMatch;
						break;
					case 8:
						CheckTimeout();
						// Puts the match start back and drops the capture, then keeps
						// backtracking.
						textStack[--tempstack] = texttrack[tempTrackCount++];
						Uncapture();
						break;
					default:
						CheckTimeout();
						// Code 0: pos returns to the start and Finish returns with no capture.
						pos = texttrack[tempTrackCount++];
						state = Finish;
						break;
					}
					break;
				}
			}
		}

		// Matches one hex digit followed greedily by up to three more, recording
		// a backtrack point for the optional digits.
		private bool MatchHexGroup(string text, ref int pos, int end, int[] track, ref int trackPos, int backtrackCode)
		{
			CheckTimeout();
			if(pos >= end || !CharInClass(text[pos], HexDigitClass))
			{
				return false;
			}
			pos++;
			CheckTimeout();
			int limit = end - pos;
			if(limit > 3)
			{
				limit = 3;
			}
			int taken = 0;
			while(taken < limit && CharInClass(text[pos], HexDigitClass))
			{
				pos++;
				taken++;
			}
			if(taken > 0)
			{
				track[--trackPos] = taken - 1;
				// Same record layout as in the comma runner; GiveBackHexDigit and the Backtrack
				// switch depend on it.
				track[--trackPos] = pos - 1;
				track[--trackPos] = backtrackCode;
			}
			return true;
		}

		// Gives back one of the optional hex digits and keeps the rest for further backtracking.
		private static void GiveBackHexDigit(int[] track, ref int trackPos, ref int pos, int backtrackCode)
		{
			pos = track[trackPos++];
			int remaining = track[trackPos++];
			if(remaining > 0)
			{
				track[--trackPos] = remaining - 1;
				track[--trackPos] = pos - 1;
				track[--trackPos] = backtrackCode;
			}
		}

		protected override bool FindFirstChar()
		{
			System.Int32 pos = runtextpos, end = runtextend;
			System.String text = runtext;
			System.Int32 count = end - pos;

			// Skips to the next HexDigitClass character; with none, runtextpos ends at the end and
			// false is returned.
			if(count > 0)
			{
				while(!CharInClass(text[pos++],HexDigitClass))
				{
					if(--count <= 0)
					{
						runtextpos = pos;
						return false;
					}
				}
				--pos;
				runtextpos = pos;
				return true;
			}
			return false;
		}
		protected override void InitTrackCount()
		{
			runtrackcount = 7;
		}

		public IP_V6_ADDRESS_STANDARDRunner55() { }
	}


	internal class IP_V6_ADDRESS_STANDARDFactory55 : System.Text.RegularExpressions.RegexRunnerFactory
	{
		protected override System.Text.RegularExpressions.RegexRunner CreateInstance()
		{
			return new IP_V6_ADDRESS_STANDARDRunner55();
		}
	}

	/// <summary>
	/// Regex for one eight-group address after \b; with no trailing \b, a longer run of group
	/// characters after the eighth group still matches its first four.
	/// </summary>
	public class IP_V6_ADDRESS_STANDARD : System.Text.RegularExpressions.Regex
	{
		public	IP_V6_ADDRESS_STANDARD()
			: base() {
				pattern = "\\b(?:[0-9a-fA-F]{1,4}:){7}[0-9a-fA-F]{1,4}";
				roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
				internalMatchTimeout = InfiniteMatchTimeout;
				factory = new IP_V6_ADDRESS_STANDARDFactory55();
				capsize = 1;
				InitializeReferences();
		}
		/// <summary>Initializes a new instance of the <see cref="IP_V6_ADDRESS_STANDARD" /> class.</summary>
		/// <param name="matchTimeout">The timeout interval of the regex.</param>
		public	IP_V6_ADDRESS_STANDARD(TimeSpan matchTimeout)
			: this() {
				// Throws for a timeout out of range before it replaces the infinite default.
				ValidateMatchTimeout(matchTimeout);
				internalMatchTimeout = matchTimeout;
		}
	}
	/// <summary>
	/// Runner for the '::' form: optional leading groups, the double colon, then optional trailing
	/// groups, with each optional part run as a loop of at most one pass around a ':group' * loop.
	/// </summary>
	internal class IP_V6_ADDRESS_HEX_COMPRESSEDRunner56 : System.Text.RegularExpressions.RegexRunner
	{
		private const string HexDigitClass = "\0\u0006\00:AGag";

		private const int LeadingGroup = 0;
		private const int LeadingGroupEnd = 1;
		private const int LeadingRepeat = 2;
		private const int LeadingRepeatEnd = 3;
		private const int LeadingOptional = 4;
		private const int DoubleColon = 5;
		private const int TrailingGroup = 6;
		private const int TrailingGroupEnd = 7;
		private const int TrailingRepeat = 8;
		private const int TrailingRepeatEnd = 9;
		private const int TrailingOptional = 10;
		private const int CaptureMatch = 11;
		private const int Finish = 12;
		private const int Backtrack = 13;

		protected override void Go()
		{
			System.String text = runtext;
			System.Int32 _beginning = runtextbeg;
			System.Int32 _end = runtextend;
			System.Int32 pos = runtextpos;
			System.Int32[] texttrack = runtrack;
			System.Int32 tempTrackCount = runtrackpos;
			System.Int32[] textStack = runstack;
			System.Int32 tempstack = runstackpos;
			System.Int32 num;
			System.Int32 start;
			System.Int32 state;

			CheckTimeout();
			texttrack[--tempTrackCount] = pos;
			texttrack[--tempTrackCount] = 0;
			CheckTimeout();
			textStack[--tempstack] = pos;
			texttrack[--tempTrackCount] = 1;
			CheckTimeout();
			if(IsBoundary(pos,_beginning,_end))
			{
				CheckTimeout();
				// Counter pair for the optional leading part, start -1 and count 0.
				// LeadingOptional pops them: -1 never equals pos and 0 < 1, so one try at the
				// leading groups comes first. After it the count is 1 and the loop exits to
				// DoubleColon.
				textStack[--tempstack] = -1;
				textStack[--tempstack] = 0;
				texttrack[--tempTrackCount] = 2;
				CheckTimeout();
				state = LeadingOptional;
			}
			else
			{
				state = Backtrack;
			}

			while(true)
			{
				switch(state)
				{
				case LeadingGroup:
					// First leading group; code 3 gives its digits back and re-enters at
					// LeadingGroupEnd.
					state = MatchHexGroup(text, ref pos, _end, texttrack, ref tempTrackCount, 3) ? LeadingGroupEnd : Backtrack;
					break;

				case LeadingGroupEnd:
					CheckTimeout();
					// -1 as the start of the * loop, so its first check always tries another
					// ':group'.
					textStack[--tempstack] = -1;
					texttrack[--tempTrackCount] = 1;
					CheckTimeout();
					state = LeadingRepeatEnd;
					break;

				case LeadingRepeat:
					CheckTimeout();
					if(pos >= _end || text[pos++] != ':')
					{
						state = Backtrack;
						break;
					}
					// Colon plus group; code 4 shortens that group.
					state = MatchHexGroup(text, ref pos, _end, texttrack, ref tempTrackCount, 4) ? LeadingRepeatEnd : Backtrack;
					break;

				case LeadingRepeatEnd:
					CheckTimeout();
					// Pops the start of the latest pass; a pass that moved pos saves pos on both
					// stacks under code 5 and tries another.
					start = textStack[tempstack++];
					texttrack[--tempTrackCount] = start;
					if(start != pos)
					{
						texttrack[--tempTrackCount] = pos;
						textStack[--tempstack] = pos;
						texttrack[--tempTrackCount] = 5;
						// Room check; code 6 resumes at LeadingRepeat after EnsureStorage.
						if((tempTrackCount > 68) && (tempstack > 51))
						{
							state = LeadingRepeat;
							break;
						}
						texttrack[--tempTrackCount] = 6;
						state = Backtrack;
						break;
					}
					texttrack[--tempTrackCount] = 7;
					state = LeadingOptional;
					break;

				case LeadingOptional:
					CheckTimeout();
					num = textStack[tempstack++];
					start = textStack[tempstack++];
					texttrack[--tempTrackCount] = start;
					if((start != pos || num < 0) && num < 1)
					{
						textStack[--tempstack] = pos;
						textStack[--tempstack] = num + 1;
						texttrack[--tempTrackCount] = 8;
						// Room check; code 9 resumes at LeadingGroup.
						if((tempTrackCount > 68) && (tempstack > 51))
						{
							state = LeadingGroup;
							break;
						}
						texttrack[--tempTrackCount] = 9;
						state = Backtrack;
						break;
					}
					// On exit the count and start are saved under code 10 so backtracking can put
					// them back.
					texttrack[--tempTrackCount] = num;
					texttrack[--tempTrackCount] = 10;
					state = DoubleColon;
					break;

				case DoubleColon:
					CheckTimeout();
					// Both colons must fit in the remaining text before either is read.
					if(2 > _end - pos || text[pos] != ':' || text[pos + 1] != ':')
					{
						state = Backtrack;
						break;
					}
					pos += 2;
					CheckTimeout();
					// Same -1 and 0 pair for the optional trailing part.
					textStack[--tempstack] = -1;
					textStack[--tempstack] = 0;
					texttrack[--tempTrackCount] = 2;
					CheckTimeout();
					state = TrailingOptional;
					break;

				case TrailingGroup:
					// The trailing part mirrors the leading one, with codes 11 to 16 in place of
					// 3, 4, 5, 6, 8 and 9, and it shares codes 7 and 10.
					state = MatchHexGroup(text, ref pos, _end, texttrack, ref tempTrackCount, 11) ? TrailingGroupEnd : Backtrack;
					break;

				case TrailingGroupEnd:
					CheckTimeout();
					textStack[--tempstack] = -1;
					texttrack[--tempTrackCount] = 1;
					CheckTimeout();
					state = TrailingRepeatEnd;
					break;

				case TrailingRepeat:
					CheckTimeout();
					if(pos >= _end || text[pos++] != ':')
					{
						state = Backtrack;
						break;
					}
					state = MatchHexGroup(text, ref pos, _end, texttrack, ref tempTrackCount, 12) ? TrailingRepeatEnd : Backtrack;
					break;

				case TrailingRepeatEnd:
					CheckTimeout();
					start = textStack[tempstack++];
					texttrack[--tempTrackCount] = start;
					if(start != pos)
					{
						texttrack[--tempTrackCount] = pos;
						textStack[--tempstack] = pos;
						texttrack[--tempTrackCount] = 13;
						if((tempTrackCount > 68) && (tempstack > 51))
						{
							state = TrailingRepeat;
							break;
						}
						texttrack[--tempTrackCount] = 14;
						state = Backtrack;
						break;
					}
					texttrack[--tempTrackCount] = 7;
					state = TrailingOptional;
					break;

				case TrailingOptional:
					CheckTimeout();
					num = textStack[tempstack++];
					start = textStack[tempstack++];
					texttrack[--tempTrackCount] = start;
					if((start != pos || num < 0) && num < 1)
					{
						textStack[--tempstack] = pos;
						textStack[--tempstack] = num + 1;
						texttrack[--tempTrackCount] = 15;
						if((tempTrackCount > 68) && (tempstack > 51))
						{
							state = TrailingGroup;
							break;
						}
						texttrack[--tempTrackCount] = 16;
						state = Backtrack;
						break;
					}
					texttrack[--tempTrackCount] = num;
					texttrack[--tempTrackCount] = 10;
					// No word boundary follows the trailing part, so capture comes next.
					state = CaptureMatch;
					break;

				case CaptureMatch:
					CheckTimeout();
					// Group 0 runs from the start saved before \b to pos; code 17 undoes it.
					num = textStack[tempstack++];
					Capture(0, num, pos);
					texttrack[--tempTrackCount] = num;
					texttrack[--tempTrackCount] = 17;
					state = Finish;
					break;

				case Finish:
					CheckTimeout();
					runtextpos = pos;
					return;

				case Backtrack:
					runtrackpos = tempTrackCount;
					runstackpos = tempstack;
					EnsureStorage();
					tempTrackCount = runtrackpos;
					tempstack = runstackpos;
					texttrack = runtrack;
					textStack = runstack;
					switch(texttrack[tempTrackCount++])
					{
					case 1:
						CheckTimeout();
						tempstack++;
						break;
					case 2:
						CheckTimeout();
						tempstack += 2;
						break;
					case 3:
						CheckTimeout();
						GiveBackHexDigit(texttrack, ref tempTrackCount, ref pos, 3);
						state = LeadingGroupEnd;
						break;
					case 4:
						CheckTimeout();
						GiveBackHexDigit(texttrack, ref tempTrackCount, ref pos, 4);
						state = LeadingRepeatEnd;
						break;
					case 5:
						CheckTimeout();
						// Gives up the last ':group' pass: pos returns to the end of the pass
						// before, the pushed position is dropped, and code 7 is left to restore
						// the start before the optional check runs.
						pos = texttrack[tempTrackCount++];
						tempstack++;
						texttrack[--tempTrackCount] = 7;
						state = LeadingOptional;
						break;
					case 6:
						state = LeadingRepeat;
						break;
					case 7:
						CheckTimeout();
						// Puts back the start that the loop check popped.
						textStack[--tempstack] = texttrack[tempTrackCount++];
						break;
					case 8:
						CheckTimeout();
						// Skips the leading part when trying it led nowhere: the saved count 1
						// minus 1 is 0, so pos returns to where the try began and '::' is tried
						// there, which lets a match begin at the double colon.
						if((num = textStack[tempstack++] - 1) >= 0)
						{
							pos = textStack[tempstack++];
							texttrack[--tempTrackCount] = num;
							texttrack[--tempTrackCount] = 10;
							state = DoubleColon;
							break;
						}
						textStack[tempstack] = texttrack[tempTrackCount++];
						textStack[--tempstack] = num;
						break;
					case 9:
						state = LeadingGroup;
						break;
					case 10:
						CheckTimeout();
						num = texttrack[tempTrackCount++];
						textStack[--tempstack] = texttrack[tempTrackCount++];
						textStack[--tempstack] = num;
						break;
					case 11:
						CheckTimeout();
						GiveBackHexDigit(texttrack, ref tempTrackCount, ref pos, 11);
						state = TrailingGroupEnd;
						break;
					case 12:
						CheckTimeout();
						GiveBackHexDigit(texttrack, ref tempTrackCount, ref pos, 12);
						state = TrailingRepeatEnd;
						break;
					case 13:
						CheckTimeout();
						pos = texttrack[tempTrackCount++];
						tempstack++;
						texttrack[--tempTrackCount] = 7;
						state = TrailingOptional;
						break;
					case 14:
						state = TrailingRepeat;
						break;
					case 15:
						CheckTimeout();
						// Same for the trailing part: pos returns to just after '::' and the match
						// is captured with no trailing groups.
						if((num = textStack[tempstack++] - 1) >= 0)
						{
							pos = textStack[tempstack++];
							texttrack[--tempTrackCount] = num;
							texttrack[--tempTrackCount] = 10;
							state = CaptureMatch;
							break;
						}
						textStack[tempstack] = texttrack[tempTrackCount++];
						textStack[--tempstack] = num;
						break;
					case 16:
						state = TrailingGroup;
						break;
					case 17:
						CheckTimeout();
						// Puts the match start back and drops the capture.
						textStack[--tempstack] = texttrack[tempTrackCount++];
						Uncapture();
						break;
					default:
						CheckTimeout();
						// Code 0: pos returns to the start and Finish returns with no capture.
						pos = texttrack[tempTrackCount++];
						state = Finish;
						break;
					}
					break;
				}
			}
		}

		// Matches one hex digit followed greedily by up to three more, recording
		// a backtrack point for the optional digits.
		private bool MatchHexGroup(string text, ref int pos, int end, int[] track, ref int trackPos, int backtrackCode)
		{
			CheckTimeout();
			if(pos >= end || !CharInClass(text[pos], HexDigitClass))
			{
				return false;
			}
			pos++;
			CheckTimeout();
			int limit = end - pos;
			if(limit > 3)
			{
				limit = 3;
			}
			int taken = 0;
			while(taken < limit && CharInClass(text[pos], HexDigitClass))
			{
				pos++;
				taken++;
			}
			if(taken > 0)
			{
				track[--trackPos] = taken - 1;
				track[--trackPos] = pos - 1;
				track[--trackPos] = backtrackCode;
			}
			return true;
		}

		// Gives back one of the optional hex digits and keeps the rest for further backtracking.
		private static void GiveBackHexDigit(int[] track, ref int trackPos, ref int pos, int backtrackCode)
		{
			pos = track[trackPos++];
			int remaining = track[trackPos++];
			if(remaining > 0)
			{
				track[--trackPos] = remaining - 1;
				track[--trackPos] = pos - 1;
				track[--trackPos] = backtrackCode;
			}
		}

		protected override bool FindFirstChar()
		{
			System.Int32 pos = runtextpos, end = runtextend;
			System.String text = runtext;
			System.Int32 count = end - pos;
			if(count > 0)
			{
				// Same scan as the other runners, but against a class string of its own rather
				// than HexDigitClass.
				while(!CharInClass(text[pos++],"\0\u0006\00;AGag"))
				{
					if(--count <= 0)
					{
						runtextpos = pos;
						return false;
					}
				}
				--pos;
				runtextpos = pos;
				return true;
			}
			return false;
		}
		protected override void InitTrackCount()
		{
			// Size hint that the base class uses when it allocates the two stacks.
			runtrackcount = 17;
		}

		public IP_V6_ADDRESS_HEX_COMPRESSEDRunner56() { } 
	}


	internal class IP_V6_ADDRESS_HEX_COMPRESSEDFactory56 : System.Text.RegularExpressions.RegexRunnerFactory
	{
		protected override System.Text.RegularExpressions.RegexRunner CreateInstance()
		{
			return new IP_V6_ADDRESS_HEX_COMPRESSEDRunner56();
		}
	}

	/// <summary>
	/// Regex for the '::' form with optional groups on either side; only the leading \b is tested.
	/// </summary>
	public class IP_V6_ADDRESS_HEX_COMPRESSED : System.Text.RegularExpressions.Regex
	{
		public	IP_V6_ADDRESS_HEX_COMPRESSED()
			: base() {
				pattern = "\\b(([0-9a-fA-F]{1,4}(:[0-9a-fA-F]{1,4})*)?)::(([0-9a-fA-F]{1,4}(:[0-9a-fA-F]{1,4})*)?)";
				roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
				internalMatchTimeout = InfiniteMatchTimeout;
				factory = new IP_V6_ADDRESS_HEX_COMPRESSEDFactory56();
				capsize = 1;
				InitializeReferences();
		}
		/// <summary>Initializes a new instance of the <see cref="IP_V6_ADDRESS_HEX_COMPRESSED" /> class.</summary>
		/// <param name="matchTimeout">The timeout interval of the regex.</param>
		public	IP_V6_ADDRESS_HEX_COMPRESSED(TimeSpan matchTimeout)
			: this() {
				// Throws for a timeout out of range before it replaces the infinite default.
				ValidateMatchTimeout(matchTimeout);
				internalMatchTimeout = matchTimeout;
		}
	}
}
