using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace NavisionIDE.Tools
{
    /// <summary>
    /// Line-based helpers for reading nested BEGIN/END style blocks out of exported object text.
    /// </summary>
    public static class Text
    {
        public static bool StartsWithMany(string s, string[] texts) {
            foreach (string text in texts) {
                if (s.StartsWith(text)) {
                    return true;
                }
            }
            return false;
        }

        public static bool EndsWithMany(string s, string[] texts) {
            foreach (string text in texts) {
                if (s.EndsWith(text)) {
                    return true;
                }
            }
            return false;
        }

        public static bool ContainsMany(string s, string[] texts, bool wholeWord) {
            foreach (string text in texts) {
                if (wholeWord) {
                    // With wholeWord, s is split on these delimiters and an exact word is
                    // required; a search text that is itself a delimiter is removed from the set
                    // so it can still be found.
                    string delimiters = " (){}[],.;:+-*/=";
                    if (delimiters.Contains(text)) {
                        delimiters = delimiters.Replace(text, "");
                    }
                    string[] words = s.Split(delimiters.ToCharArray());
                    if (Array.IndexOf(words, text) >= 0) {
                        return true;
                    }
                    // Quoted names may contain spaces or delimiters and would never match as one
                    // split word, so they fall back to a substring test.
                    if (text.StartsWith("\"") && text.EndsWith("\"")) {
                        if (s.Contains(text))
                            return true;
                    }
                }
                else {
                    if (s.Contains(text))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Compute exact entries of word or combination in a string
        /// </summary>
        /// <param name="s">String</param>
        /// <param name="texts">Words to find</param>
        /// <param name="wholeWord">Take into account only whole words</param>
        /// <returns></returns>
        public static int EntriesCount(string s, string[] texts, bool wholeWord) {
            int result = 0;
            foreach (string w in texts) {
                // Tests a window of w.Length characters at every position from the end; for "END
                // END" and "END" without wholeWord it counts 2.
                for (int i = s.Length - 1; i >= 0; i--) {
                    string window;
                    if (s.Length - i > w.Length) {
                        window = s.Substring(i, w.Length);
                    } else {
                        window = s.Substring(i);
                    }
                    if (wholeWord) {
                        if (window == w) {
                            // The whole-word test only accepts the listed neighbours: the line's
                            // start, a space or '=' before the word and its end, a space or ';'
                            // after it. A word inside a longer one, or followed by other
                            // punctuation such as '(', is not counted.
                            string before = i > 0 ? s.Substring(i - 1, 1) : " ";
                            string after = i + w.Length < s.Length ? s.Substring(i + w.Length, 1) : " ";
                            if ((before == " " || before == "=") && (after == " " || after == ";")) {
                                result++;
                            }
                        }
                    }
                    else {
                        if (window.Contains(w)) {
                            result++;
                        }
                    }
                }
            }            
            return result;
        }

        public static string ReadBlock(TextReader reader, string blockStartText, string blockEndText) {
            return ReadBlock(reader, new string[] { blockStartText }, new string[] { blockEndText }, false);
        }

        public static string ReadBlock(TextReader reader, string blockStartText, string blockEndText, bool wholeWord) {
            return ReadBlock(reader, new string[] { blockStartText }, new string[] { blockEndText }, wholeWord);
        }

        /// <summary>
        /// blocksRead starts at -1: the first start marker brings it to 0, nested starts raise it
        /// and end markers lower it, and the block ends when an end marker is seen at depth 0.
        /// </summary>
        public static string ReadBlock(TextReader reader, string[] blockStartText, string[] blockEndText, bool wholeWord) {
            StringBuilder sb = new StringBuilder();
            int blocksRead = -1;
            bool blockStartFound = false;
            while (true) {
                // No end-of-stream check: a null line from ReadLine throws at Trim.
                string s = reader.ReadLine();
                sb.Append(s + "\n");
                if (ContainsMany(s.Trim(), blockStartText, wholeWord)) {
                    blocksRead++;
                    blockStartFound = true;
                    // The opening line is skipped for end tests unless it also closes with '}', so
                    // "{ text }" on one line still returns at once.
                    if (blocksRead == 0 && !s.Trim().EndsWith("}")) {
                        continue;
                    }
                }
                // An end marker seen before any start marker ends the read immediately with the
                // text so far.
                if (ContainsMany(s.Trim(), blockEndText, wholeWord) && blocksRead == -1) {
                    return sb.ToString();
                }
                if (ContainsMany(s.Trim(), blockEndText, wholeWord) && blocksRead == 0) {
                    if (blockStartFound) {
                        return sb.ToString();
                    }
                    else {
                        return string.Empty;
                    }
                }
                if (ContainsMany(s.Trim(), blockEndText, wholeWord)) {
                    blocksRead -= EntriesCount(s.Trim(), blockEndText, wholeWord);  
                }
            }
        }

        /// <summary>
        /// Reads a code section from a stream, registering each procedure on obj and in the tree,
        /// and collecting global variable lines under the globals node.
        /// </summary>
        public static string ReadCodeBlock(TextReader reader, string blockStartText, string blockEndText,
            NavisionObject obj, TreeNode globals, TreeNode localProcs, TreeNode globalProcs) {
            StringBuilder sb = new StringBuilder();
            int blocksRead = -1;
            bool blockStartFound = false;
            NavisionProcedure currentProc = null;
            bool readingVariables = false;
            bool readingProcedures = false;            
            while (true) {
                string s = reader.ReadLine();
                if (s != string.Empty) {
                    sb.Append(s + "\n");
                    if (s.Trim().StartsWith("VAR") && !readingProcedures) {
                        readingVariables = true;
                    }
                    if (s.Trim().StartsWith("PROCEDURE") || s.Trim().StartsWith("LOCAL")) {
                        readingVariables = false;
                        readingProcedures = true;
                        currentProc = new NavisionProcedure(obj, s);
                        obj.Methods.Add(currentProc.Key, currentProc);
                        if (currentProc.Local)
                            localProcs.Nodes.Add(currentProc.Name).Tag = currentProc;
                        else 
                            globalProcs.Nodes.Add(currentProc.Name).Tag = currentProc;
                        // The procedure body is consumed from the reader here, so the outer loop
                        // resumes after the procedure's END.
                        currentProc.Definition = ReadBlock(reader, new string[] { "BEGIN" }, new string[] { "END" }, true);
                        sb.Append(currentProc.Definition);
                    }
                    if (readingVariables && s.Trim() != "VAR") {
                        globals.Nodes.Add(s.Trim());
                    }
                }               
                if (s.Trim().StartsWith(blockStartText)) {
                    blocksRead++;
                    blockStartFound = true;
                    if (blocksRead == 0) {
                        continue;
                    }
                }
                if (blocksRead == -1 && s != string.Empty) {
                    // Before the start marker is seen, the first non-empty line is returned by
                    // itself rather than the accumulated text.
                    return s;
                }
                if (s.Trim().EndsWith(blockEndText) && blocksRead == 0) {
                    if (blockStartFound) {
                        return sb.ToString();
                    }
                    else {
                        return string.Empty;
                    }
                }
                if (s.Trim().EndsWith(blockEndText)) {
                    blocksRead--;
                }
            }
        }

        public static string ReadBlock(string[] lines, int startLineNo, string blockStartText, string blockEndText, bool wholeWord, out int lastLineNo) {
            return ReadBlock(lines, startLineNo, new string[] { blockStartText }, new string[] { blockEndText }, wholeWord, out lastLineNo);
        }

        /// <summary>
        /// Array form of the code reader: fills obj.Methods, obj.Globals and obj.Documentation and
        /// returns the variable, procedure and documentation lines it read, each ending in '\n'.
        /// </summary>
        public static string ReadCodeBlock(string[] lines, int startLineNo, string blockStartText, string blockEndText, bool wholeWord, out int lastLineNo, NavisionObject obj) {
            int blocksRead = -1;
            bool blockStartFound = false;
            NavisionProcedure currentProc = null;
            bool readingVariables = false;
            bool readingProcedures = false;
            StringBuilder sb = new StringBuilder();
            for (int currentLineNo = startLineNo; currentLineNo < lines.Length; currentLineNo++) {
                string s = lines[currentLineNo];
                if (s != string.Empty) {
                    if (s.Trim().StartsWith("VAR") && !readingProcedures) {
                        readingVariables = true;
                        sb.Append(s + "\n");
                    }
                    if (s.Trim().StartsWith("PROCEDURE") || s.Trim().StartsWith("LOCAL") || s.Trim().StartsWith("EVENT")) {
                        readingVariables = false;
                        readingProcedures = true;
                        currentProc = new NavisionProcedure(obj, s);
                        obj.Methods.Add(currentProc.Key, currentProc);
                        // ReadBlock sets currentLineNo to the procedure's last line, so the for
                        // loop continues after its END.
                        currentProc.Definition = ReadBlock(lines, currentLineNo, new string[] { "BEGIN", "CASE" }, new string[] { "END" }, true, out currentLineNo);
                        sb.Append(currentProc.Definition);
                        readingProcedures = false;
                    }
                    if (readingVariables && s.Trim() != "VAR") {
                        var index = s.IndexOf(":");
                        if (index > 0) {
                            string key = s.Substring(0, index).Trim();
                            // Keyed by the text before the first ':'; a repeated variable name
                            // throws in Add.
                            obj.Globals.Add(key, s.Trim());
                        }
                        sb.Append(s + "\n");
                    }
                    // A BEGIN outside procedures followed by a line ending in '{' marks the
                    // documentation block; reading lines+1 throws if BEGIN is the final line.
                    if (!readingProcedures && s.Trim().StartsWith("BEGIN") && lines[currentLineNo +1].EndsWith("{") ) {
                        obj.Documentation = ReadBlock(lines, currentLineNo +1, new string[] { "{" }, new string[] { "}" }, false, out currentLineNo);
                        sb.Append(obj.Documentation);
                    }
                }
                if (s.Trim().StartsWith(blockStartText)) {
                    blocksRead++;
                    blockStartFound = true;
                    if (blocksRead == 0) {
                        continue;
                    }
                }
                if (blocksRead == -1 && s != string.Empty) {
                    lastLineNo = currentLineNo;
                    return sb.ToString();
                }
                if (s.Trim().EndsWith(blockEndText) && blocksRead == 0) {
                    if (blockStartFound) {
                        lastLineNo = currentLineNo;
                        return sb.ToString();
                    }
                    else {
                        lastLineNo = currentLineNo;
                        return string.Empty;
                    }
                }
                if (s.Trim().EndsWith(blockEndText)) {
                    blocksRead--;
                }
            }
            // Running out of lines without closing the block yields an empty string.
            lastLineNo = lines.Length - 1;
            return string.Empty;
        }
        
        public static string ReadBlock(string[] lines, int startLineNo, string[] blockStartText, string[] blockEndText, bool wholeWord, out int lastLineNo) {
            StringBuilder sb = new StringBuilder();
            int blocksRead = -1;
            bool blockStartFound = false;
            lastLineNo = -1;
            for (int currentLineNo = startLineNo; currentLineNo < lines.Length; currentLineNo++) {
                string s = lines[currentLineNo];
                sb.Append(s + '\n');
                if (ContainsMany(s.Trim(), blockStartText, wholeWord)) {
                    // Unlike the stream form, the depth rises by the number of start markers on
                    // the line, so "BEGIN ... CASE" counts two levels.
                    blocksRead += EntriesCount(s.Trim(), blockStartText, wholeWord);
                    blockStartFound = true;
                    if (blocksRead == 0 && !s.Trim().EndsWith("}")) {
                        continue;
                    }
                }
                if (ContainsMany(s.Trim(), blockEndText, wholeWord) && blocksRead == -1) {
                    lastLineNo = currentLineNo;
                    return sb.ToString();
                }
                if (ContainsMany(s.Trim(), blockEndText, wholeWord) && blocksRead == 0) {
                    if (blockStartFound) {
                        lastLineNo = currentLineNo;
                        return sb.ToString();
                    }
                    else {
                        // End found at depth 0 without any start: returns empty and reports
                        // startLineNo, so callers do not skip past the line.
                        lastLineNo = startLineNo;
                        return string.Empty;
                    }
                }
                if (ContainsMany(s.Trim(), blockEndText, wholeWord)) {
                    blocksRead -= EntriesCount(s.Trim(), blockEndText, wholeWord);
                }
            }
            // lastLineNo is one past the last index when the block never closes.
            lastLineNo = lines.Length;
            return sb.ToString();
        }

        public static string LeftString(string text, int startingPos) {
            // startingPos is treated as 1-based: LeftString("abcdef", 3) gives "ab".
            return text.Substring(0, startingPos - 1);
        }

        public static string LeftString(string text, int startingPos, char readToChar) {
            return LeftString(text, startingPos, new char[] { readToChar });
        }

        public static string LeftString(string text, int startingPos, char[] readToChars) {
            int readTo;
            for (readTo = startingPos; readTo >= 0; readTo--) {
                if (Array.IndexOf(readToChars, text[readTo]) >= 0) {
                    break;
                }
            }
            // Returns the characters between the nearest stop char at or before startingPos and
            // startingPos, excluding both ends.
            return text.Substring(readTo + 1, startingPos - readTo - 1);
        }

        public static string RightString(string text, int startingPos, char readToChar) {
            return RightString(text, startingPos, new char[] { readToChar });
        }

        public static string RightString(string text, int startingPos, char[] readToChars) {
            int readTo;
            for (readTo = startingPos; readTo < text.Length; readTo++) {
                if (Array.IndexOf(readToChars, text[readTo]) >= 0) {
                    break;
                }
            }
            // Returns the characters after startingPos up to the stop character, or to the end of
            // the text when there is none, excluding the stop character.
            return text.Substring(startingPos + 1, readTo - startingPos - 1);
        }

    }
}
