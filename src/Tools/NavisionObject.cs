/*
 * Holds one C/AL object read from a text export: its header (type, id, name), the raw text of each
 * block, and parsed tables of fields, form controls, properties and triggers. ReadObjects buffers
 * every line of an export, creates an object from each OBJECT header with ReadObjectHeaderLine,
 * stores the brace block after it as ObjectText and, unless quick loading, calls ParseObjectText
 * to cut that text into blocks and collections. FindDependencies rescans ObjectText line by line
 * for references to other objects and looks them up in the owning solution, so BelongsToSolution
 * must be set first. The block setters raise HasChanges unless Suspend is in force, and HasChanges
 * relays the flag to the solution and redraws the asterisk on the tree node and tab title. The
 * static ReadNavision* methods are a second path that reads straight from a TextReader and builds
 * the explorer subtree while reading, while AssignTreeNode builds that subtree afterwards from
 * parsed data.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using NavisionIDE.Dialogs;
using Fireball.Windows.Forms;
using Equin.ApplicationFramework;

namespace NavisionIDE.Tools
{
    /// <summary>
    /// Represents a navision object that tryies to parse every single element of a C/AL Object.
    /// </summary>
    public class NavisionObject : IItemFilter<NavisionObject>
    {

        /// <summary>
        /// Starts as Full; ReadObjects sets Quick when it skips parsing, and ParseObjectText sets
        /// Full again once a complete parse finishes.
        /// </summary>
        private ObjectLoadStatus loadStatus = ObjectLoadStatus.Full;
        /// <summary>
        /// Header word such as "Table" or "Form". It prefixes ObjectKey and ShortObjectKey, and its
        /// case matters: most comparisons here are against "Table" or "Form" exactly, but the
        /// folder choice in AssignTreeNode lowercases it first.
        /// </summary>
        [Bindable(true)]
        private string objectType;
        /// <summary>
        /// Numeric id from the header; it is zero-padded to twelve digits in ObjectKey and written
        /// plain in ShortObjectKey.
        /// </summary>
        [Bindable(true)]
        private int objectID = 0;
        [Bindable(true)]
        private string objectName;
        private string documentation;
        /// <summary>
        /// Raw OBJECT-PROPERTIES block; ParseObjectProperties reads the Version List, Date, Time
        /// and Modified lines out of it and also turns any trigger found there into a Methods
        /// entry.
        /// </summary>
        [Browsable(false)]
        private string objectPropertiesText;
        /// <summary>
        /// Kept at most 80 characters, because the VersionList setter throws before storing a
        /// longer value.
        /// </summary>
        private string versionList;
        private DateTime modificationDate;
        /// <summary>
        /// Stored exactly as it appears after "Time=" in the export; no parsing is done on it.
        /// </summary>
        private string modificationTime;
        /// <summary>
        /// Mirrors the export's own Modified=Yes flag and is unrelated to hasChanges, which tracks
        /// edits made in this program.
        /// </summary>
        private bool modified = false;
        /// <summary>
        /// Unsaved local edits; written through HasChanges so the solution and the tree and tab
        /// captions follow it.
        /// </summary>
        private bool hasChanges = false;
        /// <summary>
        /// One boolean, not a counter: while true, the block setters skip raising HasChanges. A
        /// single Resume ends the suspension however many Suspend calls came before it.
        /// </summary>
        private bool suspended = false;
        /// <summary>
        /// Raw PROPERTIES block (the object's own properties, not OBJECT-PROPERTIES);
        /// ParseProperties turns it into the Properties dictionary and trigger entries in Methods.
        /// </summary>
        [Browsable(false)]
        private string propertiesText;
        [Browsable(false)]
        private string fieldsText;
        [Browsable(false)]
        private string keysText;
        [Browsable(false)]
        private string codeText;
        /// <summary>
        /// Whole text of the object from its OBJECT header line through the closing brace.
        /// ParseObjectText and FindDependencies both work only from this string.
        /// </summary>
        [Browsable(false)]
        private string objectText;
        [Browsable(false)]
        private string dataItemsText;
        /// <summary>
        /// The only block field that starts as an empty string rather than null.
        /// </summary>
        [Browsable(false)]
        private string controlsText = string.Empty;
        [Browsable(false)]
        private string elementsText;
        [Browsable(false)]
        private string eventsText;
        [Browsable(false)]
        private string requestFormText;
        [Browsable(false)]
        private string sectionsText;

        /// <summary>
        /// AssignTreeNode casts each value to string to label a node, so anything stored here has
        /// to be a string.
        /// </summary>
        [Browsable(false)]
        private Dictionary<string,object> globals = new Dictionary<string,object>();
        /// <summary>
        /// Exposed through Procedures only; the parsers in this class put triggers into the public
        /// Methods dictionary instead.
        /// </summary>
        [Browsable(false)]
        private Dictionary<string, NavisionProcedure> procedures = new Dictionary<string, NavisionProcedure>();

        /// <summary>
        /// Editor that shows this object's code, if one is open; only stored and returned here.
        /// </summary>
        [Browsable(false)]
        private CodeEditorControl codeEditorWindow = null;
        /// <summary>
        /// Tab that shows this object; HasChanges rewrites its Title with or without a leading
        /// asterisk.
        /// </summary>
        [Browsable(false)]
        private TabPageEx tabPageControl = null;

        /// <summary>
        /// Owning solution. FindDependencies and FindCodeDependency read its Objects without a null
        /// check, and HasChanges only relays changes and redraws captions when it is set.
        /// </summary>
        [Browsable(false)]
        private NavisionSolution belongsToSolution = null;
        /// <summary>
        /// Explorer node for this object, set by the ReadNavision* methods or created by
        /// AssignTreeNode; HasChanges rewrites its Text.
        /// </summary>
        [Browsable(false)]
        private TreeNode node = null;
        /// <summary>
        /// Section name kept for forms; only stored and returned here.
        /// </summary>
        [Browsable(false)]
        private string selectedSection = null;

        /// <summary>
        /// Plain selection flag with no side effects.
        /// </summary>
        private bool selected = false;

        /// <summary>
        /// Dependencies. 
        /// </summary>
        public SortedDictionary<string, ObjectDependency> Dependencies = new SortedDictionary<string, ObjectDependency>();

        /// <summary>
        /// A list of referencses. (Where is this object being used).
        /// </summary>
        public SortedDictionary<string, ObjectDependency> WhereIsUsed = new SortedDictionary<string, ObjectDependency>();

        /// <summary>
        /// A dictionary of table fields.
        /// </summary>
        public Dictionary<int, NavisionField> Fields = new Dictionary<int, NavisionField>();

        /// <summary>
        /// A dictionary of form controls and their values.
        /// </summary>
        public Dictionary<int, NavisionControl> UIControls = new Dictionary<int, NavisionControl>();

        /// <summary>
        /// A dictionary of properties values.
        /// </summary>
        public Dictionary<string, string> Properties = new Dictionary<string, string>();

        /// <summary>
        /// A dictionary of procedures in a object.
        /// </summary>
        public Dictionary<string, NavisionProcedure> Methods = new Dictionary<string, NavisionProcedure>();


        /// <summary>
        /// Each parsed error line should be added to this list.
        /// </summary>
        public List<string> Errors = new List<string>();

        /// <summary>
        /// Parsed Lines
        /// </summary>
        public string[] Lines;


        #region Constructors
        /// <summary>
        /// Empty default constructor.
        /// </summary>
        public NavisionObject()
        {
            // Type starts as an empty string rather than null, so ObjectKey and ToString give only
            // the padded id, for example "000000000000" for id 0, instead of throwing.
            objectType = "";
            objectID = 0;
            objectName = string.Empty;
            // Dependencies and WhereIsUsed are emptied here as well, so the object starts with no
            // recorded references.
            Dependencies.Clear();
            WhereIsUsed.Clear();
        }

        /// <summary>
        /// Creates a new instance of NavisionObject with a specific Object Type, Object ID and Object Name.
        /// </summary>
        /// <param name="objectType">The NAV Object Type. ie. TABLE, FORM, CODEUNIT etc.</param>
        /// <param name="objectID">Object ID</param>
        /// <param name="objectName">Object Name</param>
        public NavisionObject(string objectType, int objectID, string objectName)
        {
            // Fields are assigned directly, skipping the ObjectName setter, so a freshly built
            // object never starts with HasChanges raised. ReadObjectHeaderLine creates every
            // object through this constructor.
            this.objectType = objectType;
            this.objectID = objectID;
            this.objectName = objectName;
            Dependencies.Clear();
            WhereIsUsed.Clear();
        }
        #endregion

        /// <summary>
        /// Type, the id padded to twelve digits, then the name: table 18 named Customer gives
        /// "Table000000000018, Customer". The padding makes ids of one type sort in number order
        /// when compared as text.
        /// </summary>
        public override string ToString()
        {
            return objectType + objectID.ToString("000000000000") + ", " + this.objectName;
        }

        #region Properties

        /// <summary>
        /// Gets or sets the object's loadstatus, which determines whether the object was fully loaded
        /// or if klust has the basic settings. Because of performance issues, when loading an object only the 
        /// basics will be loaded. When the object itself is opened, the object will first be
        /// fully parsed.
        /// </summary>
        /// <value>An NavisionObject.ObjectLoadStatus value</value>
        [Browsable(false)]
        public ObjectLoadStatus LoadStatus
        {
            // Read by AssignTreeNode: a Quick object gets only a "{not loaded}" placeholder child.
            get { return loadStatus; }
            set { loadStatus = value; }
        }

        /// <summary>
        /// Gets or sets the object type.
        /// </summary>
        /// <value>The object type.</value>
        [Bindable(true)]
        public string ObjectType
        {
            // Changing the type or id changes ObjectKey and ShortObjectKey at once, because both
            // are computed on every read; neither setter raises HasChanges or redraws the node
            // text.
            get { return objectType; }
            set { objectType = value; }
        }

        /// <summary>
        /// Gets or sets the object ID.
        /// </summary>
        /// <value>The object ID.</value>
        [Bindable(true)]
        public int ObjectID
        {
            get { return objectID; }
            set { objectID = value; }
        }

        /// <summary>
        /// Gets or sets the name of the object.
        /// </summary>
        /// <value>The name of the object.</value>
        [Bindable(true)]
        public string ObjectName
        {
            get { return objectName; }
            // Assigning a name, unless suspended, raises HasChanges, which also rewrites the node
            // and tab captions with the new name.
            set { objectName = value; if (!suspended) HasChanges = true; }
        }

        /// <summary>
        /// Gets or sets the documentation text of an object. 
        /// <para>Note: The OBJECT-PROPERTIES block contains a seperate documentation line, this seems to be the latest version of the text. Maybe.</para>
        /// </summary>
        /// <value>The documentation text.</value>
        [Browsable(false)]
        public string Documentation
        {
            get { return documentation; }
            set { documentation = value; if (!suspended) HasChanges = true; }
        }

        /// <summary>
        /// Gets or sets the object properties text of an object.
        /// </summary>
        /// <value>The object properties text.</value>
        [Browsable(false)]
        public string ObjectPropertiesText
        {
            get { return objectPropertiesText; }
            // Like the other block setters, this stores the text and then raises HasChanges unless
            // the object is suspended; ParseObjectText writes the backing fields directly instead,
            // so parsing never raises the flag.
            set { objectPropertiesText = value; if (!suspended) HasChanges = true; }
        }

        /// <summary>
        /// Gets or sets the version list text of an object. Note - count the number of characters and add one for every ";" in the text.
        /// </summary>
        /// <value>The version list text.</value>
        public string VersionList
        {
            get { return versionList; }
            set
            {
                // A null value fails here with a NullReferenceException from value.Length; a value
                // over 80 characters throws before anything is stored, so the old value stays.
                if (value.Length > 80)
                    throw new Exception("Version List is too long. Only 80 characters are allowed.");

                // The field takes the new value before the line search, so it keeps it even when
                // no "Version List=" line exists; in that case HasChanges is not raised.
                versionList = value;

                // Lines must already be filled; it is set by ParseObjectText or, in
                // ReadNavisionCodeunit, right before ParseObjectProperties. Only the first
                // matching line is rewritten, and edits land in Lines, not in ObjectText.
                for (int i = 0; i < Lines.Length; i++)
                {
                    string line = Lines[i];
                    if (line.Trim().StartsWith("Version List="))
                    {
                        // The line is rebuilt from scratch, so any indentation before "Version
                        // List=" in the original line is not kept.
                        line = "Version List=" + value;
                        // Adds the ";" the export format ends this line with: "NAVW15.00" becomes
                        // "Version List=NAVW15.00;", while a value already ending in ";" gets no
                        // second one.
                        if (!line.EndsWith(";"))
                            line += ";";

                        Lines[i] = line;

                        if (!suspended)
                            HasChanges = true;

                        // Stops after the first match; later "Version List=" lines, if any, are
                        // left as they were.
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the object's last modificationdate.
        /// </summary>
        /// <value>The modification date.</value>
        public DateTime ModificationDate
        {
            get { return modificationDate; }
            set { modificationDate = value; }
        }

        /// <summary>
        /// Gets or sets the object's last modification time.
        /// </summary>
        /// <value>The modification time.</value>
        public string ModificationTime
        {
            get { return modificationTime; }
            set { modificationTime = value; }
        }


        /// <summary>
        /// Gets or sets a value that specifies whether the Object was modified or not.
        /// </summary>
        /// <value><c>true</c> if modified; otherwise, <c>false</c>.</value>
        public bool Modified
        {
            // Setting this does not raise HasChanges; it only records the Modified flag read from
            // OBJECT-PROPERTIES.
            get { return modified; }
            set { modified = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether the Object has been modified locally and needs to be saved (offline) 
        /// or published to server (in case of integrated mode). Also is shows an asterisk before the object name if modified. 
        /// </summary>
        /// <value><c>true</c> if modified; otherwise, <c>false</c>.</value>
        public bool HasChanges
        {
            get
            {
                return hasChanges;
            }
            set
            {
                // The flag is stored even when no solution is attached; the caption update below
                // is skipped in that case.
                hasChanges = value;
                // A change is passed on to the solution (which only its Save clears, as another
                // object may still hold an edit), and the asterisk in the node text and tab title
                // is refreshed, only when the object belongs to a solution. Without one, only the
                // flag is stored.
                if (BelongsToSolution != null)
                {
                    // Because of the OR, passing false here never lowers the solution's flag; it
                    // can only raise it.
                    belongsToSolution.HasChanges |= value;
                    if (node != null)
                    {
                        if (hasChanges)
                        {
                            // Caption format is "*" + name + " (" + ShortObjectKey + ")", e.g.
                            // "*Customer (Table18)". The ReadNavision* methods label nodes as
                            // "Customer (18)", so the first HasChanges assignment switches the
                            // label to the longer form.
                            node.Text = "*" + objectName + string.Format(" ({0})", ShortObjectKey);
                        }
                        else
                        {
                            node.Text = objectName + string.Format(" ({0})", ShortObjectKey);
                        }
                    }
                    if (tabPageControl != null)
                    {
                        if (hasChanges)
                        {
                            // The tab title follows the same format as the node text, so both show
                            // the same asterisk state.
                            tabPageControl.Title = "*" + objectName + string.Format(" ({0})", ShortObjectKey);
                        }
                        else
                        {
                            tabPageControl.Title = objectName + string.Format(" ({0})", ShortObjectKey);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Suspends the object, preventing the HasChanges property from being modified allowing to undo changes to 
        /// the object without having to save them. 
        /// </summary>
        public void Suspend()
        {
            // Used by ReadObjects and ParseObjectText around loading so that filling the blocks
            // does not look like an edit.
            suspended = true;
        }

        /// <summary>
        /// Resumes the object, resuming the HasChanges property functionality.
        /// </summary>
        public void Resume()
        {
            // Resuming does not replay anything: changes made while suspended stay unflagged.
            suspended = false;
        }

        /// <summary>
        /// Holds a properties text block of an object. (NOT object properties)
        /// </summary>
        /// <value>The properties text.</value>
        [Browsable(false)]
        public string PropertiesText
        {
            get { return propertiesText; }
            // The ReadNavision* methods assign blocks through setters like this one without
            // suspending the object themselves, so unless the caller suspended it, reading through
            // them leaves HasChanges raised.
            set { propertiesText = value; if (!suspended) HasChanges = true; }
        }

        /// <summary>
        /// Gets a boolean value determining if the object has been suspended, meaning that
        /// changes to the object aren't added to the Changes list. 
        /// </summary>
        /// <value><c>true</c> if suspended; otherwise, <c>false</c>.</value>
        [Browsable(false)]
        public bool Suspended
        {
            // Read-only view of the flag set by Suspend and cleared by Resume.
            get { return suspended; }
        }

        /// <summary>
        /// Gets or sets the fields text block.
        /// </summary>
        /// <value>The fields text.</value>
        [Browsable(false)]
        public string FieldsText
        {
            get { return fieldsText; }
            set { fieldsText = value; if (!suspended) HasChanges = true; }
        }

        /// <summary>
        /// Gets or sets the keys text block.
        /// </summary>
        /// <value>The keys text.</value>
        [Browsable(false)]
        public string KeysText
        {
            get { return keysText; }
            set { keysText = value; if (!suspended) HasChanges = true; }
        }

        /// <summary>
        /// Gets or sets the code text block.
        /// </summary>
        /// <value>The code text.</value>
        [Browsable(false)]
        public string CodeText
        {
            get { return codeText; }
            set { codeText = value; if (!suspended) HasChanges = true; }
        }

        /// <summary>
        /// Gets or sets the controls text block.
        /// </summary>
        /// <value>The controls text.</value>
        [Browsable(false)]
        public string ControlsText
        {
            get { return controlsText; }
            set { controlsText = value; if (!suspended) HasChanges = true; }
        }

        /// <summary>
        /// Gets or sets the object text.
        /// </summary>
        /// <value>The object text.</value>
        [Browsable(false)]
        public string ObjectText
        {
            // Every line the ReadNavision* methods and ReadTextBlock read is appended through this
            // setter, so the text is rebuilt by concatenation once per line and HasChanges is
            // raised each time unless suspended.
            get { return objectText; }
            set { objectText = value; if (!suspended) HasChanges = true; }
        }

        /// <summary>
        /// Gets or sets the data items text block.
        /// </summary>
        /// <value>The data items text.</value>
        [Browsable(false)]
        public string DataItemsText
        {
            get { return dataItemsText; }
            set { dataItemsText = value; if (!suspended) HasChanges = true; }
        }

        /// <summary>
        /// Gets or sets the elements text block.
        /// </summary>
        /// <value>The elements text.</value>
        [Browsable(false)]
        public string ElementsText
        {
            get { return elementsText; }
            set { elementsText = value; if (!suspended) HasChanges = true; }
        }

        /// <summary>
        /// Gets or sets the events text block.
        /// </summary>
        /// <value>The events text.</value>
        [Browsable(false)]
        public string EventsText
        {
            get { return eventsText; }
            set { eventsText = value; if (!suspended) HasChanges = true; }
        }

        /// <summary>
        /// Gets or sets the request form text of an event.
        /// </summary>
        /// <value>The request form text.</value>
        [Browsable(false)]
        public string RequestFormText
        {
            get { return requestFormText; }
            set { requestFormText = value; if (!suspended) HasChanges = true; }
        }

        /// <summary>
        /// Gets or sets the sections block.
        /// </summary>
        /// <value>The sections text.</value>
        [Browsable(false)]
        public string SectionsText
        {
            get { return sectionsText; }
            set { sectionsText = value; if (!suspended) HasChanges = true; }
        }
        /// <summary>
        /// Gets or sets the object's globals.
        /// </summary>
        /// <value>The globals.</value>
        [Browsable(false)]
        public Dictionary<string, object> Globals
        {
            // The setter swaps in a whole new dictionary; ParseObjectText clears whatever
            // dictionary is current at that time.
            get { return globals; }
            set { globals = value; }
        }

        /// <summary>
        /// Gets or sets the object's procedures.
        /// </summary>
        /// <value>The procedures.</value>
        [Browsable(false)]
        public Dictionary<string, NavisionProcedure> Procedures
        {
            // Whole-dictionary replacement; none of the parsers in this class fill or clear this
            // one.
            get { return procedures; }
            set { procedures = value; }
        }

        /// <summary>
        /// Gets or sets the code editor window.
        /// </summary>
        /// <value>The code editor window.</value>
        [Browsable(false)]
        public CodeEditorControl CodeEditorWindow
        {
            // Only stored and returned; nothing in this class opens or closes the editor.
            get { return codeEditorWindow; }
            set { codeEditorWindow = value; }
        }

        /// <summary>
        /// Gets or sets the object's tab page control.
        /// </summary>
        /// <value>The tab page control.</value>
        [Browsable(false)]
        public TabPageEx TabPageControl
        {
            get { return tabPageControl; }
            set { tabPageControl = value; }
        }


        /// <summary>
        /// Gets or sets the solution that the object belongs to.
        /// </summary>
        /// <value>The belongs to solution.</value>
        [Browsable(false)]
        public NavisionSolution BelongsToSolution
        {
            // Setting the solution does not update the node, the tab or HasChanges; captions are
            // only redrawn on the next HasChanges assignment.
            get { return belongsToSolution; }
            set { belongsToSolution = value; }
        }

        /// <summary>
        /// Gets or sets the object's tree node in the Explorere.
        /// </summary>
        /// <value>The node.</value>
        [Browsable(false)]
        public TreeNode Node
        {
            // Assigned by the ReadNavision* methods; AssignTreeNode creates one only when this is
            // still null.
            get { return node; }
            set { node = value; }
        }

        /// <summary>
        /// Gets or sets the object's section (for forms).
        /// </summary>
        /// <value>The selected section.</value>
        [Browsable(false)]
        public string SelectedSection
        {
            get { return selectedSection; }
            set { selectedSection = value; }
        }

        /// <summary>
        /// Gets the object's key. ie.: "Table0000000000018". (Object Type + ObjectID)
        /// </summary>
        /// <value>The object key.</value>
        [Browsable(false)]
        public string ObjectKey
        {
            // Type plus the id padded to twelve digits: table 18 gives "Table000000000018".
            // FindDependencies uses this form to look objects up in the solution's Objects.
            get
            {
                return objectType + objectID.ToString("000000000000");
            }
        }

        /// <summary>
        /// Gets a short object key ie. "Table18". (Object Type + ObjectID)
        /// </summary>
        /// <value>The short object key.</value>
        [Browsable(false)]
        public string ShortObjectKey
        {
            // Type plus the id without padding, e.g. "Table18". It keys the Dependencies entries
            // and labels nodes and tabs.
            get
            {
                return objectType + objectID.ToString();
            }
        }

        public bool Selected
        {
            get { return selected; }
            // Plain flag; setting it has no other effect.
            set { selected = value; }
        }
        #endregion


        #region Methods
        /// <summary>
        /// Examines the object's object text and tries to establish the objects in the "Dependencies" 
        /// list. 
        /// </summary>
        public void FindDependencies()
        {
            // Same scan with no progress dialog; the wait cursor is still reset on
            // Application.OpenForms[0] at the end, so a form has to be open.
            FindDependencies(false);
        }

        /// <summary>
        /// Examines the object's object text and tries to establish the objects in the "Dependencies" 
        /// list. 
        /// </summary>
        public void FindDependencies(bool showProgressDialog)
        {
            // Carries state from one line to the next: after a TableRelation= line, following
            // lines that start with "ELSE IF" are read as further alternatives of the same
            // relation, and any other line ends it.
            bool isTableRelation = false;
            // Emptied at the start of every scan, so the result reflects only the current
            // ObjectText; line numbers are gathered again from scratch.
            this.Dependencies.Clear();
            // The text is split on "\n" only, and each element, including a final empty one after
            // the last newline, counts as one line.
            string[] lines = this.objectText.Split("\n".ToCharArray());
            // One-based number of the line being read; it is the value recorded in each
            // dependency's WhereIsUsed list.
            int currentLine = 1;
            // Reference found on the current line. It is cleared at the start of each line except
            // on an ELSE IF continuation, and whatever it holds after all checks is recorded
            // against that line.
            ObjectDependency dependency = null;

            // Scratch value for the TryParse calls in the TableNo, LookupFormID, DrillDownFormID,
            // DataItemTable and SourceTable checks.
            int tableNo = 0;

            ProgressDialog progressDialog = null;
            int i = 1;
            // The dialog is made a child control of the first open form rather than a separate
            // window, so Application.OpenForms must contain a form for this path.
            if (showProgressDialog)
            {
                progressDialog = new ProgressDialog("Analyzing object...", true, lines.Length);
                progressDialog.StartPosition = FormStartPosition.CenterParent;
                progressDialog.Owner = Application.OpenForms[0];

                progressDialog.TopLevel = false;
                progressDialog.TopMost = true;
                progressDialog.Parent = Application.OpenForms[0];
                progressDialog.Show();
                progressDialog.BringToFront();
                Application.OpenForms[0].Cursor = Cursors.WaitCursor;
                // Lets the dialog and the wait cursor paint before the loop, which runs on the UI
                // thread until the scan ends.
                Application.DoEvents();
            }


            foreach (string line in lines)
            {
                if (progressDialog != null)
                {
                    progressDialog.SetStep(string.Format("Analyzing line {0} of {1}", i, lines.Length), i);
                    i++;
                }

                // An ELSE IF line continues a table relation; any other line ends it, so a plain
                // line after a relation is not read as a relation alternative.
                if (isTableRelation && !line.Trim().StartsWith("ELSE IF"))
                {
                    isTableRelation = false;
                }

                if (!isTableRelation)
                {
                    dependency = null;
                }

                // Variable declarations such as "Cust@1000 : Record 18;": the regex takes ":
                // Record 18", "18" is cut off, and the solution is searched under
                // "Table000000000018" while the dependency is named "Table18". A digit run past
                // the Int32 range throws OverflowException out of the method.
                if (line.Contains(": Record"))
                {
                    isTableRelation = false;
                    Match match = Regex.Match(line, "(: Record [0-9]+)");
                    if (match.Success)
                    {
                        string objectKey = "Table" + Convert.ToInt32(match.Value.Remove(0, ": Record ".Length)).ToString("000000000000");
                        if (Dependencies.ContainsKey(objectKey) == false)
                        {
                            dependency = new ObjectDependency();
                            dependency.ObjectKey = "Table" + Convert.ToInt32(match.Value.Remove(0, ": Record ".Length)).ToString();

                            NavisionSolution solution = this.belongsToSolution;
                            // When the solution has no object with that key, the dependency is
                            // still recorded, just without DependsOnObject.
                            if (solution.Objects.ContainsKey(objectKey))
                            {
                                dependency.DependsOnObject = solution.Objects[objectKey];
                            }
                        }
                        else
                        {
                            dependency = Dependencies[objectKey];
                        }
                    }
                }

                // Same pattern for ": Codeunit 80". Each of these checks overwrites dependency, so
                // on a line matching several kinds only the last match is recorded.
                if (line.Contains(": Codeunit"))
                {
                    isTableRelation = false;
                    Match match = Regex.Match(line, "(: Codeunit [0-9]+)");
                    if (match.Success)
                    {
                        string objectKey = "Codeunit" + Convert.ToInt32(match.Value.Remove(0, ": Codeunit ".Length)).ToString("000000000000");
                        if (Dependencies.ContainsKey(objectKey) == false)
                        {
                            dependency = new ObjectDependency();
                            dependency.ObjectKey = "Codeunit" + Convert.ToInt32(match.Value.Remove(0, ": Codeunit ".Length)).ToString();

                            NavisionSolution solution = this.belongsToSolution;
                            if (solution.Objects.ContainsKey(objectKey))
                            {
                                dependency.DependsOnObject = solution.Objects[objectKey];
                            }
                        }
                        else
                        {
                            dependency = Dependencies[objectKey];
                        }
                    }
                }

                // Same pattern for form variables, ": Form 21"; a line containing ": Form" without
                // a number after it fails the regex and leaves dependency unchanged.
                if (line.Contains(": Form"))
                {
                    isTableRelation = false;
                    Match match = Regex.Match(line, "(: Form [0-9]+)");
                    if (match.Success)
                    {
                        string objectKey = "Form" + Convert.ToInt32(match.Value.Remove(0, ": Form ".Length)).ToString("000000000000");
                        if (Dependencies.ContainsKey(objectKey) == false)
                        {
                            dependency = new ObjectDependency();
                            dependency.ObjectKey = "Form" + Convert.ToInt32(match.Value.Remove(0, ": Form ".Length)).ToString();

                            NavisionSolution solution = this.belongsToSolution;
                            if (solution.Objects.ContainsKey(objectKey))
                            {
                                dependency.DependsOnObject = solution.Objects[objectKey];
                            }
                        }
                        else
                        {
                            dependency = Dependencies[objectKey];
                        }
                    }
                }

                // Same pattern for report variables, ": Report 206".
                if (line.Contains(": Report"))
                {
                    isTableRelation = false;
                    Match match = Regex.Match(line, "(: Report [0-9]+)");
                    if (match.Success)
                    {
                        string objectKey = "Report" + Convert.ToInt32(match.Value.Remove(0, ": Report ".Length)).ToString("000000000000");
                        if (Dependencies.ContainsKey(objectKey) == false)
                        {
                            dependency = new ObjectDependency();
                            dependency.ObjectKey = "Report" + Convert.ToInt32(match.Value.Remove(0, ": Report ".Length)).ToString();

                            NavisionSolution solution = this.belongsToSolution;
                            if (solution.Objects.ContainsKey(objectKey))
                            {
                                dependency.DependsOnObject = solution.Objects[objectKey];
                            }
                        }
                        else
                        {
                            dependency = Dependencies[objectKey];
                        }
                    }
                }

                // Same pattern for dataport variables, ": Dataport 50000".
                if (line.Contains(": Dataport"))
                {
                    isTableRelation = false;
                    Match match = Regex.Match(line, "(: Dataport [0-9]+)");
                    if (match.Success)
                    {
                        string objectKey = "Dataport" + Convert.ToInt32(match.Value.Remove(0, ": Dataport ".Length)).ToString("000000000000");
                        if (Dependencies.ContainsKey(objectKey) == false)
                        {
                            dependency = new ObjectDependency();
                            dependency.ObjectKey = "Dataport" + Convert.ToInt32(match.Value.Remove(0, ": Dataport ".Length)).ToString();

                            NavisionSolution solution = this.belongsToSolution;
                            if (solution.Objects.ContainsKey(objectKey))
                            {
                                dependency.DependsOnObject = solution.Objects[objectKey];
                            }
                        }
                        else
                        {
                            dependency = Dependencies[objectKey];
                        }
                    }
                }

                // An alternative of a conditional relation, e.g. "ELSE IF (Type=CONST(Item))
                // Item". The lazy regex takes "(Type=CONST(Item))" up to the first "))", and
                // removing "ELSE IF " plus that text leaves "Item".
                if (line.Trim().StartsWith("ELSE IF") && isTableRelation)
                {
                    string tableName = line.Trim();

                    // This is badish, but it works for the time being.
                    if (tableName.StartsWith("ELSE IF"))
                    {
                        Match match = Regex.Match(tableName, "[(][^+]*?[)][)]");
                        tableName = tableName.Replace("ELSE IF " + match.Value, "").Trim();
                    }

                    // Quoted names such as "\"Sales Header\"": the regex takes everything from the
                    // first quote to the next quote or apostrophe, and removing the double quotes
                    // leaves Sales Header.
                    if (tableName.StartsWith("\""))
                    {
                        Match match = Regex.Match(tableName, "[\"'][^+]*?['\"]");
                        if (match.Success)
                        {
                            tableName = match.Value.Replace("\"", "");
                        }
                    }
                    else
                    {
                        // Unquoted names stop at the first space or dot after any trailing ";" is
                        // removed: "Customer.\"No.\";" gives Customer.
                        tableName = tableName.TrimEnd(";".ToCharArray()[0]).Split(" .".ToCharArray(), 2)[0];
                    }

                    // Tables are matched by exact, case-sensitive name and type "Table"; the first
                    // hit in the solution's enumeration order wins.
                    NavisionSolution solution = this.belongsToSolution;
                    NavisionObject objectFound = null;
                    dependency = new ObjectDependency();
                    foreach (NavisionObject table in solution.Objects.Values)
                    {
                        if (table.ObjectName == tableName && table.ObjectType == "Table")
                        {
                            objectFound = table;
                            break;
                        }
                    }
                    // Unresolved targets get a quoted key: "18" becomes Table "18" (TryParse then
                    // ToString also turns "018" into "18"), and a name gives Table "Name", so they
                    // never collide with resolved keys like "Table18".
                    if (objectFound == null)
                    {
                        int missingTableId = 0;
                        if (int.TryParse(tableName, out missingTableId))
                            dependency.ObjectKey = "Table \"" + missingTableId.ToString() + "\"";
                        else
                            dependency.ObjectKey = "Table \"" + tableName + "\"";
                    }
                    else
                    {
                        dependency.ObjectKey = objectFound.ShortObjectKey;
                        dependency.DependsOnObject = objectFound;
                    }
                }

                // Field relations such as "TableRelation=Customer;". ValidateTableRelation= and
                // TestTableRelation= contain the same text, so they are excluded explicitly.
                // Setting isTableRelation lets following ELSE IF lines add their alternatives.
                if (line.Contains("TableRelation=") && !line.Contains("ValidateTableRelation=") && !line.Contains("TestTableRelation="))
                {
                    isTableRelation = true;

                    // Cuts the trimmed line from "TableRelation" onward, so earlier properties on
                    // the line are dropped; after removing "TableRelation=", "Customer;" or
                    // "Customer }" both end as Customer at the split below.
                    string tableName = line.Trim().Substring(line.Trim().IndexOf("TableRelation"));
                    tableName = tableName.Replace("TableRelation=", "");

                    // Conditional relations "IF (Type=CONST(Customer)) Customer" lose their
                    // condition the same way the ELSE IF lines do, leaving Customer.
                    if (tableName.StartsWith("IF"))
                    {
                        // This is badish, but it works for the time being.
                        Match match = Regex.Match(tableName, "[(][^+]*?[)][)]");
                        tableName = tableName.Replace("IF " + match.Value, "").Trim();
                    }

                    if (tableName.StartsWith("\""))
                    {
                        Match match = Regex.Match(tableName, "[\"'][^+]*?['\"]");
                        if (match.Success)
                        {
                            tableName = match.Value.Replace("\"", "");
                        }
                    }
                    else
                    {
                        tableName = tableName.TrimEnd(";".ToCharArray()[0]).Split(" .".ToCharArray(), 2)[0];
                    }

                    NavisionSolution solution = this.belongsToSolution;
                    NavisionObject objectFound = null;
                    dependency = new ObjectDependency();
                    // Walks the keys and indexes back into the dictionary; the match rule and
                    // outcome are the same as the value loops elsewhere.
                    foreach (string key in solution.Objects.Keys)
                    {
                        NavisionObject table = solution.Objects[key];
                        if (table.ObjectName == tableName && table.ObjectType == "Table")
                        {
                            objectFound = table;
                            break;
                        }
                    }
                    if (objectFound == null)
                    {
                        int missingTableId = 0;
                        if (int.TryParse(tableName, out missingTableId))
                            dependency.ObjectKey = "Table \"" + missingTableId.ToString() + "\"";
                        else
                            dependency.ObjectKey = "Table \"" + tableName + "\"";
                    }
                    else
                    {
                        dependency.ObjectKey = objectFound.ShortObjectKey;
                        dependency.DependsOnObject = objectFound;
                    }
                }

                // Codeunits name their record table as "TableNo=36;". Only that digit form
                // resolves by key; "TableNo=36 }" falls through to the name search, finds no table
                // named "36", and is recorded as Table "36".
                if (line.Contains("TableNo="))
                {
                    isTableRelation = false;

                    // Only a reference in the form TableNo=<number>; is resolved by id. Any other
                    // form falls back to a name lookup on the text between "=" and "}".
                    Match match = Regex.Match(line, "TableNo=[0-9]+[;]");
                    string objectID = match.Value.Trim().Replace("TableNo=", "").Replace(";", "");
                    if (match.Success == true && int.TryParse(objectID, out tableNo))
                    {
                        string objectKey = "Table" + tableNo.ToString("000000000000");
                        if (this.Dependencies.ContainsKey(objectKey) == false)
                        {
                            dependency = new ObjectDependency();
                            dependency.ObjectKey = "Table" + tableNo.ToString();

                            NavisionSolution solution = this.belongsToSolution;
                            if (solution.Objects.ContainsKey(objectKey))
                            {
                                dependency.DependsOnObject = solution.Objects[objectKey];
                            }
                        }
                        else
                        {
                            dependency = this.Dependencies[objectKey];
                        }
                    }
                    else
                    {
                        // The name search reads from the first "=" on the line to the first "}",
                        // then drops "=", ";" and "}", so "TableNo=Customer }" yields Customer.
                        match = Regex.Match(line, "[=][^+]*?[}]");
                        string objectName = match.Value.Trim().Replace("=", "").Replace(";", "").Replace("}", "").Trim();

                        NavisionSolution solution = this.belongsToSolution;
                        NavisionObject objectFound = null;
                        dependency = new ObjectDependency();
                        foreach (NavisionObject table in solution.Objects.Values)
                        {
                            if (table.ObjectName == objectName && table.ObjectType == "Table")
                            {
                                objectFound = table;
                                dependency.ObjectKey = table.ObjectKey;
                                break;
                            }
                        }
                        if (objectFound == null)
                        {
                            int missingTableId = 0;
                            if (int.TryParse(objectName, out missingTableId))
                                dependency.ObjectKey = "Table \"" + missingTableId.ToString() + "\"";
                            else
                                dependency.ObjectKey = "Table \"" + objectName + "\"";
                        }
                        else
                        {
                            dependency.ObjectKey = objectFound.ShortObjectKey;
                            dependency.DependsOnObject = objectFound;
                        }

                    }
                }

                // Lookup forms written as "LookupFormID=Form21;" resolve by key to Form21; any
                // other form of the value is searched by name among objects of type "Form".
                if (line.Contains("LookupFormID="))
                {
                    isTableRelation = false;

                    Match match = Regex.Match(line, "LookupFormID=Form[0-9]+[;]");
                    string objectID = match.Value.Trim().Replace("LookupFormID=Form", "").Replace(";", "");
                    if (match.Success == true && int.TryParse(objectID, out tableNo))
                    {
                        string objectKey = "Form" + tableNo.ToString("000000000000");
                        if (this.Dependencies.ContainsKey(objectKey) == false)
                        {
                            dependency = new ObjectDependency();
                            dependency.ObjectKey = "Form" + tableNo.ToString();

                            NavisionSolution solution = this.belongsToSolution;
                            if (solution.Objects.ContainsKey(objectKey))
                            {
                                dependency.DependsOnObject = solution.Objects[objectKey];
                            }
                        }
                        else
                        {
                            dependency = this.Dependencies[objectKey];
                        }
                    }
                    else
                    {
                        // Same first "=" to first "}" extraction as for TableNo, applied to the
                        // form name.
                        match = Regex.Match(line, "[=][^+]*?[}]");
                        string objectName = match.Value.Trim().Replace("=", "").Replace(";", "").Replace("}", "").Trim();

                        NavisionSolution solution = this.belongsToSolution;
                        NavisionObject objectFound = null;
                        dependency = new ObjectDependency();
                        foreach (NavisionObject form in solution.Objects.Values)
                        {
                            if (form.ObjectName == objectName && form.ObjectType == "Form")
                            {
                                objectFound = form;
                                dependency.ObjectKey = form.ObjectKey;
                                break;
                            }
                        }
                        // An unresolved form is kept as Form "21" or Form "Name", mirroring the
                        // table case.
                        if (objectFound == null)
                        {
                            int missingFormId = 0;
                            if (int.TryParse(objectName, out missingFormId))
                                dependency.ObjectKey = "Form \"" + missingFormId.ToString() + "\"";
                            else
                                dependency.ObjectKey = "Form \"" + objectName + "\"";
                        }
                        else
                        {
                            dependency.ObjectKey = objectFound.ShortObjectKey;
                            dependency.DependsOnObject = objectFound;
                        }

                    }
                }

                // Same handling as LookupFormID for "DrillDownFormID=Form21;".
                if (line.Contains("DrillDownFormID="))
                {
                    isTableRelation = false;

                    Match match = Regex.Match(line, "DrillDownFormID=Form[0-9]+[;]");
                    string objectID = match.Value.Trim().Replace("DrillDownFormID=Form", "").Replace(";", "");
                    if (match.Success == true && int.TryParse(objectID, out tableNo))
                    {
                        string objectKey = "Form" + tableNo.ToString("000000000000");
                        if (this.Dependencies.ContainsKey(objectKey) == false)
                        {
                            dependency = new ObjectDependency();
                            dependency.ObjectKey = "Form" + tableNo.ToString();

                            NavisionSolution solution = this.belongsToSolution;
                            if (solution.Objects.ContainsKey(objectKey))
                            {
                                dependency.DependsOnObject = solution.Objects[objectKey];
                            }
                        }
                        else
                        {
                            dependency = this.Dependencies[objectKey];
                        }
                    }
                    else
                    {
                        match = Regex.Match(line, "[=][^+]*?[}]");
                        string objectName = match.Value.Trim().Replace("=", "").Replace(";", "").Replace("}", "").Trim();

                        NavisionSolution solution = this.belongsToSolution;
                        NavisionObject objectFound = null;
                        dependency = new ObjectDependency();
                        foreach (NavisionObject form in solution.Objects.Values)
                        {
                            if (form.ObjectName == objectName && form.ObjectType == "Form")
                            {
                                objectFound = form;
                                dependency.ObjectKey = form.ObjectKey;
                                break;
                            }
                        }
                        if (objectFound == null)
                        {
                            int missingFormId = 0;
                            if (int.TryParse(objectName, out missingFormId))
                                dependency.ObjectKey = "Form \"" + missingFormId.ToString() + "\"";
                            else
                                dependency.ObjectKey = "Form \"" + objectName + "\"";
                        }
                        else
                        {
                            dependency.ObjectKey = objectFound.ShortObjectKey;
                            dependency.DependsOnObject = objectFound;
                        }

                    }
                }

                // Report and dataport data items, "DataItemTable=Table18;". With no match the
                // value is empty, TryParse fails, and the line records nothing of its own.
                if (line.Contains("DataItemTable="))
                {
                    isTableRelation = false;

                    Match match = Regex.Match(line, "DataItemTable=Table[0-9]+[;]");
                    string objectID = match.Value.Trim().Replace("DataItemTable=Table", "").Replace(";", "");

                    if (int.TryParse(objectID, out tableNo))
                    {
                        string objectKey = "Table" + tableNo.ToString("000000000000");
                        if (this.Dependencies.ContainsKey(objectKey) == false)
                        {
                            dependency = new ObjectDependency();
                            dependency.ObjectKey = "Table" + tableNo.ToString();

                            NavisionSolution solution = this.belongsToSolution;
                            if (solution.Objects.ContainsKey(objectKey))
                            {
                                dependency.DependsOnObject = solution.Objects[objectKey];
                            }
                        }
                        else
                        {
                            dependency = this.Dependencies[objectKey];
                        }
                    }
                }

                if (line.Contains("SourceTable="))
                {
                    isTableRelation = false;

                    // The value may be the element's last property, "SourceTable=Table50000 }",
                    // so no ';' is required; as for DataItemTable, a line without a number is
                    // skipped.
                    Match match = Regex.Match(line, "SourceTable=Table[0-9]+");
                    // "SourceTable=Table18" leaves "18" after the prefix is removed.
                    string objectID = match.Value.Trim().Replace("SourceTable=Table", "");

                    if (int.TryParse(objectID, out tableNo))
                    {
                        string objectKey = "Table" + tableNo.ToString("000000000000");
                        if (this.Dependencies.ContainsKey(objectKey) == false)
                        {
                            dependency = new ObjectDependency();
                            dependency.ObjectKey = "Table" + tableNo.ToString();

                            NavisionSolution solution = this.belongsToSolution;
                            if (solution.Objects.ContainsKey(objectKey))
                            {
                                dependency.DependsOnObject = solution.Objects[objectKey];
                            }
                        }
                        else
                        {
                            dependency = this.Dependencies[objectKey];
                        }
                    }
                }

                // Menu and control actions such as "RunObject=Form 21;": the regex runs from the
                // first "=" to the first ";" or "}", giving "Form 21", which splits into type and
                // number for the key "Form000000000021" and the name "Form21".
                if (line.Contains("RunObject="))
                {
                    isTableRelation = false;

                    Match match = Regex.Match(line.Trim(), "([=][^+]*?[;}])");
                    string[] runObject = match.Value.Replace("=", "").Replace(";", "").Replace("}", "").Trim().Split(" ".ToCharArray(), 2);

                    // A value without a space, or whose second word is not a number, throws here
                    // (IndexOutOfRangeException or FormatException) and ends the scan.
                    string objectKey = runObject[0] + Convert.ToInt32(runObject[1]).ToString("000000000000");
                    if (Dependencies.ContainsKey(objectKey) == false)
                    {
                        dependency = new ObjectDependency();
                        dependency.ObjectKey = runObject[0] + Convert.ToInt32(runObject[1]);

                        NavisionSolution solution = this.belongsToSolution;
                        if (solution.Objects.ContainsKey(objectKey))
                        {
                            dependency.DependsOnObject = solution.Objects[objectKey];
                        }
                    }
                    else
                    {
                        dependency = Dependencies[objectKey];
                    }
                }

                // FlowField formulas. For "CalcFormula=Exist(Customer WHERE (No.=FIELD(No.)))" the
                // regex takes the first "(" to the first ")", the outer parentheses are trimmed,
                // and the split leaves Customer.
                if (line.Contains("CalcFormula="))
                {
                    isTableRelation = false;

                    Match match = Regex.Match(line, "[(][^+]*?[)]");
                    string tableName = match.Value.TrimStart("(".ToCharArray()[0]).TrimEnd(")".ToCharArray()[0]);

                    if (tableName.StartsWith("\""))
                    {
                        // For a quoted table name this second regex runs over the whole line, so
                        // the first quoted text on the line, e.g. "Cust. Ledger Entry" in
                        // Sum("Cust. Ledger Entry".Amount), becomes the name.
                        Match nameMatch = Regex.Match(line, "[\"'][^+]*?['\"]");
                        if (nameMatch.Success)
                        {
                            tableName = nameMatch.Value.Replace("\"", "");
                        }
                    }
                    else
                    {
                        tableName = tableName.Split(" .".ToCharArray(), 2)[0];
                    }

                    NavisionSolution solution = this.belongsToSolution;
                    NavisionObject objectFound = null;
                    dependency = new ObjectDependency();
                    foreach (NavisionObject table in solution.Objects.Values)
                    {
                        if (table.ObjectName == tableName && table.ObjectType == "Table")
                        {
                            objectFound = table;
                            break;
                        }
                    }
                    if (objectFound == null)
                    {
                        int missingTableId = 0;
                        if (int.TryParse(tableName, out missingTableId))
                            dependency.ObjectKey = "Table \"" + missingTableId.ToString() + "\"";
                        else
                            dependency.ObjectKey = "Table \"" + tableName + "\"";
                    }
                    else
                    {
                        dependency.ObjectKey = objectFound.ShortObjectKey;
                        dependency.DependsOnObject = objectFound;
                    }
                }

                // References in code. Each check runs only when the line contains the word
                // followed by a dot, is case-sensitive, and keeps the earlier dependency when
                // FindCodeDependency returns null; later checks win when several match.
                if (line.Contains("FORM."))
                {
                    dependency = FindCodeDependency(line, "FORM", "Form") ?? dependency;
                }
                if (line.Contains("REPORT."))
                {
                    dependency = FindCodeDependency(line, "REPORT", "Report") ?? dependency;
                }
                if (line.Contains("DATAPORT."))
                {
                    dependency = FindCodeDependency(line, "DATAPORT", "Dataport") ?? dependency;
                }
                if (line.Contains("CODEUNIT."))
                {
                    dependency = FindCodeDependency(line, "CODEUNIT", "Codeunit") ?? dependency;
                }

                // Table references in code such as DATABASE::Customer or DATABASE::"Sales Line".
                if (line.Contains("DATABASE::"))
                {
                    dependency = FindCodeDependency(line, "DATABASE", "Table") ?? dependency;
                }

                // The first dependency seen for a key is the one kept; later lines naming the same
                // key only add their line number to it.
                if (dependency != null)
                    if (!Dependencies.ContainsKey(dependency.ObjectKey))
                        Dependencies.Add(dependency.ObjectKey, dependency);
                if (dependency != null)
                    if (Dependencies.ContainsKey(dependency.ObjectKey))
                    {
                        ObjectDependency existingDependency = Dependencies[dependency.ObjectKey];
                        existingDependency.WhereIsUsed.Add(currentLine);
                    }

                currentLine++;
            }

            // The dialog exists only when showProgressDialog was true.
            if (progressDialog != null)
            {
                progressDialog.Close();
                progressDialog.Dispose();
            }

            // Runs whether or not a dialog was shown, so the first open form's cursor is reset
            // after every scan.
            Application.OpenForms[0].Cursor = Cursors.Default;
        }

        /// <summary>
        /// The object a line of code names after the word: by name, as in FORM::"Sample Customer
        /// Card" or DATABASE::Customer, or by number, as in FORM.RUN(21). Like the CalcFormula and
        /// RunObject lines, an object the solution lacks is kept as Form "Name" or Form21 without
        /// DependsOnObject. Null when the line names none (FORM.RUNMODAL(0,Rec) names none).
        /// </summary>
        private ObjectDependency FindCodeDependency(string line, string word, string objectType)
        {
            // Two alternatives: group 1 is the name after "::" (quoted, or a run of word
            // characters that stops at a dot or space), group 2 the number in calls like
            // REPORT.RUN(206). Only the first match on the line counts, and a number must start
            // with 1-9.
            Match match = Regex.Match(line, word + "::(\"[^\"]*\"|\\w+)|" + word + "\\.[A-Z]+\\(([1-9][0-9]*)");
            if (!match.Success)
            {
                return null;
            }
            // Group 2 succeeds only for the numeric call form; otherwise group 1 holds the name.
            bool byNumber = match.Groups[2].Success;
            // Quotes are removed, so FORM::"Customer List" gives Customer List; in the numeric
            // case group 1 is empty.
            string objectName = match.Groups[1].Value.Replace("\"", "");
            ObjectDependency dependency = new ObjectDependency();
            // Provisional key before the lookup: "Report206" for a number or Form "Customer List"
            // for a name.
            dependency.ObjectKey = byNumber ? objectType + match.Groups[2].Value : objectType + " \"" + objectName + "\"";
            // Needs a solution; by number the target's ShortObjectKey must equal the provisional
            // key, by name its exact, case-sensitive name, and in both cases its type must equal
            // objectType.
            foreach (NavisionObject obj in this.belongsToSolution.Objects.Values)
            {
                if (obj.ObjectType == objectType && (byNumber ? obj.ShortObjectKey == dependency.ObjectKey : obj.ObjectName == objectName))
                {
                    // On a hit the key becomes the real short key, so a name reference and a
                    // number reference to the same object fall into one Dependencies entry.
                    dependency.ObjectKey = obj.ShortObjectKey;
                    dependency.DependsOnObject = obj;
                    break;
                }
            }
            return dependency;
        }

        /// <summary>
        /// This method tries to reads a navision text-block from the TextReader. The block is identified by the first opening bracket.
        /// Syntax of a text block: { "a line of text" \n something } . When this method encounters the "}" character it will stop reading.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="obj">The obj.</param>
        /// <returns></returns>
        public static string ReadTextBlock(TextReader reader, NavisionObject obj)
        {
            // Reads lines from the reader until the brace that closes the block; every line,
            // including both braces, is appended to the result and to obj.ObjectText.
            bool ending = false;
            bool begin = false;
            StringBuilder sb = new StringBuilder();

            // Depth of nested blocks; only lines that are exactly "{" or "}" after trimming change
            // it, so braces sharing a line with other text are not counted.
            int internalBlocks = 0;

            while (!ending)
            {
                // If the reader runs out before the closing brace, line is null and the Trim call
                // below throws NullReferenceException.
                string line = reader.ReadLine();

                // Always store the text into the objects overall text property
                obj.ObjectText = obj.ObjectText + line + "\n";

                // The first line read must be a lone "{"; anything else throws "Text block is not
                // started."
                if (line.Trim() == "{" && begin == false)
                {
                    sb.Append(line + "\n");
                    begin = true;
                }
                else
                {
                    if (!begin)
                        throw new Exception("Text block is not started.");

                    // A lone "}" at depth 0 ends the block: for "{", "  {", "  }", "}" the depth
                    // goes 1, then 0, and the last line stops reading; all four lines come back,
                    // each followed by "\n".
                    if (line.Trim() == "}" && internalBlocks == 0)
                    {
                        ending = true;
                        sb.Append(line + "\n");
                    }
                    else
                    {
                        sb.Append(line + "\n");

                        if (line.Trim() == "{" && begin == true)
                            internalBlocks++;

                        if (line.Trim() == "}")
                            internalBlocks--;
                    }
                }
            }
            return sb.ToString();
        }




        public static void ReadObjectHeaderLine(string line, out NavisionObject obj)
        {
            // Splits on single spaces without trimming, so words[0] must be OBJECT itself with no
            // leading blanks: "OBJECT Table 18 Customer" gives type Table, id 18 and name
            // Customer.
            string[] words = line.Split(" ".ToCharArray());
            StringBuilder sb = new StringBuilder();

            // Words after the third are joined back with single spaces, so multi-word names such
            // as "Sales Header" survive; fewer than three words throws IndexOutOfRangeException
            // and a non-numeric id a FormatException.
            for (int i = 0; i < words.Length; i++)
            {
                switch (i)
                {
                    case 0:
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                    default:
                        sb.Append(words[i] + " ");
                        break;
                }
            }

            // The object is built through the constructor, so its name assignment does not raise
            // HasChanges.
            obj = new NavisionObject(words[1].Trim(), Convert.ToInt32(words[2].Trim()), sb.ToString().Trim());
        }

        /// <summary>
        /// Reads the navision table.
        /// </summary>
        /// <param name="solution">The solution.</param>
        /// <param name="reader">The reader.</param>
        /// <param name="navisionObject">The navision object.</param>
        /// <param name="firstLine">The first line.</param>
        public static void ReadNavisionTable(NavisionSolution solution, TextReader reader, NavisionObject navisionObject, string firstLine)
        {
            // The node is labelled with the plain id, "Customer (18)", and is not attached to any
            // parent here; children are added for each section of the table.
            TreeNode objectNode = new TreeNode(navisionObject.objectName + string.Format(" ({0})", navisionObject.ObjectID));
            objectNode.Tag = navisionObject;
            navisionObject.Node = objectNode;
            objectNode.ImageIndex = 5;

            TreeNode textNode = objectNode.Nodes.Add("Text");
            textNode.Tag = navisionObject;

            TreeNode propertiesNode = objectNode.Nodes.Add("Object Properties");
            propertiesNode.Tag = navisionObject;

            TreeNode propertiesListNode = objectNode.Nodes.Add("Properties");
            propertiesListNode.Tag = navisionObject;

            TreeNode keysNode = objectNode.Nodes.Add("Keys");
            keysNode.Tag = navisionObject;

            TreeNode fieldsNode = objectNode.Nodes.Add("Fields");
            fieldsNode.Tag = navisionObject;

            TreeNode codeNode = objectNode.Nodes.Add("Code");
            codeNode.Tag = navisionObject;

            TreeNode globalsNode = codeNode.Nodes.Add("Globals");
            TreeNode proceduresNode = codeNode.Nodes.Add("Procedures");
            TreeNode localsNode = codeNode.Nodes.Add("Local Procedures");

            TreeNode docNode = objectNode.Nodes.Add("Documentation");
            docNode.Tag = navisionObject;

            navisionObject.ObjectText = firstLine + "\n";
            // Starts at -1 so the object's own opening "{" raises it to 0 and is skipped; a line
            // ending in "}" at depth 0 is then the object's closing brace and ends reading.
            int blocks = -1;
            // When set, the next pass reuses strline instead of reading a new line; the FIELDS
            // section uses this to hand back a line it has already read.
            bool readLine = false;
            string strline = string.Empty;
            while (true)
            {
                if (!readLine)
                {
                    strline = reader.ReadLine();
                }
                else
                {
                    readLine = false;
                }

                // The line is appended before the end-of-input check; at the end of the reader the
                // null line adds just "\n" and the method returns.
                navisionObject.ObjectText = navisionObject.ObjectText + strline + "\n";
                if (strline == null) { return; }

                // A one-line block that both starts with "{" and ends with "}" is raised here and
                // lowered again below, leaving the depth unchanged.
                if (strline.Trim().StartsWith("{"))
                {
                    blocks++;
                    if (blocks == 0)
                    {
                        continue;
                    }
                }
                if (strline.Trim().EndsWith("}") && blocks == 0)
                {
                    return;
                }

                if (strline.Trim().EndsWith("}") && blocks != 0)
                {
                    blocks--;
                }

                // The block is consumed from the reader inside Text.ReadBlock, so its lines never
                // pass through this loop's depth count; its text is appended to ObjectText here
                // instead.
                if (strline.Trim() == "OBJECT-PROPERTIES")
                {
                    navisionObject.ObjectPropertiesText = Text.ReadBlock(reader, "{", "}", false);
                    navisionObject.ObjectText = navisionObject.ObjectText + navisionObject.ObjectPropertiesText;
                }

                if (strline.Trim() == "PROPERTIES")
                {
                    navisionObject.PropertiesText = Text.ReadBlock(reader, "{", "}", false);
                    navisionObject.ObjectText = navisionObject.ObjectText + navisionObject.PropertiesText;
                }

                if (strline.Trim().StartsWith("KEYS"))
                {
                    navisionObject.KeysText = Text.ReadBlock(reader, "{", "}", false);
                    navisionObject.ObjectText = navisionObject.ObjectText + navisionObject.KeysText;
                }
                // The code reader receives the three tree nodes so it can add the globals,
                // procedures and local procedures it finds under Code.
                if (strline.Trim().StartsWith("CODE"))
                {
                    navisionObject.CodeText = Text.ReadCodeBlock(reader, "{", "}", navisionObject, globalsNode, localsNode, proceduresNode);
                    navisionObject.ObjectText = navisionObject.ObjectText + navisionObject.CodeText;

                }
                // The line after FIELDS is read and recorded separately so the per-field reads
                // below start on the first field block.
                if (strline.Trim() == "FIELDS")
                {
                    string line = reader.ReadLine();
                    navisionObject.ObjectText = navisionObject.ObjectText + line + "\n";

                    string fieldtext = Text.ReadBlock(reader, "{", "}", false);
                    if (fieldtext != string.Empty)
                    {
                        do
                        {
                            navisionObject.ObjectText = navisionObject.ObjectText + fieldtext + "\n";

                            // A block that does not start with "{" ends field parsing.
                            if (!fieldtext.Trim().StartsWith("{"))
                                break;

                            // A field block reads "{ 1   ;   ;No.   ;Code20   ;CaptionML=...":
                            // split on ";" it gives id "1" (the second space-separated word of the
                            // first part), name "No." and type "Code20".
                            string[] fieldPars = fieldtext.Trim().Split(";".ToCharArray());
                            NavisionField navisionField = new NavisionField();

                            string[] elements = fieldPars[0].Split(" ".ToCharArray());

                            string numberStr = elements[1].Trim();
                            navisionField.FieldId = Convert.ToInt32(numberStr);

                            navisionField.FieldName = fieldPars[2].Trim();
                            navisionField.FieldType = fieldPars[3].Trim();

                            navisionField.Definition = fieldtext;

                            navisionField.ParentObject = navisionObject;

                            // A field whose id is already present is skipped and gets no tree
                            // node, so the first definition of an id wins.
                            if (!navisionObject.Fields.ContainsKey(navisionField.FieldId))
                            {
                                navisionObject.Fields.Add(navisionField.FieldId, navisionField);
                                fieldsNode.Nodes.Add(navisionField.FieldName).Tag = navisionField;
                            }

                            fieldtext = Text.ReadBlock(reader, "{", "}", false);
                        } while (fieldtext != string.Empty && fieldtext.Trim() != "}");
                        // The section's closing brace is handed back to the main loop through
                        // readLine, so the depth count sees it.
                        if (fieldtext.Trim("\n".ToCharArray()) == "}")
                        {
                            strline = fieldtext;
                            readLine = true;
                        }
                    }
                    // A KEYS heading read in place of a field is also handed back, so the KEYS
                    // check in the main loop consumes that block.
                    if (fieldtext.Trim() == "KEYS")
                    {
                        strline = fieldtext;
                        readLine = true;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the navision codeunit.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="navisionObject">The navision object.</param>
        /// <param name="firstLine">The first line.</param>
        public static void ReadNavisionCodeunit(NavisionSolution solution, TextReader reader, NavisionObject navisionObject, string firstLine)
        {
            // Same layout as the table reader but with image index 0 and no Keys or Fields nodes.
            TreeNode objectNode = new TreeNode(navisionObject.objectName + string.Format(" ({0})", navisionObject.ObjectID));
            navisionObject.Node = objectNode;
            objectNode.Tag = navisionObject;
            objectNode.ImageIndex = 0;

            TreeNode textNode = objectNode.Nodes.Add("Text");
            textNode.Tag = navisionObject;

            TreeNode propertiesNode = objectNode.Nodes.Add("Object Properties");
            propertiesNode.Tag = navisionObject;

            TreeNode propertiesListNode = objectNode.Nodes.Add("Properties");
            propertiesListNode.Tag = navisionObject;

            TreeNode codeNode = objectNode.Nodes.Add("Code");
            codeNode.Tag = navisionObject;

            TreeNode globalsNode = codeNode.Nodes.Add("Globals");
            TreeNode proceduresNode = codeNode.Nodes.Add("Procedures");
            TreeNode localsNode = codeNode.Nodes.Add("Local Procedures");


            TreeNode docNode = objectNode.Nodes.Add("Documentation");
            docNode.Tag = navisionObject;

            navisionObject.ObjectText = firstLine + "\n";
            int blocks = -1;
            bool readLine = false;
            string strline = string.Empty;
            while (true)
            {
                if (!readLine)
                {
                    strline = reader.ReadLine();
                }
                else
                {
                    readLine = false;
                }

                navisionObject.ObjectText = navisionObject.ObjectText + strline + "\n";
                // Unlike the other readers, only a line that is exactly "{" raises the depth, and
                // a line starting with "}" at depth 0 ends the object.
                if (strline.Trim() == "{")
                {
                    blocks++;
                    if (blocks == 0)
                    {
                        continue;
                    }
                }
                if (strline.Trim().StartsWith("}") && blocks == 0)
                {
                    return;
                }
                if (strline.Trim().EndsWith("}") && blocks != 0)
                {
                    blocks--;
                }
                if (strline.Trim() == "OBJECT-PROPERTIES")
                {
                    navisionObject.ObjectPropertiesText = Text.ReadBlock(reader, "{", "}", false);
                    navisionObject.ObjectText = navisionObject.ObjectText + navisionObject.ObjectPropertiesText;

                    // ParseObjectProperties sets VersionList, and that setter walks Lines, so
                    // Lines is filled with the text read so far first.
                    navisionObject.Lines = navisionObject.ObjectText.Split("\n".ToCharArray());
                    // Also adds any trigger found in OBJECT-PROPERTIES to Methods and sets
                    // VersionList, which raises HasChanges unless the object is suspended.
                    navisionObject.ParseObjectProperties();

                }
                if (strline.Trim() == "PROPERTIES")
                {
                    navisionObject.PropertiesText = Text.ReadBlock(reader, "{", "}", false);
                    navisionObject.ObjectText = navisionObject.ObjectText + navisionObject.PropertiesText;
                }
                // Only a line that is exactly CODE starts the code block here; the other readers
                // accept any line starting with CODE.
                if (strline.Trim() == "CODE")
                {
                    navisionObject.CodeText = Text.ReadCodeBlock(reader, "{", "}", navisionObject, globalsNode, localsNode, proceduresNode);
                    navisionObject.ObjectText = navisionObject.ObjectText + navisionObject.CodeText;
                }
            }
        }

        /// <summary>
        /// This method parses a property block (PropertiesText) storing the textual information into memory. 
        /// </summary>
        public void ParseProperties()
        {
            // Only Properties is cleared; triggers are added to Methods, whose Add throws on a key
            // already present, so a second call without clearing Methods fails when the block
            // holds triggers.
            this.Properties.Clear();

            // propertiesText must not be null, or the Split below throws.
            string text = this.propertiesText;
            string[] lines = text.Split("\n".ToCharArray());
            // The first two split lines and the final one are skipped; only the lines between them
            // are read as properties.
            for (int i = 2; i < lines.Length - 1; i++)
            {
                string line = lines[i];
                // Multi-line captions are read up to the closing "]" and i moves past them; the
                // stored value has "CaptionML=" removed. A second CaptionML in the block throws
                // from Add.
                if (line.Trim().StartsWith("CaptionML=["))
                {
                    string value = Text.ReadBlock(lines, i, "CaptionML=[", "]", false, out i);
                    this.Properties.Add("CaptionML", value.Replace("CaptionML=", "").Trim());
                }
                else if (line.Trim().EndsWith("=BEGIN") || line.Trim().EndsWith("=VAR"))
                {
                    string procedureCode = Text.ReadBlock(lines, i, new string[] { "BEGIN", "CASE" }, new string[] { "END" }, true, out i);
                    int pos = line.IndexOf("=");
                    string procedureName = line.Substring(0, pos);

                    NavisionProcedure proc = new NavisionProcedure(this);
                    proc.Id = 0;
                    proc.IsTrigger = true;
                    proc.Name = procedureName.Trim();
                    proc.Definition = procedureCode;
                    // Key uses the text before "=" without trimming, so it keeps the line's
                    // indentation ("    OnInsert@0") while Name is trimmed; the Id is always 0
                    // here.
                    proc.Key = procedureName + "@" + proc.Id.ToString();
                    this.Methods.Add(proc.Key, proc);
                }
                else
                {
                    string trimmedLine = line.Trim();
                    if (trimmedLine != "")
                    {
                        // Lines without "=", such as continuation lines, are ignored. Only the
                        // first "=" splits: "Permissions=TableData 17=rimd;" gives Permissions and
                        // "TableData 17=rimd"; a repeated property name throws from Add.
                        if (trimmedLine.Contains("="))
                        {
                            int pos = trimmedLine.IndexOf("=");
                            string propertyName = trimmedLine.Substring(0, pos);
                            string remainder = trimmedLine.Substring(pos + 1);
                            string propertyValue = remainder.TrimEnd(";".ToCharArray()[0]);

                            // A last property closed on the same line, "...=Yes }", also loses its
                            // trailing "}" characters; any space before them stays.
                            this.Properties.Add(propertyName, propertyValue.TrimEnd("}".ToCharArray()[0]));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method parses the ObjectPropertiesText into memory.
        /// </summary>
        public void ParseObjectProperties()
        {
            // ObjectPropertiesText must not be null; each line is trimmed and its trailing ";"
            // characters removed before the checks.
            string text = this.ObjectPropertiesText;
            string[] lines = text.Split("\n".ToCharArray());

            foreach (string l in lines)
            {
                string line = l.Trim().TrimEnd(";".ToCharArray());
                if (line.Trim().StartsWith("Version List="))
                {
                    int index = line.IndexOf("=");
                    // Goes through the VersionList setter, which needs Lines filled and rejects
                    // values over 80 characters.
                    this.VersionList = line.Substring(index + 1);
                }

                if (line.Trim().StartsWith("Date="))
                {
                    int index = line.IndexOf("=");
                    string date = line.Substring(index + 1);
                    // Parsed with the current culture; a text that does not parse is ignored and
                    // the previous ModificationDate stays.
                    try
                    {
                        this.ModificationDate = DateTime.Parse(date);
                    }
                    catch
                    {
                    }
                }

                if (line.Trim().StartsWith("Time="))
                {
                    int index = line.IndexOf("=");
                    string time = line.Substring(index + 1);
                    this.ModificationTime = time;
                }

                if (line.Trim().StartsWith("Modified="))
                {
                    int index = line.IndexOf("=");
                    // True only for the exact text Yes; any other value, including yes, gives
                    // false.
                    this.Modified = line.Substring(index + 1) == "Yes";
                }
            }

            // Second pass for code triggers inside OBJECT-PROPERTIES, read like the ones in
            // ParseProperties; here Name keeps the untrimmed text before "=".
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                if (line.Trim().EndsWith("=BEGIN") || line.Trim().EndsWith("=VAR"))
                {
                    string procedureCode = Text.ReadBlock(lines, i, new string[] { "BEGIN", "CASE" }, new string[] { "END" }, true, out i);
                    int pos = line.IndexOf("=");
                    string procedureName = line.Substring(0, pos);

                    NavisionProcedure proc = new NavisionProcedure(this);
                    proc.Id = 0;
                    proc.Name = procedureName;
                    proc.IsTrigger = true;
                    proc.Definition = procedureCode;
                    proc.Key = procedureName + "@" + proc.Id.ToString();
                    this.Methods.Add(proc.Key, proc);
                }
            }
        }

        /// <summary>
        /// Reads the navision form.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="navisionObject">The navision object.</param>
        /// <param name="firstLine">The first line.</param>
        public static void ReadNavisionForm(NavisionSolution solution, TextReader reader, NavisionObject navisionObject, string firstLine)
        {
            // Same layout as the other readers plus a Controls node that receives one child per
            // parsed control.
            TreeNode objectNode = new TreeNode(navisionObject.objectName + string.Format(" ({0})", navisionObject.ObjectID));
            navisionObject.Node = objectNode;
            objectNode.Tag = navisionObject;
            objectNode.ImageIndex = 5;

            TreeNode textNode = objectNode.Nodes.Add("Text");
            textNode.Tag = navisionObject;

            TreeNode propertiesNode = objectNode.Nodes.Add("Object Properties");
            propertiesNode.Tag = navisionObject;

            TreeNode propertiesListNode = objectNode.Nodes.Add("Properties");
            propertiesListNode.Tag = navisionObject;

            TreeNode codeNode = objectNode.Nodes.Add("Code");
            codeNode.Tag = navisionObject;

            TreeNode globalsNode = codeNode.Nodes.Add("Globals");
            TreeNode proceduresNode = codeNode.Nodes.Add("Procedures");
            TreeNode localsNode = codeNode.Nodes.Add("Local Procedures");

            TreeNode docNode = objectNode.Nodes.Add("Documentation");

            TreeNode controlsNode = objectNode.Nodes.Add("Controls");
            controlsNode.Tag = navisionObject;

            docNode.Tag = navisionObject;

            navisionObject.ObjectText = firstLine + "\n";



            int blocks = -1;
            bool readLine = false;
            string strline = string.Empty;
            while (true)
            {
                if (!readLine)
                {
                    strline = reader.ReadLine();
                }
                else
                {
                    readLine = false;
                }

                navisionObject.ObjectText = navisionObject.ObjectText + strline + "\n";
                if (strline.Trim().StartsWith("{"))
                {
                    blocks++;
                    if (blocks == 0)
                    {
                        continue;
                    }
                }
                if (strline.Trim().EndsWith("}") && blocks == 0)
                {
                    return;
                }
                if (strline.Trim().EndsWith("}") && blocks != 0)
                {
                    blocks--;
                }
                if (strline.Trim() == "OBJECT-PROPERTIES")
                {
                    navisionObject.ObjectPropertiesText = Text.ReadBlock(reader, "{", "}");
                    navisionObject.ObjectText = navisionObject.ObjectText + navisionObject.ObjectPropertiesText;
                }
                if (strline.Trim() == "PROPERTIES")
                {
                    navisionObject.PropertiesText = Text.ReadBlock(reader, "{", "}");
                    navisionObject.ObjectText = navisionObject.ObjectText + navisionObject.PropertiesText;
                }
                // CODE detection goes through Text.ContainsMany here instead of the plain
                // StartsWith check the other readers use.
                if (Text.ContainsMany(strline, new string[] { "CODE" }, true))
                {
                    navisionObject.CodeText = Text.ReadCodeBlock(reader, "{", "}", navisionObject, globalsNode, localsNode, proceduresNode);
                    navisionObject.ObjectText = navisionObject.ObjectText + navisionObject.CodeText;
                }
                if (strline.Trim() == "CONTROLS")
                {
                    #region Read Controls

                    // The line after CONTROLS is recorded separately so the control reads below
                    // start on the first control block.
                    string line = reader.ReadLine();
                    navisionObject.ObjectText = navisionObject.ObjectText + line + "\n";

                    string controltext = Text.ReadBlock(reader, "{", "}", false);
                    if (controltext != string.Empty)
                    {
                        do
                        {
                            navisionObject.ObjectText = navisionObject.ObjectText + controltext + "\n";
                            if (!controltext.Trim().StartsWith("{"))
                                break;

                            NavisionControl navisionControl = NavisionControl.ParseFromText(controltext, navisionObject);                            
                            // Controls are keyed by Id with Add, so a repeated control id throws
                            // instead of being skipped as a repeated field id is.
                            navisionObject.UIControls.Add(navisionControl.Id, navisionControl);
                            controlsNode.Nodes.Add(navisionControl.Name).Tag = navisionControl;

                            controltext = Text.ReadBlock(reader, "{", "}", false);
                        } while (controltext != string.Empty && controltext.Trim() != "}");
                        // The section's closing brace goes back to the main loop through readLine
                        // so the depth count stays correct.
                        if (controltext.Trim("\n".ToCharArray()) == "}")
                        {
                            strline = controltext;
                            readLine = true;
                        }
                    }
                    // A CODE heading read in place of a control is handed back so the main loop
                    // reads the code block.
                    if (controltext.Trim() == "CODE")
                    {
                        strline = controltext;
                        readLine = true;
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Reads the navision report.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="navisionObject">The navision object.</param>
        /// <param name="firstLine">The first line.</param>
        public static void ReadNavisionReport(NavisionSolution solution, TextReader reader, NavisionObject navisionObject, string firstLine)
        {
            // Reports keep only the common sections; DATAITEMS and similar blocks pass through
            // this loop as plain lines and only affect the depth count.
            TreeNode objectNode = new TreeNode(navisionObject.objectName + string.Format(" ({0})", navisionObject.ObjectID));
            navisionObject.Node = objectNode;
            objectNode.Tag = navisionObject;
            objectNode.ImageIndex = 5;

            TreeNode textNode = objectNode.Nodes.Add("Text");
            textNode.Tag = navisionObject;

            TreeNode propertiesNode = objectNode.Nodes.Add("Object Properties");
            propertiesNode.Tag = navisionObject;

            TreeNode propertiesListNode = objectNode.Nodes.Add("Properties");
            propertiesListNode.Tag = navisionObject;

            TreeNode codeNode = objectNode.Nodes.Add("Code");
            codeNode.Tag = navisionObject;

            TreeNode globalsNode = codeNode.Nodes.Add("Globals");
            TreeNode proceduresNode = codeNode.Nodes.Add("Procedures");
            TreeNode localsNode = codeNode.Nodes.Add("Local Procedures");

            TreeNode docNode = objectNode.Nodes.Add("Documentation");
            docNode.Tag = navisionObject;

            navisionObject.ObjectText = firstLine + "\n";
            int blocks = -1;
            bool readLine = false;
            string strline = string.Empty;
            while (true)
            {
                if (!readLine)
                {
                    strline = reader.ReadLine();
                }
                else
                {
                    readLine = false;
                }

                navisionObject.ObjectText = navisionObject.ObjectText + strline + "\n";
                if (strline.Trim().StartsWith("{"))
                {
                    blocks++;
                    if (blocks == 0)
                    {
                        continue;
                    }
                }
                if (strline.Trim().EndsWith("}") && blocks == 0)
                {
                    return;
                }
                if (strline.Trim().EndsWith("}") && blocks != 0)
                {
                    blocks--;
                }
                if (strline.Trim() == "OBJECT-PROPERTIES")
                {
                    navisionObject.ObjectPropertiesText = Text.ReadBlock(reader, "{", "}");
                    navisionObject.ObjectText = navisionObject.ObjectText + navisionObject.ObjectPropertiesText;
                }
                if (strline.Trim() == "PROPERTIES")
                {
                    navisionObject.PropertiesText = Text.ReadBlock(reader, "{", "}");
                    navisionObject.ObjectText = navisionObject.ObjectText + navisionObject.PropertiesText;
                }
                if (strline.Trim().StartsWith("CODE"))
                {
                    navisionObject.CodeText = Text.ReadCodeBlock(reader, "{", "}", navisionObject, globalsNode, localsNode, proceduresNode);
                    navisionObject.ObjectText = navisionObject.ObjectText + navisionObject.CodeText;
                }
            }
        }
        /// <summary>
        /// Reads the navision dataport.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="navisionObject">The navision object.</param>
        /// <param name="firstLine">The first line.</param>
        public static void ReadNavisionDataport(NavisionSolution solution, TextReader reader, NavisionObject navisionObject, string firstLine)
        {
            // Same reader as for reports; dataport sections other than properties and code are
            // only counted for depth.
            TreeNode objectNode = new TreeNode(navisionObject.objectName + string.Format(" ({0})", navisionObject.ObjectID));
            navisionObject.Node = objectNode;
            objectNode.Tag = navisionObject;
            objectNode.ImageIndex = 5;

            TreeNode textNode = objectNode.Nodes.Add("Text");
            textNode.Tag = navisionObject;

            TreeNode propertiesNode = objectNode.Nodes.Add("Object Properties");
            propertiesNode.Tag = navisionObject;

            TreeNode propertiesListNode = objectNode.Nodes.Add("Properties");
            propertiesListNode.Tag = navisionObject;

            TreeNode codeNode = objectNode.Nodes.Add("Code");
            codeNode.Tag = navisionObject;

            TreeNode globalsNode = codeNode.Nodes.Add("Globals");
            TreeNode proceduresNode = codeNode.Nodes.Add("Procedures");
            TreeNode localsNode = codeNode.Nodes.Add("Local Procedures");

            TreeNode docNode = objectNode.Nodes.Add("Documentation");
            docNode.Tag = navisionObject;

            navisionObject.ObjectText = firstLine + "\n";
            int blocks = -1;
            bool readLine = false;
            string strline = string.Empty;
            while (true)
            {
                if (!readLine)
                {
                    strline = reader.ReadLine();
                }
                else
                {
                    readLine = false;
                }

                navisionObject.ObjectText = navisionObject.ObjectText + strline + "\n";
                if (strline.Trim().StartsWith("{"))
                {
                    blocks++;
                    if (blocks == 0)
                    {
                        continue;
                    }
                }
                if (strline.Trim().EndsWith("}") && blocks == 0)
                {
                    return;
                }
                if (strline.Trim().EndsWith("}") && blocks != 0)
                {
                    blocks--;
                }
                if (strline.Trim() == "OBJECT-PROPERTIES")
                {
                    navisionObject.ObjectPropertiesText = Text.ReadBlock(reader, "{", "}");
                    navisionObject.ObjectText = navisionObject.ObjectText + navisionObject.ObjectPropertiesText;
                }
                if (strline.Trim() == "PROPERTIES")
                {
                    navisionObject.PropertiesText = Text.ReadBlock(reader, "{", "}");
                    navisionObject.ObjectText = navisionObject.ObjectText + navisionObject.PropertiesText;
                }
                if (strline.Trim().StartsWith("CODE"))
                {
                    navisionObject.CodeText = Text.ReadCodeBlock(reader, "{", "}", navisionObject, globalsNode, localsNode, proceduresNode);
                    navisionObject.ObjectText = navisionObject.ObjectText + navisionObject.CodeText;
                }
            }
        }
        /// <summary>
        /// Reads the navision XML port.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="navisionObject">The navision object.</param>
        /// <param name="firstLine">The first line.</param>
        public static void ReadNavisionXmlPort(NavisionSolution solution, TextReader reader, NavisionObject navisionObject, string firstLine)
        {
            // Same reader as for reports; XMLport element and event blocks are only counted for
            // depth.
            TreeNode objectNode = new TreeNode(navisionObject.objectName + string.Format(" ({0})", navisionObject.ObjectID));
            navisionObject.Node = objectNode;
            objectNode.Tag = navisionObject;
            objectNode.ImageIndex = 5;

            TreeNode textNode = objectNode.Nodes.Add("Text");
            textNode.Tag = navisionObject;

            TreeNode propertiesNode = objectNode.Nodes.Add("Object Properties");
            propertiesNode.Tag = navisionObject;

            TreeNode propertiesListNode = objectNode.Nodes.Add("Properties");
            propertiesListNode.Tag = navisionObject;

            TreeNode codeNode = objectNode.Nodes.Add("Code");
            codeNode.Tag = navisionObject;

            TreeNode globalsNode = codeNode.Nodes.Add("Globals");
            TreeNode proceduresNode = codeNode.Nodes.Add("Procedures");
            TreeNode localsNode = codeNode.Nodes.Add("Local Procedures");

            TreeNode docNode = objectNode.Nodes.Add("Documentation");
            docNode.Tag = navisionObject;

            navisionObject.ObjectText = firstLine + "\n";
            int blocks = -1;
            bool readLine = false;
            string strline = string.Empty;
            while (true)
            {
                if (!readLine)
                {
                    strline = reader.ReadLine();
                }
                else
                {
                    readLine = false;
                }

                navisionObject.ObjectText = navisionObject.ObjectText + strline + "\n";
                if (strline.Trim().StartsWith("{"))
                {
                    blocks++;
                    if (blocks == 0)
                    {
                        continue;
                    }
                }
                if (strline.Trim().EndsWith("}") && blocks == 0)
                {
                    return;
                }
                if (strline.Trim().EndsWith("}") && blocks != 0)
                {
                    blocks--;
                }
                if (strline.Trim() == "OBJECT-PROPERTIES")
                {
                    navisionObject.ObjectPropertiesText = Text.ReadBlock(reader, "{", "}");
                    navisionObject.ObjectText = navisionObject.ObjectText + navisionObject.ObjectPropertiesText;
                }
                if (strline.Trim() == "PROPERTIES")
                {
                    navisionObject.PropertiesText = Text.ReadBlock(reader, "{", "}");
                    navisionObject.ObjectText = navisionObject.ObjectText + navisionObject.PropertiesText;
                }
                if (strline.Trim().StartsWith("CODE"))
                {
                    navisionObject.CodeText = Text.ReadCodeBlock(reader, "{", "}", navisionObject, globalsNode, localsNode, proceduresNode);
                    navisionObject.ObjectText = navisionObject.ObjectText + navisionObject.CodeText;
                }
            }
        }

        /// <summary>
        /// Reads the navision menu suite.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="navisionObject">The navision object.</param>
        /// <param name="firstLine">The first line.</param>
        public static void ReadNavisionMenuSuite(NavisionSolution solution, TextReader reader, NavisionObject navisionObject, string firstLine)
        {
            // Menu suites get no Code node and the loop has no CODE check; only the two property
            // blocks are extracted.
            TreeNode objectNode = new TreeNode(navisionObject.objectName + string.Format(" ({0})", navisionObject.ObjectID));
            navisionObject.Node = objectNode;
            objectNode.Tag = navisionObject;
            objectNode.ImageIndex = 5;

            TreeNode textNode = objectNode.Nodes.Add("Text");
            textNode.Tag = navisionObject;

            TreeNode propertiesNode = objectNode.Nodes.Add("Object Properties");
            propertiesNode.Tag = navisionObject;

            TreeNode propertiesListNode = objectNode.Nodes.Add("Properties");
            propertiesListNode.Tag = navisionObject;

            TreeNode docNode = objectNode.Nodes.Add("Documentation");
            docNode.Tag = navisionObject;

            navisionObject.ObjectText = firstLine + "\n";
            int blocks = -1;
            bool readLine = false;
            string strline = string.Empty;
            while (true)
            {
                if (!readLine)
                {
                    strline = reader.ReadLine();
                }
                else
                {
                    readLine = false;
                }

                navisionObject.ObjectText = navisionObject.ObjectText + strline + "\n";
                if (strline.Trim().StartsWith("{"))
                {
                    blocks++;
                    if (blocks == 0)
                    {
                        continue;
                    }
                }
                if (strline.Trim().EndsWith("}") && blocks == 0)
                {
                    return;
                }
                if (strline.Trim().EndsWith("}") && blocks != 0)
                {
                    blocks--;
                }
                if (strline.Trim() == "OBJECT-PROPERTIES")
                {
                    navisionObject.ObjectPropertiesText = Text.ReadBlock(reader, "{", "}");
                    navisionObject.ObjectText = navisionObject.ObjectText + navisionObject.ObjectPropertiesText;
                }
                if (strline.Trim() == "PROPERTIES")
                {
                    navisionObject.PropertiesText = Text.ReadBlock(reader, "{", "}");
                    navisionObject.ObjectText = navisionObject.ObjectText + navisionObject.PropertiesText;
                }
            }
        }

        /// <summary>
        /// Determines if a NavisionObject is included in the item filter.
        /// </summary>
        /// <param name="item">
        /// The NavisionObject which is to be ckecked if it should be included in the filter. 
        /// </param>
        /// <returns>
        /// Returns true if the passed NavisionObject should be included in the filter, otherwise false.
        /// </returns>
        public bool Include(NavisionObject item)
        {
            // Return a boolean value indicating whether the
            // item passed in to the method is is included in the
            // filter.  This method is required in order for this
            // class to implement the IItemFilter<NavisionObject>
            // interface.
            return true;
        }

        public static List<NavisionObject> ReadObjects(TextReader reader, bool quickLoad, bool showProgressDialog)
        {
            // Start buffer of 16384 lines, grown in steps of the same size, so a large export is
            // copied far fewer times than growing by one line would need.
            string[] lines = new string[1024 * 16];

            ProgressDialog progress = null;


            // The dialog is a child control of the first open form; the cursor is reset on that
            // form at the end even without a dialog.
            if (showProgressDialog)
            {
                progress = new ProgressDialog(string.Format("Importing..."), false, 0);
                progress.TopLevel = false;
                progress.Parent = Application.OpenForms[0];
                progress.StartPosition = FormStartPosition.CenterParent;
                progress.Show();
                progress.BringToFront();
                progress.SetStep("Reading file...");
                Application.OpenForms[0].Cursor = Cursors.WaitCursor;
                Application.DoEvents();
            }
            // We split and add lines into an array which is faster than resizing/redimensioning an array by one item at a time
            int i = 0;
            string strline;
            while ((strline = reader.ReadLine()) != null)
            {
                // Grows while one slot is still free, so the next line always fits.
                if (i >= lines.Length - 1)
                {
                    Array.Resize<string>(ref lines, lines.Length + (1024 * 16));
                }
                lines[i] = strline;
                i++;
            }
            // Cuts the buffer to the lines actually read; empty input gives an empty array and an
            // empty result list.
            if (lines.Length > i)
            {
                Array.Resize<string>(ref lines, i);
            }

            NavisionObject currentObject = null;
            List<NavisionObject> objectsList = new List<NavisionObject>();

            for (i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                // Initialize an object
                if (line.Trim().StartsWith("OBJECT"))
                {
                    ReadObjectHeaderLine(line, out currentObject);

                    if (progress != null)
                    {
                        progress.SetStep(string.Format("Processing object {0}{1} \"{2}\"", currentObject.ObjectType, currentObject.ObjectID, currentObject.objectName));
                    }

                    string objectText;
                    if (currentObject.ObjectType.ToLower() == "xmlport")
                    {
                        // The block is read from the line after the header, with i advanced
                        // through the out argument; the loop's i++ then moves on.
                        objectText = line + "\n" + Text.ReadBlock(lines, ++i, "{", "}", false, out i);
                    }
                    else
                    {
                        objectText = line + "\n" + Text.ReadBlock(lines, ++i, "{", "}", false, out i);
                    }

                    // Suspending keeps assigning ObjectText and parsing from raising HasChanges;
                    // ParseObjectText's own Resume already ends this suspension, since the flag is
                    // not counted.
                    currentObject.Suspend();
                    currentObject.ObjectText = objectText;

                    if (quickLoad == false)
                    {
                        currentObject.ParseObjectText();
                        currentObject.LoadStatus = ObjectLoadStatus.Full;
                    }
                    else
                    {
                        // A Quick object holds only ObjectText; its sections stay unparsed until
                        // ParseObjectText runs.
                        currentObject.LoadStatus = ObjectLoadStatus.Quick;
                    }
                    currentObject.Resume();

                    // Objects come back without a solution, so their HasChanges has nowhere to be
                    // relayed until BelongsToSolution is set.
                    objectsList.Add(currentObject);
                }
            }

            Application.OpenForms[0].Cursor = Cursors.Default;

            if (progress != null)
            {
                progress.Close();
                progress.Dispose();
                progress = null;
            }

            return objectsList;
        }

        public static List<NavisionObject> ReadObjects(string fileName, Encoding encoding, bool quickLoad, bool showProgressDialog)
        {
            // Every line is read inside ReadObjects before it returns, so the reader can be
            // disposed right after.
            using (StreamReader sr = new StreamReader(fileName, encoding))
            {
                return ReadObjects(sr, quickLoad, showProgressDialog);
            }
        }

        public void ParseObjectText()
        {
            // Full parse with every section.
            ParseObjectText(false);
        }

        public void ParseObjectText(bool quickParse)
        {
            // Lines is rebuilt from objectText on each parse, so rewrites made by the VersionList
            // setter, which land only in Lines, are discarded unless ObjectText was updated.
            this.Lines = this.objectText.Split("\n".ToCharArray());

            // Collections are cleared, but objectPropertiesText and propertiesText keep any value
            // from an earlier parse.
            Suspend();
            this.UIControls.Clear();
            this.Fields.Clear();
            this.Dependencies.Clear();
            this.Properties.Clear();
            this.WhereIsUsed.Clear();
            this.globals.Clear();
            this.Methods.Clear();

            for (int i = 0; i < Lines.Length; i++)
            {
                string line = Lines[i];

                // Block texts are written to the fields directly, bypassing the setters; ReadBlock
                // moves i past each block, and later checks in the same pass still test the
                // original line.
                if (line.Trim().StartsWith("OBJECT-PROPERTIES"))
                {
                    this.objectPropertiesText = Text.ReadBlock(this.Lines, i, "{", "}", false, out i);
                    ParseObjectProperties();
                }

                if (line.Trim().StartsWith("PROPERTIES"))
                {
                    this.propertiesText = Text.ReadBlock(this.Lines, i, "{", "}", false, out i);
                    this.ParseProperties();
                }

                // A quick parse stops as soon as both property blocks are known, without setting
                // Full. Because those fields are not reset, a repeat quick parse returns after the
                // first line.
                if (this.objectPropertiesText != null && this.propertiesText != null && quickParse)
                {
                    Resume();
                    return;
                }

                if (line.Trim().StartsWith("KEYS"))
                {
                    this.keysText = Text.ReadBlock(this.Lines, i, "{", "}", false, out i);
                }

                if (line.Trim().StartsWith("CODE"))
                {
                    // The code block is read from the line after the CODE heading, with this
                    // object passed so the reader can record what it finds.
                    this.codeText = Text.ReadCodeBlock(this.Lines, i + 1, "{", "}", false, out i, this);
                }

                if (line.Trim().StartsWith("ELEMENTS"))
                {
                    this.elementsText = Text.ReadBlock(this.Lines, i, "{", "}", false, out i);
                }

                if (line.Trim().StartsWith("EVENTS"))
                {
                    this.eventsText = Text.ReadBlock(this.Lines, i, "{", "}", false, out i);
                }

                if (line.Trim().StartsWith("REQUESTFORM"))
                {
                    this.requestFormText = Text.ReadBlock(this.Lines, i, "{", "}", false, out i);
                }

                if (line.Trim().StartsWith("DATAITEMS"))
                {
                    this.dataItemsText = Text.ReadBlock(this.Lines, i, "{", "}", false, out i);
                }

                // Only a line that is exactly FIELDS starts field parsing; the block is read from
                // the next line.
                if (line.Trim() == "FIELDS")
                {
                    this.fieldsText = Text.ReadBlock(this.Lines, i + 1, "{", "}", false, out i);

                    string[] fieldTextLines = this.fieldsText.Split("\n".ToCharArray());

                    for (int j = 1; j < fieldTextLines.Length; j++)
                    {
                        string fieldText = Text.ReadBlock(fieldTextLines, j, "{", "}", false, out j);
                        if (fieldText != string.Empty)
                        {
                            do
                            {
                                if (!fieldText.Trim().StartsWith("{"))
                                    break;

                                string[] fieldPars = fieldText.Trim().Split(";".ToCharArray());
                                NavisionField navisionField = new NavisionField();

                                // Table fields parse their number: "{ 1   ;   ;No.   ;Code20   }"
                                // gives id 1, name "No." and type "Code20" once the closing "}" is
                                // trimmed.
                                string numberStr = fieldPars[0].Replace("{", "").Trim();

                                if (this.objectType == "Table")
                                {
                                    navisionField.FieldId = Convert.ToInt32(numberStr);
                                    navisionField.FieldType = fieldPars[3].TrimEnd('}').Trim();
                                }
                                else
                                {
                                    // For other object types the id is the running count (0, 1,
                                    // 2...), so ids never repeat and FieldType stays unset.
                                    navisionField.FieldId = this.Fields.Count;
                                }

                                navisionField.FieldName = fieldPars[2].Trim();


                                navisionField.ParentObject = this;
                                navisionField.Definition = fieldText;

                                if (!Fields.ContainsKey(navisionField.FieldId))
                                {
                                    this.Fields.Add(navisionField.FieldId, navisionField);
                                }

                                // Continues only when the next line starts another "{" block;
                                // otherwise the field section is done.
                                if (!fieldTextLines[j + 1].Trim().StartsWith("{"))
                                    break;

                                fieldText = Text.ReadBlock(fieldTextLines, ++j, "{", "}", false, out j);
                                // A j of -1 ends both this loop and the outer one.
                                if (j == -1)
                                {
                                    break;
                                }
                            } while (j != -1);
                        }
                        if (j == -1)
                            break;
                    }
                }

                // Controls are read like fields; j is set to -1 on the first non-control line so
                // the outer loop stops too.
                if (line.Trim() == "CONTROLS")
                {
                    this.controlsText = Text.ReadBlock(this.Lines, i + 1, "{", "}", false, out i);

                    string[] controlTextLines = this.controlsText.Split("\n".ToCharArray());

                    for (int j = 1; j < controlTextLines.Length; j++)
                    {
                        string controlText = Text.ReadBlock(controlTextLines, j, "{", "}", false, out j);
                        if (controlText != string.Empty)
                        {
                            do
                            {
                                if (!controlText.Trim().StartsWith("{"))
                                {
                                    j = -1;
                                    break;
                                }

                                NavisionControl navisionControl = NavisionControl.ParseFromText(controlText, this);

                                // Add throws when two controls share an Id.
                                this.UIControls.Add(navisionControl.Id, navisionControl);

                                if (!controlTextLines[j + 1].Trim().StartsWith("{"))
                                {
                                    j = -1;
                                    break;
                                }

                                controlText = Text.ReadBlock(controlTextLines, ++j, "{", "}", false, out j);
                                if (j == -1)
                                {
                                    break;
                                }
                            } while (j != -1);
                        }
                        if (j == -1)
                            break;
                    }
                }
            }

            // Only a full parse reaches this point and marks the object Full.
            this.loadStatus = ObjectLoadStatus.Full;
            Resume();
        }

        public TreeNode AssignTreeNode(TreeNode objectTreeNode)
        {
            // The node passed in is not read; the call builds the subtree with the object's own
            // solution.
            return AssignTreeNode(this.belongsToSolution);
        }


        /// <summary>
        /// Adds a TreeNode to the TreeView in the specified solution.
        /// </summary>
        /// <param name="assignToSolution"></param>
        /// <returns></returns>
        public TreeNode AssignTreeNode(NavisionSolution assignToSolution)
        {

            // An existing node keeps its place and caption and only gets its children rebuilt.
            if (node != null)
            {
                node.Nodes.Clear();
            }

            if (node == null)
            {
                // A new node is labelled like "Customer (Table18)" and placed in the solution
                // folder chosen by the lowercased type; a type not listed leaves parentNode null,
                // and the Add below throws.
                node = new TreeNode(objectName + string.Format(" ({0})", ShortObjectKey));

                node.Tag = this;
                TreeNode parentNode = null;
                switch (objectType.ToLower())
                {
                    case "table":
                        parentNode = assignToSolution.TablesNode;
                        break;
                    case "form":
                        parentNode = assignToSolution.FormsNode;
                        break;
                    case "codeunit":
                        parentNode = assignToSolution.CodeunitsNode;
                        break;
                    case "report":
                        parentNode = assignToSolution.ReportsNode;
                        break;
                    case "dataport":
                        parentNode = assignToSolution.DataportsNode;
                        break;
                    case "menusuite":
                        parentNode = assignToSolution.MenuSuitesNode;
                        break;
                    case "xmlport":
                        parentNode = assignToSolution.XmlPortsNode;
                        break;
                }
                parentNode.Nodes.Add(node);
            }

            // Unparsed objects get a placeholder child instead of their sections.
            if (loadStatus == ObjectLoadStatus.Quick)
            {
                node.Nodes.Add("{not loaded}");
                return node;
            }

            TreeNode textRootNode = node.Nodes.Add("Text");
            textRootNode.Tag = this;

            TreeNode objectPropertiesNode = node.Nodes.Add("Object Properties");
            objectPropertiesNode.Tag = this;

            TreeNode docRootNode = node.Nodes.Add("Documentation");
            docRootNode.Tag = this;

            TreeNode propertiesRootNode = node.Nodes.Add("Properties");
            propertiesRootNode.Tag = this;

            // Methods flagged IsTrigger are listed here, each with one child per parameter text.
            TreeNode trigsRootNode = node.Nodes.Add("Triggers");

            foreach (NavisionProcedure proc in this.Methods.Values)
            {
                if (proc.IsTrigger)
                {
                    TreeNode triggerNode = trigsRootNode.Nodes.Add(proc.Name);

                    triggerNode.Tag = proc;

                    foreach (string pr in proc.Parameters.Values)
                    {
                        triggerNode.Nodes.Add(pr);
                    }
                }
            }

            // This switch is case-sensitive, unlike the folder switch above, so a type written
            // "TABLE" gets no Keys or Fields nodes.
            switch (this.objectType)
            {
                case "Table":
                    TreeNode keysNode = node.Nodes.Add("Keys");
                    keysNode.Tag = this;

                    TreeNode fieldsRootNode = node.Nodes.Add("Fields");
                    fieldsRootNode.Tag = this;

                    foreach (int i in this.Fields.Keys)
                    {
                        NavisionField field = this.Fields[i];

                        // Field nodes read "No. (1, Code20)", with the field's triggers as
                        // children.
                        TreeNode fieldNode = fieldsRootNode.Nodes.Add(string.Format("{0} ({1}, {2})", field.FieldName, field.FieldId, field.FieldType));
                        fieldNode.Tag = field;

                        foreach (NavisionProcedure fieldTrigger in field.Triggers.Values)
                        {
                            TreeNode triggerNode = fieldNode.Nodes.Add(fieldTrigger.Name);
                            triggerNode.Tag = fieldTrigger;
                        }
                    }
                    break;

                case "Form":

                    TreeNode controlsRootNode = node.Nodes.Add("Controls");
                    controlsRootNode.Tag = this;
                    foreach (int i in this.UIControls.Keys)
                    {
                        NavisionControl control = this.UIControls[i];
                        controlsRootNode.Nodes.Add(control.Name).Tag = control;
                    }
                    break;
                case "Report":
                case "Dataport":
                    // Reports and dataports get an empty Dataitems node; no data items are parsed
                    // into it.
                    TreeNode dataitemsNode = node.Nodes.Add("Dataitems");
                    dataitemsNode.Tag = this;
                    break;
            }

            TreeNode codeRootNode = node.Nodes.Add("Code");
            codeRootNode.Tag = this;

            // Menu suites get no Globals node; for all other types each global's value is cast to
            // string for its label, so a non-string value throws InvalidCastException.
            if (this.objectType.ToLower() != "menusuite")
            {
                TreeNode globalsNode = codeRootNode.Nodes.Add("Globals");
                foreach (object s in this.globals.Values)
                {
                    string declaration = (string)s;
                    globalsNode.Nodes.Add(declaration);
                }
            }

            // Procedures that are not triggers are listed directly under Code, each with its
            // parameter texts as children.
            foreach (NavisionProcedure proc in this.Methods.Values)
            {
                if (proc.IsTrigger == false)
                {
                    TreeNode procNode = codeRootNode.Nodes.Add(proc.Name);

                    procNode.Tag = proc;

                    foreach (string pr in proc.Parameters.Values)
                    {
                        procNode.Nodes.Add(pr);
                    }
                }
            }
            return node;
        }

        #endregion

    }



    /// <summary>
    /// Quick = 0 means only ObjectText is held, Full = 1 means the sections and collections have
    /// been parsed.
    /// </summary>
    public enum ObjectLoadStatus : int
    {
        Quick = 0,
        Full = 1
    }
}
