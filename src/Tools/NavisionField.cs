using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace NavisionIDE.Tools {
    /// <summary>
    /// One table field parsed from object text; its triggers are extracted whenever Definition is
    /// set.
    /// </summary>
    public class NavisionField {
        #region Fields
        int fieldId;
        string fieldName;
        string definition;
        string fieldType;
        NavisionObject parentObject;
        #endregion

        [Browsable(false)]
        public Dictionary<string, NavisionProcedure> Triggers = new Dictionary<string, NavisionProcedure>();

        #region Constructors

        public NavisionField()
        {

        }

        public NavisionField(int fieldId, string fieldName) {
            this.fieldId = fieldId;
            this.fieldName = fieldName;
        }

        public NavisionField(int fieldId, string fieldName, string fieldType) {
            this.fieldId = fieldId;
            this.fieldName = fieldName;
            this.fieldType = fieldType;
        }
        #endregion

        #region Properties

        public int FieldId {
            get { return fieldId; }
            set { fieldId = value; }
        }

        public string FieldName {
            get { return fieldName; }
            set { fieldName = value; }
        }

        [Browsable(false)]
        public string Definition {
            get { return definition; }
            // Setting the definition reparses it into a cleared trigger dictionary.
            set { definition = value; Triggers.Clear(); ParseDefinition(); }
        }

        public string[] DefinitionLines {
            // Splits on '\n' only, so lines from CRLF text keep a trailing '\r'.
            get { return definition.Split('\n'); }
        }

        public string FieldType {
            get { return fieldType; }
            set { fieldType = value; }
        }

        [Browsable(false)]
        public NavisionObject ParentObject {
            get { return parentObject; }
            set { parentObject = value; }
        }

        #endregion

        public override string ToString()
        {
            return string.Format("\"{0}\", {1}", fieldName, fieldType);
        }

        /// <summary>
        /// Every line ending in "=BEGIN" or "=VAR" starts a trigger; its body is read to the
        /// matching END and the loop resumes after it, because ReadBlock writes the last line read
        /// back into i.
        /// </summary>
        public void ParseDefinition() {
            string[] definitionLines = this.DefinitionLines;
            for (int i = 0; i < definitionLines.Length; i++) {
                string line = definitionLines[i];
                if (line.Trim().EndsWith("=BEGIN") || line.Trim().EndsWith("=VAR")) {
                    string code = Text.ReadBlock(definitionLines, i, new string[] { "BEGIN", "CASE" }, new string[] { "END" }, true, out i);
                    // The trigger name is the text between the last ';' and the '=', so "
                    // Field=OnValidate=BEGIN" gives "Field" after the earlier '=' cut; for
                    // "...;OnValidate=BEGIN" it gives "OnValidate".
                    string name = line.Substring(line.LastIndexOf(";") + 1);
                    name = name.Remove(name.IndexOf("="));
                    NavisionProcedure p = new NavisionProcedure(this);
                    p.Id = 0;
                    p.IsTrigger = true;
                    p.Name = name.Trim();
                    p.Definition = code;
                    // Triggers always get id 0, so the key is "Name@0" and two triggers with the
                    // same name throw in Add.
                    p.Key = p.Name + "@" + p.Id.ToString();
                    this.Triggers.Add(p.Key, p);
                }
            }
        }
    }
}
