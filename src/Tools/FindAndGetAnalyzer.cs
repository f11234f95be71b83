/*
 * Finds the lines of one object's text that contain FIND and tries to name the table record each
 * call is made on. Analyze clears the public Result list, collects one AnalyzerEntry per matching
 * line, and then resolves each entry's BelongsToTable. It does this from the nearest VAR block
 * above the line and the solution's Objects dictionary. Result is rebuilt on every Analyze call,
 * so entries read from it last only until the next call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace NavisionIDE.Tools
{
    public sealed class FindAndGetAnalyzer
    {
        private NavisionSolution _solution = null;
        private NavisionObject _object = null;

        public List<AnalyzerEntry> Result = new List<AnalyzerEntry>();

       public FindAndGetAnalyzer() { }

       public FindAndGetAnalyzer(NavisionSolution navisionSolution) { }

       public FindAndGetAnalyzer(NavisionObject navisionObject)
       {
           _object = navisionObject;
       }

        public void Analyze() 
        {
            Result.Clear();

            // Without an object there is nothing to scan, so Result stays empty after the Clear
            // above.
            if (_object != null)
            {
                AnalyzeObject();    
            }
        }

        private void AnalyzeObject()
        {
            // The entries must exist first, because the loop below finds each entry's table by its
            // LineNo.
            FindRecordRetrievals();

            foreach (AnalyzerEntry ae in Result)
            {
                ae.BelongsToTable = FindNavisionTable(_object, ae.LineNo);
            }
        }

        private void FindRecordRetrievals()
        {
            for (int i = 0; i < _object.Lines.Length;i++ )
            {
                string ln = _object.Lines[i];
                // Contains is case-sensitive and matches anywhere, so FINDSET, FINDFIRST, and a
                // FIND inside a comment or string each produce an entry.
                if (ln.Contains("FIND"))
                {
                    AnalyzerEntry a = new AnalyzerEntry();

                    a.SourceObject = _object;

                    // A solution set on the analyzer takes precedence; otherwise the entry takes
                    // the solution the object belongs to.
                    if (_solution == null)
                    {
                        a.SourceSolution = _object.BelongsToSolution;
                    }
                    else
                    {
                        a.SourceSolution = _solution;
                    }

                    // LineNo is the zero-based index into Lines.
                    a.LineNo = i;
                    a.LineText = ln;

                    Result.Add(a);
                }
            }
        }

        private NavisionObject FindNavisionTable(NavisionObject sourceObject, int lineNo)
        {
            string tableData = string.Empty;

            NavisionObject no = null;

            string entry = sourceObject.Lines[lineNo].Trim();

            // Only the first FIND on the line is examined.
            int currPos = entry.IndexOf("FIND");

            // A record call reads "Name.FIND"; when FIND is first on the line or has no dot before
            // it, tableData stays empty and the method returns null. Example: in "Cust.FIND('-')",
            // FIND is at 5 and entry[4] is '.'.
            if (currPos > 0 && entry[currPos - 1] == '.')
            {
                // A quoted variable name has '"' just before the dot, so the quote is passed as
                // the delimiter instead of a space.
                if(currPos > 1 && entry[currPos - 2] == '"')
                {
                    tableData = Text.LeftString(entry, currPos - 1, '"');
                }
                else
                {
                    tableData = Text.LeftString(entry, currPos - 1, ' ');
                }
            }

            int varPos = -1;
            
            if(tableData != string.Empty)
            {
                // The search starts two lines above the FIND line and walks up to the nearest line
                // containing VAR.
                for(int i = lineNo - 2; i >= 0; i--)
                {
                    string row = sourceObject.Lines[i];

                    if(Text.ContainsMany(row,new string[] {"VAR"},true))
                    {
                        varPos = i;
                        break;
                    }
                }
            }

            if (varPos != -1)
            {
                string varText = Text.ReadBlock(sourceObject.Lines, varPos, "VAR", "BEGIN", true, out currPos);
                // The variable is declared as "<name>@<id> : Record <table number>;".
                Match declaration = Regex.Match(varText, "^\\s*" + Regex.Escape(tableData) + "@[0-9]+ : Record ([0-9]+);", RegexOptions.Multiline);
                // Group 1 holds the table number, and Regex.Escape keeps characters in the name
                // from acting as pattern syntax.
                if (declaration.Success)
                {
                    // Object keys are "Table" plus the number padded to twelve digits, so Record
                    // 18 looks up "Table000000000018"; a table missing from the solution leaves
                    // the result null.
                    sourceObject.BelongsToSolution.Objects.TryGetValue("Table" + int.Parse(declaration.Groups[1].Value).ToString("000000000000"), out no);
                }
            }

            return no;
        }

    
    }


    /// <summary>
    /// One FIND line found by the analyzer: where it was found and the table it was resolved to, or
    /// null when none was found.
    /// </summary>
    public sealed class AnalyzerEntry
    {
       
        private NavisionSolution sourceSolution = null;
        private NavisionObject sourceObject = null;
        /// <summary>
        /// Holds -1 until FindRecordRetrievals sets the line index.
        /// </summary>
        private int lineNo = -1;
        private string lineText = string.Empty;

        public List<string> FilteredBy = new List<string>();
        
        public NavisionObject BelongsToTable = null;

        public NavisionSolution SourceSolution { get{ return sourceSolution; } 
            set { sourceSolution = value; } }

        public NavisionObject SourceObject { get { return sourceObject; } 
            set { sourceObject = value; } }

        public int LineNo { get { return lineNo; } set { lineNo = value; } }

        public string LineText { get { return lineText; } set { lineText = value; } }

        /// <summary>
        /// Puts each FilteredBy item in double quotes and joins them with commas and no spaces, so
        /// ["No.", "Name"] gives "No.","Name"; an empty list gives an empty string.
        /// </summary>
        public string FilteredByString { get { 
            string retval = string.Empty;
            bool first = true;
            foreach (string s in FilteredBy)
            {
                if (first)
                {
                    retval += string.Format("\"{0}\"", s);
                    first = false;
                }
                else
                {
                    retval += string.Format(",\"{0}\"", s);
                }
            }

            return retval;
        } }

       public AnalyzerEntry() { }

        
    }
}
