/*
 * Defines three regular expressions for splitting delimited text. Each is a Regex subclass whose
 * constructor fills in the pattern, options, group tables and a runner factory, and each match
 * creates a runner whose Go method walks the text. Go is a state machine. Forward steps move
 * through numbered states, each choice point pushes an undo code onto the track array, and group
 * start positions wait on the stack array. A failure jumps to the Backtrack case, which pops a
 * code and resumes the matching choice. A match counts only if Go records group 0 before
 * returning; FindFirstChar picks start positions and InitTrackCount sizes the arrays.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace org.structs.root.Logging {

    /// <summary>
    /// Runner for the CSV pattern. It matches an optional ';' and then either a double-quoted
    /// field, whose inside may hold doubled quotes, or an unquoted run up to the next ';'. The
    /// field text goes into group 1 ('val').
    /// </summary>
    internal class CSVRunner81 : System.Text.RegularExpressions.RegexRunner {
        
        /// <summary>
        /// Works on local copies of the text bounds, position and both arrays, and writes them back
        /// before EnsureStorage and on return. Each track entry pushes its data first and its code
        /// last, so the Backtrack switch pops the code and then reads the data in reverse push
        /// order.
        /// </summary>
        protected override void Go() {
            // Setting state to this value sends control to the undo dispatch instead of a forward
            // step.
            const int Backtrack = -1;
            string text = runtext;
            int textEnd = runtextend;
            int pos = runtextpos;
            int[] track = runtrack;
            int trackPos = runtrackpos;
            int[] stack = runstack;
            int stackPos = runstackpos;
            // count and temp drive the greedy character loops. count is how many characters may be
            // tried and temp counts down, so count - temp after a loop is the number consumed:
            // with count 3, three matches leave temp 0 and a failure on the first character leaves
            // temp 3.
            int count = 0;
            int temp = 0;
            // state picks the next forward step; every step ends with continue so the loop
            // dispatches again.
            int state = 0;
            while (true) {
                switch (state) {
                    // Entry. The bottom track entry, code 0 with the start position, is what the
                    // default Backtrack case reaches once every choice is used up, and it ends Go
                    // without a group 0 capture.
                    case 0:
                        // CheckTimeout is called throughout every state so the match timeout can
                        // cut off a long backtracking search.
                        CheckTimeout();
                        track[--trackPos] = pos;
                        track[--trackPos] = 0;
                        CheckTimeout();
                        // Group 0 start, kept on the stack until state 9 pops it to record the
                        // whole match; track code 1 drops it again if this path is abandoned.
                        stack[--stackPos] = pos;
                        track[--trackPos] = 1;
                        CheckTimeout();
                        // Optional ';'. The run limit is one character, or zero when pos is
                        // already at textEnd, so text is never read past its end.
                        count = textEnd - pos;
                        if (textEnd - pos >= 1) {
                            count = 1;
                        }
                        temp = count + 1;
                        while (--temp > 0) {
                            if (text[pos++] != ';') {
                                pos--;
                                break;
                            }
                        }
                        // A give-back entry (code 2, remaining 0, the position of the ';') is
                        // pushed only when a ';' was consumed. Backtracking to it retries the
                        // field with the ';' left unmatched.
                        if (count > temp) {
                            track[--trackPos] = count - temp - 1;
                            track[--trackPos] = pos - 1;
                            track[--trackPos] = 2;
                        }
                        state = 1;
                        continue;
                    // First alternative, a quoted field. Code 3 saves where the field starts, so a
                    // failure anywhere inside rewinds there and tries the unquoted alternative at
                    // state 6.
                    case 1:
                        CheckTimeout();
                        track[--trackPos] = pos;
                        track[--trackPos] = 3;
                        CheckTimeout();
                        // Opening quote. At textEnd or on any other character this alternative
                        // fails at once.
                        if (pos >= textEnd || text[pos++] != '"') {
                            state = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        // Group 1 starts just after the opening quote; its position waits on the
                        // stack for state 5.
                        stack[--stackPos] = pos;
                        track[--trackPos] = 1;
                        CheckTimeout();
                        // -1 serves as the loop's previous iteration start. No real position
                        // equals it, so state 4 begins at least one try of the repeated body.
                        stack[--stackPos] = -1;
                        track[--trackPos] = 1;
                        CheckTimeout();
                        state = 4;
                        continue;
                    // One iteration of the repeated body, first choice: a single character that is
                    // not a quote. Code 4 saves the position so that on failure state 3 tries a
                    // doubled quote from the same spot.
                    case 2:
                        CheckTimeout();
                        track[--trackPos] = pos;
                        track[--trackPos] = 4;
                        CheckTimeout();
                        // A quote here fails this choice, and backtracking hands it to the
                        // doubled-quote choice.
                        if (pos >= textEnd || text[pos++] == '"') {
                            state = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        state = 4;
                        continue;
                    // Second choice of the body: two consecutive quotes, consumed together as one
                    // literal quote inside the field.
                    case 3:
                        CheckTimeout();
                        // The length check comes first so text[pos + 1] is read only when two
                        // characters remain.
                        if (2 > textEnd - pos || text[pos] != '"' || text[pos + 1] != '"') {
                            state = Backtrack;
                            continue;
                        }
                        pos += 2;
                        state = 4;
                        continue;
                    // Loop control for the repeated body. It pops the start of the last iteration.
                    // If pos moved since then, it saves that start for undoing (code 5) and tries
                    // another iteration. If the iteration consumed nothing, it stops, so the loop
                    // cannot spin on empty matches.
                    case 4:
                        CheckTimeout();
                        temp = stack[stackPos++];
                        track[--trackPos] = temp;
                        if (temp != pos) {
                            track[--trackPos] = pos;
                            stack[--stackPos] = pos;
                            track[--trackPos] = 5;
                            // With more than 60 track slots and more than 45 stack slots left, the
                            // next iteration runs directly. Otherwise code 6 is pushed and a
                            // detour through Backtrack lets EnsureStorage grow the arrays before
                            // state 2 resumes.
                            if (trackPos > 60 && stackPos > 45) {
                                state = 2;
                                continue;
                            }
                            track[--trackPos] = 6;
                            state = Backtrack;
                            continue;
                        }
                        // Zero-length iteration ends the loop. Code 7 puts the popped start back
                        // if this exit is undone.
                        track[--trackPos] = 7;
                        state = 5;
                        continue;
                    // After the loop, the group 1 start is popped and the span up to the closing
                    // quote recorded, so doubled quotes stay doubled in the value. In x;"a""b";c
                    // the match starting at index 1 gives group 1 = a""b, from index 3 to 7.
                    case 5:
                        CheckTimeout();
                        temp = stack[stackPos++];
                        // Code 8 undoes this capture and also pushes the start back, so an earlier
                        // choice can retry with it.
                        Capture(1, temp, pos);
                        track[--trackPos] = temp;
                        track[--trackPos] = 8;
                        CheckTimeout();
                        // Closing quote. If it is missing, backtracking unwinds loop iterations
                        // through their code 5 and code 4 entries, and finally code 3 rewinds to
                        // state 6, so an unbalanced quote leaves the field to the unquoted
                        // alternative.
                        if (pos >= textEnd || text[pos++] != '"') {
                            state = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        state = 9;
                        continue;
                    // Second alternative, an unquoted field. Group 1 starts here and takes every
                    // character up to the next ';' or textEnd, possibly none.
                    case 6:
                        CheckTimeout();
                        stack[--stackPos] = pos;
                        track[--trackPos] = 1;
                        CheckTimeout();
                        count = textEnd - pos;
                        temp = count + 1;
                        while (--temp > 0) {
                            if (text[pos++] == ';') {
                                pos--;
                                break;
                            }
                        }
                        // If any characters were taken, code 9 lets backtracking give them back
                        // one at a time. For a run of 3 from position 5 it pushes remaining 2 and
                        // position 7, and successive undos retry at 7, 6 and 5.
                        if (count > temp) {
                            track[--trackPos] = count - temp - 1;
                            track[--trackPos] = pos - 1;
                            track[--trackPos] = 9;
                        }
                        state = 8;
                        continue;
                    // Records group 1 for the unquoted field. The span can be empty, for example
                    // between two adjacent ';' characters.
                    case 8:
                        CheckTimeout();
                        temp = stack[stackPos++];
                        Capture(1, temp, pos);
                        track[--trackPos] = temp;
                        track[--trackPos] = 8;
                        state = 9;
                        continue;
                    // Pops the group 0 start pushed in state 0 and records the whole match,
                    // including any leading ';' and the quotes.
                    case 9:
                        CheckTimeout();
                        temp = stack[stackPos++];
                        Capture(0, temp, pos);
                        track[--trackPos] = temp;
                        track[--trackPos] = 8;
                        state = 10;
                        continue;
                    // Success exit: the end position is stored back into the runner.
                    case 10:
                        CheckTimeout();
                        runtextpos = pos;
                        return;
                    // Undo dispatch. The locals are written back before EnsureStorage and read
                    // again after it, because it may replace runtrack and runstack with larger
                    // arrays and shift the positions; using the old locals afterwards would index
                    // stale arrays.
                    case Backtrack:
                        runtrackpos = trackPos;
                        runstackpos = stackPos;
                        EnsureStorage();
                        trackPos = runtrackpos;
                        stackPos = runstackpos;
                        track = runtrack;
                        stack = runstack;
                        // The popped code names the choice point to resume.
                        switch (track[trackPos++]) {
                            // Drops a stack entry pushed by the step being undone.
                            case 1:
                                CheckTimeout();
                                stackPos++;
                                continue;
                            // Gives back the ';' consumed in state 0 and retries from state 1; the
                            // re-push keeps any further give-backs possible, as with code 9.
                            case 2:
                                CheckTimeout();
                                pos = track[trackPos++];
                                temp = track[trackPos++];
                                if (temp > 0) {
                                    track[--trackPos] = temp - 1;
                                    track[--trackPos] = pos - 1;
                                    track[--trackPos] = 2;
                                }
                                state = 1;
                                continue;
                            // The quoted alternative failed: rewind to the field start and try the
                            // unquoted one.
                            case 3:
                                CheckTimeout();
                                pos = track[trackPos++];
                                state = 6;
                                continue;
                            // The non-quote character failed: retry this body position as a
                            // doubled quote.
                            case 4:
                                CheckTimeout();
                                pos = track[trackPos++];
                                state = 3;
                                continue;
                            // Undoes a loop iteration. It restores that iteration's start,
                            // discards it from the stack and leaves the loop there, with code 7 so
                            // this exit can itself be undone.
                            case 5:
                                CheckTimeout();
                                pos = track[trackPos++];
                                stackPos++;
                                track[--trackPos] = 7;
                                state = 5;
                                continue;
                            // The storage detour is finished; resume the pending iteration.
                            case 6:
                                state = 2;
                                continue;
                            // Re-pushes the value state 4 popped, restoring the stack as it was.
                            case 7:
                                CheckTimeout();
                                stack[--stackPos] = track[trackPos++];
                                continue;
                            // Undoes a Capture and restores the popped group start.
                            case 8:
                                CheckTimeout();
                                stack[--stackPos] = track[trackPos++];
                                Uncapture();
                                continue;
                            case 9:
                                CheckTimeout();
                                pos = track[trackPos++];
                                temp = track[trackPos++];
                                if (temp > 0) {
                                    track[--trackPos] = temp - 1;
                                    track[--trackPos] = pos - 1;
                                    track[--trackPos] = 9;
                                }
                                state = 8;
                                continue;
                            // Code 0, the bottom entry. It restores the start position and returns
                            // without a group 0 capture, so there is no match from this start.
                            default:
                                CheckTimeout();
                                pos = track[trackPos++];
                                state = 10;
                                continue;
                        }
                }
            }
        }
        
        /// <summary>
        /// Every position is a candidate start, which suits a pattern that can match an empty
        /// string.
        /// </summary>
        protected override bool FindFirstChar() {
            return true;
        }
        
        /// <summary>
        /// Sizing hint the base class uses when it allocates runtrack and runstack for this
        /// pattern.
        /// </summary>
        protected override void InitTrackCount() {
            runtrackcount = 15;
        }
    }

    /// <summary>
    /// Supplies a new CSVRunner81 whenever the Regex base class needs a runner for a CSV match.
    /// </summary>
    internal class CSVFactory81 : System.Text.RegularExpressions.RegexRunnerFactory {
        
        protected override System.Text.RegularExpressions.RegexRunner CreateInstance() {
            return new CSVRunner81();
        }
    }

    /// <summary>
    /// Regex that matches one ';'-separated field per match, with the field's text in the 'val'
    /// group; a quoted value keeps its doubled quotes.
    /// </summary>
    public class CSV : System.Text.RegularExpressions.Regex {
        
        /// <summary>
        /// Sets the members the Regex base class reads at match time; InitializeReferences is
        /// called once all of them are set.
        /// </summary>
        public CSV() {
            // The pattern text is what ToString reports; matching itself runs through the
            // factory's runner.
            this.pattern = ";?(?:(\"(?\'val\'(?:[^\"]|\"\")*)\")|(?\'val\'[^;]*))";
            // ExplicitCapture keeps the unnamed parentheses around the quoted branch from forming
            // a group, which leaves only groups 0 and 'val'.
            this.roptions = System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace;
            // No time limit by default; the TimeSpan constructor replaces it.
            this.internalMatchTimeout = InfiniteMatchTimeout;
            this.factory = new CSVFactory81();
            // Maps group names to numbers. Both branches of the pattern write to number 1, so each
            // match records one 'val' capture.
            this.capnames = new Hashtable();
            this.capnames.Add("0", 0);
            this.capnames.Add("val", 1);
            // Group names by number, in the same order as the map above; capsize below equals its
            // length.
            this.capslist = new string[] {
                    "0",
                    "val"};
            this.capsize = 2;
            InitializeReferences();
        }
        
        /// <summary>
        /// Runs the default constructor first, then stores the timeout. ValidateMatchTimeout throws
        /// for an out-of-range value, so construction fails instead of storing it.
        /// </summary>
        public CSV(System.TimeSpan matchTimeout) : 
                this() {
            ValidateMatchTimeout(matchTimeout);
            this.internalMatchTimeout = matchTimeout;
        }
    }

    /// <summary>
    /// Runner for CSV2. It finds the inside of a double-quoted field: a run of non-quote characters
    /// or doubled quotes, but only where the character just before it is a quote that either starts
    /// the range or follows a ','. That lookbehind is checked by stepping left from the start and
    /// is not part of the match.
    /// </summary>
    internal class CSV2Runner82 : System.Text.RegularExpressions.RegexRunner {
        
        /// <summary>
        /// Same machinery as CSVRunner81's Go, plus textBeg, because the lookbehind reads leftward
        /// and must stop at the start of the searched range.
        /// </summary>
        protected override void Go() {
            const int Backtrack = -1;
            string text = runtext;
            int textBeg = runtextbeg;
            int textEnd = runtextend;
            int pos = runtextpos;
            int[] track = runtrack;
            int trackPos = runtrackpos;
            int[] stack = runstack;
            int stackPos = runstackpos;
            int temp = 0;
            int state = 0;
            while (true) {
                switch (state) {
                    case 0:
                        CheckTimeout();
                        track[--trackPos] = pos;
                        track[--trackPos] = 0;
                        CheckTimeout();
                        // Group 0 start, popped in state 6 when the match is recorded.
                        stack[--stackPos] = pos;
                        track[--trackPos] = 1;
                        CheckTimeout();
                        // Lookbehind setup. It saves how full the track array is, measured from
                        // its end since entries are pushed downward from there, and the capture
                        // count. State 2 uses both to discard everything the lookbehind pushed,
                        // and code 2 removes the pair if this is undone.
                        stack[--stackPos] = runtrack.Length - trackPos;
                        stack[--stackPos] = Crawlpos();
                        track[--trackPos] = 2;
                        CheckTimeout();
                        // The position before the lookbehind, kept so matching can resume there
                        // once it succeeds.
                        stack[--stackPos] = pos;
                        track[--trackPos] = 1;
                        CheckTimeout();
                        // Steps left over the quote. text[--pos] reads the character before pos,
                        // and pos <= textBeg stops the step at the start of the range.
                        if (pos <= textBeg || text[--pos] != '"') {
                            state = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        // (?:^|,) inside the lookbehind. Code 3 lets a failed start-of-range test
                        // try a ',' one more step to the left.
                        track[--trackPos] = pos;
                        track[--trackPos] = 3;
                        CheckTimeout();
                        // Start-of-range test: it passes only when the quote is the first
                        // character of the range.
                        if (pos > textBeg) {
                            state = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        state = 2;
                        continue;
                    // Comma choice: the character before the quote must be ','.
                    case 1:
                        CheckTimeout();
                        if (pos <= textBeg || text[--pos] != ',') {
                            state = Backtrack;
                            continue;
                        }
                        state = 2;
                        continue;
                    // The lookbehind succeeded. pos returns to the field start, and the track
                    // array is cut back to its saved fill, so no choice inside the lookbehind is
                    // ever re-entered. Code 5 keeps the capture count so undo can remove captures
                    // made after this point.
                    case 2:
                        CheckTimeout();
                        pos = stack[stackPos++];
                        track[--trackPos] = pos;
                        track[--trackPos] = 4;
                        CheckTimeout();
                        temp = stack[stackPos++];
                        trackPos = runtrack.Length - stack[stackPos++];
                        track[--trackPos] = temp;
                        track[--trackPos] = 5;
                        CheckTimeout();
                        // Start of the first iteration, popped by state 5. The first iteration
                        // runs with no loop check, so at least one unit must match.
                        stack[--stackPos] = pos;
                        track[--trackPos] = 1;
                        state = 3;
                        continue;
                    // Loop body, first choice: one non-quote character. Code 6 lets a quote here
                    // retry as a doubled quote in state 4.
                    case 3:
                        CheckTimeout();
                        track[--trackPos] = pos;
                        track[--trackPos] = 6;
                        CheckTimeout();
                        if (pos >= textEnd || text[pos++] == '"') {
                            state = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        state = 5;
                        continue;
                    // Second choice: two quotes in a row, standing for one literal quote.
                    case 4:
                        CheckTimeout();
                        if (2 > textEnd - pos || text[pos] != '"' || text[pos + 1] != '"') {
                            state = Backtrack;
                            continue;
                        }
                        pos += 2;
                        state = 5;
                        continue;
                    // Loop control as in CSVRunner81: another iteration while the last one moved
                    // pos. It takes the same storage detour (codes 7 and 8) once 52 or fewer track
                    // slots or 39 or fewer stack slots remain.
                    case 5:
                        CheckTimeout();
                        temp = stack[stackPos++];
                        track[--trackPos] = temp;
                        if (temp != pos) {
                            track[--trackPos] = pos;
                            stack[--stackPos] = pos;
                            track[--trackPos] = 7;
                            if (trackPos > 52 && stackPos > 39) {
                                state = 3;
                                continue;
                            }
                            track[--trackPos] = 8;
                            state = Backtrack;
                            continue;
                        }
                        track[--trackPos] = 9;
                        state = 6;
                        continue;
                    // Records group 0 from just after the opening quote to the end of the loop. In
                    // "a""b",x the match is a""b at index 1 to 5, because the quote at index 5 is
                    // followed by ',' and fits neither choice.
                    case 6:
                        CheckTimeout();
                        temp = stack[stackPos++];
                        Capture(0, temp, pos);
                        track[--trackPos] = temp;
                        track[--trackPos] = 10;
                        state = 7;
                        continue;
                    case 7:
                        CheckTimeout();
                        runtextpos = pos;
                        return;
                    // Undo dispatch, with the same write-back around EnsureStorage as in
                    // CSVRunner81.
                    case Backtrack:
                        runtrackpos = trackPos;
                        runstackpos = stackPos;
                        EnsureStorage();
                        trackPos = runtrackpos;
                        stackPos = runstackpos;
                        track = runtrack;
                        stack = runstack;
                        switch (track[trackPos++]) {
                            case 1:
                                CheckTimeout();
                                stackPos++;
                                continue;
                            // Drops the saved track fill and capture count of an abandoned
                            // lookbehind.
                            case 2:
                                CheckTimeout();
                                stackPos += 2;
                                continue;
                            case 3:
                                CheckTimeout();
                                pos = track[trackPos++];
                                state = 1;
                                continue;
                            // Restores the position popped in state 2, so an earlier choice sees
                            // the stack as before.
                            case 4:
                                CheckTimeout();
                                stack[--stackPos] = track[trackPos++];
                                continue;
                            // Removes captures made after the lookbehind finished, down to the
                            // saved count.
                            case 5:
                                CheckTimeout();
                                temp = track[trackPos++];
                                while (temp != Crawlpos()) {
                                    Uncapture();
                                }
                                continue;
                            case 6:
                                CheckTimeout();
                                pos = track[trackPos++];
                                state = 4;
                                continue;
                            // Undoes a loop iteration: back to its start, and leave the loop
                            // there.
                            case 7:
                                CheckTimeout();
                                pos = track[trackPos++];
                                stackPos++;
                                track[--trackPos] = 9;
                                state = 6;
                                continue;
                            // The storage detour is finished; run the pending iteration.
                            case 8:
                                state = 3;
                                continue;
                            case 9:
                                CheckTimeout();
                                stack[--stackPos] = track[trackPos++];
                                continue;
                            // Undoes the group 0 capture and restores its start.
                            case 10:
                                CheckTimeout();
                                stack[--stackPos] = track[trackPos++];
                                Uncapture();
                                continue;
                            // Bottom entry: return with no group 0 capture, so there is no match
                            // from this start.
                            default:
                                CheckTimeout();
                                pos = track[trackPos++];
                                state = 7;
                                continue;
                        }
                }
            }
        }

        /// <summary>
        /// Skips ahead from runtextpos to the first character that passes the class test, leaves
        /// runtextpos on it and returns true. If none passes, runtextpos ends at runtextend and
        /// false reports that no start remains.
        /// </summary>
        protected override bool FindFirstChar() {
            int pos = runtextpos;
            string text = runtext;
            int remaining = (runtextend - pos);
            if ((remaining > 0)) {
                bool found = false;
                do {
                    remaining--;
                    // The read advanced pos, so it is moved back one to point at the character
                    // that passed.
                    if (CharInClass(text[pos++], "\0\u0001\0\0")) {
                        pos--;
                        found = true;
                        break;
                    }
                } while (remaining > 0);
                runtextpos = pos;
                return found;
            }
            return false;
        }

        /// <summary>
        /// Sizing hint for the track and stack arrays of this runner.
        /// </summary>
        protected override void InitTrackCount() {
            runtrackcount = 13;
        }
    }

    /// <summary>
    /// Supplies a new CSV2Runner82 whenever the Regex base class needs a runner for a CSV2 match.
    /// </summary>
    internal class CSV2Factory82 : System.Text.RegularExpressions.RegexRunnerFactory {
        
        protected override System.Text.RegularExpressions.RegexRunner CreateInstance() {
            return new CSV2Runner82();
        }
    }

    /// <summary>
    /// Regex that returns the text between a field's opening quote and the end of its quoted
    /// content, doubled quotes left as they are. Only group 0 exists, so capsize is 1 and no name
    /// tables are set.
    /// </summary>
    public class CSV2 : System.Text.RegularExpressions.Regex {
        
        /// <summary>
        /// Fills the base class members as for CSV, with no group tables beyond the size.
        /// </summary>
        public CSV2() {
            this.pattern = "(?<=(?:^|,)\")(?:[^\"]|\"\")+";
            this.roptions = System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace;
            this.internalMatchTimeout = InfiniteMatchTimeout;
            this.factory = new CSV2Factory82();
            this.capsize = 1;
            InitializeReferences();
        }
        
        /// <summary>
        /// Default constructor first, then the validated timeout replaces the unlimited one.
        /// </summary>
        public CSV2(System.TimeSpan matchTimeout) : 
                this() {
            ValidateMatchTimeout(matchTimeout);
            this.internalMatchTimeout = matchTimeout;
        }
    }

    /// <summary>
    /// Runner for CSV3, a comma-field pattern with six alternatives tried in order: a first field
    /// with no quote that is followed by ','; one or more units each holding a quoted section; a
    /// field whose opening quote is not closed before the end; a middle field between commas; a
    /// last field after a comma; and a whole text with no comma. Every alternative ends at state
    /// 25, which records group 0.
    /// </summary>
    internal class CSV3Runner83 : System.Text.RegularExpressions.RegexRunner {
        
        /// <summary>
        /// Same track and stack scheme as the other runners. Codes 2, 7, 14, 17 and 21 mark the
        /// alternation's fall-through points, each saving the start position so the next
        /// alternative begins at the same place.
        /// </summary>
        protected override void Go() {
            const int Backtrack = -1;
            string text = runtext;
            int textBeg = runtextbeg;
            int textEnd = runtextend;
            int pos = runtextpos;
            int[] track = runtrack;
            int trackPos = runtrackpos;
            int[] stack = runstack;
            int stackPos = runstackpos;
            int count = 0;
            int temp = 0;
            int state = 0;
            while (true) {
                switch (state) {
                    // Alternative 1. Code 2 is pushed first, so any failure in it resumes at state
                    // 2 from the same start.
                    case 0:
                        CheckTimeout();
                        track[--trackPos] = pos;
                        track[--trackPos] = 0;
                        CheckTimeout();
                        stack[--stackPos] = pos;
                        track[--trackPos] = 1;
                        CheckTimeout();
                        track[--trackPos] = pos;
                        track[--trackPos] = 2;
                        CheckTimeout();
                        // \A test: this alternative applies only at the very start of the range.
                        if (pos > textBeg) {
                            state = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        // Greedy run of characters that pass the class test; code 3 lets it shrink
                        // one character at a time.
                        count = textEnd - pos;
                        temp = count + 1;
                        while (--temp > 0) {
                            if (!CharInClass(text[pos++], "\u0001\u0004\0\"#,-")) {
                                pos--;
                                break;
                            }
                        }
                        if (count > temp) {
                            track[--trackPos] = count - temp - 1;
                            track[--trackPos] = pos - 1;
                            track[--trackPos] = 3;
                        }
                        state = 1;
                        continue;
                    // Lookahead for ','. The comma is checked but pos is then restored from the
                    // stack, leaving the comma for the next match. The track is cut back to its
                    // saved fill, and code 6 keeps the capture count for undo.
                    case 1:
                        CheckTimeout();
                        stack[--stackPos] = runtrack.Length - trackPos;
                        stack[--stackPos] = Crawlpos();
                        track[--trackPos] = 4;
                        CheckTimeout();
                        stack[--stackPos] = pos;
                        track[--trackPos] = 1;
                        CheckTimeout();
                        if (pos >= textEnd || text[pos++] != ',') {
                            state = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        // Back to the position before the comma; for a,b the match is a, from
                        // index 0 to 1.
                        pos = stack[stackPos++];
                        track[--trackPos] = pos;
                        track[--trackPos] = 5;
                        CheckTimeout();
                        temp = stack[stackPos++];
                        trackPos = runtrack.Length - stack[stackPos++];
                        track[--trackPos] = temp;
                        track[--trackPos] = 6;
                        CheckTimeout();
                        state = 25;
                        continue;
                    // Alternative 2. Code 7 falls through to alternative 3 at state 11, and the
                    // pushed pos is the start of the first unit.
                    case 2:
                        CheckTimeout();
                        track[--trackPos] = pos;
                        track[--trackPos] = 7;
                        CheckTimeout();
                        stack[--stackPos] = pos;
                        track[--trackPos] = 1;
                        state = 3;
                        continue;
                    // A unit of alternative 2: a class run, a quote, the content up to the next
                    // quote, a closing quote and another class run. Each run pushes its own shrink
                    // entry (codes 8, 9 and 10).
                    case 3:
                        CheckTimeout();
                        count = textEnd - pos;
                        temp = count + 1;
                        while (--temp > 0) {
                            if (!CharInClass(text[pos++], "\u0001\u0004\0\"#,-")) {
                                pos--;
                                break;
                            }
                        }
                        if (count > temp) {
                            track[--trackPos] = count - temp - 1;
                            track[--trackPos] = pos - 1;
                            track[--trackPos] = 8;
                        }
                        state = 5;
                        continue;
                    case 5:
                        CheckTimeout();
                        if (pos >= textEnd || text[pos++] != '"') {
                            state = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        // Content up to the first quote after the opening one.
                        count = textEnd - pos;
                        temp = count + 1;
                        while (--temp > 0) {
                            if (text[pos++] == '"') {
                                pos--;
                                break;
                            }
                        }
                        if (count > temp) {
                            track[--trackPos] = count - temp - 1;
                            track[--trackPos] = pos - 1;
                            track[--trackPos] = 9;
                        }
                        state = 7;
                        continue;
                    case 7:
                        CheckTimeout();
                        // Closing quote; without one before textEnd the unit fails.
                        if (pos >= textEnd || text[pos++] != '"') {
                            state = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        count = textEnd - pos;
                        temp = count + 1;
                        while (--temp > 0) {
                            if (!CharInClass(text[pos++], "\u0001\u0004\0\"#,-")) {
                                pos--;
                                break;
                            }
                        }
                        if (count > temp) {
                            track[--trackPos] = count - temp - 1;
                            track[--trackPos] = pos - 1;
                            track[--trackPos] = 10;
                        }
                        state = 9;
                        continue;
                    // Loop control for the units, repeating while a unit moved pos. The storage
                    // detour (codes 11 and 12) is taken once 160 or fewer track slots or 120 or
                    // fewer stack slots remain.
                    case 9:
                        CheckTimeout();
                        temp = stack[stackPos++];
                        track[--trackPos] = temp;
                        if (temp != pos) {
                            track[--trackPos] = pos;
                            stack[--stackPos] = pos;
                            track[--trackPos] = 11;
                            if (trackPos > 160 && stackPos > 120) {
                                state = 3;
                                continue;
                            }
                            track[--trackPos] = 12;
                            state = Backtrack;
                            continue;
                        }
                        track[--trackPos] = 13;
                        state = 10;
                        continue;
                    // Units finished; record the match.
                    case 10:
                        CheckTimeout();
                        state = 25;
                        continue;
                    // Alternative 3. Code 14 falls through to alternative 4 at state 16.
                    case 11:
                        CheckTimeout();
                        track[--trackPos] = pos;
                        track[--trackPos] = 14;
                        CheckTimeout();
                        count = textEnd - pos;
                        temp = count + 1;
                        while (--temp > 0) {
                            if (!CharInClass(text[pos++], "\u0001\u0004\0\"#,-")) {
                                pos--;
                                break;
                            }
                        }
                        if (count > temp) {
                            track[--trackPos] = count - temp - 1;
                            track[--trackPos] = pos - 1;
                            track[--trackPos] = 15;
                        }
                        state = 13;
                        continue;
                    // Opening quote, then every character that is not a quote, which may run to
                    // the end of the text.
                    case 13:
                        CheckTimeout();
                        if (pos >= textEnd || text[pos++] != '"') {
                            state = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        count = textEnd - pos;
                        temp = count + 1;
                        while (--temp > 0) {
                            if (text[pos++] == '"') {
                                pos--;
                                break;
                            }
                        }
                        if (count > temp) {
                            track[--trackPos] = count - temp - 1;
                            track[--trackPos] = pos - 1;
                            track[--trackPos] = 16;
                        }
                        state = 15;
                        continue;
                    // \Z test: passes at textEnd, or one position before it when that last
                    // character is '\n'; it fails anywhere else.
                    case 15:
                        CheckTimeout();
                        if (pos < textEnd - 1 || pos < textEnd && text[pos] != '\n') {
                            state = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        state = 25;
                        continue;
                    // Alternative 4. The lookbehind steps one character left to require a ','
                    // before the field, then pos is restored (code 18) and the track is cut back
                    // as in alternative 1's lookahead. Code 17 falls through to alternative 5.
                    case 16:
                        CheckTimeout();
                        track[--trackPos] = pos;
                        track[--trackPos] = 17;
                        CheckTimeout();
                        stack[--stackPos] = runtrack.Length - trackPos;
                        stack[--stackPos] = Crawlpos();
                        track[--trackPos] = 4;
                        CheckTimeout();
                        stack[--stackPos] = pos;
                        track[--trackPos] = 1;
                        CheckTimeout();
                        if (pos <= textBeg || text[--pos] != ',') {
                            state = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        pos = stack[stackPos++];
                        track[--trackPos] = pos;
                        track[--trackPos] = 18;
                        CheckTimeout();
                        temp = stack[stackPos++];
                        trackPos = runtrack.Length - stack[stackPos++];
                        track[--trackPos] = temp;
                        track[--trackPos] = 6;
                        CheckTimeout();
                        // Field text: every character up to the next ',' or textEnd; code 19
                        // shrinks it.
                        count = textEnd - pos;
                        temp = count + 1;
                        while (--temp > 0) {
                            if (text[pos++] == ',') {
                                pos--;
                                break;
                            }
                        }
                        if (count > temp) {
                            track[--trackPos] = count - temp - 1;
                            track[--trackPos] = pos - 1;
                            track[--trackPos] = 19;
                        }
                        state = 18;
                        continue;
                    // Lookahead requiring a ',' after the field. In a,b,c the match starting at
                    // index 2 is b, from 2 to 3, and the comma stays unconsumed.
                    case 18:
                        CheckTimeout();
                        stack[--stackPos] = runtrack.Length - trackPos;
                        stack[--stackPos] = Crawlpos();
                        track[--trackPos] = 4;
                        CheckTimeout();
                        stack[--stackPos] = pos;
                        track[--trackPos] = 1;
                        CheckTimeout();
                        if (pos >= textEnd || text[pos++] != ',') {
                            state = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        pos = stack[stackPos++];
                        track[--trackPos] = pos;
                        track[--trackPos] = 20;
                        CheckTimeout();
                        temp = stack[stackPos++];
                        trackPos = runtrack.Length - stack[stackPos++];
                        track[--trackPos] = temp;
                        track[--trackPos] = 6;
                        CheckTimeout();
                        state = 25;
                        continue;
                    // Alternative 5: a field after a ',' that runs to the end, checked by \Z in
                    // state 21. Code 21 falls through to alternative 6.
                    case 19:
                        CheckTimeout();
                        track[--trackPos] = pos;
                        track[--trackPos] = 21;
                        CheckTimeout();
                        stack[--stackPos] = runtrack.Length - trackPos;
                        stack[--stackPos] = Crawlpos();
                        track[--trackPos] = 4;
                        CheckTimeout();
                        stack[--stackPos] = pos;
                        track[--trackPos] = 1;
                        CheckTimeout();
                        if (pos <= textBeg || text[--pos] != ',') {
                            state = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        pos = stack[stackPos++];
                        track[--trackPos] = pos;
                        track[--trackPos] = 22;
                        CheckTimeout();
                        temp = stack[stackPos++];
                        trackPos = runtrack.Length - stack[stackPos++];
                        track[--trackPos] = temp;
                        track[--trackPos] = 6;
                        CheckTimeout();
                        count = textEnd - pos;
                        temp = count + 1;
                        while (--temp > 0) {
                            if (text[pos++] == ',') {
                                pos--;
                                break;
                            }
                        }
                        if (count > temp) {
                            track[--trackPos] = count - temp - 1;
                            track[--trackPos] = pos - 1;
                            track[--trackPos] = 23;
                        }
                        state = 21;
                        continue;
                    case 21:
                        CheckTimeout();
                        if (pos < textEnd - 1 || pos < textEnd && text[pos] != '\n') {
                            state = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        state = 25;
                        continue;
                    // Alternative 6: from the start of the range, a text with no ',' up to \Z, so
                    // a single-field text matches whole.
                    case 22:
                        CheckTimeout();
                        if (pos > textBeg) {
                            state = Backtrack;
                            continue;
                        }
                        CheckTimeout();
                        count = textEnd - pos;
                        temp = count + 1;
                        while (--temp > 0) {
                            if (text[pos++] == ',') {
                                pos--;
                                break;
                            }
                        }
                        if (count > temp) {
                            track[--trackPos] = count - temp - 1;
                            track[--trackPos] = pos - 1;
                            track[--trackPos] = 24;
                        }
                        state = 24;
                        continue;
                    // Passes only at the end of the text; otherwise the run shrinks through code
                    // 24.
                    case 24:
                        CheckTimeout();
                        if (pos < textEnd - 1 || pos < textEnd && text[pos] != '\n') {
                            state = Backtrack;
                            continue;
                        }
                        state = 25;
                        continue;
                    // Every alternative ends here. The group 0 start from state 0 is popped and
                    // the match recorded; code 25 undoes it.
                    case 25:
                        CheckTimeout();
                        temp = stack[stackPos++];
                        Capture(0, temp, pos);
                        track[--trackPos] = temp;
                        track[--trackPos] = 25;
                        state = 26;
                        continue;
                    // Success exit.
                    case 26:
                        CheckTimeout();
                        runtextpos = pos;
                        return;
                    // Undo dispatch with the same EnsureStorage write-back as the other runners.
                    case Backtrack:
                        runtrackpos = trackPos;
                        runstackpos = stackPos;
                        EnsureStorage();
                        trackPos = runtrackpos;
                        stackPos = runstackpos;
                        track = runtrack;
                        stack = runstack;
                        switch (track[trackPos++]) {
                            case 1:
                                CheckTimeout();
                                stackPos++;
                                continue;
                            // Alternative 1 failed: retry from the saved start with alternative 2.
                            case 2:
                                CheckTimeout();
                                pos = track[trackPos++];
                                state = 2;
                                continue;
                            case 3:
                                CheckTimeout();
                                pos = track[trackPos++];
                                temp = track[trackPos++];
                                if (temp > 0) {
                                    track[--trackPos] = temp - 1;
                                    track[--trackPos] = pos - 1;
                                    track[--trackPos] = 3;
                                }
                                state = 1;
                                continue;
                            // Drops the saved track fill and capture count of an abandoned
                            // lookaround.
                            case 4:
                                CheckTimeout();
                                stackPos += 2;
                                continue;
                            case 5:
                                CheckTimeout();
                                stack[--stackPos] = track[trackPos++];
                                continue;
                            // Removes captures made after a finished lookaround, down to the saved
                            // count.
                            case 6:
                                CheckTimeout();
                                temp = track[trackPos++];
                                while (temp != Crawlpos()) {
                                    Uncapture();
                                }
                                continue;
                            // Alternative 2 failed: try alternative 3.
                            case 7:
                                CheckTimeout();
                                pos = track[trackPos++];
                                state = 11;
                                continue;
                            case 8:
                                CheckTimeout();
                                pos = track[trackPos++];
                                temp = track[trackPos++];
                                if (temp > 0) {
                                    track[--trackPos] = temp - 1;
                                    track[--trackPos] = pos - 1;
                                    track[--trackPos] = 8;
                                }
                                state = 5;
                                continue;
                            case 9:
                                CheckTimeout();
                                pos = track[trackPos++];
                                temp = track[trackPos++];
                                if (temp > 0) {
                                    track[--trackPos] = temp - 1;
                                    track[--trackPos] = pos - 1;
                                    track[--trackPos] = 9;
                                }
                                state = 7;
                                continue;
                            case 10:
                                CheckTimeout();
                                pos = track[trackPos++];
                                temp = track[trackPos++];
                                if (temp > 0) {
                                    track[--trackPos] = temp - 1;
                                    track[--trackPos] = pos - 1;
                                    track[--trackPos] = 10;
                                }
                                state = 9;
                                continue;
                            // Undoes a unit of alternative 2: back to its start, and exit the loop
                            // there.
                            case 11:
                                CheckTimeout();
                                pos = track[trackPos++];
                                stackPos++;
                                track[--trackPos] = 13;
                                state = 10;
                                continue;
                            // The storage detour is done; run the pending unit.
                            case 12:
                                state = 3;
                                continue;
                            case 13:
                                CheckTimeout();
                                stack[--stackPos] = track[trackPos++];
                                continue;
                            // Alternative 3 failed: try alternative 4.
                            case 14:
                                CheckTimeout();
                                pos = track[trackPos++];
                                state = 16;
                                continue;
                            case 15:
                                CheckTimeout();
                                pos = track[trackPos++];
                                temp = track[trackPos++];
                                if (temp > 0) {
                                    track[--trackPos] = temp - 1;
                                    track[--trackPos] = pos - 1;
                                    track[--trackPos] = 15;
                                }
                                state = 13;
                                continue;
                            case 16:
                                CheckTimeout();
                                pos = track[trackPos++];
                                temp = track[trackPos++];
                                if (temp > 0) {
                                    track[--trackPos] = temp - 1;
                                    track[--trackPos] = pos - 1;
                                    track[--trackPos] = 16;
                                }
                                state = 15;
                                continue;
                            // Alternative 4 failed: try alternative 5.
                            case 17:
                                CheckTimeout();
                                pos = track[trackPos++];
                                state = 19;
                                continue;
                            case 18:
                                CheckTimeout();
                                stack[--stackPos] = track[trackPos++];
                                continue;
                            case 19:
                                CheckTimeout();
                                pos = track[trackPos++];
                                temp = track[trackPos++];
                                if (temp > 0) {
                                    track[--trackPos] = temp - 1;
                                    track[--trackPos] = pos - 1;
                                    track[--trackPos] = 19;
                                }
                                state = 18;
                                continue;
                            case 20:
                                CheckTimeout();
                                stack[--stackPos] = track[trackPos++];
                                continue;
                            // Alternative 5 failed: try alternative 6.
                            case 21:
                                CheckTimeout();
                                pos = track[trackPos++];
                                state = 22;
                                continue;
                            case 22:
                                CheckTimeout();
                                stack[--stackPos] = track[trackPos++];
                                continue;
                            case 23:
                                CheckTimeout();
                                pos = track[trackPos++];
                                temp = track[trackPos++];
                                if (temp > 0) {
                                    track[--trackPos] = temp - 1;
                                    track[--trackPos] = pos - 1;
                                    track[--trackPos] = 23;
                                }
                                state = 21;
                                continue;
                            // Shrinks the run of alternative 6 by one character and tests \Z
                            // again.
                            case 24:
                                CheckTimeout();
                                pos = track[trackPos++];
                                temp = track[trackPos++];
                                if (temp > 0) {
                                    track[--trackPos] = temp - 1;
                                    track[--trackPos] = pos - 1;
                                    track[--trackPos] = 24;
                                }
                                state = 24;
                                continue;
                            // Undoes the group 0 capture and restores its start.
                            case 25:
                                CheckTimeout();
                                stack[--stackPos] = track[trackPos++];
                                Uncapture();
                                continue;
                            // Bottom entry: every alternative failed at this start, so return
                            // without group 0.
                            default:
                                CheckTimeout();
                                pos = track[trackPos++];
                                state = 26;
                                continue;
                        }
                }
            }
        }
        
        /// <summary>
        /// Every position is tried, since several alternatives can match an empty field.
        /// </summary>
        protected override bool FindFirstChar() {
            return true;
        }
        
        /// <summary>
        /// Sizing hint for the arrays, larger here because of the six alternatives and their
        /// lookarounds.
        /// </summary>
        protected override void InitTrackCount() {
            runtrackcount = 40;
        }
    }

    /// <summary>
    /// Supplies a new CSV3Runner83 whenever the Regex base class needs a runner for a CSV3 match.
    /// </summary>
    internal class CSV3Factory83 : System.Text.RegularExpressions.RegexRunnerFactory {
        
        protected override System.Text.RegularExpressions.RegexRunner CreateInstance() {
            return new CSV3Runner83();
        }
    }

    /// <summary>
    /// Regex that matches comma-separated fields. A field holding a quoted section may contain
    /// commas and keeps its quotes in the matched text.
    /// </summary>
    public class CSV3 : System.Text.RegularExpressions.Regex {
        
        public CSV3() {
            // Six alternatives in the order the runner tries them. The first one that matches at a
            // start wins, even if a later one would match more.
            this.pattern = "\\A[^,\"]*(?=,)|(?:[^\",]*\"[^\"]*\"[^\",]*)+|[^\",]*\"[^\"]*\\Z|(?<=,)[^,]*(?=,)|(?" +
                "<=,)[^,]*\\Z|\\A[^,]*\\Z";
            this.roptions = System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace;
            this.internalMatchTimeout = InfiniteMatchTimeout;
            this.factory = new CSV3Factory83();
            this.capsize = 1;
            InitializeReferences();
        }
        
        /// <summary>
        /// Default constructor first, then the validated timeout replaces the unlimited one.
        /// </summary>
        public CSV3(System.TimeSpan matchTimeout) : 
                this() {
            ValidateMatchTimeout(matchTimeout);
            this.internalMatchTimeout = matchTimeout;
        }
    }
}
