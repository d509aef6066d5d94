/*
 * Defines eight ready-made regular expressions, each a Regex subclass whose constructor sets the
 * pattern, options and capture tables and installs a factory that builds a matching runner. When
 * matching, the Regex base class gets a runner from the factory, calls FindFirstChar to move
 * runtextpos to a likely start, and then calls Go to try a match at that position. Each Go first
 * pushes a code-0 frame holding the start position, and the group-0 start on runstack with a
 * code-1 frame. It then tests the pattern and, on failure, pops runtrack codes until code 0
 * restores runtextpos and returns with no capture. A match is reported only through Capture(0,
 * ...), with runtextpos left at the match end.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
namespace org.structs.root.Logging {
/// <summary>
/// Runner for "^." without Multiline, so ^ means start of input: it matches one character other
/// than '\n', and only when the attempt starts at runtextbeg.
/// </summary>
internal class START_ANYRunner1: RegexRunner {
protected override void Go() {

		  int
		  	runtrack_position, 
		  	runstack_position, 
		  	matchstart;

		// Working copies of the runner's fields; the pointers are written back to runtrackpos and
		// runstackpos before any base call that reads them.
		string runtext = this.runtext;
		int runtextbeg = this.runtextbeg;
		int runtextend = this.runtextend;

		int search_position = runtextpos;

		int[] runtrack = this.runtrack;
		// cache the global back-tracking stack pointer 
		runtrack_position = runtrackpos;
		int[] runstack = this.runstack;
		runstack_position = runstackpos;

		// place our current string position on the track 
		CheckTimeout();
		// Bottom frame, code 0: when backtracking reaches it, the default case reads this position
		// back and returns without a capture, which means no match at this start.
		runtrack[--runtrack_position] = search_position;
		runtrack[--runtrack_position] = 0;

		CheckTimeout();
		// The group-0 start waits on runstack until success pops it for Capture; the code-1 frame
		// lets backtracking discard it.
		runstack[--runstack_position] = search_position;
		runtrack[--runtrack_position] = 1;

		CheckTimeout();

		bool matched = false;
		// Any start after runtextbeg fails at once. Example: "A\n" matches [0,1), while "\nA"
		// fails at 0 because the only allowed character there is the line feed.
		if (search_position <= runtextbeg)
		{
			CheckTimeout();
			matched = search_position < runtextend && runtext[search_position++] != '\n';
		}

		if (matched)
		{
			CheckTimeout();
			// Pop the group-0 start and record [matchstart, search_position); the code-2 frame
			// holds matchstart so a backtrack can put it back and undo the capture.
			matchstart = runstack[runstack_position++];
			Capture(0, matchstart, search_position);
			runtrack[--runtrack_position] = matchstart;
			runtrack[--runtrack_position] = 2;

			CheckTimeout();
			runtextpos = search_position;
			return;
		}

		// Backtracking loop: each pass pops one frame code and undoes that step, newest first.
		while (true)
		{
			// EnsureStorage may grow runtrack and runstack, so the local pointers are published
			// first and then reloaded together with the array references, which may now be
			// different arrays.
			runtrackpos = runtrack_position;
			runstackpos = runstack_position;

			EnsureStorage();

			runtrack_position = runtrackpos;
			runstack_position = runstackpos;

			runtrack = this.runtrack;
			runstack = this.runstack;

			switch(runtrack[runtrack_position++])
			{
				// Code 1 discards the pending group-0 start.
				case 1:
					CheckTimeout();
					runstack_position++;
					break;
				// Code 2 restores the popped group start and removes the last capture.
				case 2:
					CheckTimeout();
					runstack[--runstack_position] = runtrack[runtrack_position++];
					Uncapture();
					break;
				// Code 0, the bottom frame: restore the start position and return without a match.
				default:
					CheckTimeout();
					search_position = runtrack[runtrack_position++];
					CheckTimeout();
					runtextpos = search_position;
					return;
			}
		}
	}
/// <summary>
/// Only an attempt at or before runtextbeg is allowed. A later position moves runtextpos to the end
/// and returns false, so no further start is tried.
/// </summary>
protected override bool FindFirstChar() {
		int runtextbeg = this.runtextbeg;
		int runtextend = this.runtextend;

		if (runtextpos > runtextbeg)
		{
			runtextpos = runtextend;
			return false;
		}
		return true;
	}
/// <summary>
/// Estimate of track entries per pattern step, which the base runner uses to size runtrack and
/// runstack.
/// </summary>
protected override void InitTrackCount() {
runtrackcount = 3;
	}
}

internal class START_ANYFactory1: RegexRunnerFactory {
protected override RegexRunner CreateInstance() {
return new START_ANYRunner1();
	}
}

/// <summary>
/// "^." compiled into START_ANYRunner1; capsize 1 means only group 0 exists.
/// </summary>
public class START_ANY: Regex {
public START_ANY() {
	pattern = "^.";
	roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
	internalMatchTimeout =  InfiniteMatchTimeout;
	factory = new START_ANYFactory1();
	capsize = 1;
	// Called after pattern, options, factory and capsize are all set.
	InitializeReferences();
	}
/// <summary>
/// The default constructor runs first. ValidateMatchTimeout rejects an out-of-range span before it
/// replaces the infinite timeout.
/// </summary>
public START_ANY(TimeSpan matchTimeout) :
		this() {
		ValidateMatchTimeout(matchTimeout);
		internalMatchTimeout = matchTimeout;
		}
}

/// <summary>
/// Runner for "$" without Multiline: an empty match either at runtextend or just before a final
/// '\n'.
/// </summary>
internal class STOP_ANYRunner2: RegexRunner {
protected override void Go() {

		  int
		  	runtrack_position, 
		  	runstack_position, 
		  	matchstart;

		string runtext = this.runtext;
		int runtextend = this.runtextend;

		int search_position = runtextpos;

		int[] runtrack = this.runtrack;
		// cache the global back-tracking stack pointer 
		runtrack_position = runtrackpos;
		int[] runstack = this.runstack;
		runstack_position = runstackpos;

		// place our current string position on the track 
		CheckTimeout();
		runtrack[--runtrack_position] = search_position;
		runtrack[--runtrack_position] = 0;

		CheckTimeout();
		runstack[--runstack_position] = search_position;
		runtrack[--runtrack_position] = 1;

		CheckTimeout();

		// Succeeds when no character remains, or when exactly one remains and it is '\n'. Example:
		// for "ab\n" (end 3), a start of 2 matches the empty span [2,2) and a start of 1 fails.
		if (!(search_position < runtextend-1
|| search_position < runtextend && runtext[search_position]!='\n'))
		{
			// The empty capture has matchstart equal to search_position, because nothing was
			// consumed.
			CheckTimeout();
			matchstart = runstack[runstack_position++];
			Capture(0, matchstart, search_position);
			runtrack[--runtrack_position] = matchstart;
			runtrack[--runtrack_position] = 2;

			CheckTimeout();
			runtextpos = search_position;
			return;
		}

		while (true)
		{
			runtrackpos = runtrack_position;
			runstackpos = runstack_position;

			EnsureStorage();

			runtrack_position = runtrackpos;
			runstack_position = runstackpos;

			runtrack = this.runtrack;
			runstack = this.runstack;

			switch(runtrack[runtrack_position++])
			{
				case 1:
					CheckTimeout();
					runstack_position++;
					break;
				case 2:
					CheckTimeout();
					runstack[--runstack_position] = runtrack[runtrack_position++];
					Uncapture();
					break;
				default:
					CheckTimeout();
					search_position = runtrack[runtrack_position++];
					CheckTimeout();
					runtextpos = search_position;
					return;
			}
		}
	}
/// <summary>
/// No match is possible before end-1, so an earlier runtextpos jumps straight to end-1. It always
/// returns true and leaves the final test to Go.
/// </summary>
protected override bool FindFirstChar() {
		int runtextend = this.runtextend;

		if (runtextpos < runtextend-1)
		{
			runtextpos = runtextend-1;
		}
		return true;
	}
/// <summary>
/// Same storage estimate as the other single-step runners.
/// </summary>
protected override void InitTrackCount() {
runtrackcount = 3;
	}
}

internal class STOP_ANYFactory2: RegexRunnerFactory {
protected override RegexRunner CreateInstance() {
return new STOP_ANYRunner2();
	}
}

/// <summary>
/// "$" compiled into STOP_ANYRunner2, with group 0 only.
/// </summary>
public class STOP_ANY: Regex {
public STOP_ANY() {
	pattern = "$";
	roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
	internalMatchTimeout =  InfiniteMatchTimeout;
	factory = new STOP_ANYFactory2();
	capsize = 1;
	InitializeReferences();
	}
public STOP_ANY(TimeSpan matchTimeout) :
		this() {
		ValidateMatchTimeout(matchTimeout);
		internalMatchTimeout = matchTimeout;
		}
}

/// <summary>
/// Runner for a single carriage return; (?-mx:...) in the pattern turns off Multiline and
/// whitespace-ignoring inside the group.
/// </summary>
internal class CRRunner3: RegexRunner {
protected override void Go() {

		  int
		  	runtrack_position, 
		  	runstack_position, 
		  	matchstart;

		string runtext = this.runtext;
		int runtextend = this.runtextend;

		int search_position = runtextpos;

		int[] runtrack = this.runtrack;
		// cache the global back-tracking stack pointer 
		runtrack_position = runtrackpos;
		int[] runstack = this.runstack;
		runstack_position = runstackpos;

		// place our current string position on the track 
		CheckTimeout();
		runtrack[--runtrack_position] = search_position;
		runtrack[--runtrack_position] = 0;

		CheckTimeout();
		runstack[--runstack_position] = search_position;
		runtrack[--runtrack_position] = 1;

		CheckTimeout();

		// The post-increment consumes the character only when the bounds check passes, so the
		// capture covers exactly the one '\r'.
		if (search_position < runtextend && runtext[search_position++] == '\r')
		{
			CheckTimeout();
			matchstart = runstack[runstack_position++];
			Capture(0, matchstart, search_position);
			runtrack[--runtrack_position] = matchstart;
			runtrack[--runtrack_position] = 2;

			CheckTimeout();
			runtextpos = search_position;
			return;
		}

		while (true)
		{
			runtrackpos = runtrack_position;
			runstackpos = runstack_position;

			EnsureStorage();

			runtrack_position = runtrackpos;
			runstack_position = runstackpos;

			runtrack = this.runtrack;
			runstack = this.runstack;

			switch(runtrack[runtrack_position++])
			{
				case 1:
					CheckTimeout();
					runstack_position++;
					break;
				case 2:
					CheckTimeout();
					runstack[--runstack_position] = runtrack[runtrack_position++];
					Uncapture();
					break;
				default:
					CheckTimeout();
					search_position = runtrack[runtrack_position++];
					CheckTimeout();
					runtextpos = search_position;
					return;
			}
		}
	}
/// <summary>
/// Scans forward from runtextpos for the first '\r' and parks runtextpos on it, so Go only runs
/// where a match can begin.
/// </summary>
protected override bool FindFirstChar() {
		
		  int
		  	start_point;
		  int
		  	end_point;

		int runtextend = this.runtextend;

		string text = this.runtext;

		start_point = runtextpos + 0;

		end_point = runtextend;

		while (start_point < end_point)
		{
			if (text[start_point] == '\r')
			{
				runtextpos = start_point;
				return true;
			}

			start_point++;
		}

		// With no '\r' left, runtextpos moves to the end and false ends the search.
		runtextpos = runtextend;

		return false;
	}
protected override void InitTrackCount() {
runtrackcount = 3;
	}
}

internal class CRFactory3: RegexRunnerFactory {
protected override RegexRunner CreateInstance() {
return new CRRunner3();
	}
}

/// <summary>
/// "\r" compiled into CRRunner3.
/// </summary>
public class CR: Regex {
public CR() {
	pattern = "(?-mx:\\r)";
	roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
	internalMatchTimeout =  InfiniteMatchTimeout;
	factory = new CRFactory3();
	capsize = 1;
	InitializeReferences();
	}
public CR(TimeSpan matchTimeout) :
		this() {
		ValidateMatchTimeout(matchTimeout);
		internalMatchTimeout = matchTimeout;
		}
}

/// <summary>
/// Runner for a single line feed, built the same way as CRRunner3.
/// </summary>
internal class LFRunner4: RegexRunner {
protected override void Go() {

		  int
		  	runtrack_position, 
		  	runstack_position, 
		  	matchstart;

		string runtext = this.runtext;
		int runtextend = this.runtextend;

		int search_position = runtextpos;

		int[] runtrack = this.runtrack;
		// cache the global back-tracking stack pointer 
		runtrack_position = runtrackpos;
		int[] runstack = this.runstack;
		runstack_position = runstackpos;

		// place our current string position on the track 
		CheckTimeout();
		runtrack[--runtrack_position] = search_position;
		runtrack[--runtrack_position] = 0;

		CheckTimeout();
		runstack[--runstack_position] = search_position;
		runtrack[--runtrack_position] = 1;

		CheckTimeout();

		// Matches one '\n' at search_position, e.g. text "a\nb" from 1 gives [1,2).
		if (search_position < runtextend && runtext[search_position++] == '\n')
		{
			CheckTimeout();
			matchstart = runstack[runstack_position++];
			Capture(0, matchstart, search_position);
			runtrack[--runtrack_position] = matchstart;
			runtrack[--runtrack_position] = 2;

			CheckTimeout();
			runtextpos = search_position;
			return;
		}

		while (true)
		{
			runtrackpos = runtrack_position;
			runstackpos = runstack_position;

			EnsureStorage();

			runtrack_position = runtrackpos;
			runstack_position = runstackpos;

			runtrack = this.runtrack;
			runstack = this.runstack;

			switch(runtrack[runtrack_position++])
			{
				case 1:
					CheckTimeout();
					runstack_position++;
					break;
				case 2:
					CheckTimeout();
					runstack[--runstack_position] = runtrack[runtrack_position++];
					Uncapture();
					break;
				default:
					CheckTimeout();
					search_position = runtrack[runtrack_position++];
					CheckTimeout();
					runtextpos = search_position;
					return;
			}
		}
	}
/// <summary>
/// Linear scan to the next '\n'; if none is found, runtextpos is set to the end and it returns
/// false.
/// </summary>
protected override bool FindFirstChar() {
		
		  int
		  	start_point;
		  int
		  	end_point;

		int runtextend = this.runtextend;

		string text = this.runtext;

		start_point = runtextpos + 0;

		end_point = runtextend;

		while (start_point < end_point)
		{
			if (text[start_point] == '\n')
			{
				runtextpos = start_point;
				return true;
			}

			start_point++;
		}

		runtextpos = runtextend;

		return false;
	}
protected override void InitTrackCount() {
runtrackcount = 3;
	}
}

internal class LFFactory4: RegexRunnerFactory {
protected override RegexRunner CreateInstance() {
return new LFRunner4();
	}
}

/// <summary>
/// "\n" compiled into LFRunner4.
/// </summary>
public class LF: Regex {
public LF() {
	pattern = "(?-mx:\\n)";
	roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
	internalMatchTimeout =  InfiniteMatchTimeout;
	factory = new LFFactory4();
	capsize = 1;
	InitializeReferences();
	}
public LF(TimeSpan matchTimeout) :
		this() {
		ValidateMatchTimeout(matchTimeout);
		internalMatchTimeout = matchTimeout;
		}
}

/// <summary>
/// Runner for "\r?\n": an optional carriage return followed by a required line feed, with one
/// backtrack point if the '\r' was taken.
/// </summary>
internal class CR_LFRunner5: RegexRunner {
protected override void Go() {

		  int
		  	runtrack_position, 
		  	runstack_position, 
		  	matchstart;

		string runtext = this.runtext;
		int runtextend = this.runtextend;

		int search_position = runtextpos;

		int[] runtrack = this.runtrack;
		// cache the global back-tracking stack pointer 
		runtrack_position = runtrackpos;
		int[] runstack = this.runstack;
		runstack_position = runstackpos;

		// place our current string position on the track 
		CheckTimeout();
		runtrack[--runtrack_position] = search_position;
		runtrack[--runtrack_position] = 0;

		CheckTimeout();
		runstack[--runstack_position] = search_position;
		runtrack[--runtrack_position] = 1;

		CheckTimeout();
		// count1a is capped at 1 because "?" allows at most one '\r', and it is 0 when no text
		// remains.
		int count1a = runtextend - search_position;
		if (count1a >= 1)
			count1a = 1;
		// count1c counts down from count1a+1. It ends at 0 when a '\r' was consumed and at count1a
		// when it was not, so count1b > count1c means one was taken.
		int count1b = count1a;
		int count1c = count1a + 1;
		// greedy optional carriage return 
		while (--count1c > 0)
		{
			if (runtext[search_position++] != '\r')
			{
				search_position--;
				break;
			}
		}
		// Saves how many more '\r' could be given back (always 0 here) and the position before the
		// consumed one, under code 2.
		if (count1b > count1c)
		{
			runtrack[--runtrack_position] = count1b-count1c-1;
			runtrack[--runtrack_position] = search_position-1;
			runtrack[--runtrack_position] = 2;
		}

		while (true)
		{
			CheckTimeout();

			// Required line feed. "\r\n" from 0 captures [0,2), "\n" gives [0,1), and a lone "\r"
			// reaches backtracking.
			if (search_position < runtextend && runtext[search_position++] == '\n')
			{
				CheckTimeout();
				matchstart = runstack[runstack_position++];
				Capture(0, matchstart, search_position);
				runtrack[--runtrack_position] = matchstart;
				runtrack[--runtrack_position] = 3;

				CheckTimeout();
				runtextpos = search_position;
				return;
			}

			// retry is set only by code 2, which jumps back to test the line feed at the shorter
			// position.
			bool retry = false;
			while (!retry)
			{
				runtrackpos = runtrack_position;
				runstackpos = runstack_position;

				EnsureStorage();

				runtrack_position = runtrackpos;
				runstack_position = runstackpos;

				runtrack = this.runtrack;
				runstack = this.runstack;

				switch(runtrack[runtrack_position++])
				{
					case 1:
						CheckTimeout();
						runstack_position++;
						break;
					// Code 2 undoes the optional '\r': search_position returns to the '\r' itself,
					// and the line-feed test runs again there. A frame is pushed again only while
					// the saved count is above zero.
					case 2:
						// give back one carriage return and try the line feed again 
						CheckTimeout();
						search_position = runtrack[runtrack_position++];
						count1b = runtrack[runtrack_position++];
						if (count1b>0)
						{
							runtrack[--runtrack_position] = count1b-1;
							runtrack[--runtrack_position] = search_position-1;
							runtrack[--runtrack_position] = 2;
						}
						retry = true;
						break;
					// Code 3 undoes the group-0 capture and puts its start back on runstack.
					case 3:
						CheckTimeout();
						runstack[--runstack_position] = runtrack[runtrack_position++];
						Uncapture();
						break;
					default:
						CheckTimeout();
						search_position = runtrack[runtrack_position++];
						CheckTimeout();
						runtextpos = search_position;
						return;
				}
			}
		}
	}
/// <summary>
/// Looks for the first character at or after runtextpos in the class string passed to CharInClass,
/// and leaves runtextpos on it.
/// </summary>
protected override bool FindFirstChar() {
		int runtextend = this.runtextend;

		string text = this.runtext;
        int loop_pos = runtextpos;

        // get our remaining search length 
        int loop_length = runtextend - loop_pos;

		// test for empty remaining length 
        if (loop_length > 0)
        {
			while (true)
			{
				// loop_length counts the characters still unchecked and drives the exit when it
				// reaches zero.
				--loop_length;

				if (RegexRunner.CharInClass(text[loop_pos++], "\0\u0004\0\n\u000b\r\u000e"))
				{
					// loop_pos was advanced past the hit, so it is stepped back to point at the
					// found character.
					loop_pos--;
					runtextpos = loop_pos;
					return true;
				}

				// exit loop if the remaining search length is zero 
				if (loop_length <= 0)
				{
					// Nothing in the remaining text qualified, so runtextpos moves to the end and
					// the search stops.
					runtextpos = loop_pos;
					return false;
				}
			}
		}

		// Reached when nothing remains after runtextpos; runtextpos is left unchanged.
		return false;
	}
/// <summary>
/// Four, because this pattern has one more backtrack kind (code 2) than the single-step runners.
/// </summary>
protected override void InitTrackCount() {
runtrackcount = 4;
	}
}

internal class CR_LFFactory5: RegexRunnerFactory {
protected override RegexRunner CreateInstance() {
return new CR_LFRunner5();
	}
}

/// <summary>
/// "\r?\n" compiled into CR_LFRunner5.
/// </summary>
public class CR_LF: Regex {
public CR_LF() {
	pattern = "(?-mx:\\r?\\n)";
	roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
	internalMatchTimeout =  InfiniteMatchTimeout;
	factory = new CR_LFFactory5();
	capsize = 1;
	InitializeReferences();
	}
public CR_LF(TimeSpan matchTimeout) :
		this() {
		ValidateMatchTimeout(matchTimeout);
		internalMatchTimeout = matchTimeout;
		}
}

/// <summary>
/// Runner for ".*": takes every character up to the next '\n' or the end, and always succeeds,
/// possibly with an empty match.
/// </summary>
internal class MATCH_ALLRunner6: RegexRunner {
protected override void Go() {

		  int
		  	runtrack_position, 
		  	runstack_position, 
		  	matchstart;

		string runtext = this.runtext;
		int runtextend = this.runtextend;

		int search_position = runtextpos;

		int[] runtrack = this.runtrack;
		// cache the global back-tracking stack pointer 
		runtrack_position = runtrackpos;
		int[] runstack = this.runstack;
		runstack_position = runstackpos;

		// place our current string position on the track 
		CheckTimeout();
		runtrack[--runtrack_position] = search_position;
		runtrack[--runtrack_position] = 0;

		CheckTimeout();
		runstack[--runstack_position] = search_position;
		runtrack[--runtrack_position] = 1;

		CheckTimeout();
		// count2 is the number of characters left, which bounds the greedy run.
		int count2 = runtextend - search_position;
		int
			count2a = count2 + 1;
		// consume everything up to the next line feed 
		while (--count2a > 0)
		{
			// A line feed stops the run and is not consumed. Example: "ab\ncd" from 0 stops at 2,
			// and count2a ends at 3.
			if (runtext[search_position++] == '\n')
			{
				search_position--;
				break;
			}
		}
		// In that example count2 5 minus count2a 3 minus 1 gives 1 saved give-back and saved
		// position 1, under code 2.
		if (count2 > count2a)
		{
			runtrack[--runtrack_position] = count2-count2a-1;
			runtrack[--runtrack_position] = search_position-1;
			runtrack[--runtrack_position] = 2;
		}

		CheckTimeout();
		// Go never backtracks, because an empty ".*" is always a valid match, so capture and
		// return follow straight on.
		matchstart = runstack[runstack_position++];
		Capture(0, matchstart, search_position);
		runtrack[--runtrack_position] = matchstart;
		runtrack[--runtrack_position] = 3;

		CheckTimeout();
		runtextpos = search_position;
	}
/// <summary>
/// Any position can start a match, so there is nothing to skip.
/// </summary>
protected override bool FindFirstChar() {
		
		return true;
	}
protected override void InitTrackCount() {
runtrackcount = 4;
	}
}

internal class MATCH_ALLFactory6: RegexRunnerFactory {
protected override RegexRunner CreateInstance() {
return new MATCH_ALLRunner6();
	}
}

/// <summary>
/// ".*" compiled into MATCH_ALLRunner6.
/// </summary>
public class MATCH_ALL: Regex {
public MATCH_ALL() {
	pattern = ".*";
	roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
	internalMatchTimeout =  InfiniteMatchTimeout;
	factory = new MATCH_ALLFactory6();
	capsize = 1;
	InitializeReferences();
	}
public MATCH_ALL(TimeSpan matchTimeout) :
		this() {
		ValidateMatchTimeout(matchTimeout);
		internalMatchTimeout = matchTimeout;
		}
}

/// <summary>
/// Runner for "\A(?!x)x". The lookahead rejects an 'x' and the next step requires one at the same
/// place, so every path ends at the code-0 frame.
/// </summary>
internal class MATCH_NONERunner7: RegexRunner {
protected override void Go() {

		  int
		  	runtrack_position, 
		  	runstack_position, 
		  	matchstart;

		string runtext = this.runtext;
		int runtextbeg = this.runtextbeg;
		int runtextend = this.runtextend;

		int search_position = runtextpos;

		int[] runtrack = this.runtrack;
		// cache the global back-tracking stack pointer 
		runtrack_position = runtrackpos;
		int[] runstack = this.runstack;
		runstack_position = runstackpos;

		// place our current string position on the track 
		CheckTimeout();
		runtrack[--runtrack_position] = search_position;
		runtrack[--runtrack_position] = 0;

		CheckTimeout();
		runstack[--runstack_position] = search_position;
		runtrack[--runtrack_position] = 1;

		CheckTimeout();

		// \A: only a start at runtextbeg enters the lookahead; any other start drops straight into
		// backtracking and fails.
		if (search_position <= runtextbeg)
		{
			CheckTimeout();
			// Saves the track depth (as a distance from the array end) and the current capture
			// count, so the lookahead's own frames and captures can be discarded as a unit.
			runstack[--runstack_position] = runtrack.Length - runtrack_position;
			runstack[--runstack_position] = Crawlpos();
			runtrack[--runtrack_position] = 2;

			CheckTimeout();
			// Code 3 marks where the lookahead body can fail, which for a negative lookahead means
			// the assertion holds.
			runtrack[--runtrack_position] = search_position;
			runtrack[--runtrack_position] = 3;

			CheckTimeout();

			// Lookahead body: a single 'x'. When it is found, the assertion fails.
			if (search_position < runtextend && runtext[search_position++] == 'x')
			{
				// the negative lookahead found its text, so this path fails 
				CheckTimeout();
				// Restores the saved track depth and capture count. This drops the code-2 and
				// code-3 frames, so backtracking goes on to the code-1 and code-0 frames and
				// fails.
				int cap = runstack[runstack_position++];
				runtrack_position = runtrack.Length - runstack[runstack_position++];
				while (cap != Crawlpos())
					Uncapture();
			}
		}

		while (true)
		{
			runtrackpos = runtrack_position;
			runstackpos = runstack_position;

			EnsureStorage();

			runtrack_position = runtrackpos;
			runstack_position = runstackpos;

			runtrack = this.runtrack;
			runstack = this.runstack;

			switch(runtrack[runtrack_position++])
			{
				case 1:
					CheckTimeout();
					runstack_position++;
					break;
				// Code 2 drops the two saved lookahead values from runstack.
				case 2:
					CheckTimeout();
					runstack_position+=2;
					break;
				case 3:
				{
					// the negative lookahead did not find its text: go on after it 
					CheckTimeout();
					// The lookahead body failed here, so the assertion holds. Matching resumes
					// from the position saved before the body.
					search_position = runtrack[runtrack_position++];

					CheckTimeout();
					// Truncates the track to its depth before the lookahead and records the
					// capture count under code 4, so a later backtrack can roll captures back.
					int crawl = runstack[runstack_position++];
					runtrack_position = runtrack.Length - runstack[runstack_position++];
					runtrack[--runtrack_position] = crawl;
					runtrack[--runtrack_position] = 4;

					CheckTimeout();

					// This is the same position the lookahead found without an 'x', so the test
					// does not pass. The break goes on to pop code 4 and then the start frames.
					if (search_position < runtextend && runtext[search_position++] == 'x')
					{
						CheckTimeout();
						matchstart = runstack[runstack_position++];
						Capture(0, matchstart, search_position);
						runtrack[--runtrack_position] = matchstart;
						runtrack[--runtrack_position] = 5;

						CheckTimeout();
						runtextpos = search_position;
						return;
					}
					break;
				}
				// Code 4 removes captures until the count saved when the lookahead finished is
				// reached again.
				case 4:
				{
					CheckTimeout();
					int crawl = runtrack[runtrack_position++];
					while (crawl != Crawlpos())
						Uncapture();
					break;
				}
				// Code 5 undoes the group-0 capture.
				case 5:
					CheckTimeout();
					runstack[--runstack_position] = runtrack[runtrack_position++];
					Uncapture();
					break;
				default:
					CheckTimeout();
					search_position = runtrack[runtrack_position++];
					CheckTimeout();
					runtextpos = search_position;
					return;
			}
		}
	}
/// <summary>
/// Same start-of-input gate as START_ANYRunner1.
/// </summary>
protected override bool FindFirstChar() {
		int runtextbeg = this.runtextbeg;
		int runtextend = this.runtextend;

		if (runtextpos > runtextbeg)
		{
			runtextpos = runtextend;
			return false;
		}
		return true;
	}
/// <summary>
/// Seven track entries per step cover the lookahead bookkeeping frames.
/// </summary>
protected override void InitTrackCount() {
runtrackcount = 7;
	}
}

internal class MATCH_NONEFactory7: RegexRunnerFactory {
protected override RegexRunner CreateInstance() {
return new MATCH_NONERunner7();
	}
}

/// <summary>
/// "\A(?!x)x" compiled into MATCH_NONERunner7, with group 0 only.
/// </summary>
public class MATCH_NONE: Regex {
public MATCH_NONE() {
	pattern = "\\A(?!x)x";
	roptions = RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace;
	internalMatchTimeout =  InfiniteMatchTimeout;
	factory = new MATCH_NONEFactory7();
	capsize = 1;
	InitializeReferences();
	}
public MATCH_NONE(TimeSpan matchTimeout) :
		this() {
		ValidateMatchTimeout(matchTimeout);
		internalMatchTimeout = matchTimeout;
		}
}

/// <summary>
/// Runner for "{h", a non-empty named group "link" of class characters taken greedily, then a lazy
/// run of non-'\n' characters up to the first '}' that allows a match.
/// </summary>
internal class LINK_NO_SPACESRunner8: RegexRunner {
protected override void Go() {

		  int
		  	runtrack_position, 
		  	runstack_position, 
		  	matchstart;

		string runtext = this.runtext;
		int runtextend = this.runtextend;

		int search_position = runtextpos;

		int[] runtrack = this.runtrack;
		// cache the global back-tracking stack pointer 
		runtrack_position = runtrackpos;
		int[] runstack = this.runstack;
		runstack_position = runstackpos;

		// place our current string position on the track 
		CheckTimeout();
		runtrack[--runtrack_position] = search_position;
		runtrack[--runtrack_position] = 0;

		CheckTimeout();
		runstack[--runstack_position] = search_position;
		runtrack[--runtrack_position] = 1;

		CheckTimeout();

		bool matched = false;
		bool from_lazy = false;

		// Tests the two literal characters together; if either is missing, matched stays false and
		// the loop below fails at once.
		if (2 <= runtextend - search_position &&
			runtext[search_position ]=='{' &&
			runtext[search_position +1]=='h')
		{
			search_position += 2;

			// start of the link group 
			CheckTimeout();
			// Start of group 1 ("link"), popped later by Capture(1, ...).
			runstack[--runstack_position] = search_position;
			runtrack[--runtrack_position] = 1;

			CheckTimeout();

			if (1 <= runtextend - search_position)
			{
				search_position += 1;
				// The first link character is required, which makes the group non-empty. The
				// position was already advanced, and backtracking resets it on failure.
				if (RegexRunner.CharInClass(runtext[search_position -1], "\u0001\0\u0001d"))
				{
					// greedy run of further non-space characters 
					CheckTimeout();
					// Greedy run over the rest of the text. Any character in the class, '}'
					// included, is taken.
					int count3 = runtextend - search_position;
					int count3a = count3 + 1;
					while (--count3a > 0)
					{
						if (!RegexRunner.CharInClass(runtext[search_position++], "\u0001\0\u0001d"))
						{
							search_position--;
							break;
						}
					}
					// Saves how many extra link characters can be given back, along with the
					// position before the last one, under code 2.
					if (count3 > count3a)
					{
						runtrack[--runtrack_position] = count3-count3a-1;
						runtrack[--runtrack_position] = search_position-1;
						runtrack[--runtrack_position] = 2;
					}
					matched = true;
				}
			}
		}

		while (true)
		{
			if (matched)
			{
				// from_lazy is true only after a code-4 step. The link capture and lazy frame are
				// then already in place, so only the '}' test repeats.
				if (!from_lazy)
				{
					CheckTimeout();
					matchstart = runstack[runstack_position++];
					// Records the link as [group start, search_position) and pushes code 3 so
					// backtracking can remove it.
					Capture(1, matchstart, search_position);
					runtrack[--runtrack_position] = matchstart;
					runtrack[--runtrack_position] = 3;

					// lazy run of any characters 
					CheckTimeout();
					// The lazy run starts empty; a code-4 frame is saved only when text remains
					// for it to grow into.
					int lazy_count = runtextend - search_position;
					if (lazy_count > 0)
					{
						runtrack[--runtrack_position] = lazy_count - 1;
						runtrack[--runtrack_position] = search_position;
						runtrack[--runtrack_position] = 4;
					}
				}

				CheckTimeout();

				// The closing '}' ends the match. Capture(0, ...) then pops the overall start
				// pushed before "{h".
				if (search_position < runtextend && runtext[search_position++] == '}')
				{
					CheckTimeout();
					matchstart = runstack[runstack_position++];
					Capture(0, matchstart, search_position);
					runtrack[--runtrack_position] = matchstart;
					runtrack[--runtrack_position] = 3;

					CheckTimeout();
					runtextpos = search_position;
					return;
				}
			}

			// Backtracking runs until a code-2 or code-4 step allows another try, or code 0 ends
			// the attempt.
			matched = false;
			while (!matched)
			{
				runtrackpos = runtrack_position;
				runstackpos = runstack_position;

				EnsureStorage();

				runtrack_position = runtrackpos;
				runstack_position = runstackpos;

				runtrack = this.runtrack;
				runstack = this.runstack;

				switch(runtrack[runtrack_position++])
				{
					case 1:
						CheckTimeout();
						runstack_position++;
						break;
					case 2:
					{
						// give back one character of the link 
						CheckTimeout();
						// Shortens the link by one character. Example: "{hab}" first takes "ab}"
						// as the link with no '}' left, then gives back the '}' so the link is
						// "ab" and the match is [0,5).
						search_position = runtrack[runtrack_position++];
						int count3 = runtrack[runtrack_position++];
						if (count3 > 0)
						{
							runtrack[--runtrack_position] = count3-1;
							runtrack[--runtrack_position] = search_position-1;
							runtrack[--runtrack_position] = 2;
						}
						// from_lazy is false so the shorter link is captured again and its lazy
						// run restarts.
						matched = true;
						from_lazy = false;
						break;
					}
					// Code 3 removes a capture and restores its start on runstack; it is used for
					// both the link and group 0.
					case 3:
						CheckTimeout();
						runstack[--runstack_position] = runtrack[runtrack_position++];
						Uncapture();
						break;
					case 4:
					{
						// take one more character into the lazy run 
						CheckTimeout();
						search_position = runtrack[runtrack_position++];
						int lazy_count = runtrack[runtrack_position++];
						// The lazy run may not cross a line feed. On '\n', this step adds nothing
						// and backtracking goes on into the link frames.
						if (runtext[search_position++] != '\n')
						{
							// Another frame is pushed only while characters remain, which keeps
							// the lazy run within runtextend.
							if (lazy_count > 0)
							{
								runtrack[--runtrack_position] = lazy_count - 1;
								runtrack[--runtrack_position] = search_position;
								runtrack[--runtrack_position] = 4;
							}
							matched = true;
							from_lazy = true;
						}
						break;
					}
					default:
						CheckTimeout();
						search_position = runtrack[runtrack_position++];
						CheckTimeout();
						runtextpos = search_position;
						return;
				}
			}
		}
	}
/// <summary>
/// Fast skip to the next "{h" pair.
/// </summary>
protected override bool FindFirstChar() {
		
		  int
		  	start_point;
		  int
		  	end_point;

		int runtextend = this.runtextend;

		string text = this.runtext;

		// Starts one ahead so each test looks at the 'h' position and checks the character before
		// it for '{'.
		start_point = runtextpos + 1;

		end_point = runtextend;

		// look for "{h", testing the second character first 
		while (start_point < end_point)
		{
			char loop_char = text[start_point];
			if (loop_char == 'h')
			{
				if (text[start_point - 1] == '{')
				{
					runtextpos = start_point - 1;
					return true;
				}
				// An 'h' not preceded by '{' moves one position.
				start_point += 1;
			}
			else if (loop_char == '{')
				start_point += 1;
			else
				start_point += 2;
		}

		// No "{h" is left, so the search ends at runtextend.
		runtextpos = runtextend;

		return false;
	}
/// <summary>
/// Seven covers the extra greedy, lazy and capture frames of this pattern.
/// </summary>
protected override void InitTrackCount() {
runtrackcount = 7;
	}
}

internal class LINK_NO_SPACESFactory8: RegexRunnerFactory {
protected override RegexRunner CreateInstance() {
return new LINK_NO_SPACESRunner8();
	}
}

/// <summary>
/// Link pattern compiled into LINK_NO_SPACESRunner8. Under IgnorePatternWhitespace the tab is
/// ignored and '#' starts a pattern comment, so only the part before it is matched.
/// </summary>
public class LINK_NO_SPACES: Regex {
public LINK_NO_SPACES() {
	pattern = "\\{h(?'link'\\S+).*?\\}\t#Link directly at {h-Command; with Alias";
	roptions =  RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace;
	internalMatchTimeout =  InfiniteMatchTimeout;
	factory = new LINK_NO_SPACESFactory8();
	// Maps the group name "link" to number 1 and "0" to 0 for lookups by name.
	capnames = new Hashtable();
	capnames.Add("link", 1);
	capnames.Add("0", 0);
	// capslist is indexed by group number and gives the name back, so index 1 is "link".
	capslist = new string[2];
	capslist[0]="0";
	capslist[1]="link";
	// capsize 2: group 0 and the link group.
	capsize = 2;
	InitializeReferences();
	}
public LINK_NO_SPACES(TimeSpan matchTimeout) :
		this() {
		ValidateMatchTimeout(matchTimeout);
		internalMatchTimeout = matchTimeout;
		}
}
}
