/*
 * Describes one procedure, trigger or event of an object and parses its header text. The
 * two-argument constructor reads the name, id and LOCAL flag from the first line. Assigning
 * Definition rebuilds Parameters, or the Rec entry in Locals, from the full text. IsTrigger must
 * be set before Definition, because the setter parses at once and its branch depends on that flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace NavisionIDE.Tools
{
    public class NavisionProcedure
    {
        private string name;
        private string key;
        private int id;
        /// <summary>
        /// Either a NavisionObject or a NavisionField; BuildParametersCollection checks which one
        /// it is to choose the record type for Rec.
        /// </summary>
        private object parentObject;

        public string Name { get { return name; } set { name = value; } }
        public string Key { get { return key; } set { key = value; } }
        public int Id { get { return id; } set { id = value; } }

        public bool Local { get { return local; } set { local = value; } }
        public bool IsEvent { get { return isEvent; } set { isEvent = value; } }
        public bool IsTrigger { get { return isTrigger; } set { isTrigger = value; } }
        public object ParentObject { get { return parentObject; } set { parentObject = value; } }

        private bool local = false;
        private bool isEvent = false;
        private bool isTrigger = false;

        public Dictionary<string, string> Parameters = new Dictionary<string, string>();
        public Dictionary<string, string> Locals = new Dictionary<string, string>();


        public NavisionProcedure(object parentObject) 
        {
            this.parentObject = parentObject;
        }


        // constructor where parse the first line
        public NavisionProcedure(object parentObject,string firstLine)
        {
            this.parentObject = parentObject;

            string line = firstLine.Trim();

            // A line that starts with the LOCAL keyword marks the procedure local.
            if (line.StartsWith("LOCAL "))
            {
                local = true;
            }
            else
            {
                local = false;
            }

            key = string.Empty;
            if (line.Trim().Contains("PROCEDURE"))
            {
                // The regex takes PROCEDURE, a space, and the shortest text up to an '@' followed
                // by digits. For LOCAL PROCEDURE Calc@12(Amount@1000 : Decimal) the key is
                // Calc@12, the name Calc and the id 12.
                key = Regex.Match(line, @"[P][R][O][C][E][D][U][R][E][ ][^+]*?[@][0-9]+").Value.Replace("PROCEDURE ", "");
                name = key.Split('@')[0];
                id = Convert.ToInt32(key.Split('@')[1]);
            }

            if (line.Trim().StartsWith("EVENT"))
            {
                // Events carry two '@' parts: EVENT A@1::B@2( gives the key EVENT A@1::B@2, the
                // name EVENT A@1::B and the id 2.
                key = Regex.Match(line, @"[E][V][E][N][T][ ][^+]*?[(]+").Value.Replace("(", "");
                name = key.Split('@')[0] + "@" + key.Split('@')[1];
                id = Convert.ToInt32(key.Split('@')[2]);

            }
        }

        public string Definition
        {
            get
            {
                return definition;
            }
            set
            {
                definition = value;
                // Parameters (or Locals for a trigger's Rec) are built anew from the definition.
                Parameters.Clear();
                Locals.Clear();
                BuildParametersCollection();
            }
        }

        private string definition;

        private void BuildParametersCollection()
        {
            // An empty definition leaves both collections empty.
            if (definition == "") return;

            if (IsTrigger)
            {
                if (parentObject is NavisionObject)
                {
                    NavisionObject no = parentObject as NavisionObject;
                    if (no.ObjectType == "Table")
                    {
                        // A table trigger gets an implicit Rec of its own table; a field trigger
                        // gets a Rec of the table that owns the field.
                        Locals.Add("Rec", "Rec : Record " + no.ObjectID.ToString());
                    }
                }

                if (parentObject is NavisionField)
                {
                    NavisionField nf = parentObject as NavisionField;
                    Locals.Add("Rec", "Rec : Record " + nf.ParentObject.ObjectID);
                }
            }
            else
            {
                // Only the first line is parsed: the parameters sit between its first '(' and its
                // last ')' and are separated by ';'.
                string[] arrDefinition = definition.Split('\n');

                string paramString = arrDefinition[0];
                paramString = paramString.Remove(0, paramString.IndexOf('(') + 1);      // remove "PROCEDURE AC000371@3ABS(" so the parameters remains
                paramString = paramString.Remove(paramString.LastIndexOf(')'));     

                if (paramString == "") return;

                string[] arrParams = paramString.Split(';');


                foreach (string item in arrParams)
                {

                    // The name ends one character before ':', which drops the space in NAME :
                    // TYPE. VAR is then removed and the @id cut off, so VAR Amount@1000 : Decimal
                    // gives Amount, stored with the whole item as its value. A repeated name makes
                    // Add throw.
                    string paramName = item.Substring(0, item.IndexOf(':') - 1).Replace("VAR ", "");
                    paramName = paramName.Substring(0, paramName.IndexOf('@'));
                    Parameters.Add(paramName, item);
                    
                }
            }

            return;
        }
    }
}
