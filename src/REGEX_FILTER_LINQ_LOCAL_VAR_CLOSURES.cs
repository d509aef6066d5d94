/*
 * Matches the pattern `value\(.*?<>c__DisplayClass.?.?\)\.` using a hand-written RegexRunner state
 * machine. FindFirstChar jumps to the next 'v'. Go then tries a match there, pushing undo records
 * onto runtrack so a failed step can resume at the last choice point. The factory creates runners
 * for the Regex subclass, which sets the pattern and options.
 */
using System;
using System.CodeDom.Compiler;
using System.Text.RegularExpressions;

namespace org.structs.root.Logging
{
	internal class REGEX_FILTER_LINQ_LOCAL_VAR_CLOSURESRunner121 : RegexRunner
	{
		private const string Prefix = "value(";
		private const string DisplayClass = "<>c__DisplayClass";

		/// <summary>
		/// Step values drive Go's loop; StepBacktrack pops the newest runtrack code and resumes
		/// from it.
		/// </summary>
		private const int StepStart = 0;
		private const int StepDisplayClass = 1;
		private const int StepSecondAny = 2;
		private const int StepClose = 3;
		private const int StepBacktrack = 4;

		/// <summary>
		/// Ordinal, case-sensitive comparison; it returns false when fewer than literal.Length
		/// characters remain, so it never reads past textEnd.
		/// </summary>
		private static bool LiteralAt(string text, int pos, int textEnd, string literal)
		{
			if (literal.Length > textEnd - pos)
			{
				return false;
			}
			for (int i = 0; i < literal.Length; i++)
			{
				if (text[pos + i] != literal[i])
				{
					return false;
				}
			}
			return true;
		}

		protected override void Go()
		{
			string text = runtext;
			int textEnd = runtextend;
			int pos = runtextpos;
			int step = StepStart;
			while (true)
			{
				CheckTimeout();
				switch (step)
				{
					case StepStart:
						// Code 0 with the start position is the bottom record; reaching it means
						// no match from this start.
						runtrack[--runtrackpos] = pos;
						runtrack[--runtrackpos] = 0;
						runstack[--runstackpos] = pos;
						runtrack[--runtrackpos] = 1;
						if (!LiteralAt(text, pos, textEnd, Prefix))
						{
							step = StepBacktrack;
							break;
						}
						pos += Prefix.Length;
						// Code 2 implements the lazy `.*?`: zero characters are tried first, and
						// each backtrack extends the span by one.
						runtrack[--runtrackpos] = pos;
						runtrack[--runtrackpos] = 2;
						step = StepDisplayClass;
						break;

					case StepDisplayClass:
						if (!LiteralAt(text, pos, textEnd, DisplayClass))
						{
							step = StepBacktrack;
							break;
						}
						pos += DisplayClass.Length;
						// Greedy `.?` takes one non-newline character; code 3 lets a backtrack
						// retry without it.
						if (pos < textEnd && text[pos] != '\n')
						{
							pos++;
							runtrack[--runtrackpos] = pos - 1;
							runtrack[--runtrackpos] = 3;
						}
						step = StepSecondAny;
						break;

					case StepSecondAny:
						if (pos < textEnd && text[pos] != '\n')
						{
							pos++;
							runtrack[--runtrackpos] = pos - 1;
							runtrack[--runtrackpos] = 4;
						}
						step = StepClose;
						break;

					case StepClose:
					{
						// For "value(<>c__DisplayClass5).Name", both `.?` take "5)", '.' fails
						// against "N", code 4 gives back ')', and the match ends at 26.
						if (2 > textEnd - pos || text[pos] != ')' || text[pos + 1] != '.')
						{
							step = StepBacktrack;
							break;
						}
						pos += 2;
						// Pops the start saved in StepStart; code 5 restores it and undoes the
						// capture if this match is backtracked.
						int start = runstack[runstackpos++];
						Capture(0, start, pos);
						runtrack[--runtrackpos] = start;
						runtrack[--runtrackpos] = 5;
						runtextpos = pos;
						return;
					}

					default:
						EnsureStorage();
						switch (runtrack[runtrackpos++])
						{
							case 1:
								runstackpos++;
								break;
							case 2:
								pos = runtrack[runtrackpos++];
								// On newline or end the lazy span cannot grow, so the next older
								// record is popped.
								if (pos >= textEnd || text[pos] == '\n')
								{
									break;
								}
								pos++;
								runtrack[--runtrackpos] = pos;
								runtrack[--runtrackpos] = 2;
								step = StepDisplayClass;
								break;
							case 3:
								pos = runtrack[runtrackpos++];
								step = StepSecondAny;
								break;
							case 4:
								pos = runtrack[runtrackpos++];
								step = StepClose;
								break;
							case 5:
								runstack[--runstackpos] = runtrack[runtrackpos++];
								Uncapture();
								break;
							default:
								// Code 0: restores the start position and returns with no capture.
								pos = runtrack[runtrackpos++];
								runtextpos = pos;
								return;
						}
						break;
				}
			}
		}

		protected override bool FindFirstChar()
		{
			int pos = runtextpos;
			string text = runtext;
			int textEnd = runtextend;
			while (pos < textEnd)
			{
				// 'v' is the only possible first character of a match.
				if (text[pos] == 'v')
				{
					runtextpos = pos;
					return true;
				}
				pos++;
			}
			runtextpos = pos;
			return false;
		}

		protected override void InitTrackCount()
		{
			runtrackcount = 5;
		}
	}

	internal class REGEX_FILTER_LINQ_LOCAL_VAR_CLOSURESFactory121 : RegexRunnerFactory
	{
		protected override RegexRunner CreateInstance()
		{
			return new REGEX_FILTER_LINQ_LOCAL_VAR_CLOSURESRunner121();
		}
	}

	public class REGEX_FILTER_LINQ_LOCAL_VAR_CLOSURES : Regex
	{
		public REGEX_FILTER_LINQ_LOCAL_VAR_CLOSURES() 
		{
			pattern = "value\\(.*?<>c__DisplayClass.?.?\\)\\.";
			roptions = RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace;
			// No timeout unless the TimeSpan constructor replaces it after validating it.
			internalMatchTimeout = InfiniteMatchTimeout;
			factory = new REGEX_FILTER_LINQ_LOCAL_VAR_CLOSURESFactory121();
			capsize = 1;
			InitializeReferences();
		}
		
		public REGEX_FILTER_LINQ_LOCAL_VAR_CLOSURES(TimeSpan matchTimeout) : this() 
		{
			ValidateMatchTimeout(matchTimeout);
			this.internalMatchTimeout = matchTimeout;
		}
	}
}
