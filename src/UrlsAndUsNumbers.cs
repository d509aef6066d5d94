/*
 * Five Regex subclasses (URL, NETWORK_PROTOCOL, US_SOCIAL_SECURITY, US_SOCIAL_SECURITY2 and
 * US_ZIP_CODE) match their patterns through hand-written runners instead of interpreting the
 * pattern text. Each public class sets its pattern text, options and timeout, and installs a
 * factory that creates its runner. In each runner, FindFirstChar moves runtextpos to the next
 * character that could begin a match. Go then runs from that position as a state machine over
 * runtext. Backtrack points are pushed onto runtrack as frames, each made of saved data with a
 * numeric code on top. The match start waits on runstack until Capture records group 0.
 */
namespace org.structs.root.Logging {
    using System;
    using System.Text.RegularExpressions;
    
    
    /// <summary>
    /// Runs the URL pattern. Each optional group or alternative pushes a frame before it is tried,
    /// so that a later failure can resume just past it.
    /// </summary>
    internal class URLRunner31 : RegexRunner {

        /// <summary>
        /// FindFirstChar uses this class to choose the positions where Go is tried, so a position
        /// whose character falls outside it is never considered as a match start.
        /// </summary>
        private const string FirstCharClass = "\0\u0004\0fghi";
        /// <summary>
        /// Tested at the two single-character host positions: right after "://", and at the
        /// required last character of the optional host tail.
        /// </summary>
        private const string AlphaNumericClass = "\0\u0006\00:A[a{";
        /// <summary>
        /// The class the greedy host loop in StepSchemeSeparator consumes, corresponding to the
        /// pattern's [-.\w]*.
        /// </summary>
        private const string HostClass = "\0\u0002\n-/\0\u0002\u0004\u0005\u0003\u0001\u0006\t\u0013\0";
        /// <summary>
        /// Used for the port digits after ':' in StepPort.
        /// </summary>
        private const string DigitClass = "\0\u0002\00:";
        /// <summary>
        /// The characters StepPath accepts after the leading '/' of the optional path.
        /// </summary>
        private const string PathClass = "\0\u0012\0#(+:=>?@A[\\]_`a{~\u007F";

        /// <summary>
        /// Go's switch labels use these step numbers. StepBacktrack falls to the default branch,
        /// which pops the top runtrack frame and picks the next step from that frame's code.
        /// </summary>
        private const int StepStart = 0;
        private const int StepLetterF = 1;
        private const int StepLettersTp = 2;
        private const int StepSchemeSeparator = 3;
        private const int StepHostEnd = 4;
        private const int StepPort = 5;
        private const int StepPath = 6;
        private const int StepCapture = 7;
        private const int StepBacktrack = 8;
        
