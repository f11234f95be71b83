using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NavisionIDE.Interpreters;
using NavisionIDE.Tools;
using Xunit;

namespace NavisionIDE.Tests
{
    /// <summary>
    /// The object engine on the sample exports in Data, through solutions on disk made and filled
    /// the way the main window does it.
    /// </summary>
    public class EngineTests : MainWindowTest
    {
        public EngineTests()
        {
            // Loading and the analyses draw their progress on, and reset the cursor of, the first
            // open form.
            if (Application.OpenForms.Count == 0)
            {
                new Form().Show();
            }
        }

        [Fact]
        public void WhereUsed_ListsTheTableNoCodeunitAndTheXmlportWhoseSourceTableEndsTheElement()
        {
            NavisionSolution solution = SolutionOnDisk("WhereUsed", true, "Table50000.txt", "Codeunit50001.txt", "P2_xmlport_sourcetable_last.txt");
            NavisionObject table = solution.Objects["Table000000050000"];

            solution.FindObjectUsage(table);

            // Line 12 of the codeunit is "TableNo=50000;", line 18 of the XMLport its SourceTable.
            Assert.Contains(12, table.WhereIsUsed["Codeunit000000050001"].WhereIsUsed);
            Assert.Equal(new[] { 18 }, table.WhereIsUsed["XMLport000000050092"].WhereIsUsed);
        }

        [Fact]
        public void Dependencies_ListEachTableOnceAndWithoutItsWhereTail()
        {
            NavisionSolution solution = SolutionOnDisk("Dependencies", true, "Combined50010-50012.txt", "P4_tablerelation.txt");
            NavisionObject table = solution.Objects["Table000000050094"];

            table.FindDependencies();

            // Sample Setup is used by number (Record 50010) and by name (TableRelation="Sample Setup").
            Assert.Equal(new[] { "Table \"Customer\"", "Table \"Item\"", "Table \"Vendor\"", "Table50010" }, table.Dependencies.Keys);
        }

        [Fact]
        public void CodeSection_ProceduresListTheirParametersAndKeepWholeBodies_CodeViewReadsAsTheSource()
        {
            // The inner block ends in END ELSE on a line that also holds END inside a longer word.
            string endElse = Path.Combine(root, "P1_end_else.txt");
            File.WriteAllText(endElse, File.ReadAllText(DataFile("P1_nested_begin.txt")).Replace("MODIFY;\r\n        END;", "MODIFY;\r\n        END ELSE MESSAGE('PENDING');"));
            NavisionSolution solution = SolutionOnDisk("Code", true, "Codeunit50001.txt", endElse, "Combined50010-50012.txt");

            TreeNode initNo = solution.Objects["Codeunit000000050001"].Node.Nodes.Cast<TreeNode>().First(n => n.Text == "Code").Nodes.Cast<TreeNode>().First(n => n.Text == "InitNo");
            Assert.Equal(new[] { "VAR SampleCustomer@1000 : Record 50000", "NewNo@1001 : Code[20]" }, initNo.Nodes.Cast<TreeNode>().Select(n => n.Text));

            NavisionProcedure nested = solution.Objects["Codeunit000000050091"].Methods["Nested@1"];
            Assert.EndsWith("      MESSAGE('procedure done');\n    END;\n", nested.Definition);

            Assert.Equal(
                "    VAR\n      Setup@1000 : Record 50010;\n      SampleCust@1001 : Record 50000;\n      SampleMgt@1002 : Codeunit 50001;\n" +
                "    PROCEDURE BlockDefault@1();\n    BEGIN\n      Setup.GET;\n      IF SampleCust.GET(Setup.\"Default Customer No.\") THEN\n" +
                "        SampleMgt.BlockCustomer(SampleCust);\n    END;\n",
                solution.Objects["Codeunit000000050011"].CodeText);
        }

        [Fact]
        public void FieldWithoutProperties_ShowsItsTypeWithoutTheClosingBrace()
        {
            NavisionSolution solution = SolutionOnDisk("Fields", true, "P4_tablerelation.txt");

            TreeNode fields = solution.Objects["Table000000050094"].Node.Nodes.Cast<TreeNode>().First(n => n.Text == "Fields");
            Assert.Equal("Description (6, Text50)", fields.Nodes[5].Text);
        }

        [Fact]
        public void PreviewObject_DrawsFormsWithPropertiesOnTheFirstControlLineAndMenuButtons()
        {
            NavisionSolution solution = SolutionOnDisk("Preview", true, "P3_menubutton.txt", "P5_firstline_props.txt");

            Assert.Equal(1, PreviewControlCount(solution.Objects["Form000000050093"]));
            Assert.Equal(3, PreviewControlCount(solution.Objects["Form000000050096"]));
        }

        /// <summary>
        /// Shows the modal preview, and closes it from a timer once it is up, counting its controls.
        /// </summary>
        private static int PreviewControlCount(NavisionObject form)
        {
            int count = -1;
            Form main = Application.OpenForms[0];
            using (Timer timer = new Timer())
            {
                timer.Interval = 100;
                timer.Tick += (sender, e) =>
                {
                    Form preview = Application.OpenForms.Cast<Form>().Last();
                    if (preview != main)
                    {
                        timer.Stop();
                        count = preview.Controls.Count;
                        preview.Close();
                    }
                };
                timer.Start();
                new NavisionFormInterpreter(form).Show();
            }
            return count;
        }
    }
}
