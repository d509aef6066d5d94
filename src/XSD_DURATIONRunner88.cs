/*
 * Implements a RegexRunner whose Go method matches, between word boundaries, an optional '-', a
 * 'P', then optional runs of DigitClass characters ending in 'Y', 'M' and 'D', and an optional 'T'
 * part holding optional 'H', 'M' and 'S' runs, where the seconds run may take a '.'-led fraction.
 * FindFirstChar first moves runtextpos to a candidate start character, and Go then runs a state
 * machine from there. Forward steps push undo codes onto runtrack and group bookkeeping onto
 * runstack. Every failure goes to Step.Backtrack, which pops a code and either resumes at an
 * earlier step or ends the attempt. Both 'P' and 'T' must be followed by something other than the
 * end of text or a final newline.
 */
namespace org.structs.root.Logging
{
	using System.Text.RegularExpressions;

	internal class XSD_DURATIONRunner88 : RegexRunner
	{
		/// <summary>
		/// Class string that IsDigit hands to RegexRunner.CharInClass; every numeric run in the
		/// pattern is tested against it.
		/// </summary>
		private const string DigitClass = "\0\0\u0001\t";

		/// <summary>
		/// Each member is one point in the pattern; Go dispatches on it, and Backtrack maps popped
		/// track codes back onto these members.
		/// </summary>
		private enum Step
		{
			Start,
			Period,
			AfterPeriodGuard,
			YearCheck,
			YearDigits,
			YearDesignator,
			AfterYear,
			MonthCheck,
			MonthDigits,
			MonthDesignator,
			AfterMonth,
			DayCheck,
			DayDigits,
			DayDesignator,
			AfterDay,
			TimeCheck,
			TimeDesignator,
			AfterTimeGuard,
			HourCheck,
			HourDigits,
			HourDesignator,
			AfterHour,
			MinuteCheck,
			MinuteDigits,
			MinuteDesignator,
			AfterMinute,
			SecondCheck,
			SecondDigits,
			FractionStart,
			FractionCheck,
			FractionDigits,
			SecondDesignator,
			End,
			Backtrack
		}

		protected override void InitTrackCount()
		{
			this.runtrackcount = 0x2b;
		}

