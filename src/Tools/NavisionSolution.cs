/*
 * Keeps a solution: its settings, saved as XML in a .navision file; its object text files in an
 * Objects folder; the in-memory objects keyed by object key; and the tree nodes that group them by
 * type. The usual order is LoadSolution or a Create method, then setting SolutionTree and calling
 * InitTreeNodes, then loading objects, since loading and tree building use the group nodes. Saving
 * writes the settings and only the changed objects. Search, usage analysis and renumbering work on
 * the in-memory text, while copy, move, remove, backup and restore work on files named by type
 * plus id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using NavisionIDE.Dialogs;

namespace NavisionIDE.Tools
{

    /// <summary>
    /// XmlSerializer writes the public read/write properties that lack XmlIgnore, so the objects,
    /// tree nodes and HasChanges stay in memory only. Deserialization goes through the
    /// parameterless constructor.
    /// </summary>
    [XmlRoot("NavisionSolution", Namespace = "", IsNullable = false)]
    public class NavisionSolution
    {
        #region Constructors
        public NavisionSolution()
        {
        }

        public NavisionSolution(string solutionName)
        {
            this.solutionName = solutionName;
        }

        #endregion

        #region Private Fields
        private string solutionName;
        private string solutionFolder;
        private string basedOnNavisionVersion = "";
        private DateTime dateLastUpdated = DateTime.Now;
        private DateTime dateCreated = DateTime.Now;

        [XmlIgnore]
        private string projectFileName;

        [XmlIgnore]
        private TreeView solutionTree;

        [XmlIgnore]
        private TreeNode tablesNode = null;
        [XmlIgnore]
        private TreeNode formsNode = null;
        [XmlIgnore]
        private TreeNode codeunitsNode = null;
        [XmlIgnore]
        private TreeNode reportsNode = null;
        [XmlIgnore]
        private TreeNode dataportsNode = null;
        [XmlIgnore]
        private TreeNode xmlportsNode = null;
        [XmlIgnore]
        private TreeNode menuSuitesNode = null;


        /// <summary>
        /// Either FileSystem or Database; Save throws on any other value.
        /// </summary>
        private string solutionSource = "FileSystem";
        private string connectionString = String.Empty;
        private bool isLocalCopy = false;

        [XmlIgnore]
        private SortedDictionary<string, NavisionObject> objects = new SortedDictionary<string, NavisionObject>();

        private int textEncoding = 775; // Default Baltic.

        [XmlIgnore]
        private bool hasChanges = false;

        /// <summary>
        /// Keyed by object key, so each object appears once and collects the one-based number of
        /// every matching line.
        /// </summary>
        private SortedDictionary<string, ObjectDependency>  findResults = new SortedDictionary<string, ObjectDependency>();


        /// <summary>
        /// Flag that specifies how to parse object text: full or quick 
        /// </summary>
        private ObjectLoadStatus loadType = ObjectLoadStatus.Full;

        #endregion

        #region Public Properties

        public string SolutionName
        {
            get
            {
                return solutionName;
            }
            set
            {
                this.solutionName = value;
            }
        }


        public string SolutionFolder
        {
            get
            {
                return this.solutionFolder;
            }
            set
            {
                this.solutionFolder = value;
            }
        }


        public string BasedOnNavisionVersion
        {
            get
            {
                return this.basedOnNavisionVersion;
            }
            set
            {
                this.basedOnNavisionVersion = value;
            }
        }

        public DateTime DatelLastUpdated
        {
            get
            {
                return dateLastUpdated;
            }
            set
            {
                this.dateLastUpdated = value;
            }
        }

        public DateTime DateCreated
        {
            get
            {
                return dateCreated;
            }
            set
            {
                this.dateCreated = value;
            }
        }

        #endregion

        #region Load/Create

        /// <summary>
        /// Joins folder and name with exactly one backslash, so both Solutions and Solutions\ with
        /// the name Demo give Solutions\Demo. The folder is created and saved at once, which writes
        /// Demo.navision and an empty Objects folder.
        /// </summary>
        public static NavisionSolution CreateFileSystemSolution(string solutionFolder, string solutionName)
        {
            NavisionSolution result = new NavisionSolution();
            result.solutionSource = "FileSystem";
            result.solutionName = solutionName;

            if (!solutionFolder.EndsWith("\\"))
            {
                result.solutionFolder = solutionFolder + "\\" + solutionName;
            }
            else
            {
                result.solutionFolder = solutionFolder + solutionName;
            }

            DirectoryInfo di = new DirectoryInfo(result.solutionFolder);
            di.Create();
            result.Save();

            return result;
        }

        /// <summary>
        /// No folder is set here; Save takes the Database branch for this solution.
        /// </summary>
        public static NavisionSolution CreateDatabaseSolution(string connectionString, string solutionName)
        {
            NavisionSolution result = new NavisionSolution();
            result.solutionSource = "Database";
            result.solutionName = solutionName;

            result.connectionString = connectionString;

            result.Save();

            return result;
        }

        [XmlIgnore]
        public TreeNode TablesNode
        {
            get { return tablesNode; }
            set { this.tablesNode = value; }
        }

        [XmlIgnore]
        public TreeNode FormsNode
        {
            get { return formsNode; }
            set { this.formsNode = value; }
        }

        [XmlIgnore]
        public TreeNode CodeunitsNode
        {
            get { return codeunitsNode; }
            set { this.codeunitsNode = value; }
        }

        [XmlIgnore]
        public TreeNode ReportsNode
        {
            get { return reportsNode; }
            set { this.reportsNode = value; }
        }

        [XmlIgnore]
        public TreeNode DataportsNode
        {
            get { return dataportsNode; }
            set { this.dataportsNode = value; }
        }

        [XmlIgnore]
        public TreeNode XmlPortsNode
        {
            get { return xmlportsNode; }
            set { this.xmlportsNode = value; }
        }

        [XmlIgnore]
        public TreeNode MenuSuitesNode
        {
            get { return menuSuitesNode; }
            set { this.menuSuitesNode = value; }
        }

        public string ProjectFileName
        {
            get { return projectFileName; }
            set { this.projectFileName = value; }
        }

        public string SolutionSource
        {
            get { return solutionSource; }
            set { this.solutionSource = value; }
        }
        public string ConnectionString
        {
            get { return connectionString; }
            set { this.connectionString = value; }
        }
        public bool IsLocalCopy
        {
            get { return this.isLocalCopy; }
        }


        /// <summary>
        /// all objects in solution. Key is object key
        /// </summary>
        [XmlIgnore]
        public SortedDictionary<string, NavisionObject> Objects
        {
            get { return objects; }
            set { this.objects = value; }
        }

        /// <summary>
        /// Returns null when the file does not exist. Otherwise the result holds only the saved
        /// settings, and its objects must be loaded separately.
        /// </summary>
        public static NavisionSolution LoadSolution(string solutionFileName)
        {
            NavisionSolution result = null;


            if (File.Exists(solutionFileName))
            {
                XmlSerializer xmlSer = new XmlSerializer(typeof(NavisionSolution));

                using (FileStream fs = new FileStream(solutionFileName, FileMode.Open))
                {
                    result = (NavisionSolution)xmlSer.Deserialize(fs);

                    fs.Close();
                }
            }


            return result;
        }

        /// <summary>
        /// Loads every *.txt file under Objects with append set, so objects from all files
        /// accumulate; nothing happens when SolutionFolder is empty. The progress dialog is hosted
        /// in the first open form, so a main form must be open.
        /// </summary>
        public void LoadSolutionObjects(bool quickLoad)
        {
            if (SolutionFolder != null && SolutionFolder != "")
            {
                string objectsFolder = SolutionFolder + @"\Objects";
                DirectoryInfo di = new DirectoryInfo(objectsFolder);

                FileInfo[] fis = di.GetFiles("*.txt");

                ProgressDialog pd = new ProgressDialog(String.Format("Loading solution {0}", solutionName), true, fis.Length);
                pd.TopLevel = false;
                pd.Parent = Application.OpenForms[0]; ;
                pd.StartPosition = FormStartPosition.CenterParent;
                pd.Show();
                pd.BringToFront();

                Application.OpenForms[0].Cursor = Cursors.WaitCursor;
                Application.DoEvents();


                int step = 1;
                foreach (FileInfo fi in fis)
                {
                    pd.SetStep(String.Format("Loading object {0}", Path.GetFileNameWithoutExtension(fi.FullName)), step);

                    LoadObjectsFromFile(fi.FullName, true, quickLoad);
                    step++;
                }

                pd.Close();
                pd.Dispose();

                Application.OpenForms[0].Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// SolutionTree must be set first. Adds seven type groups at the root, which
        /// LoadObjectsFromFile and BuildObjectsTree later fill.
        /// </summary>
        public void InitTreeNodes()
        {
            tablesNode = new TreeNode("Tables");
            formsNode = new TreeNode("Forms");
            codeunitsNode = new TreeNode("Codeunits");
            reportsNode = new TreeNode("Reports");
            dataportsNode = new TreeNode("Dataports");
            xmlportsNode = new TreeNode("XMLPorts");
            menuSuitesNode = new TreeNode("MenuSuites");

            solutionTree.Nodes.Add(tablesNode);
            solutionTree.Nodes.Add(formsNode);
            solutionTree.Nodes.Add(codeunitsNode);
            solutionTree.Nodes.Add(reportsNode);
            solutionTree.Nodes.Add(dataportsNode);
            solutionTree.Nodes.Add(xmlportsNode);
            solutionTree.Nodes.Add(menuSuitesNode);
        }

        [XmlIgnore]
        public TreeView SolutionTree
        {
            get { return solutionTree; }
            set { solutionTree = value; }
        }

        public int TextEncoding
        {
            get { return textEncoding; }
            set { this.textEncoding = value; }
        }

        [XmlIgnore]
        public bool HasChanges
        {
            get
            {
                return hasChanges;
            }

            set
            {
                hasChanges = value;

                if (hasChanges)
                {
                }
                else
                {
                }
            }
        }

        #endregion

        #region Import/Export


        /// <summary>
        /// Load objects from source
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="append"></param>
        public void LoadObjectsFromFile(String fileName, bool append, bool quickLoad)
        {
            // Without append, the tree groups and the object list are emptied first, so the file
            // replaces the solution's contents; this path needs InitTreeNodes to have run.
            if (!append)
            {
                this.TablesNode.Nodes.Clear();
                this.FormsNode.Nodes.Clear();
                this.ReportsNode.Nodes.Clear();
                this.CodeunitsNode.Nodes.Clear();
                this.MenuSuitesNode.Nodes.Clear();
                this.XmlPortsNode.Nodes.Clear();
                this.DataportsNode.Nodes.Clear();

                this.objects.Clear();

            }
            
            // The file is decoded with the code page in textEncoding, the same one SaveFileSystem
            // writes with.
            TextReader tr = new StreamReader(fileName, Encoding.GetEncoding(this.textEncoding));
            try
            {
                // One file may hold several objects; each is added under its ObjectKey and a key
                // that is already present makes Add throw, after the file is closed.
                List<NavisionObject> newObjects = NavisionObject.ReadObjects(tr, quickLoad, false);

                foreach (NavisionObject n in newObjects)
                {
                    objects.Add(n.ObjectKey, n); 
                    // The owner is set before AssignTreeNode, which receives this solution.
                    n.BelongsToSolution = this;
                    n.AssignTreeNode(this); 
                }
            }
            finally
            {
                tr.Close();
                tr.Dispose();
            }

            tr = null;
        }

        public void LoadObjectsFromDatabase(string connectionString)
        {
            this.solutionSource = "Database";

            throw new System.NotImplementedException("Method 'LoadObjectsFromDatabase' not implemented yet."); 

        }


        /// <summary>
        /// Re-adds every object's node under its type group, in key order. The type match ignores
        /// case, and any other type is left out of the tree.
        /// </summary>
        public void BuildObjectsTree()
        {
            this.TablesNode.Nodes.Clear();
            this.FormsNode.Nodes.Clear();
            this.ReportsNode.Nodes.Clear();
            this.CodeunitsNode.Nodes.Clear();
            this.MenuSuitesNode.Nodes.Clear();
            this.XmlPortsNode.Nodes.Clear();
            this.DataportsNode.Nodes.Clear();

            NavisionObject n;

            foreach (string key in this.Objects.Keys)
            {
                n = this.Objects[key];
                switch (n.ObjectType.ToUpper())
                {
                    case "TABLE" : this.TablesNode.Nodes.Add(n.Node); break;
                    case "FORM" : this.FormsNode.Nodes.Add(n.Node); break;
                    case "CODEUNIT" : this.CodeunitsNode.Nodes.Add(n.Node); break;
                    case "REPORT" : this.ReportsNode.Nodes.Add(n.Node); break;
                    case "DATAPORT" : this.DataportsNode.Nodes.Add(n.Node); break;
                    case "XMLPORT" : this.XmlPortsNode.Nodes.Add(n.Node); break;
                    case "MENUSUITE" : this.MenuSuitesNode.Nodes.Add(n.Node); break;
                }

    
            }
        }



        public void Save()
        {
            // Dispatches on the SolutionSource string. A Database solution marked as a local copy
            // is saved to the file system instead.
            switch (SolutionSource)
            {
                case "FileSystem":
                    SaveFileSystem();
                    break;
                case "Database":
                    if (!this.isLocalCopy)
                    {
                        SaveDatabase();
                    }
                    else
                    {
                        SaveFileSystem();
                    }
                    break;
                default: throw new Exception("Unknown solution type. Must be 'FileSystem' or 'Database'");
            }
        }

        /// <summary>
        /// Returns all object lines where textToFind was found
        /// </summary>
        /// <param name="textToFind"></param>
        public SortedDictionary<string, ObjectDependency> FindFreeText(string textToFind)
        {
            // findResults is shared: each call clears and returns the same dictionary, so a result
            // held from an earlier call is emptied by the next one. Matching uses string.Contains,
            // which is case-sensitive.
            findResults.Clear();
            NavisionObject nObj;
            string[] lines;
            ObjectDependency  od;

            foreach (string key in this.Objects.Keys)
            {
                nObj = this.Objects[key];
                // Splitting on '\n' alone leaves any '\r' on the line, which does not affect
                // Contains; the recorded line number is one-based, as in the where-used list.
                lines = nObj.ObjectText.Split("\n".ToCharArray());
                for (int i = 0; i < lines.Length; i++)
                {
                    od = null;
                    if (lines[i].Contains(textToFind))
                    {
                        if (findResults.ContainsKey(nObj.ObjectKey))
                        {
                            od = findResults[nObj.ObjectKey];
                        }
                        else
                        {
                            od = new ObjectDependency(nObj.ObjectKey, nObj.ObjectName, nObj );
                            findResults.Add(nObj.ObjectKey, od);
                        }

                        od.WhereIsUsed.Add(i + 1);
                }
                }
            }
            return findResults;
        }


        /// <summary>
        /// Find all usages of current object.
        /// </summary>
        /// <param name="navisionObject"></param>
        public void FindObjectUsage(NavisionObject navisionObject)
        {
            FindObjectUsage(navisionObject, false);
        }

        /// <summary>
        /// Find all usages of current object.
        /// </summary>
        /// <param name="navisionObject"></param>
        public void FindObjectUsage(NavisionObject navisionObject, bool showProgressDialog)
        {
            // The target's usage list is rebuilt from scratch by walking the objects of the
            // solution the target belongs to.
            navisionObject.WhereIsUsed.Clear();

            ProgressDialog pd = null;
            int step = 1;

            int found = 0;
            if (showProgressDialog)
            {
                pd = new ProgressDialog("Analyzing solution...", true, navisionObject.BelongsToSolution.Objects.Count);
                pd.StartPosition = FormStartPosition.CenterParent;
                pd.Owner = Application.OpenForms[0];
                pd.TopLevel = false;
                pd.TopMost = true;
                pd.Parent = Application.OpenForms[0];
                pd.Show();
                pd.BringToFront();
                Application.OpenForms[0].Cursor = Cursors.WaitCursor;
                Application.DoEvents();
            }


            NavisionObject n;
            ObjectDependency od;

            foreach (string key in navisionObject.BelongsToSolution.Objects.Keys)
            {
                n = navisionObject.BelongsToSolution.Objects[key];

                if (pd != null)
                {
                    pd.SetStep(String.Format("Object: {0}, '{1}'\nFound: {2}", n.ShortObjectKey, n.ObjectName, found), step);
                    Application.DoEvents();
                }


                // Dependencies are recomputed for every object, the target included, before they
                // are checked.
                n.FindDependencies();
                foreach (ObjectDependency dep in n.Dependencies.Values)
                {
                    // In the result the roles are reversed: each entry is keyed by the using
                    // object, its DependsOnObject points to that user, and it lists the user's
                    // lines where the target appears. RenumberObject relies on this to know which
                    // text to edit.
                    if (dep.DependsOnObject != null &&   navisionObject.ObjectKey == dep.DependsOnObject.ObjectKey)
                    {
                        if (navisionObject.WhereIsUsed.ContainsKey(n.ObjectKey))
                        {
                            od = navisionObject.WhereIsUsed[n.ObjectKey];
                        }
                        else
                        {
                            od = new ObjectDependency();
                            od.ObjectKey = n.ObjectKey;
                            od.DependsOnObject = n ; // refs!
                            navisionObject.WhereIsUsed.Add(n.ObjectKey, od);
                        }

                        foreach (int line in dep.WhereIsUsed)
                        {
                            // found counts matching lines, not objects, and only feeds the
                            // progress text.
                            found++;
                            od.WhereIsUsed.Add(line);

                            if (pd != null)
                            {
                                pd.SetStep(String.Format("Object: {0}, '{1}'\nFound: {2}", n.ShortObjectKey, n.ObjectName, found), step);
                                Application.DoEvents();
                            }
                        
                        }
                    } // if null
                } // deps
                step++;
            }

            if (pd != null)
            {
                pd.Close();
                pd.Dispose();
            }

            // The cursor is reset even when no dialog was shown, so a form must be open here as
            // well.
            Application.OpenForms[0].Cursor = Cursors.Default;
        }



        /// <summary>
        /// Writes the project file, then only objects with HasChanges; each goes to
        /// Objects\\&lt;type&gt;&lt;id&gt;.txt in the solution's text encoding and is marked
        /// unchanged after, as is the solution.
        /// </summary>
        private void SaveFileSystem()
        {
            DirectoryInfo di = new DirectoryInfo(solutionFolder);
            string solutionFileName = solutionFolder + "\\" + SolutionName + ".navision";
            projectFileName = solutionFileName; ;

            TextWriter tw = File.CreateText(solutionFileName);
            XmlSerializer xmlSer = new XmlSerializer(this.GetType());

            xmlSer.Serialize(tw, this);
            tw.Close();

            di = new DirectoryInfo(solutionFolder + "\\Objects"); 
            di.Create();

            foreach (NavisionObject n in this.Objects.Values)
            {
                if (n.HasChanges)
                {
                    // The path is Objects\ plus type plus id; RemoveObject, CopyObject, MoveObject
                    // and RenumberObject build the same name.
                    solutionFileName = solutionFolder + "\\Objects\\" + n.ObjectType + n.ObjectID + ".txt";

                    using (TextWriter tw2 = new StreamWriter(solutionFileName, false, Encoding.GetEncoding(this.textEncoding)))
                    {
                        // The object's current text is written, as renumbering and editing change
                        // ObjectText.
                        foreach (string line in n.ObjectText.Split('\n'))
                        {
                            // Each line loses any trailing '\r' and WriteLine adds the writer's
                            // own line end, so every line split on '\n' keeps exactly one
                            // terminator.
                            tw2.WriteLine(line.TrimEnd(new char[] { '\r', '\n' }));
                        }

                        tw2.Close();
                    }

                    // A suspended object is resumed after its text has been written.
                    if (n.Suspended)
                        n.Resume();

                    n.HasChanges = false;
                }

            }

            HasChanges = false;
        }

        private void SaveDatabase()
        {

            throw new NotImplementedException();
        }

        /// <summary>
        /// copy objects to new folder and set IsLocal = true
        /// </summary>
        public void CreateLocalFileSystemCopy(string solutionsFolder)
        {
            // The copy is placed under the given folder by solution name. With isLocalCopy set,
            // Save takes the file-system branch even for a Database solution, and only objects
            // with HasChanges get files.
            solutionFolder = solutionsFolder + "\\" + SolutionName;
            DirectoryInfo di = new DirectoryInfo(solutionFolder);
            di.Create();

            isLocalCopy = true;
            Save();

        }

        #endregion

        public void SaveCombined(String fileName, bool selectedOnly)
        {
            using (TextWriter tw = File.CreateText(fileName))
            {

                foreach (NavisionObject no in this.objects.Values)
                {
                    // With selectedOnly, only objects marked Selected are written. Each object's
                    // text is followed by a line end, in key order.
                    if (!selectedOnly || (selectedOnly && no.Selected))
                    {
                        tw.WriteLine(no.ObjectText.ToString());
                    }
                }
                tw.Close();
            }
        }


        public override string ToString()
        {
            return this.solutionName;
        }

        /// <summary>
        /// Removes (deletes) object in solution
        /// </summary>
        /// <param name="obj"></param>
        public void RemoveObject(NavisionObject obj)
        {
            // The file name is the one SaveFileSystem writes (type plus ID); the file is deleted
            // only when it exists.
            string objectFileName = this.solutionFolder + "\\Objects\\" + obj.ObjectType + obj.ObjectID + ".txt";
            if (File.Exists(objectFileName))
            {
                File.Delete(objectFileName);
            }

            // An object shown in the tree is removed from its parent group node; an object without
            // a node is skipped.
            if (obj.Node != null)
            {
                TreeNode groupNode = obj.Node.Parent; 
                groupNode.Nodes.Remove(obj.Node);
            }

            this.objects.Remove(obj.ObjectKey);
            obj.BelongsToSolution = null;

            // A tab page open for the object is disposed and its editor reference dropped, so
            // neither keeps the removed object.
            if (obj.TabPageControl != null)
            {
                obj.TabPageControl.Dispose();
                obj.TabPageControl = null; 
                obj.CodeEditorWindow = null; 
            }
        }

        /// <summary>
        /// Removes (deletes) object in solution.
        /// </summary>
        /// <param name="objectKey"></param>
        public void RemoveObject(string objectKey)
        {
            // The indexer throws KeyNotFoundException when the key is not in this solution.
            NavisionObject navisionObject = this.objects[objectKey];
            RemoveObject(navisionObject);

        }

        /// <summary>
        /// Flag that specifies how to parse object text: full or quick 
        /// </summary>
        public ObjectLoadStatus LoadType
        {
            get { return loadType; }
            set { this.loadType = value; }
        }


        /// <summary>
        /// Copy object to another solution. To Solution must be saved! 
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="toSolution"></param>
        public void CopyObject(NavisionObject obj, NavisionSolution toSolution)
        {
            // The object's file must already exist, so the object must have been saved, and the
            // target's Objects folder must exist. File.Copy does not overwrite, so a same-named
            // file in the target makes it throw. The target then loads the file with this
            // solution's quick-load setting.
            string objectFileName = solutionFolder + "\\Objects\\" + obj.ObjectType + obj.ObjectID + ".txt";
            string toObjectFileName = toSolution.solutionFolder + "\\Objects\\" + obj.ObjectType + obj.ObjectID + ".txt";

            // copy file
            File.Copy(objectFileName, toObjectFileName);

            // load object from file

            toSolution.LoadObjectsFromFile(toObjectFileName, true, this.loadType == ObjectLoadStatus.Quick);
        }

        /// <summary>
        /// Copies object beetween solutions
        /// </summary>
        /// <param name="objectKey"></param>
        /// <param name="toSolution"></param>
        public void CopyObject(string objectKey, NavisionSolution toSolution)
        {
            NavisionObject navisionObject = this.objects[objectKey];
            CopyObject(navisionObject, toSolution); 

        }


        /// <summary>
        /// Moves object to another solution. To Solution must be saved! 
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="toSolution"></param>
        public void MoveObject(NavisionObject obj, NavisionSolution toSolution)
        {
            // After File.Move the source file is gone, so RemoveObject's File.Exists check skips
            // the delete and only detaches the object from this solution. The target loads the
            // file with this solution's quick-load setting.
            string objectFileName = solutionFolder + "\\Objects\\" + obj.ObjectType + obj.ObjectID + ".txt";
            string toObjectFileName = toSolution.solutionFolder + "\\Objects\\" + obj.ObjectType + obj.ObjectID + ".txt";

            // move/copy file
            File.Move(objectFileName, toObjectFileName);

            // load object from file
            toSolution.LoadObjectsFromFile(toObjectFileName, true, this.loadType == ObjectLoadStatus.Quick);

            // remove object from here
            this.RemoveObject(obj); 
        }

        /// <summary>
        /// Moves object bw
        /// </summary>
        /// <param name="objectKey"></param>
        /// <param name="toSolution"></param>
        public void MoveObject(string objectKey, NavisionSolution toSolution)
        {
            NavisionObject navisionObject = this.objects[objectKey];
            MoveObject(navisionObject, toSolution); 

        }


        /// <summary>
        /// Create backup of all objects in solution in folder "backup"
        /// </summary>
        public void Backup()
        {
            DirectoryInfo dir = new DirectoryInfo(this.solutionFolder + "\\Objects");
            string backupFolder = this.SolutionFolder + "\\Backup";

            // The timestamp format has no colons, so it is valid as a folder name, and each backup
            // gets its own folder.
            string backupName = DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss");
            backupFolder += "\\" + backupName;

            DirectoryInfo backupDir = new DirectoryInfo(backupFolder);
            backupDir.Create();

            foreach (FileInfo fi in dir.GetFiles())
            {
                // Only files directly in Objects are copied; CopyTo throws if a same-named file
                // already exists in the backup folder.
                fi.CopyTo(backupFolder + "\\" + fi.Name);
            }
            System.Windows.Forms.MessageBox.Show(String.Format("Backup '{0}' has been created.", backupName));
         
        }


        /// <summary>
        /// Copies the files of Backup\fromBackupName into Objects, replacing, and reloads the
        /// solution's objects into its tree.
        /// </summary>
        public void Restore(string fromBackupName)
        {
            DirectoryInfo backupDir = new DirectoryInfo(this.solutionFolder + "\\Backup\\" + fromBackupName);
            foreach (FileInfo fi in backupDir.GetFiles())
            {
                // Files are overwritten. Files in Objects that are not in the backup stay and are
                // loaded too.
                fi.CopyTo(this.solutionFolder + "\\Objects\\" + fi.Name, true);
            }

            // Objects and every group's children are cleared first, because LoadSolutionObjects
            // appends.
            this.objects.Clear();
            foreach (TreeNode groupNode in solutionTree.Nodes)
            {
                groupNode.Nodes.Clear();
            }
            LoadSolutionObjects(this.loadType == ObjectLoadStatus.Quick);
        }

        public void FindTextInSolution()
        { 
        }


        public void RenumberObject(NavisionObject obj, int newId)
        { 
            // renumber.

            // 1. key
            string oldKey = obj.ObjectKey;
            // Keys are the type plus the id padded to twelve digits, so Table with 50018 gives
            // Table000000050018. An existing key makes the call throw before anything changes.
            string newKey = obj.ObjectType + newId.ToString("000000000000");
            if (objects.ContainsKey(newKey))
            {
                throw new Exception(String.Format("Object {0} already exists.", newKey));
            }


            // 2
            FindObjectUsage(obj);

            // 3 
            bool doEdit;
            string[] lines;
            string oldLine;
            // Only the id itself changes, not digits of a longer number or of a variable's @id.
            string oldIdPattern = "(?<![0-9@])" + obj.ObjectID + "(?![0-9])";

            // Each using object's listed lines are rewritten. With id 18 and new id 50018, Record
            // 18 becomes Record 50018, while 118, 180 and Cust@18 are untouched. Line numbers are
            // one-based, hence index - 1.
            if (obj.WhereIsUsed.Count > 0)
            {

                foreach (ObjectDependency od in obj.WhereIsUsed.Values)
                {
                    doEdit = false; 
                    lines = od.DependsOnObject.ObjectText.Split("\n".ToCharArray());
                   
                    if (od.DependsOnObject != null)
                    {
                        foreach (int index in od.WhereIsUsed)
                        {
                            oldLine = lines[index - 1];
                            // Contains acts as a quick filter; the regex then replaces only
                            // whole-number occurrences.
                            if (oldLine.Contains(obj.ObjectID.ToString()))
                            {
                                oldLine = Regex.Replace(oldLine, oldIdPattern, newId.ToString());
                                lines[index - 1] = oldLine;
                                doEdit = true; 
                            }
                        }
                    }

                    if (doEdit)
                    {
                        // The text is rejoined with '\n' only when a line actually changed.
                        od.DependsOnObject.ObjectText = String.Join("\n", lines);
                    }
                } // end foreach
            }

            // 4
            string objectFileName = this.solutionFolder + "\\Objects\\" + obj.ObjectType + obj.ObjectID + ".txt";
            // The old file is deleted now. The file under the new id is written by the next save,
            // because HasChanges is set below.
            if (File.Exists(objectFileName))
            {
                File.Delete(objectFileName);
            }

            // Only the first line of the object's own text is renumbered.
            string [] theLines = obj.ObjectText.Split("\n".ToCharArray());
            string theLine = theLines[0];
            theLine = Regex.Replace(theLine, oldIdPattern, newId.ToString());
            theLines[0] = theLine;
            // ObjectID changes before the re-keying below, which reads obj.ObjectKey.
            obj.ObjectID = newId;

            
            obj.ObjectText = String.Join("\n", theLines);



            // 5 text, update, refresh
            obj.HasChanges = true;


            // The entry moves from the old key to the new one, so lookups and the sorted order use
            // the new id.
            objects.Remove(oldKey);
            objects.Add(obj.ObjectKey, obj); 

        }



    }
}

namespace NavisionIDE
{
    public enum SolutionDiffStatus
    {
        NoChange = 0,
        NotExistsInSource = 1,
        NotExistsInDestination = 2,
        HasDifference = 3
    }
}
