using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using NavisionIDE.Tools;

namespace NavisionIDE.Tests
{
    /// <summary>
    /// What the test classes share: a temp folder for their solutions, deleted afterwards, the
    /// main windows they show, closed afterwards, and the sample exports in Data.
    /// </summary>
    public abstract class MainWindowTest : IDisposable
    {
        protected readonly string root = Path.Combine(Path.GetTempPath(), "nide-" + Guid.NewGuid().ToString("N"));
        private readonly List<Form> forms = new List<Form>();

        protected MainWindowTest()
        {
            Directory.CreateDirectory(root);
        }

        public void Dispose()
        {
            foreach (Form form in forms)
            {
                form.Close();
                form.Dispose();
            }
            Directory.Delete(root, true);
        }

        protected MainForm ShowMainForm()
        {
            MainForm form = new MainForm();
            forms.Add(form);
            form.Show();
            Ui.Pump();
            return form;
        }

        protected static string DataFile(string name)
        {
            return Path.Combine(Path.GetDirectoryName(new Uri(typeof(MainWindowTest).Assembly.CodeBase).LocalPath), "Data", name);
        }

        /// <summary>
        /// A solution saved on disk under root, holding the objects of the data files (read with or
        /// without the progress dialog), each in its own Objects\&lt;Type&gt;&lt;ID&gt;.txt.
        /// </summary>
        protected NavisionSolution SolutionOnDisk(string name, bool showProgressDialog, params string[] dataFiles)
        {
            NavisionSolution solution = NavisionSolution.CreateFileSystemSolution(root, name);
            solution.SolutionTree = new TreeView();
            solution.InitTreeNodes();
            foreach (string dataFile in dataFiles)
            {
                foreach (NavisionObject no in NavisionObject.ReadObjects(DataFile(dataFile), Encoding.GetEncoding(solution.TextEncoding), false, showProgressDialog))
                {
                    solution.Objects.Add(no.ObjectKey, no);
                    no.BelongsToSolution = solution;
                    no.AssignTreeNode(solution);
                    no.HasChanges = true;
                }
            }
            solution.Save();
            return solution;
        }

        protected static ToolStripItem MenuItem(MainForm form, string field)
        {
            return (ToolStripItem)Ui.Get(form, field);
        }
    }
}