		/// <summary>
		/// Keeps textpos local and writes it back to runtextpos only when it returns, either after
		/// a capture in End or from the default backtrack case.
		/// </summary>
		protected override void Go()
		{
			string text = this.runtext;
			int textbeg = this.runtextbeg;
			int textend = this.runtextend;
			int textpos = this.runtextpos;
			Step step = Step.Start;
			while (true)
			{
				switch (step)
				{
					case Step.Start:
						this.CheckTimeout();
						// Code 0 lies under all other entries, so once every choice is used up the
						// default case pops it with the start position and returns without a
						// match.
						this.PushTrack(textpos);
						this.PushTrack(0);
						// The match start waits on runstack for End; code 1 discards it again if
						// backtracking passes this point.
						this.PushStack(textpos);
						this.PushTrack(1);
						{
							// Optional greedy '-', capped at one character. Example: at "-P",
							// available is 1, the loop takes the '-', remaining ends at 0, and a
							// give-back entry (count 0, position 0, code 2) lets backtracking
							// retry 'P' without the '-'.
							int available = textend - textpos;
							if (available >= 1)
							{
								available = 1;
							}
							int remaining = available + 1;
							while (--remaining > 0)
							{
								if (text[textpos++] != '-')
								{
									textpos--;
									break;
								}
							}
							if (available > remaining)
							{
								this.PushLoopBacktrack(available - remaining - 1, textpos - 1, 2);
							}
						}
						step = Step.Period;
						break;

					case Step.Period:
						if (!this.IsBoundary(textpos, textbeg, textend) || !this.MatchChar(text, textend, ref textpos, 'P'))
						{
							step = Step.Backtrack;
							break;
						}
						// When the guard holds, resume code 4 is on top of the track, so the
						// following Backtrack pops it at once and continues at AfterPeriodGuard;
						// when it fails, those entries are already gone and Backtrack unwinds to
						// an earlier choice.
						this.GuardNotAtEnd(text, textpos, textend, 4);
						step = Step.Backtrack;
						break;

					case Step.AfterPeriodGuard:
						this.ResumeAfterGuard();
						step = Step.YearCheck;
						break;

					case Step.YearCheck:
						step = this.CheckOptionalGroup(textpos, 7, 8, Step.YearDigits, Step.AfterYear);
						break;

					case Step.YearDigits:
						step = this.MatchDigits(text, textend, ref textpos, 6) ? Step.YearDesignator : Step.Backtrack;
						break;

					case Step.YearDesignator:
						// Returning to YearCheck with the count now 1 closes the group, so each
						// optional group runs at most once.
						step = this.MatchChar(text, textend, ref textpos, 'Y') ? Step.YearCheck : Step.Backtrack;
						break;

					case Step.AfterYear:
						this.BeginOptionalGroup();
						step = Step.MonthCheck;
						break;

					case Step.MonthCheck:
						step = this.CheckOptionalGroup(textpos, 11, 12, Step.MonthDigits, Step.AfterMonth);
						break;

					case Step.MonthDigits:
						step = this.MatchDigits(text, textend, ref textpos, 10) ? Step.MonthDesignator : Step.Backtrack;
						break;

					case Step.MonthDesignator:
						step = this.MatchChar(text, textend, ref textpos, 'M') ? Step.MonthCheck : Step.Backtrack;
						break;

					case Step.AfterMonth:
						this.BeginOptionalGroup();
						step = Step.DayCheck;
						break;

					case Step.DayCheck:
						step = this.CheckOptionalGroup(textpos, 14, 15, Step.DayDigits, Step.AfterDay);
						break;

					case Step.DayDigits:
						step = this.MatchDigits(text, textend, ref textpos, 13) ? Step.DayDesignator : Step.Backtrack;
						break;

					case Step.DayDesignator:
						step = this.MatchChar(text, textend, ref textpos, 'D') ? Step.DayCheck : Step.Backtrack;
						break;

					case Step.AfterDay:
						this.BeginOptionalGroup();
						step = Step.TimeCheck;
						break;

					case Step.TimeCheck:
						// Reached twice: first to open the 'T' part, then from SecondCheck, where
						// a count of 1 sends control to End.
						step = this.CheckOptionalGroup(textpos, 29, 30, Step.TimeDesignator, Step.End);
						break;

					case Step.TimeDesignator:
						if (!this.MatchChar(text, textend, ref textpos, 'T'))
						{
							step = Step.Backtrack;
							break;
						}
						this.GuardNotAtEnd(text, textpos, textend, 16);
						step = Step.Backtrack;
						break;

					case Step.AfterTimeGuard:
						this.ResumeAfterGuard();
						step = Step.HourCheck;
						break;

					case Step.HourCheck:
						step = this.CheckOptionalGroup(textpos, 18, 19, Step.HourDigits, Step.AfterHour);
						break;

					case Step.HourDigits:
						step = this.MatchDigits(text, textend, ref textpos, 17) ? Step.HourDesignator : Step.Backtrack;
						break;

					case Step.HourDesignator:
						step = this.MatchChar(text, textend, ref textpos, 'H') ? Step.HourCheck : Step.Backtrack;
						break;

					case Step.AfterHour:
						this.BeginOptionalGroup();
						step = Step.MinuteCheck;
						break;

					case Step.MinuteCheck:
						step = this.CheckOptionalGroup(textpos, 21, 22, Step.MinuteDigits, Step.AfterMinute);
						break;

					case Step.MinuteDigits:
						step = this.MatchDigits(text, textend, ref textpos, 20) ? Step.MinuteDesignator : Step.Backtrack;
						break;

					case Step.MinuteDesignator:
						step = this.MatchChar(text, textend, ref textpos, 'M') ? Step.MinuteCheck : Step.Backtrack;
						break;

					case Step.AfterMinute:
						this.BeginOptionalGroup();
						step = Step.SecondCheck;
						break;

					case Step.SecondCheck:
						// Closing the seconds group goes back to TimeCheck, which closes the
						// enclosing 'T' group too.
						step = this.CheckOptionalGroup(textpos, 27, 28, Step.SecondDigits, Step.TimeCheck);
						break;

					case Step.SecondDigits:
						step = this.MatchDigits(text, textend, ref textpos, 23) ? Step.FractionStart : Step.Backtrack;
						break;

					case Step.FractionStart:
						this.BeginOptionalGroup();
						step = Step.FractionCheck;
						break;

					case Step.FractionCheck:
						step = this.CheckOptionalGroup(textpos, 25, 26, Step.FractionDigits, Step.SecondDesignator);
						break;

					// Fraction is a '.' followed by a DigitClass run; code 24 lets that run give
					// back characters one at a time.
					case Step.FractionDigits:
						if (!this.MatchChar(text, textend, ref textpos, '.'))
						{
							step = Step.Backtrack;
							break;
						}
						step = this.MatchDigits(text, textend, ref textpos, 24) ? Step.FractionCheck : Step.Backtrack;
						break;

					case Step.SecondDesignator:
						step = this.MatchChar(text, textend, ref textpos, 'S') ? Step.SecondCheck : Step.Backtrack;
						break;

					case Step.End:
						this.CheckTimeout();
						if (!this.IsBoundary(textpos, textbeg, textend))
						{
							step = Step.Backtrack;
							break;
						}
						this.CheckTimeout();
						// Records capture group 0 from the saved start to the current position;
						// code 31 lets a later backtrack undo this capture and put the start back
						// on runstack.
						int matchStart = this.PopStack();
						this.Capture(0, matchStart, textpos);
						this.PushTrack(matchStart);
						this.PushTrack(31);
						this.CheckTimeout();
						this.runtextpos = textpos;
						return;

					case Step.Backtrack:
						// Runs before any code is popped, so resume codes such as 8 or 12 re-enter
						// a group body only after the stacks have had a chance to grow.
						this.EnsureStorage();
						int code = this.PopTrack();
						this.CheckTimeout();
						switch (code)
						{
							case 1:
								this.runstackpos++;
								break;

							case 2:
								textpos = this.GiveBack(2);
								step = Step.Period;
								break;

							case 3:
								// Drops the two stack entries pushed by BeginOptionalGroup or
								// GuardNotAtEnd.
								this.runstackpos += 2;
								break;

							case 4:
								textpos = this.PopTrack();
								step = Step.AfterPeriodGuard;
								break;

							case 5:
								// Undoes captures made after the guard, down to the crawl position
								// ResumeAfterGuard saved.
								this.UncaptureTo(this.PopTrack());
								break;

							case 6:
								textpos = this.GiveBack(6);
								step = Step.YearDesignator;
								break;

							case 7:
								// The group body failed: skip the group and continue after it at
								// the position where the iteration began.
								if (this.UndoGroupIteration(ref textpos))
								{
									step = Step.AfterYear;
								}
								break;

							case 8:
								step = Step.YearDigits;
								break;

							case 9:
								// Code 9 undoes a group exit by putting its start and count back
								// on runstack.
								this.RestoreGroupState();
								break;

							case 10:
								textpos = this.GiveBack(10);
								step = Step.MonthDesignator;
								break;

							case 11:
								if (this.UndoGroupIteration(ref textpos))
								{
									step = Step.AfterMonth;
								}
								break;

							case 12:
								step = Step.MonthDigits;
								break;

							case 13:
								textpos = this.GiveBack(13);
								step = Step.DayDesignator;
								break;

							case 14:
								if (this.UndoGroupIteration(ref textpos))
								{
									step = Step.AfterDay;
								}
								break;

							case 15:
								step = Step.DayDigits;
								break;

							case 16:
								textpos = this.PopTrack();
								step = Step.AfterTimeGuard;
								break;

							case 17:
								textpos = this.GiveBack(17);
								step = Step.HourDesignator;
								break;

							case 18:
								if (this.UndoGroupIteration(ref textpos))
								{
									step = Step.AfterHour;
								}
								break;

							case 19:
								step = Step.HourDigits;
								break;

							case 20:
								textpos = this.GiveBack(20);
								step = Step.MinuteDesignator;
								break;

							case 21:
								if (this.UndoGroupIteration(ref textpos))
								{
									step = Step.AfterMinute;
								}
								break;

							case 22:
								step = Step.MinuteDigits;
								break;

							case 23:
								textpos = this.GiveBack(23);
								step = Step.FractionStart;
								break;

							case 24:
								textpos = this.GiveBack(24);
								step = Step.FractionCheck;
								break;

							case 25:
								if (this.UndoGroupIteration(ref textpos))
								{
									step = Step.SecondDesignator;
								}
								break;

							case 26:
								step = Step.FractionDigits;
								break;

							case 27:
								if (this.UndoGroupIteration(ref textpos))
								{
									step = Step.TimeCheck;
								}
								break;

							case 28:
								step = Step.SecondDigits;
								break;

							case 29:
								if (this.UndoGroupIteration(ref textpos))
								{
									step = Step.End;
								}
								break;

							case 30:
								step = Step.TimeDesignator;
								break;

							case 31:
								this.runstack[--this.runstackpos] = this.PopTrack();
								this.Uncapture();
								break;

							default:
								textpos = this.PopTrack();
								this.CheckTimeout();
								this.runtextpos = textpos;
								return;
						}
						break;
				}
			}
		}