        /// <summary>
        /// Moves pos forward through the pattern elements. A failed test sets step to
        /// StepBacktrack, and the popped frame then restores pos and chooses where to resume. Go
        /// returns either after Capture, with runtextpos at the match end, or when frame 0 is
        /// popped, with no capture recorded.
        /// </summary>
        protected override void Go() {
            string text = runtext;
            int textBeg = runtextbeg;
            int textEnd = runtextend;
            int pos = runtextpos;
            int step = StepStart;
            while (true) {
                // Called once per state transition, so a match that runs past the timeout set in
                // the constructor stops partway through backtracking instead of running to the
                // end.
                CheckTimeout();
                switch (step) {
                    case StepStart: {
                        // Frame 0 holds the start position and is the first frame pushed. Reaching
                        // it while backtracking means no match begins here.
                        runtrack[--runtrackpos] = pos;
                        runtrack[--runtrackpos] = 0;
                        // The match start stays on runstack until StepCapture reads it. Frame 1
                        // removes it again if the attempt is unwound.
                        runstack[--runstackpos] = pos;
                        runtrack[--runtrackpos] = 1;
                        // Checks the pattern's leading \b. Frames 0 and 1 are already in place, so
                        // a failure unwinds cleanly.
                        if (!IsBoundary(pos, textBeg, textEnd)) {
                            step = StepBacktrack;
                            break;
                        }
                        // Frame 2 saves pos, so that if "ht" or any later step fails, the "f"
                        // alternative of (ht|f) is retried from the same place.
                        runtrack[--runtrackpos] = pos;
                        runtrack[--runtrackpos] = 2;
                        // The length check comes first so that text[pos + 1] never indexes past
                        // textEnd.
                        if (2 > textEnd - pos || text[pos] != 'h' || text[pos + 1] != 't') {
                            step = StepBacktrack;
                            break;
                        }
                        pos += 2;
                        step = StepLettersTp;
                        break;
                    }
                    // Reached only from frame 2, with pos reset to the match start.
                    case StepLetterF: {
                        if (pos >= textEnd || text[pos++] != 'f') {
                            step = StepBacktrack;
                            break;
                        }
                        step = StepLettersTp;
                        break;
                    }
                    case StepLettersTp: {
                        if (2 > textEnd - pos || text[pos] != 't' || text[pos + 1] != 'p') {
                            step = StepBacktrack;
                            break;
                        }
                        pos += 2;
                        // (s?) is greedy with at most one repetition. With "https" at the "s":
                        // maxCount = 1 and remaining = 2. The loop takes the 's', so remaining
                        // ends at 0 and a frame is pushed with left = 0 and saved pos pointing
                        // back at the 's'.
                        int maxCount = Math.Min(1, textEnd - pos);
                        int remaining = maxCount + 1;
                        while (--remaining > 0) {
                            if (text[pos++] != 's') {
                                pos--;
                                break;
                            }
                        }
                        // maxCount > remaining only when an 's' was consumed, so frame 3 exists
                        // only when there is something to give back.
                        if (maxCount > remaining) {
                            runtrack[--runtrackpos] = maxCount - remaining - 1;
                            runtrack[--runtrackpos] = pos - 1;
                            runtrack[--runtrackpos] = 3;
                        }
                        step = StepSchemeSeparator;
                        break;
                    }
                    case StepSchemeSeparator: {
                        // Needs three characters left before reading text[pos + 2].
                        if (3 > textEnd - pos || text[pos] != ':' || text[pos + 1] != '/' || text[pos + 2] != '/') {
                            step = StepBacktrack;
                            break;
                        }
                        pos += 3;
                        // The host must start with one character of this class. No frame precedes
                        // this test, so failing it backtracks into the (s?) or (ht|f) choices.
                        if (pos >= textEnd || !CharInClass(text[pos++], AlphaNumericClass)) {
                            step = StepBacktrack;
                            break;
                        }
                        // Frame 4 is the "skip the optional host tail" choice. Popping it sends
                        // pos back here and goes straight to StepPort.
                        runtrack[--runtrackpos] = pos;
                        runtrack[--runtrackpos] = 4;
                        // maxCount is the number of characters left, so the text[pos++] reads
                        // inside the loop stay within textEnd.
                        int maxCount = textEnd - pos;
                        int remaining = maxCount + 1;
                        while (--remaining > 0) {
                            if (!CharInClass(text[pos++], HostClass)) {
                                pos--;
                                break;
                            }
                        }
                        if (maxCount > remaining) {
                            runtrack[--runtrackpos] = maxCount - remaining - 1;
                            runtrack[--runtrackpos] = pos - 1;
                            runtrack[--runtrackpos] = 5;
                        }
                        step = StepHostEnd;
                        break;
                    }
                    case StepHostEnd: {
                        // The host tail must end on a character of AlphaNumericClass. This is why
                        // frame 5 gives characters back.
                        if (pos >= textEnd || !CharInClass(text[pos++], AlphaNumericClass)) {
                            step = StepBacktrack;
                            break;
                        }
                        step = StepPort;
                        break;
                    }
                    case StepPort: {
                        // Frame 6 makes the port optional. If ':' or a first digit is missing,
                        // backtracking resumes at StepPath with pos unchanged.
                        runtrack[--runtrackpos] = pos;
                        runtrack[--runtrackpos] = 6;
                        if (2 > textEnd - pos || text[pos] != ':' || !CharInClass(text[pos + 1], DigitClass)) {
                            step = StepBacktrack;
                            break;
                        }
                        pos += 2;
                        // Extra digits are consumed without any frame, so backtracking never
                        // shortens the port.
                        while (pos < textEnd && CharInClass(text[pos], DigitClass)) {
                            pos++;
                        }
                        step = StepPath;
                        break;
                    }
                    case StepPath: {
                        // Frame 7 makes the path optional. Without a '/', the match is captured at
                        // the host or port end.
                        runtrack[--runtrackpos] = pos;
                        runtrack[--runtrackpos] = 7;
                        if (pos >= textEnd || text[pos++] != '/') {
                            step = StepBacktrack;
                            break;
                        }
                        // The path run also pushes no frame, so it always keeps every character it
                        // can take.
                        while (pos < textEnd && CharInClass(text[pos], PathClass)) {
                            pos++;
                        }
                        step = StepCapture;
                        break;
                    }
                    case StepCapture: {
                        // Pops the start that StepStart saved, and records group 0 as the text
                        // from start to pos.
                        int start = runstack[runstackpos++];
                        Capture(0, start, pos);
                        // Frame 8 keeps enough state to undo this capture and restore the start if
                        // the runner is made to backtrack past the match.
                        runtrack[--runtrackpos] = start;
                        runtrack[--runtrackpos] = 8;
                        // Returning with a capture in place reports success. runtextpos now marks
                        // the end of the match.
                        runtextpos = pos;
                        return;
                    }
                    default: {
                        // Makes sure runstack and runtrack have room before any frame handler
                        // pushes entries.
                        EnsureStorage();
                        // Pops the frame code. Every data word of that frame lies above it and is
                        // popped by the handler for that code.
                        switch (runtrack[runtrackpos++]) {
                            case 1:
                                runstackpos++;
                                break;
                            case 2:
                                pos = runtrack[runtrackpos++];
                                step = StepLetterF;
                                break;
                            // Gives back the 's' taken by (s?). left stays 0 for a single optional
                            // 's', so no new frame is pushed.
                            case 3: {
                                pos = runtrack[runtrackpos++];
                                int left = runtrack[runtrackpos++];
                                if (left > 0) {
                                    runtrack[--runtrackpos] = left - 1;
                                    runtrack[--runtrackpos] = pos - 1;
                                    runtrack[--runtrackpos] = 3;
                                }
                                step = StepSchemeSeparator;
                                break;
                            }
                            case 4:
                                pos = runtrack[runtrackpos++];
                                step = StepPort;
                                break;
                            // Restores pos to just before the last host character taken. It pushes
                            // a new frame only while left is positive, so the run can shrink to
                            // nothing and no further.
                            case 5: {
                                pos = runtrack[runtrackpos++];
                                int left = runtrack[runtrackpos++];
                                if (left > 0) {
                                    runtrack[--runtrackpos] = left - 1;
                                    runtrack[--runtrackpos] = pos - 1;
                                    runtrack[--runtrackpos] = 5;
                                }
                                step = StepHostEnd;
                                break;
                            }
                            case 6:
                                pos = runtrack[runtrackpos++];
                                step = StepPath;
                                break;
                            case 7:
                                pos = runtrack[runtrackpos++];
                                step = StepCapture;
                                break;
                            case 8:
                                runstack[--runstackpos] = runtrack[runtrackpos++];
                                Uncapture();
                                break;
                            default:
                                // Frame 0 marks failure. pos returns to the attempt's start and Go
                                // returns with no capture.
                                pos = runtrack[runtrackpos++];
                                runtextpos = pos;
                                return;
                        }
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Scans forward for a character in FirstCharClass. If it finds one, it leaves runtextpos
        /// on that character and returns true.
        /// </summary>
        protected override bool FindFirstChar() {
            int pos = runtextpos;
            string text = runtext;
            // When runtextpos already equals runtextend, remaining is 0 and the method returns
            // false without reading text.
            int remaining = runtextend - pos;
            while (remaining > 0) {
                remaining--;
                if (CharInClass(text[pos++], FirstCharClass)) {
                    runtextpos = pos - 1;
                    return true;
                }
            }
            // With no candidate found, pos has reached runtextend, so runtextpos is left at the
            // end of the range.
            runtextpos = pos;
            return false;
        }
        
        protected override void InitTrackCount() {
            // Sets the runtrackcount that the base class uses to size the backtracking storage for
            // this runner.
            runtrackcount = 18;
        }
    }

    /// <summary>
    /// Creates a fresh URLRunner31 for the Regex base to run matches with.
    /// </summary>
    internal class URLFactory31 : RegexRunnerFactory {
        
        protected override RegexRunner CreateInstance() {
            return new URLRunner31();
        }
    }
    
    /// <summary>
    ///Custom Regular Expression Class
    ///</summary>
    public class URL : Regex {
        
        /// <summary>
        /// Matching is done by the runner from URLFactory31. The pattern string is kept as this
        /// Regex's pattern text.
        /// </summary>
        public URL() {
            pattern = "\\b(ht|f)tp(s?)\\:\\/\\/[0-9a-zA-Z]([-.\\w]*[0-9a-zA-Z])?(:[0-9]+)?(\\/[-a-zA-Z0-9.?,'/\\\\+&%$#_=~]*)?";
            // ExplicitCapture leaves only the whole match as a group, which fits capsize = 1 and
            // the single Capture(0, ...) in the runner.
            roptions = (System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace);
            internalMatchTimeout = InfiniteMatchTimeout;
            factory = new URLFactory31();
            capsize = 1;
            // Called after all the fields above are set, so that the base class sees the final
            // configuration.
            InitializeReferences();
        }
        
        /// <summary>
        /// Runs the default constructor first, then replaces its infinite timeout with the given
        /// value once it passes validation.
        /// </summary>
        public URL(TimeSpan matchTimeout) : 
                this() {
            Regex.ValidateMatchTimeout(matchTimeout);
            internalMatchTimeout = matchTimeout;
        }
    }


    /// <summary>
    /// Runs the NETWORK_PROTOCOL pattern. It matches one of three alternatives: an http, https, ftp
    /// or ftps scheme ending in "://", "~/", or a single "/".
    /// </summary>
    internal class NETWORK_PROTOCOLRunner32 : RegexRunner {

        /// <summary>
        /// FindFirstChar uses this class, so Go is only tried where one of the three alternatives
        /// could start.
        /// </summary>
        private const string FirstCharClass = "\0\u0008\0/0fghi~\u007F";

        /// <summary>
        /// The step numbers follow the alternatives in pattern order. StepBacktrack reaches the
        /// default frame-popping branch.
        /// </summary>
        private const int StepStart = 0;
        private const int StepLetterF = 1;
        private const int StepLettersTp = 2;
        private const int StepSchemeSeparator = 3;
        private const int StepTildeSlash = 4;
        private const int StepSlash = 5;
        private const int StepCapture = 6;
        private const int StepBacktrack = 7;
        
        /// <summary>
        /// Nothing after the alternatives is tested, so a match always ends right after "://", "~/"
        /// or "/".
        /// </summary>
        protected override void Go() {
            string text = runtext;
            int textBeg = runtextbeg;
            int textEnd = runtextend;
            int pos = runtextpos;
            int step = StepStart;
            while (true) {
                CheckTimeout();
                switch (step) {
                    case StepStart: {
                        runtrack[--runtrackpos] = pos;
                        runtrack[--runtrackpos] = 0;
                        runstack[--runstackpos] = pos;
                        runtrack[--runtrackpos] = 1;
                        // Frame 2 is pushed before the \b test, because \b belongs only to the
                        // scheme alternative. A start with no word boundary still goes on to try
                        // "~/" and "/".
                        runtrack[--runtrackpos] = pos;
                        runtrack[--runtrackpos] = 2;
                        if (!IsBoundary(pos, textBeg, textEnd)) {
                            step = StepBacktrack;
                            break;
                        }
                        // Frame 3 switches from "ht" to "f" within the scheme alternative.
                        runtrack[--runtrackpos] = pos;
                        runtrack[--runtrackpos] = 3;
                        if (2 > textEnd - pos || text[pos] != 'h' || text[pos + 1] != 't') {
                            step = StepBacktrack;
                            break;
                        }
                        pos += 2;
                        step = StepLettersTp;
                        break;
                    }
                    case StepLetterF: {
                        if (pos >= textEnd || text[pos++] != 'f') {
                            step = StepBacktrack;
                            break;
                        }
                        step = StepLettersTp;
                        break;
                    }
                    case StepLettersTp: {
                        if (2 > textEnd - pos || text[pos] != 't' || text[pos + 1] != 'p') {
                            step = StepBacktrack;
                            break;
                        }
                        pos += 2;
                        int maxCount = Math.Min(1, textEnd - pos);
                        int remaining = maxCount + 1;
                        while (--remaining > 0) {
                            if (text[pos++] != 's') {
                                pos--;
                                break;
                            }
                        }
                        if (maxCount > remaining) {
                            runtrack[--runtrackpos] = maxCount - remaining - 1;
                            runtrack[--runtrackpos] = pos - 1;
                            // Same (s?) give-back frame as in the URL runner, here under code 4.
                            runtrack[--runtrackpos] = 4;
                        }
                        step = StepSchemeSeparator;
                        break;
                    }
                    case StepSchemeSeparator: {
                        if (3 > textEnd - pos || text[pos] != ':' || text[pos + 1] != '/' || text[pos + 2] != '/') {
                            step = StepBacktrack;
                            break;
                        }
                        pos += 3;
                        // The scheme alternative is complete here. Nothing after "://" becomes
                        // part of the match.
                        step = StepCapture;
                        break;
                    }
                    // Reached from frame 2 with pos reset to the start. Frame 5 is pushed first so
                    // that a failed "~/" falls through to "/".
                    case StepTildeSlash: {
                        runtrack[--runtrackpos] = pos;
                        runtrack[--runtrackpos] = 5;
                        if (2 > textEnd - pos || text[pos] != '~' || text[pos + 1] != '/') {
                            step = StepBacktrack;
                            break;
                        }
                        pos += 2;
                        step = StepCapture;
                        break;
                    }
                    // The last alternative pushes no frame. If it fails, frames 1 and 0 end the
                    // attempt. For "/docs" at the start of text: \b fails, frame 2 leads here, '~'
                    // fails, frame 5 leads to '/', and the match is "/".
                    case StepSlash: {
                        if (pos >= textEnd || text[pos++] != '/') {
                            step = StepBacktrack;
                            break;
                        }
                        step = StepCapture;
                        break;
                    }
                    case StepCapture: {
                        int start = runstack[runstackpos++];
                        Capture(0, start, pos);
                        runtrack[--runtrackpos] = start;
                        runtrack[--runtrackpos] = 6;
                        runtextpos = pos;
                        return;
                    }
                    default: {
                        // Makes sure the stacks have room before the frame handlers push entries.
                        EnsureStorage();
                        switch (runtrack[runtrackpos++]) {
                            case 1:
                                runstackpos++;
                                break;
                            case 2:
                                pos = runtrack[runtrackpos++];
                                step = StepTildeSlash;
                                break;
                            case 3:
                                pos = runtrack[runtrackpos++];
                                step = StepLetterF;
                                break;
                            case 4: {
                                pos = runtrack[runtrackpos++];
                                int left = runtrack[runtrackpos++];
                                if (left > 0) {
                                    runtrack[--runtrackpos] = left - 1;
                                    runtrack[--runtrackpos] = pos - 1;
                                    runtrack[--runtrackpos] = 4;
                                }
                                step = StepSchemeSeparator;
                                break;
                            }
                            case 5:
                                pos = runtrack[runtrackpos++];
                                step = StepSlash;
                                break;
                            case 6:
                                runstack[--runstackpos] = runtrack[runtrackpos++];
                                Uncapture();
                                break;
                            default:
                                pos = runtrack[runtrackpos++];
                                runtextpos = pos;
                                return;
                        }
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// A linear scan to the next character in FirstCharClass. It returns false once the range
        /// runs out.
        /// </summary>
        protected override bool FindFirstChar() {
            int pos = runtextpos;
            string text = runtext;
            int remaining = runtextend - pos;
            while (remaining > 0) {
                remaining--;
                if (CharInClass(text[pos++], FirstCharClass)) {
                    runtextpos = pos - 1;
                    return true;
                }
            }
            runtextpos = pos;
            return false;
        }
        
        protected override void InitTrackCount() {
            // Sizes this runner's backtracking storage through runtrackcount.
            runtrackcount = 10;
        }
    }

    internal class NETWORK_PROTOCOLFactory32 : RegexRunnerFactory {
        
        /// <summary>
        /// Creates a new NETWORK_PROTOCOLRunner32 whenever the Regex base asks for one.
        /// </summary>
        protected override RegexRunner CreateInstance() {
            return new NETWORK_PROTOCOLRunner32();
        }
    }
    
    /// <summary>
    ///Custom Regular Expression Class
    ///</summary>
    public class NETWORK_PROTOCOL : Regex {
        
        /// <summary>
        /// The runner from NETWORK_PROTOCOLFactory32 performs the matching. ExplicitCapture keeps
        /// only group 0, matching capsize = 1.
        /// </summary>
        public NETWORK_PROTOCOL() {
            pattern = "(\\b(ht|f)tp(s?)\\:\\/\\/|~/|/)";
            roptions = (System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace);
            internalMatchTimeout = InfiniteMatchTimeout;
            factory = new NETWORK_PROTOCOLFactory32();
            capsize = 1;
            InitializeReferences();
        }
        
        /// <summary>
        /// Chains to the default constructor, then validates the timeout and replaces the infinite
        /// one.
        /// </summary>
        public NETWORK_PROTOCOL(TimeSpan matchTimeout) : 
                this() {
            Regex.ValidateMatchTimeout(matchTimeout);
            internalMatchTimeout = matchTimeout;
        }
    }


    /// <summary>
    /// Runs the US_SOCIAL_SECURITY pattern. After \b it tries the dashed 3-2-4 digit form first,
    /// then nine plain digits, which must sit at the end of the text.
    /// </summary>
    internal class US_SOCIAL_SECURITYRunner33 : RegexRunner {

        /// <summary>
        /// Used for every [0-9] test and by FindFirstChar, so Go is only tried at characters of
        /// this class.
        /// </summary>
        private const string DigitClass = "\0\u0002\00:";

        private const int StepStart = 0;
        private const int StepNineDigits = 1;
        private const int StepCapture = 2;
        private const int StepBacktrack = 3;

        /// <summary>
        /// Reads text[start] through text[start + count - 1] without any bounds check of its own.
        /// Each caller checks first that count characters remain before textEnd.
        /// </summary>
        private static bool AllInClass(string text, int start, int count, string charClass) {
            for (int index = start; index < start + count; index++) {
                if (!CharInClass(text[index], charClass)) {
                    return false;
                }
            }
            return true;
        }
        
        protected override void Go() {
            string text = runtext;
            int textBeg = runtextbeg;
            int textEnd = runtextend;
            int pos = runtextpos;
            int step = StepStart;
            while (true) {
                CheckTimeout();
                switch (step) {
                    case StepStart: {
                        runtrack[--runtrackpos] = pos;
                        runtrack[--runtrackpos] = 0;
                        runstack[--runstackpos] = pos;
                        runtrack[--runtrackpos] = 1;
                        if (!IsBoundary(pos, textBeg, textEnd)) {
                            step = StepBacktrack;
                            break;
                        }
                        // Frame 2 saves the start, so that a failure anywhere in the dashed form
                        // retries the nine-digit alternative from the same position.
                        runtrack[--runtrackpos] = pos;
                        runtrack[--runtrackpos] = 2;
                        // Checks the first three digits. The '-' tests that follow advance pos
                        // only one character at a time.
                        if (3 > textEnd - pos || !AllInClass(text, pos, 3, DigitClass)) {
                            step = StepBacktrack;
                            break;
                        }
                        pos += 3;
                        if (pos >= textEnd || text[pos++] != '-') {
                            step = StepBacktrack;
                            break;
                        }
                        if (2 > textEnd - pos || !AllInClass(text, pos, 2, DigitClass)) {
                            step = StepBacktrack;
                            break;
                        }
                        pos += 2;
                        if (pos >= textEnd || text[pos++] != '-') {
                            step = StepBacktrack;
                            break;
                        }
                        // After the last four digits the match goes straight to capture.
                        // Characters that come after "ddd-dd-dddd" are not examined, so the match
                        // simply ends there.
                        if (4 > textEnd - pos || !AllInClass(text, pos, 4, DigitClass)) {
                            step = StepBacktrack;
                            break;
                        }
                        pos += 4;
                        step = StepCapture;
                        break;
                    }
                    case StepNineDigits: {
                        // Reached only through frame 2, with pos back at the match start.
                        if (9 > textEnd - pos || !AllInClass(text, pos, 9, DigitClass)) {
                            step = StepBacktrack;
                            break;
                        }
                        pos += 9;
                        // This implements $. It passes only when pos equals textEnd, or when pos
                        // is textEnd - 1 and that last character is '\n'. For "123456789\n" it
                        // passes. For "123456789x" it backtracks.
                        if (pos < textEnd - 1 || (pos < textEnd && text[pos] != '\n')) {
                            step = StepBacktrack;
                            break;
                        }
                        step = StepCapture;
                        break;
                    }
                    case StepCapture: {
                        // Pops the start saved in StepStart and records group 0. Frame 3 lets that
                        // capture be undone later.
                        int start = runstack[runstackpos++];
                        Capture(0, start, pos);
                        runtrack[--runtrackpos] = start;
                        runtrack[--runtrackpos] = 3;
                        runtextpos = pos;
                        return;
                    }
                    default: {
                        // Makes sure the stacks have room before frame handlers push entries.
                        EnsureStorage();
                        switch (runtrack[runtrackpos++]) {
                            case 1:
                                runstackpos++;
                                break;
                            case 2:
                                pos = runtrack[runtrackpos++];
                                step = StepNineDigits;
                                break;
                            case 3:
                                runstack[--runstackpos] = runtrack[runtrackpos++];
                                Uncapture();
                                break;
                            default:
                                pos = runtrack[runtrackpos++];
                                runtextpos = pos;
                                return;
                        }
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Stops at the first character of DigitClass from runtextpos onward. If none is found it
        /// returns false, with runtextpos at runtextend.
        /// </summary>
        protected override bool FindFirstChar() {
            int pos = runtextpos;
            string text = runtext;
            int remaining = runtextend - pos;
            while (remaining > 0) {
                remaining--;
                if (CharInClass(text[pos++], DigitClass)) {
                    runtextpos = pos - 1;
                    return true;
                }
            }
            runtextpos = pos;
            return false;
        }
        
        protected override void InitTrackCount() {
            // Sets runtrackcount for sizing this runner's backtracking storage.
            runtrackcount = 5;
        }
    }

    internal class US_SOCIAL_SECURITYFactory33 : RegexRunnerFactory {
        
        /// <summary>
        /// Creates a new US_SOCIAL_SECURITYRunner33 each time the Regex base needs one.
        /// </summary>
        protected override RegexRunner CreateInstance() {
            return new US_SOCIAL_SECURITYRunner33();
        }
    }
    
    /// <summary>
    ///Custom Regular Expression Class
    ///</summary>
    public class US_SOCIAL_SECURITY : Regex {
        
        /// <summary>
        /// Matching is done by the runner from US_SOCIAL_SECURITYFactory33. Under ExplicitCapture
        /// the pattern's parentheses do not create groups, so capsize stays 1.
        /// </summary>
        public US_SOCIAL_SECURITY() {
            pattern = "\\b(([0-9]{3}-[0-9]{2}-[0-9]{4})|([0-9]{9})$)";
            roptions = (System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace);
            internalMatchTimeout = InfiniteMatchTimeout;
            factory = new US_SOCIAL_SECURITYFactory33();
            capsize = 1;
            InitializeReferences();
        }
        
        /// <summary>
        /// Runs the default constructor, then validates and stores the given timeout.
        /// </summary>
        public US_SOCIAL_SECURITY(TimeSpan matchTimeout) : 
                this() {
            Regex.ValidateMatchTimeout(matchTimeout);
            internalMatchTimeout = matchTimeout;
        }
    }


    /// <summary>
    /// Runs US_SOCIAL_SECURITY2. It rejects area numbers 000 and 666, restricts the area to the
    /// listed ranges, and rejects group 00 and serial 0000. The three (?!...) lookaheads are built
    /// from the helper methods below and do not consume text.
    /// </summary>
    internal class US_SOCIAL_SECURITY2Runner34 : RegexRunner {

        /// <summary>
        /// FindFirstChar uses this class to choose where Go is tried.
        /// </summary>
        private const string FirstCharClass = "\0\u0002\008";
        /// <summary>
        /// Digit0To2Class, Digit0To3Class, Digit0To6Class and Digit5To6Class are each tested at the
        /// one area-number position where the pattern has the matching range.
        /// </summary>
        private const string Digit0To2Class = "\0\u0002\003";
        private const string Digit0To3Class = "\0\u0002\004";
        private const string Digit0To6Class = "\0\u0002\007";
        private const string Digit5To6Class = "\0\u0002\057";
        /// <summary>
        /// Used where the pattern writes [0-9], in the third digit of 7[0-2][0-9] and 7[56][0-9].
        /// </summary>
        private const string Digit0To9Class = "\0\u0002\00:";
        /// <summary>
        /// Used where the pattern writes \d. In .NET without RegexOptions.ECMAScript, \d also
        /// accepts non-ASCII decimal digits, unlike [0-9].
        /// </summary>
        private const string DecimalDigitClass = "\0\0\u0001\t";

        /// <summary>
        /// Each lookahead adds a step that runs after its body fails to match (StepNot666,
        /// StepArea0To6, StepGroup, StepSerial). StepArea0To6 through StepArea77 are the five area
        /// alternatives in pattern order.
        /// </summary>
        private const int StepStart = 0;
        private const int StepNot666 = 1;
        private const int StepArea0To6 = 2;
        private const int StepArea70To72 = 3;
        private const int StepArea73 = 4;
        private const int StepArea75To76 = 5;
        private const int StepArea77 = 6;
        private const int StepAreaDash = 7;
        private const int StepGroup = 8;
        private const int StepSerial = 9;
        private const int StepBacktrack = 10;

        /// <summary>
        /// The caller must have checked that count characters remain from start, because this
        /// helper indexes text directly.
        /// </summary>
        private static bool AllInClass(string text, int start, int count, string charClass) {
            for (int index = start; index < start + count; index++) {
                if (!CharInClass(text[index], charClass)) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Saves the runtrack depth, as a distance from the end of runtrack, and the current
        /// capture count from Crawlpos on runstack. Frame 2 then marks the lookahead's start.
        /// </summary>
        private void BeginLookahead() {
            runstack[--runstackpos] = runtrack.Length - runtrackpos;
            runstack[--runstackpos] = Crawlpos();
            runtrack[--runtrackpos] = 2;
        }

        /// <summary>
        /// Runs when a negative lookahead's body has matched. It pops the saved state and cuts
        /// runtrack back to its depth before BeginLookahead, dropping every frame pushed inside.
        /// Any captures made inside are undone. The caller then backtracks into frames that predate
        /// the lookahead.
        /// </summary>
        private void CloseMatchedLookahead() {
            int crawl = runstack[runstackpos++];
            runtrackpos = runtrack.Length - runstack[runstackpos++];
            while (crawl != Crawlpos()) {
                Uncapture();
            }
        }

        /// <summary>
        /// Runs when a lookahead's body failed, so matching may continue. It pops the saved state,
        /// discards frames from inside the lookahead, and pushes frame 4 with the saved capture
        /// count so that later backtracking restores captures to that point.
        /// </summary>
        private void LeaveFailedLookahead() {
            int crawl = runstack[runstackpos++];
            runtrackpos = runtrack.Length - runstack[runstackpos++];
            runtrack[--runtrackpos] = crawl;
            runtrack[--runtrackpos] = 4;
        }
        
        /// <summary>
        /// Each lookahead is checked in two steps. The body is tried right away; if it matches, the
        /// attempt backtracks past the lookahead. If it fails, the frame pushed just before the
        /// body sends control to the next step with pos unchanged.
        /// </summary>
        protected override void Go() {
            string text = runtext;
            int textBeg = runtextbeg;
            int textEnd = runtextend;
            int pos = runtextpos;
            int step = StepStart;
            while (true) {
                CheckTimeout();
                switch (step) {
                    case StepStart: {
                        runtrack[--runtrackpos] = pos;
                        runtrack[--runtrackpos] = 0;
                        runstack[--runstackpos] = pos;
                        runtrack[--runtrackpos] = 1;
                        if (!IsBoundary(pos, textBeg, textEnd)) {
                            step = StepBacktrack;
                            break;
                        }
                        // (?!000): frame 3 is pushed inside the lookahead. For "000-12-3456",
                        // "000" matches, CloseMatchedLookahead removes frame 3, and backtracking
                        // reaches frames 1 and 0, so no match starts here.
                        BeginLookahead();
                        runtrack[--runtrackpos] = pos;
                        runtrack[--runtrackpos] = 3;
                        if (3 <= textEnd - pos && text[pos] == '0' && text[pos + 1] == '0' && text[pos + 2] == '0') {
                            pos += 3;
                            CloseMatchedLookahead();
                        }
                        // Both branches set StepBacktrack. When "000" did not match, the pop finds
                        // frame 3 and continues at StepNot666 from the same pos.
                        step = StepBacktrack;
                        break;
                    }
                    case StepNot666: {
                        // Only reached when "000" failed to match. That lookahead is closed before
                        // (?!666) opens.
                        LeaveFailedLookahead();
                        BeginLookahead();
                        runtrack[--runtrackpos] = pos;
                        runtrack[--runtrackpos] = 5;
                        if (3 <= textEnd - pos && text[pos] == '6' && text[pos + 1] == '6' && text[pos + 2] == '6') {
                            pos += 3;
                            CloseMatchedLookahead();
                        }
                        step = StepBacktrack;
                        break;
                    }
                    case StepArea0To6: {
                        // Closes (?!666), then starts the area alternatives. Frame 6 moves on to
                        // 7[0-2][0-9] if [0-6]\d\d fails. For "123-45-6789" this branch takes
                        // "123".
                        LeaveFailedLookahead();
                        runtrack[--runtrackpos] = pos;
                        runtrack[--runtrackpos] = 6;
                        if (pos >= textEnd || !CharInClass(text[pos++], Digit0To6Class)) {
                            step = StepBacktrack;
                            break;
                        }
                        if (2 > textEnd - pos || !AllInClass(text, pos, 2, DecimalDigitClass)) {
                            step = StepBacktrack;
                            break;
                        }
                        pos += 2;
                        step = StepAreaDash;
                        break;
                    }
                    // Second area alternative, reached with pos back at the area start. Frame 7
                    // moves on to 73[0-3].
                    case StepArea70To72: {
                        runtrack[--runtrackpos] = pos;
                        runtrack[--runtrackpos] = 7;
                        if (pos >= textEnd || text[pos++] != '7') {
                            step = StepBacktrack;
                            break;
                        }
                        if (pos >= textEnd || !CharInClass(text[pos++], Digit0To2Class)) {
                            step = StepBacktrack;
                            break;
                        }
                        if (pos >= textEnd || !CharInClass(text[pos++], Digit0To9Class)) {
                            step = StepBacktrack;
                            break;
                        }
                        step = StepAreaDash;
                        break;
                    }
                    // 73[0-3]. Frame 8 moves on to 7[56][0-9].
                    case StepArea73: {
                        runtrack[--runtrackpos] = pos;
                        runtrack[--runtrackpos] = 8;
                        if (2 > textEnd - pos || text[pos] != '7' || text[pos + 1] != '3') {
                            step = StepBacktrack;
                            break;
                        }
                        pos += 2;
                        if (pos >= textEnd || !CharInClass(text[pos++], Digit0To3Class)) {
                            step = StepBacktrack;
                            break;
                        }
                        step = StepAreaDash;
                        break;
                    }
                    // 7[56][0-9]. Frame 9 moves on to the last alternative.
                    case StepArea75To76: {
                        runtrack[--runtrackpos] = pos;
                        runtrack[--runtrackpos] = 9;
                        if (pos >= textEnd || text[pos++] != '7') {
                            step = StepBacktrack;
                            break;
                        }
                        if (pos >= textEnd || !CharInClass(text[pos++], Digit5To6Class)) {
                            step = StepBacktrack;
                            break;
                        }
                        if (pos >= textEnd || !CharInClass(text[pos++], Digit0To9Class)) {
                            step = StepBacktrack;
                            break;
                        }
                        step = StepAreaDash;
                        break;
                    }
                    // 77[0-2] is the last area alternative and pushes no frame. For an area such
                    // as "734", all five fail and backtracking unwinds the frame-4 entries and
                    // frames 1 and 0.
                    case StepArea77: {
                        if (2 > textEnd - pos || text[pos] != '7' || text[pos + 1] != '7') {
                            step = StepBacktrack;
                            break;
                        }
                        pos += 2;
                        if (pos >= textEnd || !CharInClass(text[pos++], Digit0To2Class)) {
                            step = StepBacktrack;
                            break;
                        }
                        step = StepAreaDash;
                        break;
                    }
                    case StepAreaDash: {
                        // The dash after the area is required and has no frame of its own. Failing
                        // it sends backtracking into the next area alternative.
                        if (pos >= textEnd || text[pos++] != '-') {
                            step = StepBacktrack;
                            break;
                        }
                        // (?!00) on the group number: if the next two characters are "00", the
                        // lookahead closes and the match backtracks. Otherwise frame 10 resumes at
                        // StepGroup.
                        BeginLookahead();
                        runtrack[--runtrackpos] = pos;
                        runtrack[--runtrackpos] = 10;
                        if (2 <= textEnd - pos && text[pos] == '0' && text[pos + 1] == '0') {
                            pos += 2;
                            CloseMatchedLookahead();
                        }
                        step = StepBacktrack;
                        break;
                    }
                    case StepGroup: {
                        LeaveFailedLookahead();
                        // Reads the two group digits with the \d class, so pos moves past the area
                        // and group, ready for the second dash.
                        if (2 > textEnd - pos || !AllInClass(text, pos, 2, DecimalDigitClass)) {
                            step = StepBacktrack;
                            break;
                        }
                        pos += 2;
                        if (pos >= textEnd || text[pos++] != '-') {
                            step = StepBacktrack;
                            break;
                        }
                        BeginLookahead();
                        runtrack[--runtrackpos] = pos;
                        runtrack[--runtrackpos] = 11;
                        // (?!0000) on the serial. Frame 11 continues at StepSerial when the four
                        // characters are not all '0'.
                        if (4 <= textEnd - pos && text[pos] == '0' && text[pos + 1] == '0' && text[pos + 2] == '0' && text[pos + 3] == '0') {
                            pos += 4;
                            CloseMatchedLookahead();
                        }
                        step = StepBacktrack;
                        break;
                    }
                    case StepSerial: {
                        LeaveFailedLookahead();
                        // The last four \d digits. No boundary follows, so text after them does
                        // not affect the match.
                        if (4 > textEnd - pos || !AllInClass(text, pos, 4, DecimalDigitClass)) {
                            step = StepBacktrack;
                            break;
                        }
                        pos += 4;
                        // Pops the start that StepStart saved, records group 0, and leaves frame
                        // 12 able to undo that capture.
                        int start = runstack[runstackpos++];
                        Capture(0, start, pos);
                        runtrack[--runtrackpos] = start;
                        runtrack[--runtrackpos] = 12;
                        runtextpos = pos;
                        return;
                    }
                    default: {
                        // Makes sure the stacks have room before frame handlers push entries.
                        EnsureStorage();
                        switch (runtrack[runtrackpos++]) {
                            case 1:
                                runstackpos++;
                                break;
                            // Frame 2 discards the two values BeginLookahead saved on runstack.
                            case 2:
                                runstackpos += 2;
                                break;
                            case 3:
                                pos = runtrack[runtrackpos++];
                                step = StepNot666;
                                break;
                            // Frame 4 calls Uncapture until the capture count is back to what
                            // LeaveFailedLookahead recorded.
                            case 4: {
                                int crawl = runtrack[runtrackpos++];
                                while (crawl != Crawlpos()) {
                                    Uncapture();
                                }
                                break;
                            }
                            case 5:
                                pos = runtrack[runtrackpos++];
                                step = StepArea0To6;
                                break;
                            case 6:
                                pos = runtrack[runtrackpos++];
                                step = StepArea70To72;
                                break;
                            case 7:
                                pos = runtrack[runtrackpos++];
                                step = StepArea73;
                                break;
                            case 8:
                                pos = runtrack[runtrackpos++];
                                step = StepArea75To76;
                                break;
                            case 9:
                                pos = runtrack[runtrackpos++];
                                step = StepArea77;
                                break;
                            case 10:
                                pos = runtrack[runtrackpos++];
                                step = StepGroup;
                                break;
                            case 11:
                                pos = runtrack[runtrackpos++];
                                step = StepSerial;
                                break;
                            case 12:
                                runstack[--runstackpos] = runtrack[runtrackpos++];
                                Uncapture();
                                break;
                            default:
                                pos = runtrack[runtrackpos++];
                                runtextpos = pos;
                                return;
                        }
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Scans from runtextpos to the first FirstCharClass character, leaving runtextpos there.
        /// If none is found it returns false with runtextpos at runtextend.
        /// </summary>
        protected override bool FindFirstChar() {
            int pos = runtextpos;
            string text = runtext;
            int remaining = runtextend - pos;
            while (remaining > 0) {
                remaining--;
                if (CharInClass(text[pos++], FirstCharClass)) {
                    runtextpos = pos - 1;
                    return true;
                }
            }
            runtextpos = pos;
            return false;
        }
        
        protected override void InitTrackCount() {
            // Sets runtrackcount, the value the base class uses to size this runner's backtracking
            // storage.
            runtrackcount = 27;
        }
    }

    internal class US_SOCIAL_SECURITY2Factory34 : RegexRunnerFactory {
        
        /// <summary>
        /// Creates a new US_SOCIAL_SECURITY2Runner34 whenever the Regex base needs one.
        /// </summary>
        protected override RegexRunner CreateInstance() {
            return new US_SOCIAL_SECURITY2Runner34();
        }
    }
    
    /// <summary>
    ///Custom Regular Expression Class
    ///</summary>
    public class US_SOCIAL_SECURITY2 : Regex {
        
        /// <summary>
        /// The runner from US_SOCIAL_SECURITY2Factory34 performs the matching. The lookaheads in
        /// the pattern text are carried out by its helper methods.
        /// </summary>
        public US_SOCIAL_SECURITY2() {
            pattern = "\\b(?!000)(?!666)([0-6]\\d{2}|7[0-2][0-9]|73[0-3]|7[56][0-9]|77[0-2])-(?!00)\\d{2}-(?!0000)\\d{4}";
            roptions = (System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace);
            internalMatchTimeout = InfiniteMatchTimeout;
            factory = new US_SOCIAL_SECURITY2Factory34();
            capsize = 1;
            InitializeReferences();
        }
        
        /// <summary>
        /// Chains to the default constructor, then replaces the infinite timeout once the value
        /// passes validation.
        /// </summary>
        public US_SOCIAL_SECURITY2(TimeSpan matchTimeout) : 
                this() {
            Regex.ValidateMatchTimeout(matchTimeout);
            internalMatchTimeout = matchTimeout;
        }
    }


    /// <summary>
    /// Runs the US_ZIP_CODE pattern. It tries five digits, then five digits, a hyphen and four
    /// digits, then nine digits, in that order. Each alternative must be followed by a word
    /// boundary.
    /// </summary>
    internal class US_ZIP_CODERunner35 : RegexRunner {

        /// <summary>
        /// Serves both the [0-9] tests and FindFirstChar, so Go is only tried at characters of this
        /// class.
        /// </summary>
        private const string DigitClass = "\0\u0002\00:";

        private const int StepStart = 0;
        private const int StepFivePlusFour = 1;
        private const int StepNineDigits = 2;
        private const int StepEndBoundary = 3;
        private const int StepBacktrack = 4;

        /// <summary>
        /// Indexes text without checking bounds. Every call site first checks that count characters
        /// remain.
        /// </summary>
        private static bool AllInClass(string text, int start, int count, string charClass) {
            for (int index = start; index < start + count; index++) {
                if (!CharInClass(text[index], charClass)) {
                    return false;
                }
            }
            return true;
        }
        
        protected override void Go() {
            string text = runtext;
            int textBeg = runtextbeg;
            int textEnd = runtextend;
            int pos = runtextpos;
            int step = StepStart;
            while (true) {
                CheckTimeout();
                switch (step) {
                    case StepStart: {
                        runtrack[--runtrackpos] = pos;
                        runtrack[--runtrackpos] = 0;
                        runstack[--runstackpos] = pos;
                        runtrack[--runtrackpos] = 1;
                        if (!IsBoundary(pos, textBeg, textEnd)) {
                            step = StepBacktrack;
                            break;
                        }
                        // Frame 2 saves the start. If the five-digit form or its closing \b fails,
                        // the 5+4 form is tried from the same place.
                        runtrack[--runtrackpos] = pos;
                        runtrack[--runtrackpos] = 2;
                        if (5 > textEnd - pos || !AllInClass(text, pos, 5, DigitClass)) {
                            step = StepBacktrack;
                            break;
                        }
                        pos += 5;
                        // For "12345-6789" the boundary between '5' and '-' already holds, so the
                        // five-digit alternative succeeds and the match is "12345".
                        step = StepEndBoundary;
                        break;
                    }
                    case StepFivePlusFour: {
                        // Frame 3 sends a failure here on to the nine-digit alternative.
                        runtrack[--runtrackpos] = pos;
                        runtrack[--runtrackpos] = 3;
                        if (5 > textEnd - pos || !AllInClass(text, pos, 5, DigitClass)) {
                            step = StepBacktrack;
                            break;
                        }
                        pos += 5;
                        if (pos >= textEnd || text[pos++] != '-') {
                            step = StepBacktrack;
                            break;
                        }
                        if (4 > textEnd - pos || !AllInClass(text, pos, 4, DigitClass)) {
                            step = StepBacktrack;
                            break;
                        }
                        pos += 4;
                        step = StepEndBoundary;
                        break;
                    }
                    case StepNineDigits: {
                        // The last alternative pushes no frame. For "123456789": the five-digit
                        // form fails \b between '5' and '6', the 5+4 form fails at '6', and this
                        // one matches all nine digits.
                        if (9 > textEnd - pos || !AllInClass(text, pos, 9, DigitClass)) {
                            step = StepBacktrack;
                            break;
                        }
                        pos += 9;
                        step = StepEndBoundary;
                        break;
                    }
                    case StepEndBoundary: {
                        // The closing \b is shared by all three alternatives. Failing it
                        // backtracks into whichever alternative frame is still on runtrack.
                        if (!IsBoundary(pos, textBeg, textEnd)) {
                            step = StepBacktrack;
                            break;
                        }
                        // Pops the start saved in StepStart and records group 0. Frame 4 lets the
                        // capture be undone.
                        int start = runstack[runstackpos++];
                        Capture(0, start, pos);
                        runtrack[--runtrackpos] = start;
                        runtrack[--runtrackpos] = 4;
                        runtextpos = pos;
                        return;
                    }
                    default: {
                        // Makes sure the stacks have room before frame handlers push entries.
                        EnsureStorage();
                        switch (runtrack[runtrackpos++]) {
                            case 1:
                                runstackpos++;
                                break;
                            case 2:
                                pos = runtrack[runtrackpos++];
                                step = StepFivePlusFour;
                                break;
                            case 3:
                                pos = runtrack[runtrackpos++];
                                step = StepNineDigits;
                                break;
                            case 4:
                                runstack[--runstackpos] = runtrack[runtrackpos++];
                                Uncapture();
                                break;
                            default:
                                pos = runtrack[runtrackpos++];
                                runtextpos = pos;
                                return;
                        }
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Advances to the first digit at or after runtextpos. If none is found it returns false
        /// with runtextpos at runtextend.
        /// </summary>
        protected override bool FindFirstChar() {
            int pos = runtextpos;
            string text = runtext;
            int remaining = runtextend - pos;
            while (remaining > 0) {
                remaining--;
                if (CharInClass(text[pos++], DigitClass)) {
                    runtextpos = pos - 1;
                    return true;
                }
            }
            runtextpos = pos;
            return false;
        }
        
        protected override void InitTrackCount() {
            // Sets runtrackcount for sizing this runner's backtracking storage.
            runtrackcount = 7;
        }
    }

    internal class US_ZIP_CODEFactory35 : RegexRunnerFactory {
        
        /// <summary>
        /// Creates a new US_ZIP_CODERunner35 each time the Regex base asks for a runner.
        /// </summary>
        protected override RegexRunner CreateInstance() {
            return new US_ZIP_CODERunner35();
        }
    }
    
    /// <summary>
    ///Custom Regular Expression Class
    ///</summary>
    public class US_ZIP_CODE : Regex {
        
        /// <summary>
        /// Matching is done by the runner from US_ZIP_CODEFactory35. ExplicitCapture keeps the
        /// parentheses from forming groups, matching capsize = 1.
        /// </summary>
        public US_ZIP_CODE() {
            pattern = "\\b([0-9]{5}|[0-9]{5}\\-[0-9]{4}|[0-9]{9})\\b";
            roptions = (System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace);
            internalMatchTimeout = InfiniteMatchTimeout;
            factory = new US_ZIP_CODEFactory35();
            capsize = 1;
            InitializeReferences();
        }
        
        /// <summary>
        /// Runs the default constructor, then validates the given timeout and replaces the infinite
        /// one with it.
        /// </summary>
        public US_ZIP_CODE(TimeSpan matchTimeout) : 
                this() {
            Regex.ValidateMatchTimeout(matchTimeout);
            internalMatchTimeout = matchTimeout;
        }
    }
}
