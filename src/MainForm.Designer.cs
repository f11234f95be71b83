namespace NavisionIDE
{
    partial class MainForm
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.solutionStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.solutionNavigator = new Ascend.Windows.Forms.NavigationPane();
            this.solutionsTreeMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.createNewSolutionToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.saveSolutionToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.loadObjectsToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.backupToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.restoreToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.closeSolutionToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.images = new System.Windows.Forms.ImageList(this.components);
            this.gradientCaption1 = new Ascend.Windows.Forms.GradientCaption();
            this.faTabStrip1 = new FarsiLibrary.Win.FATabStrip();
            this.comparisonPage = new FarsiLibrary.Win.FATabStripItem();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.sourceCode = new Fireball.Windows.Forms.CodeEditorControl();
            this.syntaxDocument2 = new Fireball.Syntax.SyntaxDocument(this.components);
            this.compareSourceCaption = new Ascend.Windows.Forms.GradientCaption();
            this.toolStrip5 = new System.Windows.Forms.ToolStrip();
            this.btnSaveSourceChanges = new System.Windows.Forms.ToolStripButton();
            this.destCode = new Fireball.Windows.Forms.CodeEditorControl();
            this.syntaxDocument3 = new Fireball.Syntax.SyntaxDocument(this.components);
            this.compareDestCaption = new Ascend.Windows.Forms.GradientCaption();
            this.toolStrip4 = new System.Windows.Forms.ToolStrip();
            this.btnSaveDestinationChanges = new System.Windows.Forms.ToolStripButton();
            this.diffList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.compResultsListMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sourceDestinationToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.destinationSourceToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.applyChangesToSourceToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.applyChangesToDestinationToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.applyBothToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.compareResultsCaption = new Ascend.Windows.Forms.GradientCaption();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.runObjectCompareButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.compareQualityCombo = new System.Windows.Forms.ToolStripComboBox();
            this.goToNextChangeButton = new System.Windows.Forms.ToolStripButton();
            this.solutionsComparisonPage = new FarsiLibrary.Win.FATabStripItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.solutionsCompareContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mniOpenInCompare = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.mniOpenSourceObject = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.mniOpenDestObject = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.mniClearResults = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.sourceSolutionCombo = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.destSolutionCombo = new System.Windows.Forms.ToolStripComboBox();
            this.btnRunSolutionCompare = new System.Windows.Forms.ToolStripButton();
            this.showAllObjectsButton = new System.Windows.Forms.ToolStripButton();
            this.appMenu = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.toolStripMenuItem4 = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.openSolutionToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.toolStripMenuItem5 = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.toolStripMenuItem10 = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem8 = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.toolStripMenuItem9 = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripSeparator();
            this.recentSolutionsToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem11 = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.solutionToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.objectsListToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.importObjectsMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.findTextInSolutionToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.helpToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.aboutToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.btnObjectsList = new System.Windows.Forms.ToolStripButton();
            this.btnSaveCurrentSolution = new System.Windows.Forms.ToolStripButton();
            this.btnSaveAllSolutions = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.syntaxDocument1 = new Fireball.Syntax.SyntaxDocument(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.objectContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.compareToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.setAsSourceToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.setAsDestinationToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.showDependenciesToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.whereObjectIsUsedToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.viewToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.copyToToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.moveToToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.renumberToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.previewObjectToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.fieldsListToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.fINDerToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.findInTreeToolStripMenuItem = new NavisionIDE.Tools.ClonableToolStripMenuItem();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.solutionsTreeMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.faTabStrip1)).BeginInit();
            this.faTabStrip1.SuspendLayout();
            this.comparisonPage.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.toolStrip5.SuspendLayout();
            this.toolStrip4.SuspendLayout();
            this.compResultsListMenu.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.solutionsComparisonPage.SuspendLayout();
            this.panel1.SuspendLayout();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.solutionsCompareContextMenu.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.appMenu.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.objectContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(841, 555);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(841, 627);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.appMenu);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            this.toolStripContainer1.TopToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.solutionStatusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(841, 22);
            this.statusStrip1.TabIndex = 0;
            // 
            // solutionStatusLabel
            // 
            this.solutionStatusLabel.Name = "solutionStatusLabel";
            this.solutionStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.solutionNavigator);
            this.splitContainer1.Panel1.Controls.Add(this.gradientCaption1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.faTabStrip1);
            this.splitContainer1.Size = new System.Drawing.Size(841, 555);
            this.splitContainer1.SplitterDistance = 176;
            this.splitContainer1.TabIndex = 0;
            // 
            // solutionNavigator
            // 
            this.solutionNavigator.AntiAlias = true;
            this.solutionNavigator.ButtonActiveGradientHighColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(225)))), ((int)(((byte)(155)))));
            this.solutionNavigator.ButtonActiveGradientLowColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(78)))));
            this.solutionNavigator.ButtonBorderColor = System.Drawing.SystemColors.MenuHighlight;
            this.solutionNavigator.ButtonFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.solutionNavigator.ButtonForeColor = System.Drawing.Color.White;
            this.solutionNavigator.ButtonGradientHighColor = System.Drawing.SystemColors.ButtonHighlight;
            this.solutionNavigator.ButtonGradientLowColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.solutionNavigator.ButtonHighlightGradientHighColor = System.Drawing.Color.White;
            this.solutionNavigator.ButtonHighlightGradientLowColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(78)))));
            this.solutionNavigator.CaptionBorderColor = System.Drawing.SystemColors.ActiveCaption;
            this.solutionNavigator.CaptionFont = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            this.solutionNavigator.CaptionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.solutionNavigator.CaptionGradientHighColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.solutionNavigator.CaptionGradientLowColor = System.Drawing.SystemColors.ActiveCaption;
            this.solutionNavigator.ContextMenuStrip = this.solutionsTreeMenu;
            this.solutionNavigator.Cursor = System.Windows.Forms.Cursors.Default;
            this.solutionNavigator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.solutionNavigator.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.solutionNavigator.FooterGradientHighColor = System.Drawing.SystemColors.ButtonHighlight;
            this.solutionNavigator.FooterGradientLowColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.solutionNavigator.FooterHeight = 30;
            this.solutionNavigator.FooterHighlightGradientHighColor = System.Drawing.Color.White;
            this.solutionNavigator.FooterHighlightGradientLowColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(78)))));
            this.solutionNavigator.ImageList = this.images;
            this.solutionNavigator.Location = new System.Drawing.Point(0, 24);
            this.solutionNavigator.Name = "solutionNavigator";
            this.solutionNavigator.RenderMode = Ascend.Windows.Forms.RenderMode.ProfessionalXP;
            this.solutionNavigator.Size = new System.Drawing.Size(176, 531);
            this.solutionNavigator.TabIndex = 3;
            this.solutionNavigator.VisibleButtonCount = 0;
            this.solutionNavigator.Selected += new System.EventHandler<Ascend.Windows.Forms.NavigationPaneEventArgs>(this.solutionNavigator_Selected);
            this.solutionNavigator.KeyDown += new System.Windows.Forms.KeyEventHandler(this.solutionNavigator_KeyDown);
            // 
            // solutionsTreeMenu
            // 
            this.solutionsTreeMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createNewSolutionToolStripMenuItem,
            this.saveSolutionToolStripMenuItem,
            this.loadObjectsToolStripMenuItem,
            this.toolStripMenuItem3,
            this.backupToolStripMenuItem,
            this.restoreToolStripMenuItem,
            this.toolStripMenuItem1,
            this.closeSolutionToolStripMenuItem});
            this.solutionsTreeMenu.Name = "solutionsTreeMenu";
            this.solutionsTreeMenu.Size = new System.Drawing.Size(210, 148);
            // 
            // createNewSolutionToolStripMenuItem
            // 
            this.createNewSolutionToolStripMenuItem.Name = "createNewSolutionToolStripMenuItem";
            this.createNewSolutionToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.createNewSolutionToolStripMenuItem.Text = "Create new solution";
            this.createNewSolutionToolStripMenuItem.Click += new System.EventHandler(this.createNewSolutionToolStripMenuItem_Click);
            // 
            // saveSolutionToolStripMenuItem
            // 
            this.saveSolutionToolStripMenuItem.Name = "saveSolutionToolStripMenuItem";
            this.saveSolutionToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.saveSolutionToolStripMenuItem.Text = "Save Solution";
            this.saveSolutionToolStripMenuItem.Click += new System.EventHandler(this.saveSolutionToolStripMenuItem_Click);
            // 
            // loadObjectsToolStripMenuItem
            // 
            this.loadObjectsToolStripMenuItem.Name = "loadObjectsToolStripMenuItem";
            this.loadObjectsToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.loadObjectsToolStripMenuItem.Text = "Load Object(s)";
            this.loadObjectsToolStripMenuItem.Click += new System.EventHandler(this.loadObjectsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(206, 6);
            // 
            // backupToolStripMenuItem
            // 
            this.backupToolStripMenuItem.Name = "backupToolStripMenuItem";
            this.backupToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.backupToolStripMenuItem.Text = "Backup";
            this.backupToolStripMenuItem.Click += new System.EventHandler(this.backupToolStripMenuItem_Click);
            // 
            // restoreToolStripMenuItem
            // 
            this.restoreToolStripMenuItem.Name = "restoreToolStripMenuItem";
            this.restoreToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.restoreToolStripMenuItem.Text = "Restore";
            this.restoreToolStripMenuItem.Click += new System.EventHandler(this.restoreToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(206, 6);
            // 
            // closeSolutionToolStripMenuItem
            // 
            this.closeSolutionToolStripMenuItem.Name = "closeSolutionToolStripMenuItem";
            this.closeSolutionToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F4)));
            this.closeSolutionToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.closeSolutionToolStripMenuItem.Text = "Close Solution";
            this.closeSolutionToolStripMenuItem.Click += new System.EventHandler(this.closeSolutionToolStripMenuItem_Click);
            // 
            // images
            // 
            this.images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("images.ImageStream")));
            this.images.TransparentColor = System.Drawing.Color.Transparent;
            this.images.Images.SetKeyName(0, "");
            this.images.Images.SetKeyName(1, "");
            this.images.Images.SetKeyName(2, "");
            this.images.Images.SetKeyName(3, "");
            this.images.Images.SetKeyName(4, "");
            this.images.Images.SetKeyName(5, "");
            this.images.Images.SetKeyName(6, "");
            this.images.Images.SetKeyName(7, "");
            this.images.Images.SetKeyName(8, "");
            this.images.Images.SetKeyName(9, "");
            this.images.Images.SetKeyName(10, "");
            this.images.Images.SetKeyName(11, "");
            this.images.Images.SetKeyName(12, "");
            this.images.Images.SetKeyName(13, "");
            this.images.Images.SetKeyName(14, "");
            this.images.Images.SetKeyName(15, "");
            this.images.Images.SetKeyName(16, "OK.png");
            this.images.Images.SetKeyName(17, "Serious.png");
            this.images.Images.SetKeyName(18, "SuccessComplete.png");
            // 
            // gradientCaption1
            // 
            this.gradientCaption1.AntiAlias = true;
            this.gradientCaption1.Border = new Ascend.Border(2);
            this.gradientCaption1.BorderColor = new Ascend.BorderColor(System.Drawing.Color.Navy);
            this.gradientCaption1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientCaption1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.gradientCaption1.ImageKey = null;
            this.gradientCaption1.Location = new System.Drawing.Point(0, 0);
            this.gradientCaption1.Name = "gradientCaption1";
            this.gradientCaption1.Size = new System.Drawing.Size(176, 24);
            this.gradientCaption1.TabIndex = 2;
            this.gradientCaption1.Text = "Solutions";
            // 
            // faTabStrip1
            // 
            this.faTabStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.faTabStrip1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.faTabStrip1.Items.AddRange(new FarsiLibrary.Win.FATabStripItem[] {
            this.comparisonPage,
            this.solutionsComparisonPage});
            this.faTabStrip1.Location = new System.Drawing.Point(0, 0);
            this.faTabStrip1.Name = "faTabStrip1";
            this.faTabStrip1.SelectedItem = this.solutionsComparisonPage;
            this.faTabStrip1.Size = new System.Drawing.Size(661, 555);
            this.faTabStrip1.TabIndex = 1;
            this.faTabStrip1.TabStripItemClosing += new FarsiLibrary.Win.TabStripItemClosingHandler(this.faTabStrip1_TabStripItemClosing);
            this.faTabStrip1.TabStripItemSelectionChanged += new FarsiLibrary.Win.TabStripItemChangedHandler(this.faTabStrip1_TabStripItemSelectionChanged);
            // 
            // comparisonPage
            // 
            this.comparisonPage.Controls.Add(this.splitContainer2);
            this.comparisonPage.IsDrawn = true;
            this.comparisonPage.Name = "comparisonPage";
            this.comparisonPage.TabIndex = 0;
            this.comparisonPage.Title = "Compare";
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer3);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.diffList);
            this.splitContainer2.Panel2.Controls.Add(this.compareResultsCaption);
            this.splitContainer2.Panel2.Controls.Add(this.toolStrip2);
            this.splitContainer2.Panel2.Resize += new System.EventHandler(this.splitContainer2_Panel2_Resize);
            this.splitContainer2.Size = new System.Drawing.Size(200, 100);
            this.splitContainer2.SplitterDistance = 43;
            this.splitContainer2.TabIndex = 1;
            this.splitContainer2.DoubleClick += new System.EventHandler(this.diffList_DoubleClick);
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.sourceCode);
            this.splitContainer3.Panel1.Controls.Add(this.compareSourceCaption);
            this.splitContainer3.Panel1.Controls.Add(this.toolStrip5);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.destCode);
            this.splitContainer3.Panel2.Controls.Add(this.compareDestCaption);
            this.splitContainer3.Panel2.Controls.Add(this.toolStrip4);
            this.splitContainer3.Size = new System.Drawing.Size(200, 43);
            this.splitContainer3.SplitterDistance = 95;
            this.splitContainer3.TabIndex = 0;
            this.splitContainer3.DoubleClick += new System.EventHandler(this.diffList_DoubleClick);
            // 
            // sourceCode
            // 
            this.sourceCode.ActiveView = Fireball.Windows.Forms.CodeEditor.ActiveView.BottomRight;
            this.sourceCode.AllowDrop = true;
            this.sourceCode.AutoListPosition = null;
            this.sourceCode.AutoListSelectedText = "a123";
            this.sourceCode.AutoListVisible = false;
            this.sourceCode.CopyAsRTF = false;
            this.sourceCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sourceCode.Document = this.syntaxDocument2;
            this.sourceCode.FontName = "Consolas";
            this.sourceCode.FontSize = 9F;
            this.sourceCode.InfoTipCount = 1;
            this.sourceCode.InfoTipPosition = null;
            this.sourceCode.InfoTipSelectedIndex = 1;
            this.sourceCode.InfoTipVisible = false;
            this.sourceCode.Location = new System.Drawing.Point(0, 49);
            this.sourceCode.LockCursorUpdate = false;
            this.sourceCode.Name = "sourceCode";
            this.sourceCode.Saved = false;
            this.sourceCode.SelectionBackColor = System.Drawing.Color.Yellow;
            this.sourceCode.ShowScopeIndicator = false;
            this.sourceCode.Size = new System.Drawing.Size(95, 0);
            this.sourceCode.SmoothScroll = false;
            this.sourceCode.SplitviewH = -4;
            this.sourceCode.SplitviewV = -4;
            this.sourceCode.TabGuideColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(243)))), ((int)(((byte)(234)))));
            this.sourceCode.TabIndex = 0;
            this.sourceCode.TabSize = 2;
            this.sourceCode.Text = "codeEditorControl1";
            this.sourceCode.WhitespaceColor = System.Drawing.SystemColors.ControlDark;
            this.sourceCode.DoubleClick += new System.EventHandler(this.diffList_DoubleClick);
            this.sourceCode.DragDrop += new System.Windows.Forms.DragEventHandler(this.sourceCode_DragDrop);
            this.sourceCode.DragOver += new System.Windows.Forms.DragEventHandler(this.sourceCode_DragOver);
            this.sourceCode.RenderRow += new Fireball.Windows.RowPaintEventHandler(this.CompareCode_RenderRow);
            // 
            // syntaxDocument2
            // 
            this.syntaxDocument2.Lines = new string[] {
        ""};
            this.syntaxDocument2.MaxUndoBufferSize = 1000;
            this.syntaxDocument2.Modified = false;
            this.syntaxDocument2.UndoStep = 0;
            // 
            // compareSourceCaption
            // 
            this.compareSourceCaption.AllowDrop = true;
            this.compareSourceCaption.AntiAlias = true;
            this.compareSourceCaption.Border = new Ascend.Border(2);
            this.compareSourceCaption.BorderColor = new Ascend.BorderColor(System.Drawing.Color.Navy);
            this.compareSourceCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.compareSourceCaption.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.compareSourceCaption.ImageKey = null;
            this.compareSourceCaption.Location = new System.Drawing.Point(0, 25);
            this.compareSourceCaption.Name = "compareSourceCaption";
            this.compareSourceCaption.Size = new System.Drawing.Size(95, 24);
            this.compareSourceCaption.TabIndex = 1;
            this.compareSourceCaption.Text = "Source (drop object here)";
            this.compareSourceCaption.DragOver += new System.Windows.Forms.DragEventHandler(this.compareSourceCaption_DragOver);
            this.compareSourceCaption.DragDrop += new System.Windows.Forms.DragEventHandler(this.compareSourceCaption_DragDrop);
            // 
            // toolStrip5
            // 
            this.toolStrip5.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSaveSourceChanges});
            this.toolStrip5.Location = new System.Drawing.Point(0, 0);
            this.toolStrip5.Name = "toolStrip5";
            this.toolStrip5.Size = new System.Drawing.Size(95, 25);
            this.toolStrip5.TabIndex = 2;
            this.toolStrip5.Text = "toolStrip5";
            // 
            // btnSaveSourceChanges
            // 
            this.btnSaveSourceChanges.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSaveSourceChanges.Enabled = false;
            this.btnSaveSourceChanges.Image = global::NavisionIDE.Properties.Resources.saveHS;
            this.btnSaveSourceChanges.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveSourceChanges.Name = "btnSaveSourceChanges";
            this.btnSaveSourceChanges.Size = new System.Drawing.Size(23, 22);
            this.btnSaveSourceChanges.Text = "Save Changes";
            this.btnSaveSourceChanges.Click += new System.EventHandler(this.btnSaveSourceChanges_Click);
            // 
            // destCode
            // 
            this.destCode.ActiveView = Fireball.Windows.Forms.CodeEditor.ActiveView.BottomRight;
            this.destCode.AllowDrop = true;
            this.destCode.AutoListPosition = null;
            this.destCode.AutoListSelectedText = "a123";
            this.destCode.AutoListVisible = false;
            this.destCode.CopyAsRTF = false;
            this.destCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.destCode.Document = this.syntaxDocument3;
            this.destCode.FontName = "Consolas";
            this.destCode.FontSize = 9F;
            this.destCode.InfoTipCount = 1;
            this.destCode.InfoTipPosition = null;
            this.destCode.InfoTipSelectedIndex = 1;
            this.destCode.InfoTipVisible = false;
            this.destCode.Location = new System.Drawing.Point(0, 49);
            this.destCode.LockCursorUpdate = false;
            this.destCode.Name = "destCode";
            this.destCode.Saved = false;
            this.destCode.SelectionBackColor = System.Drawing.Color.Yellow;
            this.destCode.ShowScopeIndicator = false;
            this.destCode.Size = new System.Drawing.Size(101, 0);
            this.destCode.SmoothScroll = false;
            this.destCode.SplitviewH = -4;
            this.destCode.SplitviewV = -4;
            this.destCode.TabGuideColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(243)))), ((int)(((byte)(234)))));
            this.destCode.TabIndex = 0;
            this.destCode.TabSize = 2;
            this.destCode.Text = "codeEditorControl2";
            this.destCode.WhitespaceColor = System.Drawing.SystemColors.ControlDark;
            this.destCode.DoubleClick += new System.EventHandler(this.diffList_DoubleClick);
            this.destCode.DragDrop += new System.Windows.Forms.DragEventHandler(this.compareDestCaption_DragDrop);
            this.destCode.DragOver += new System.Windows.Forms.DragEventHandler(this.destCode_DragOver);
            this.destCode.RenderRow += new Fireball.Windows.RowPaintEventHandler(this.CompareCode_RenderRow);
            // 
            // syntaxDocument3
            // 
            this.syntaxDocument3.Lines = new string[] {
        ""};
            this.syntaxDocument3.MaxUndoBufferSize = 1000;
            this.syntaxDocument3.Modified = false;
            this.syntaxDocument3.UndoStep = 0;
            // 
            // compareDestCaption
            // 
            this.compareDestCaption.AllowDrop = true;
            this.compareDestCaption.AntiAlias = true;
            this.compareDestCaption.Border = new Ascend.Border(2);
            this.compareDestCaption.BorderColor = new Ascend.BorderColor(System.Drawing.Color.Navy);
            this.compareDestCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.compareDestCaption.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.compareDestCaption.ImageKey = null;
            this.compareDestCaption.Location = new System.Drawing.Point(0, 25);
            this.compareDestCaption.Name = "compareDestCaption";
            this.compareDestCaption.Size = new System.Drawing.Size(101, 24);
            this.compareDestCaption.TabIndex = 1;
            this.compareDestCaption.Text = "Destination (drop object here)";
            this.compareDestCaption.DragOver += new System.Windows.Forms.DragEventHandler(this.compareDestCaption_DragOver);
            this.compareDestCaption.DragDrop += new System.Windows.Forms.DragEventHandler(this.compareDestCaption_DragDrop);
            // 
            // toolStrip4
            // 
            this.toolStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSaveDestinationChanges});
            this.toolStrip4.Location = new System.Drawing.Point(0, 0);
            this.toolStrip4.Name = "toolStrip4";
            this.toolStrip4.Size = new System.Drawing.Size(101, 25);
            this.toolStrip4.TabIndex = 2;
            this.toolStrip4.Text = "toolStrip4";
            // 
            // btnSaveDestinationChanges
            // 
            this.btnSaveDestinationChanges.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSaveDestinationChanges.Enabled = false;
            this.btnSaveDestinationChanges.Image = global::NavisionIDE.Properties.Resources.saveHS;
            this.btnSaveDestinationChanges.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveDestinationChanges.Name = "btnSaveDestinationChanges";
            this.btnSaveDestinationChanges.Size = new System.Drawing.Size(23, 22);
            this.btnSaveDestinationChanges.Text = "Save Changes";
            this.btnSaveDestinationChanges.Click += new System.EventHandler(this.btnSaveDestinationChanges_Click);
            // 
            // diffList
            // 
            this.diffList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader5});
            this.diffList.ContextMenuStrip = this.compResultsListMenu;
            this.diffList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diffList.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.diffList.FullRowSelect = true;
            this.diffList.GridLines = true;
            this.diffList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.diffList.HideSelection = false;
            this.diffList.Location = new System.Drawing.Point(0, 53);
            this.diffList.Name = "diffList";
            this.diffList.ShowGroups = false;
            this.diffList.Size = new System.Drawing.Size(200, 0);
            this.diffList.TabIndex = 10;
            this.diffList.UseCompatibleStateImageBehavior = false;
            this.diffList.View = System.Windows.Forms.View.Details;
            this.diffList.DoubleClick += new System.EventHandler(this.diffList_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Line";
            this.columnHeader1.Width = 50;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Text (Source)";
            this.columnHeader2.Width = 147;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Text (Destination)";
            this.columnHeader5.Width = 147;
            // 
            // compResultsListMenu
            // 
            this.compResultsListMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sourceDestinationToolStripMenuItem,
            this.destinationSourceToolStripMenuItem,
            this.toolStripMenuItem2,
            this.applyChangesToSourceToolStripMenuItem,
            this.applyChangesToDestinationToolStripMenuItem,
            this.applyBothToolStripMenuItem});
            this.compResultsListMenu.Name = "compResultsListMenu";
            this.compResultsListMenu.Size = new System.Drawing.Size(247, 120);
            // 
            // sourceDestinationToolStripMenuItem
            // 
            this.sourceDestinationToolStripMenuItem.Name = "sourceDestinationToolStripMenuItem";
            this.sourceDestinationToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.sourceDestinationToolStripMenuItem.Text = "Source -> Destination";
            this.sourceDestinationToolStripMenuItem.Click += new System.EventHandler(this.sourceDestinationToolStripMenuItem_Click);
            // 
            // destinationSourceToolStripMenuItem
            // 
            this.destinationSourceToolStripMenuItem.Name = "destinationSourceToolStripMenuItem";
            this.destinationSourceToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.destinationSourceToolStripMenuItem.Text = "Destination -> Source";
            this.destinationSourceToolStripMenuItem.Click += new System.EventHandler(this.destinationSourceToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(243, 6);
            // 
            // applyChangesToSourceToolStripMenuItem
            // 
            this.applyChangesToSourceToolStripMenuItem.Name = "applyChangesToSourceToolStripMenuItem";
            this.applyChangesToSourceToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.applyChangesToSourceToolStripMenuItem.Text = "Apply changes to Source";
            this.applyChangesToSourceToolStripMenuItem.Click += new System.EventHandler(this.applyChangesToSourceToolStripMenuItem_Click);
            // 
            // applyChangesToDestinationToolStripMenuItem
            // 
            this.applyChangesToDestinationToolStripMenuItem.Name = "applyChangesToDestinationToolStripMenuItem";
            this.applyChangesToDestinationToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.applyChangesToDestinationToolStripMenuItem.Text = "Apply changes to Destination";
            this.applyChangesToDestinationToolStripMenuItem.Click += new System.EventHandler(this.applyChangesToDestinationToolStripMenuItem_Click);
            // 
            // applyBothToolStripMenuItem
            // 
            this.applyBothToolStripMenuItem.Name = "applyBothToolStripMenuItem";
            this.applyBothToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.applyBothToolStripMenuItem.Text = "Apply Both";
            this.applyBothToolStripMenuItem.Click += new System.EventHandler(this.applyBothToolStripMenuItem_Click);
            // 
            // compareResultsCaption
            // 
            this.compareResultsCaption.AntiAlias = true;
            this.compareResultsCaption.Border = new Ascend.Border(2);
            this.compareResultsCaption.BorderColor = new Ascend.BorderColor(System.Drawing.Color.Navy);
            this.compareResultsCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.compareResultsCaption.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.compareResultsCaption.ImageKey = null;
            this.compareResultsCaption.Location = new System.Drawing.Point(0, 29);
            this.compareResultsCaption.Name = "compareResultsCaption";
            this.compareResultsCaption.Size = new System.Drawing.Size(200, 24);
            this.compareResultsCaption.TabIndex = 11;
            this.compareResultsCaption.Text = "Comparision Results";
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.runObjectCompareButton,
            this.toolStripSeparator2,
            this.toolStripButton2,
            this.toolStripSeparator3,
            this.toolStripButton3,
            this.toolStripSeparator4,
            this.toolStripButton5,
            this.compareQualityCombo,
            this.goToNextChangeButton});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(200, 29);
            this.toolStrip2.TabIndex = 12;
            this.toolStrip2.DoubleClick += new System.EventHandler(this.diffList_DoubleClick);
            // 
            // runObjectCompareButton
            // 
            this.runObjectCompareButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.runObjectCompareButton.Image = global::NavisionIDE.Properties.Resources.PlayHS;
            this.runObjectCompareButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.runObjectCompareButton.Name = "runObjectCompareButton";
            this.runObjectCompareButton.Size = new System.Drawing.Size(23, 26);
            this.runObjectCompareButton.Text = "Run compare";
            this.runObjectCompareButton.Click += new System.EventHandler(this.runObjectCompareButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 29);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(143, 26);
            this.toolStripButton2.Text = "Source >> Destination";
            this.toolStripButton2.Click += new System.EventHandler(this.sourceDestinationToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(143, 21);
            this.toolStripButton3.Text = "Destination >> Source";
            this.toolStripButton3.Click += new System.EventHandler(this.destinationSourceToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton5.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton5.Image")));
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton5.Text = "Apply changes";
            this.toolStripButton5.Click += new System.EventHandler(this.applyBothToolStripMenuItem_Click);
            // 
            // compareQualityCombo
            // 
            this.compareQualityCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.compareQualityCombo.Items.AddRange(new object[] {
            "Fast (Imperfect)",
            "Medium",
            "Slow (Perfect)"});
            this.compareQualityCombo.Name = "compareQualityCombo";
            this.compareQualityCombo.Size = new System.Drawing.Size(121, 25);
            this.compareQualityCombo.SelectedIndexChanged += new System.EventHandler(this.compareQualityCombo_SelectedIndexChanged);
            // 
            // goToNextChangeButton
            // 
            this.goToNextChangeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.goToNextChangeButton.Image = global::NavisionIDE.Properties.Resources.BuilderDialog_AddAll;
            this.goToNextChangeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.goToNextChangeButton.Name = "goToNextChangeButton";
            this.goToNextChangeButton.Size = new System.Drawing.Size(23, 20);
            this.goToNextChangeButton.Text = "Go to next";
            this.goToNextChangeButton.Click += new System.EventHandler(this.toolStripButton6_Click_1);
            // 
            // solutionsComparisonPage
            // 
            this.solutionsComparisonPage.Controls.Add(this.panel1);
            this.solutionsComparisonPage.IsDrawn = true;
            this.solutionsComparisonPage.Name = "solutionsComparisonPage";
            this.solutionsComparisonPage.Selected = true;
            this.solutionsComparisonPage.TabIndex = 1;
            this.solutionsComparisonPage.Title = "Solutions Compare";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(659, 534);
            this.panel1.TabIndex = 0;
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.dataGridView1);
            this.splitContainer4.Panel1.Controls.Add(this.toolStrip3);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.splitContainer4.Panel2Collapsed = true;
            this.splitContainer4.Size = new System.Drawing.Size(659, 534);
            this.splitContainer4.SplitterDistance = 75;
            this.splitContainer4.TabIndex = 0;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ContextMenuStrip = this.solutionsCompareContextMenu;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 25);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(659, 509);
            this.dataGridView1.TabIndex = 1;
            // 
            // solutionsCompareContextMenu
            // 
            this.solutionsCompareContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniOpenInCompare,
            this.mniOpenSourceObject,
            this.mniOpenDestObject,
            this.mniClearResults});
            this.solutionsCompareContextMenu.Name = "contextMenuStrip1";
            this.solutionsCompareContextMenu.Size = new System.Drawing.Size(190, 92);
            // 
            // mniOpenInCompare
            // 
            this.mniOpenInCompare.Name = "mniOpenInCompare";
            this.mniOpenInCompare.Size = new System.Drawing.Size(189, 22);
            this.mniOpenInCompare.Text = "Show in Compare";
            this.mniOpenInCompare.Click += new System.EventHandler(this.mniOpenInCompare_Click);
            // 
            // mniOpenSourceObject
            // 
            this.mniOpenSourceObject.Name = "mniOpenSourceObject";
            this.mniOpenSourceObject.Size = new System.Drawing.Size(189, 22);
            this.mniOpenSourceObject.Text = "View Source Object";
            this.mniOpenSourceObject.Click += new System.EventHandler(this.mniOpenSourceObject_Click);
            // 
            // mniOpenDestObject
            // 
            this.mniOpenDestObject.Name = "mniOpenDestObject";
            this.mniOpenDestObject.Size = new System.Drawing.Size(189, 22);
            this.mniOpenDestObject.Text = "View Dest. Object";
            this.mniOpenDestObject.Click += new System.EventHandler(this.mniOpenDestObject_Click);
            // 
            // mniClearResults
            // 
            this.mniClearResults.Name = "mniClearResults";
            this.mniClearResults.Size = new System.Drawing.Size(189, 22);
            this.mniClearResults.Text = "Clear";
            this.mniClearResults.Click += new System.EventHandler(this.mniClearResults_Click);
            // 
            // toolStrip3
            // 
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.sourceSolutionCombo,
            this.toolStripLabel2,
            this.destSolutionCombo,
            this.btnRunSolutionCompare,
            this.showAllObjectsButton});
            this.toolStrip3.Location = new System.Drawing.Point(0, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(659, 25);
            this.toolStrip3.TabIndex = 0;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(48, 22);
            this.toolStripLabel1.Text = "Source";
            // 
            // sourceSolutionCombo
            // 
            this.sourceSolutionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sourceSolutionCombo.Name = "sourceSolutionCombo";
            this.sourceSolutionCombo.Size = new System.Drawing.Size(121, 25);
            this.sourceSolutionCombo.Sorted = true;
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(73, 22);
            this.toolStripLabel2.Text = "Destination";
            // 
            // destSolutionCombo
            // 
            this.destSolutionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.destSolutionCombo.Name = "destSolutionCombo";
            this.destSolutionCombo.Size = new System.Drawing.Size(121, 25);
            this.destSolutionCombo.Sorted = true;
            // 
            // btnRunSolutionCompare
            // 
            this.btnRunSolutionCompare.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRunSolutionCompare.Image = global::NavisionIDE.Properties.Resources.PlayHS;
            this.btnRunSolutionCompare.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRunSolutionCompare.Name = "btnRunSolutionCompare";
            this.btnRunSolutionCompare.Size = new System.Drawing.Size(23, 22);
            this.btnRunSolutionCompare.Text = "toolStripButton6";
            this.btnRunSolutionCompare.Click += new System.EventHandler(this.btnRunSolutionCompare_Click);
            // 
            // showAllObjectsButton
            // 
            this.showAllObjectsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.showAllObjectsButton.Enabled = false;
            this.showAllObjectsButton.Image = ((System.Drawing.Image)(resources.GetObject("showAllObjectsButton.Image")));
            this.showAllObjectsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.showAllObjectsButton.Name = "showAllObjectsButton";
            this.showAllObjectsButton.Size = new System.Drawing.Size(61, 22);
            this.showAllObjectsButton.Text = "S&how All";
            this.showAllObjectsButton.Click += new System.EventHandler(this.toolStripButton6_Click);
            // 
            // appMenu
            // 
            this.appMenu.Dock = System.Windows.Forms.DockStyle.None;
            this.appMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.solutionToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.appMenu.Location = new System.Drawing.Point(0, 0);
            this.appMenu.Name = "appMenu";
            this.appMenu.Size = new System.Drawing.Size(841, 25);
            this.appMenu.TabIndex = 1;
            this.appMenu.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem4,
            this.openSolutionToolStripMenuItem,
            this.toolStripMenuItem5,
            this.toolStripMenuItem10,
            this.toolStripMenuItem13,
            this.toolStripMenuItem8,
            this.toolStripMenuItem9,
            this.toolStripMenuItem14,
            this.recentSolutionsToolStripMenuItem,
            this.toolStripMenuItem12,
            this.toolStripMenuItem11});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(39, 21);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Image = global::NavisionIDE.Properties.Resources.NewDocumentHS;
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.toolStripMenuItem4.Size = new System.Drawing.Size(238, 22);
            this.toolStripMenuItem4.Text = "Create new solution";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.createNewSolutionToolStripMenuItem_Click);
            // 
            // openSolutionToolStripMenuItem
            // 
            this.openSolutionToolStripMenuItem.Image = global::NavisionIDE.Properties.Resources.openHS;
            this.openSolutionToolStripMenuItem.Name = "openSolutionToolStripMenuItem";
            this.openSolutionToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openSolutionToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.openSolutionToolStripMenuItem.Text = "Open Solution";
            this.openSolutionToolStripMenuItem.Click += new System.EventHandler(this.openSolutionToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Image = global::NavisionIDE.Properties.Resources.saveHS;
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.toolStripMenuItem5.Size = new System.Drawing.Size(238, 22);
            this.toolStripMenuItem5.Text = "Save Solution";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.saveSolutionToolStripMenuItem_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F4)));
            this.toolStripMenuItem10.Size = new System.Drawing.Size(238, 22);
            this.toolStripMenuItem10.Text = "Close Solution";
            this.toolStripMenuItem10.Click += new System.EventHandler(this.closeSolutionToolStripMenuItem_Click);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(235, 6);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(238, 22);
            this.toolStripMenuItem8.Text = "Backup";
            this.toolStripMenuItem8.Click += new System.EventHandler(this.backupToolStripMenuItem_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(238, 22);
            this.toolStripMenuItem9.Text = "Restore";
            this.toolStripMenuItem9.Click += new System.EventHandler(this.restoreToolStripMenuItem_Click);
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Size = new System.Drawing.Size(235, 6);
            // 
            // recentSolutionsToolStripMenuItem
            // 
            this.recentSolutionsToolStripMenuItem.Name = "recentSolutionsToolStripMenuItem";
            this.recentSolutionsToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.recentSolutionsToolStripMenuItem.Text = "Recent Solutions";
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(235, 6);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(238, 22);
            this.toolStripMenuItem11.Text = "Exit";
            this.toolStripMenuItem11.Click += new System.EventHandler(this.toolStripMenuItem11_Click);
            // 
            // solutionToolStripMenuItem
            // 
            this.solutionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.objectsListToolStripMenuItem,
            this.importObjectsMenuItem,
            this.toolStripMenuItem7,
            this.findTextInSolutionToolStripMenuItem});
            this.solutionToolStripMenuItem.Name = "solutionToolStripMenuItem";
            this.solutionToolStripMenuItem.Size = new System.Drawing.Size(67, 21);
            this.solutionToolStripMenuItem.Text = "So&lution";
            // 
            // objectsListToolStripMenuItem
            // 
            this.objectsListToolStripMenuItem.Image = global::NavisionIDE.Properties.Resources.CascadeWindowsHS;
            this.objectsListToolStripMenuItem.Name = "objectsListToolStripMenuItem";
            this.objectsListToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.objectsListToolStripMenuItem.Text = "Objects List";
            this.objectsListToolStripMenuItem.Click += new System.EventHandler(this.objectsListToolStripMenuItem_Click);
            // 
            // importObjectsMenuItem
            // 
            this.importObjectsMenuItem.Name = "importObjectsMenuItem";
            this.importObjectsMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
            this.importObjectsMenuItem.Size = new System.Drawing.Size(204, 22);
            this.importObjectsMenuItem.Text = "Load Object(s)";
            this.importObjectsMenuItem.Click += new System.EventHandler(this.loadObjectsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(201, 6);
            // 
            // findTextInSolutionToolStripMenuItem
            // 
            this.findTextInSolutionToolStripMenuItem.Name = "findTextInSolutionToolStripMenuItem";
            this.findTextInSolutionToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.findTextInSolutionToolStripMenuItem.Text = "Find text in solution";
            this.findTextInSolutionToolStripMenuItem.Click += new System.EventHandler(this.findTextInSolutionToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(47, 21);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Image = global::NavisionIDE.Properties.Resources.Help;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton4,
            this.toolStripButton1,
            this.btnObjectsList,
            this.btnSaveCurrentSolution,
            this.btnSaveAllSolutions,
            this.toolStripSeparator1});
            this.toolStrip1.Location = new System.Drawing.Point(3, 25);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(133, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4.Image")));
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton4.Text = "Start new solution";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Text = "Open Existing Solution";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // btnObjectsList
            // 
            this.btnObjectsList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnObjectsList.Image = ((System.Drawing.Image)(resources.GetObject("btnObjectsList.Image")));
            this.btnObjectsList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnObjectsList.Name = "btnObjectsList";
            this.btnObjectsList.Size = new System.Drawing.Size(23, 22);
            this.btnObjectsList.Text = "Objects List";
            this.btnObjectsList.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // btnSaveCurrentSolution
            // 
            this.btnSaveCurrentSolution.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSaveCurrentSolution.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveCurrentSolution.Image")));
            this.btnSaveCurrentSolution.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveCurrentSolution.Name = "btnSaveCurrentSolution";
            this.btnSaveCurrentSolution.Size = new System.Drawing.Size(23, 22);
            this.btnSaveCurrentSolution.Text = "Save Solution";
            this.btnSaveCurrentSolution.Click += new System.EventHandler(this.btnSaveCurrentSolution_Click);
            // 
            // btnSaveAllSolutions
            // 
            this.btnSaveAllSolutions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSaveAllSolutions.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveAllSolutions.Image")));
            this.btnSaveAllSolutions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveAllSolutions.Name = "btnSaveAllSolutions";
            this.btnSaveAllSolutions.Size = new System.Drawing.Size(23, 22);
            this.btnSaveAllSolutions.Text = "Save All";
            this.btnSaveAllSolutions.Click += new System.EventHandler(this.btnSaveAllSolutions_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // syntaxDocument1
            // 
            this.syntaxDocument1.Lines = new string[] {
        ""};
            this.syntaxDocument1.MaxUndoBufferSize = 1000;
            this.syntaxDocument1.Modified = false;
            this.syntaxDocument1.UndoStep = 0;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Text Files|*.txt";
            // 
            // openFileDialog2
            // 
            this.openFileDialog2.Filter = "Navision Solution|*.navision";
            this.openFileDialog2.Title = "Open Navision Solution";
            // 
            // objectContextMenuStrip
            // 
            this.objectContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.compareToolStripMenuItem,
            this.showDependenciesToolStripMenuItem,
            this.whereObjectIsUsedToolStripMenuItem,
            this.toolStripMenuItem6,
            this.deleteToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.copyToToolStripMenuItem,
            this.moveToToolStripMenuItem,
            this.renumberToolStripMenuItem,
            this.previewObjectToolStripMenuItem,
            this.fieldsListToolStripMenuItem,
            this.fINDerToolStripMenuItem,
            this.findInTreeToolStripMenuItem});
            this.objectContextMenuStrip.Name = "objectContextMenuStrip";
            this.objectContextMenuStrip.Size = new System.Drawing.Size(202, 274);
            this.objectContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.objectContextMenuStrip_Opening);
            // 
            // compareToolStripMenuItem
            // 
            this.compareToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setAsSourceToolStripMenuItem,
            this.setAsDestinationToolStripMenuItem});
            this.compareToolStripMenuItem.Name = "compareToolStripMenuItem";
            this.compareToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.compareToolStripMenuItem.Text = "Compare";
            // 
            // setAsSourceToolStripMenuItem
            // 
            this.setAsSourceToolStripMenuItem.Name = "setAsSourceToolStripMenuItem";
            this.setAsSourceToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.setAsSourceToolStripMenuItem.Text = "Set as Source";
            this.setAsSourceToolStripMenuItem.Click += new System.EventHandler(this.setAsSourceToolStripMenuItem_Click);
            // 
            // setAsDestinationToolStripMenuItem
            // 
            this.setAsDestinationToolStripMenuItem.Name = "setAsDestinationToolStripMenuItem";
            this.setAsDestinationToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.setAsDestinationToolStripMenuItem.Text = "Set as Destination";
            this.setAsDestinationToolStripMenuItem.Click += new System.EventHandler(this.setAsDestinationToolStripMenuItem_Click);
            // 
            // showDependenciesToolStripMenuItem
            // 
            this.showDependenciesToolStripMenuItem.Image = global::NavisionIDE.Properties.Resources.RelationshipsHS;
            this.showDependenciesToolStripMenuItem.Name = "showDependenciesToolStripMenuItem";
            this.showDependenciesToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.showDependenciesToolStripMenuItem.Text = "Show Dependencies";
            this.showDependenciesToolStripMenuItem.Click += new System.EventHandler(this.showDependenciesToolStripMenuItem_Click);
            // 
            // whereObjectIsUsedToolStripMenuItem
            // 
            this.whereObjectIsUsedToolStripMenuItem.Name = "whereObjectIsUsedToolStripMenuItem";
            this.whereObjectIsUsedToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.whereObjectIsUsedToolStripMenuItem.Text = "Where Object is used";
            this.whereObjectIsUsedToolStripMenuItem.Click += new System.EventHandler(this.whereObjectIsUsedToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(198, 6);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.viewToolStripMenuItem.Text = "View";
            this.viewToolStripMenuItem.Click += new System.EventHandler(this.viewToolStripMenuItem_Click);
            // 
            // copyToToolStripMenuItem
            // 
            this.copyToToolStripMenuItem.Name = "copyToToolStripMenuItem";
            this.copyToToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.copyToToolStripMenuItem.Text = "Copy To...";
            this.copyToToolStripMenuItem.Click += new System.EventHandler(this.copyToToolStripMenuItem_Click);
            // 
            // moveToToolStripMenuItem
            // 
            this.moveToToolStripMenuItem.Name = "moveToToolStripMenuItem";
            this.moveToToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.moveToToolStripMenuItem.Text = "Move To...";
            this.moveToToolStripMenuItem.Click += new System.EventHandler(this.moveToToolStripMenuItem_Click);
            // 
            // renumberToolStripMenuItem
            // 
            this.renumberToolStripMenuItem.Name = "renumberToolStripMenuItem";
            this.renumberToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.renumberToolStripMenuItem.Text = "Renumber";
            this.renumberToolStripMenuItem.Click += new System.EventHandler(this.renumberToolStripMenuItem_Click);
            // 
            // previewObjectToolStripMenuItem
            // 
            this.previewObjectToolStripMenuItem.Name = "previewObjectToolStripMenuItem";
            this.previewObjectToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.previewObjectToolStripMenuItem.Text = "Preview Object";
            this.previewObjectToolStripMenuItem.Click += new System.EventHandler(this.previewObjectToolStripMenuItem_Click);
            // 
            // fieldsListToolStripMenuItem
            // 
            this.fieldsListToolStripMenuItem.Name = "fieldsListToolStripMenuItem";
            this.fieldsListToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.fieldsListToolStripMenuItem.Text = "Fields List";
            this.fieldsListToolStripMenuItem.Click += new System.EventHandler(this.fieldsListToolStripMenuItem_Click);
            // 
            // fINDerToolStripMenuItem
            // 
            this.fINDerToolStripMenuItem.Name = "fINDerToolStripMenuItem";
            this.fINDerToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.fINDerToolStripMenuItem.Text = "FINDer";
            this.fINDerToolStripMenuItem.Click += new System.EventHandler(this.fINDerToolStripMenuItem_Click);
            // 
            // findInTreeToolStripMenuItem
            // 
            this.findInTreeToolStripMenuItem.Name = "findInTreeToolStripMenuItem";
            this.findInTreeToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.findInTreeToolStripMenuItem.Text = "Find in tree";
            this.findInTreeToolStripMenuItem.Click += new System.EventHandler(this.findInTreeToolStripMenuItem_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(841, 627);
            this.Controls.Add(this.toolStripContainer1);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.KeyPreview = true;
            this.MainMenuStrip = this.appMenu;
            this.Name = "MainForm";
            this.Text = "Navision IDE";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.solutionsTreeMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.faTabStrip1)).EndInit();
            this.faTabStrip1.ResumeLayout(false);
            this.comparisonPage.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.Panel2.PerformLayout();
            this.splitContainer3.ResumeLayout(false);
            this.toolStrip5.ResumeLayout(false);
            this.toolStrip5.PerformLayout();
            this.toolStrip4.ResumeLayout(false);
            this.toolStrip4.PerformLayout();
            this.compResultsListMenu.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.solutionsComparisonPage.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel1.PerformLayout();
            this.splitContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.solutionsCompareContextMenu.ResumeLayout(false);
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.appMenu.ResumeLayout(false);
            this.appMenu.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.objectContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.MenuStrip appMenu;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem11;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem12;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private Fireball.Syntax.SyntaxDocument syntaxDocument1;
        private System.Windows.Forms.ToolStripMenuItem openSolutionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem recentSolutionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem14;
        private System.Windows.Forms.ToolStripMenuItem solutionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem objectsListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importObjectsMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem findTextInSolutionToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ContextMenuStrip objectContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem compareToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setAsSourceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setAsDestinationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showDependenciesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem whereObjectIsUsedToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveToToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renumberToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip solutionsTreeMenu;
        private NavisionIDE.Tools.ClonableToolStripMenuItem createNewSolutionToolStripMenuItem;
        private NavisionIDE.Tools.ClonableToolStripMenuItem loadObjectsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private NavisionIDE.Tools.ClonableToolStripMenuItem backupToolStripMenuItem;
        private NavisionIDE.Tools.ClonableToolStripMenuItem restoreToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private Fireball.Syntax.SyntaxDocument syntaxDocument2;
        private Fireball.Syntax.SyntaxDocument syntaxDocument3;
        private System.Windows.Forms.ToolStripMenuItem saveSolutionToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btnObjectsList;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.OpenFileDialog openFileDialog2;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripMenuItem closeSolutionToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip compResultsListMenu;
        private System.Windows.Forms.ToolStripMenuItem sourceDestinationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem destinationSourceToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem applyChangesToSourceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem applyChangesToDestinationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem applyBothToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel solutionStatusLabel;
        private Ascend.Windows.Forms.GradientCaption gradientCaption1;
        private FarsiLibrary.Win.FATabStrip faTabStrip1;
        private FarsiLibrary.Win.FATabStripItem comparisonPage;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private Fireball.Windows.Forms.CodeEditorControl sourceCode;
        private Ascend.Windows.Forms.GradientCaption compareSourceCaption;
        private Fireball.Windows.Forms.CodeEditorControl destCode;
        private Ascend.Windows.Forms.GradientCaption compareDestCaption;
        private System.Windows.Forms.ListView diffList;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private Ascend.Windows.Forms.GradientCaption compareResultsCaption;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripButton btnSaveCurrentSolution;
        private System.Windows.Forms.ToolStripButton btnSaveAllSolutions;
        private System.Windows.Forms.ImageList images;
        private Ascend.Windows.Forms.NavigationPane solutionNavigator;
        private FarsiLibrary.Win.FATabStripItem solutionsComparisonPage;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox sourceSolutionCombo;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripComboBox destSolutionCombo;
        private System.Windows.Forms.ToolStripButton btnRunSolutionCompare;
        private System.Windows.Forms.ToolStripComboBox compareQualityCombo;
        private System.Windows.Forms.ContextMenuStrip solutionsCompareContextMenu;
        private NavisionIDE.Tools.ClonableToolStripMenuItem mniOpenInCompare;
        private NavisionIDE.Tools.ClonableToolStripMenuItem mniOpenSourceObject;
        private NavisionIDE.Tools.ClonableToolStripMenuItem mniOpenDestObject;
        private NavisionIDE.Tools.ClonableToolStripMenuItem mniClearResults;
        private NavisionIDE.Tools.ClonableToolStripMenuItem previewObjectToolStripMenuItem;
        private NavisionIDE.Tools.ClonableToolStripMenuItem fieldsListToolStripMenuItem;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ToolStripButton showAllObjectsButton;
        private System.Windows.Forms.ToolStrip toolStrip5;
        private System.Windows.Forms.ToolStrip toolStrip4;
        private System.Windows.Forms.ToolStripButton btnSaveDestinationChanges;
        private System.Windows.Forms.ToolStripButton btnSaveSourceChanges;
        private System.Windows.Forms.ToolStripButton goToNextChangeButton;
        private System.Windows.Forms.ToolStripButton runObjectCompareButton;
        private NavisionIDE.Tools.ClonableToolStripMenuItem fINDerToolStripMenuItem;
        private NavisionIDE.Tools.ClonableToolStripMenuItem findInTreeToolStripMenuItem;
    }
}