		private static bool IsDigit(char ch)
		{
			return RegexRunner.CharInClass(ch, DigitClass);
		}

		/// <summary>
		/// Both stacks fill from their high end toward index 0: a push decrements the position
		/// first, and a pop reads and then increments.
		/// </summary>
		private void PushTrack(int value)
		{
			this.runtrack[--this.runtrackpos] = value;
		}

		private int PopTrack()
		{
			return this.runtrack[this.runtrackpos++];
		}

		private void PushStack(int value)
		{
			this.runstack[--this.runstackpos] = value;
		}

		private int PopStack()
		{
			return this.runstack[this.runstackpos++];
		}

		/// <summary>
		/// The code is pushed last so Backtrack pops it first; GiveBack then reads the position and
		/// count beneath it.
		/// </summary>
		private void PushLoopBacktrack(int count, int textpos, int backtrackCode)
		{
			this.PushTrack(count);
			this.PushTrack(textpos);
			this.PushTrack(backtrackCode);
		}

		/// <summary>
		/// Returns the position after giving back one more character and, while count is above 0,
		/// queues the next give-back. Example: after a run ending at 5 with count 1 and position 4,
		/// this returns 4 and pushes count 0 with position 3.
		/// </summary>
		private int GiveBack(int backtrackCode)
		{
			int textpos = this.PopTrack();
			int count = this.PopTrack();
			if (count > 0)
			{
				this.PushLoopBacktrack(count - 1, textpos - 1, backtrackCode);
			}
			return textpos;
		}

		/// <summary>
		/// Returns false without reading when no character remains.
		/// </summary>
		private bool MatchChar(string text, int textend, ref int textpos, char expected)
		{
			this.CheckTimeout();
			if (textpos >= textend)
			{
				return false;
			}
			return text[textpos++] == expected;
		}

		/// <summary>
		/// Needs at least one character from DigitClass, then takes as many more as it can.
		/// Example: "12Y" from 0 consumes "12" and pushes count 0 with position 1, so backtracking
		/// can retry the designator after only "1".
		/// </summary>
		private bool MatchDigits(string text, int textend, ref int textpos, int backtrackCode)
		{
			this.CheckTimeout();
			if (textend - textpos < 1 || !IsDigit(text[textpos]))
			{
				return false;
			}
			textpos++;
			this.CheckTimeout();
			int available = textend - textpos;
			int remaining = available + 1;
			while (--remaining > 0)
			{
				if (!IsDigit(text[textpos++]))
				{
					textpos--;
					break;
				}
			}
			if (available > remaining)
			{
				this.PushLoopBacktrack(available - remaining - 1, textpos - 1, backtrackCode);
			}
			return true;
		}

		/// <summary>
		/// Stores the track fill, counted from the array end, and the crawl position on runstack,
		/// then queues code 3 and the resume code with textpos.
		/// </summary>
		private void GuardNotAtEnd(string text, int textpos, int textend, int resumeCode)
		{
			this.CheckTimeout();
			this.PushStack(this.runtrack.Length - this.runtrackpos);
			this.PushStack(this.Crawlpos());
			this.PushTrack(3);
			this.PushTrack(textpos);
			this.PushTrack(resumeCode);
			this.CheckTimeout();
			// Holds when at least two characters remain, or exactly one that is not '\n'. Example:
			// in "P\n" at position 1 with textend 2, both tests fail.
			if (textpos < textend - 1 || (textpos < textend && text[textpos] != '\n'))
			{
				return;
			}
			this.CheckTimeout();
			// On failure, rewinds runtrackpos to before this call's pushes and undoes any captures
			// made since.
			int crawl = this.PopStack();
			this.runtrackpos = this.runtrack.Length - this.PopStack();
			this.UncaptureTo(crawl);
		}

		/// <summary>
		/// Discards track entries pushed since the guard, queues code 5 so a later backtrack
		/// uncaptures to the saved crawl, and opens the next group.
		/// </summary>
		private void ResumeAfterGuard()
		{
			this.CheckTimeout();
			int crawl = this.PopStack();
			this.runtrackpos = this.runtrack.Length - this.PopStack();
			this.PushTrack(crawl);
			this.PushTrack(5);
			this.BeginOptionalGroup();
		}

		private void BeginOptionalGroup()
		{
			this.CheckTimeout();
			// Start -1 never equals a text position, so the first CheckOptionalGroup always enters
			// the body.
			this.PushStack(-1);
			this.PushStack(0);
			this.PushTrack(3);
		}

		/// <summary>
		/// Pops count and start; it enters the body while the count is below 1, otherwise it exits
		/// to next with code 9 queued.
		/// </summary>
		private Step CheckOptionalGroup(int textpos, int repeatCode, int resumeCode, Step body, Step next)
		{
			this.CheckTimeout();
			int count = this.PopStack();
			int start = this.PopStack();
			this.PushTrack(start);
			if ((start != textpos || count < 0) && count < 1)
			{
				this.PushStack(textpos);
				this.PushStack(count + 1);
				this.PushTrack(repeatCode);
				// With the positions above these limits the body runs at once; otherwise control
				// goes through Backtrack, whose EnsureStorage runs before resumeCode re-enters the
				// body.
				if (this.runtrackpos > 172 && this.runstackpos > 129)
				{
					return body;
				}
				this.PushTrack(resumeCode);
				return Step.Backtrack;
			}
			this.PushTrack(count);
			this.PushTrack(9);
			return next;
		}

		/// <summary>
		/// On success, leaves both stacks in the same shape as CheckOptionalGroup's exit path, so
		/// code 9 undoes either one.
		/// </summary>
		private bool UndoGroupIteration(ref int textpos)
		{
			int count = this.PopStack() - 1;
			if (count >= 0)
			{
				textpos = this.PopStack();
				this.PushTrack(count);
				this.PushTrack(9);
				return true;
			}
			this.runstack[this.runstackpos] = this.PopTrack();
			this.PushStack(count);
			return false;
		}

		private void RestoreGroupState()
		{
			int count = this.PopTrack();
			this.PushStack(this.PopTrack());
			this.PushStack(count);
		}

		private void UncaptureTo(int crawl)
		{
			while (crawl != this.Crawlpos())
			{
				this.Uncapture();
			}
		}

		/// <summary>
		/// Moves runtextpos to the first character CharInClass accepts and returns true. Otherwise
		/// it leaves runtextpos at runtextend and returns false, and with no characters left it
		/// returns false without changing it.
		/// </summary>
		protected override bool FindFirstChar()
		{
			int textpos = this.runtextpos;
			string runtext = this.runtext;
			int remaining = this.runtextend - textpos;
			if (remaining > 0)
			{
				while (remaining > 0)
				{
					remaining--;
					if (RegexRunner.CharInClass(runtext[textpos++], "\0\u0004\0-.PQ"))
					{
						this.runtextpos = textpos - 1;
						return true;
					}
				}
				this.runtextpos = textpos;
			}
			return false;
		}

		public XSD_DURATIONRunner88()
		{
		}
	}
}
