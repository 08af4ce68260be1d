namespace BranoNex.Dialogs
{
    partial class StartWizard
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartWizard));
            this.Wizard = new DevComponents.DotNetBar.Wizard();
            this.PageStart = new DevComponents.DotNetBar.WizardPage();
            this.ActionPanel = new DevComponents.DotNetBar.ItemPanel();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.CreateNew = new DevComponents.DotNetBar.ButtonItem();
            this.CreateRemote = new DevComponents.DotNetBar.ButtonItem();
            this.labelItem3 = new DevComponents.DotNetBar.LabelItem();
            this.OpenFolder = new DevComponents.DotNetBar.ButtonItem();
            this.OpenRecent = new DevComponents.DotNetBar.ButtonItem();
            this.labelItem2 = new DevComponents.DotNetBar.LabelItem();
            this.ShowHelp = new DevComponents.DotNetBar.ButtonItem();
            this.HeadLabel = new System.Windows.Forms.Label();
            this.VersionLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.PageProjectBase = new DevComponents.DotNetBar.WizardPage();
            this.DatabaseSelect = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.ProjectPathText = new DevComponents.DotNetBar.LabelX();
            this.ProjectPathTree = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector2 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.ProjectTitle = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.AddDirectory = new System.Windows.Forms.Button();
            this.PageProjectAdd = new DevComponents.DotNetBar.WizardPage();
            this.PageProjectRemote = new DevComponents.DotNetBar.WizardPage();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.RemoteTest = new System.Windows.Forms.Button();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.RemoteLogging = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.RemotePassword = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.RemoteUser = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.RemotePort = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.RemoteHost = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.PageOpenFolder = new DevComponents.DotNetBar.WizardPage();
            this.ProjectNameText = new DevComponents.DotNetBar.LabelX();
            this.OpenPath = new DevComponents.DotNetBar.LabelX();
            this.OpenPathTree = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.PageOpenRecent = new DevComponents.DotNetBar.WizardPage();
            this.RecentItems = new DevComponents.DotNetBar.ItemPanel();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.PageFinalLogging = new DevComponents.DotNetBar.WizardPage();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.Progress = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.FinalLogging = new DevComponents.DotNetBar.Controls.RichTextBoxEx();
            this.CloseTimer = new System.Windows.Forms.Timer(this.components);
            this.Wizard.SuspendLayout();
            this.PageStart.SuspendLayout();
            this.PageProjectBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectPathTree)).BeginInit();
            this.PageProjectRemote.SuspendLayout();
            this.PageOpenFolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OpenPathTree)).BeginInit();
            this.PageOpenRecent.SuspendLayout();
            this.PageFinalLogging.SuspendLayout();
            this.SuspendLayout();
            // 
            // Wizard
            // 
            this.Wizard.CancelButtonText = "Cancel";
            this.Wizard.Cursor = System.Windows.Forms.Cursors.Default;
            this.Wizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Wizard.FinishButtonTabIndex = 3;
            this.Wizard.FooterStyle.BackColor = System.Drawing.SystemColors.Control;
            this.Wizard.FooterStyle.BackColorGradientAngle = 90;
            this.Wizard.FooterStyle.BorderBottomWidth = 1;
            this.Wizard.FooterStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.Wizard.FooterStyle.BorderLeftWidth = 1;
            this.Wizard.FooterStyle.BorderRightWidth = 1;
            this.Wizard.FooterStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.Wizard.FooterStyle.BorderTopColor = System.Drawing.SystemColors.Control;
            this.Wizard.FooterStyle.BorderTopWidth = 1;
            this.Wizard.FooterStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Wizard.FooterStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.Wizard.FooterStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.Wizard.HeaderCaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Wizard.HeaderDescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Wizard.HeaderDescriptionIndent = 16;
            this.Wizard.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Wizard.HeaderStyle.BackColorGradientAngle = 90;
            this.Wizard.HeaderStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.Wizard.HeaderStyle.BorderBottomWidth = 1;
            this.Wizard.HeaderStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.Wizard.HeaderStyle.BorderLeftWidth = 1;
            this.Wizard.HeaderStyle.BorderRightWidth = 1;
            this.Wizard.HeaderStyle.BorderTopWidth = 1;
            this.Wizard.HeaderStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Wizard.HeaderStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.Wizard.HeaderStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.Wizard.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.Wizard.Location = new System.Drawing.Point(0, 0);
            this.Wizard.Name = "Wizard";
            this.Wizard.Size = new System.Drawing.Size(689, 515);
            this.Wizard.TabIndex = 5;
            this.Wizard.WizardPages.AddRange(new DevComponents.DotNetBar.WizardPage[] {
            this.PageStart,
            this.PageProjectBase,
            this.PageProjectAdd,
            this.PageProjectRemote,
            this.PageOpenFolder,
            this.PageOpenRecent,
            this.PageFinalLogging});
            this.Wizard.BackButtonClick += new System.ComponentModel.CancelEventHandler(this.WizardBackClick);
            this.Wizard.NextButtonClick += new System.ComponentModel.CancelEventHandler(this.WizardNextClick);
            this.Wizard.FinishButtonClick += new System.ComponentModel.CancelEventHandler(this.WizardFinishClick);
            // 
            // PageStart
            // 
            this.PageStart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PageStart.BackButtonVisible = DevComponents.DotNetBar.eWizardButtonState.False;
            this.PageStart.BackColor = System.Drawing.Color.White;
            this.PageStart.Controls.Add(this.ActionPanel);
            this.PageStart.Controls.Add(this.HeadLabel);
            this.PageStart.Controls.Add(this.VersionLabel);
            this.PageStart.Controls.Add(this.label3);
            this.PageStart.InteriorPage = false;
            this.PageStart.Location = new System.Drawing.Point(0, 0);
            this.PageStart.Name = "PageStart";
            this.PageStart.NextButtonVisible = DevComponents.DotNetBar.eWizardButtonState.False;
            this.PageStart.Size = new System.Drawing.Size(689, 469);
            this.PageStart.Style.BackColor = System.Drawing.Color.White;
            this.PageStart.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PageStart.Style.BackgroundImage")));
            this.PageStart.Style.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.TopLeft;
            this.PageStart.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PageStart.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PageStart.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PageStart.TabIndex = 7;
            // 
            // ActionPanel
            // 
            this.ActionPanel.BackgroundStyle.Class = "ItemPanel";
            this.ActionPanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ActionPanel.ContainerControlProcessDialogKey = true;
            this.ActionPanel.DragDropSupport = true;
            this.ActionPanel.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem1,
            this.CreateNew,
            this.CreateRemote,
            this.labelItem3,
            this.OpenFolder,
            this.OpenRecent,
            this.labelItem2,
            this.ShowHelp});
            this.ActionPanel.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ActionPanel.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.ActionPanel.Location = new System.Drawing.Point(213, 86);
            this.ActionPanel.Name = "ActionPanel";
            this.ActionPanel.Size = new System.Drawing.Size(462, 357);
            this.ActionPanel.TabIndex = 3;
            this.ActionPanel.Text = "itemPanel1";
            // 
            // labelItem1
            // 
            this.labelItem1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.labelItem1.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem1.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.labelItem1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.PaddingBottom = 1;
            this.labelItem1.PaddingLeft = 10;
            this.labelItem1.PaddingTop = 1;
            this.labelItem1.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.labelItem1.Text = "New Project";
            // 
            // CreateNew
            // 
            this.CreateNew.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.CreateNew.Image = global::BranoNex.Properties.Resources.FileNew1;
            this.CreateNew.Name = "CreateNew";
            this.CreateNew.Text = "<div padding=\"5,0,0,0\"><h5>New Project</h5>Create a new Project from scratch</div>";
            this.CreateNew.Click += new System.EventHandler(this.CreateNewClick);
            // 
            // CreateRemote
            // 
            this.CreateRemote.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.CreateRemote.Image = global::BranoNex.Properties.Resources.FileNewRemote;
            this.CreateRemote.Name = "CreateRemote";
            this.CreateRemote.Text = "<div padding=\"5,0,0,0\"><h5>Remote Project</h5>Connect to a remote Project. All data will be stored and retrieved from the<br/>remote system.</div>";
            this.CreateRemote.Click += new System.EventHandler(this.CreateRemoteClick);
            // 
            // labelItem3
            // 
            this.labelItem3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.labelItem3.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem3.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.labelItem3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.labelItem3.Name = "labelItem3";
            this.labelItem3.PaddingBottom = 1;
            this.labelItem3.PaddingLeft = 10;
            this.labelItem3.PaddingTop = 1;
            this.labelItem3.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.labelItem3.Text = "Open a Project";
            // 
            // OpenFolder
            // 
            this.OpenFolder.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.OpenFolder.Image = global::BranoNex.Properties.Resources.FileOpen1;
            this.OpenFolder.Name = "OpenFolder";
            this.OpenFolder.Text = "<div padding=\"5,0,0,0\"><h5>Open a Project</h5>Open an existing project from a selected folder of your computer</div>";
            this.OpenFolder.Click += new System.EventHandler(this.OpenFolderClick);
            // 
            // OpenRecent
            // 
            this.OpenRecent.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.OpenRecent.Image = global::BranoNex.Properties.Resources.QuickStartRecent;
            this.OpenRecent.Name = "OpenRecent";
            this.OpenRecent.Text = "<div padding=\"5,0,0,0\"><h5>Recent Projects</h5>Open an existing Project from your recent project list</div>";
            this.OpenRecent.Click += new System.EventHandler(this.OpenRecentClick);
            // 
            // labelItem2
            // 
            this.labelItem2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.labelItem2.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem2.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.labelItem2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.labelItem2.Name = "labelItem2";
            this.labelItem2.PaddingBottom = 1;
            this.labelItem2.PaddingLeft = 10;
            this.labelItem2.PaddingTop = 1;
            this.labelItem2.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.labelItem2.Text = "Help";
            // 
            // ShowHelp
            // 
            this.ShowHelp.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ShowHelp.Image = global::BranoNex.Properties.Resources.HelpManual;
            this.ShowHelp.Name = "ShowHelp";
            this.ShowHelp.Text = "<div padding=\"5,0,0,0\"><h5>Quick Start Guide</h5>Open a quick start guide from the help for your first steps</div>";
            this.ShowHelp.Click += new System.EventHandler(this.ShowHelpClick);
            // 
            // HeadLabel
            // 
            this.HeadLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.HeadLabel.BackColor = System.Drawing.Color.Transparent;
            this.HeadLabel.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.HeadLabel.Location = new System.Drawing.Point(210, 18);
            this.HeadLabel.Name = "HeadLabel";
            this.HeadLabel.Size = new System.Drawing.Size(465, 28);
            this.HeadLabel.TabIndex = 0;
            this.HeadLabel.Text = "Welcome to LogView Studio";
            // 
            // VersionLabel
            // 
            this.VersionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.VersionLabel.BackColor = System.Drawing.Color.Transparent;
            this.VersionLabel.Location = new System.Drawing.Point(462, 64);
            this.VersionLabel.Name = "VersionLabel";
            this.VersionLabel.Size = new System.Drawing.Size(213, 19);
            this.VersionLabel.TabIndex = 1;
            this.VersionLabel.Text = "Version x.x.x.x";
            this.VersionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(210, 446);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(226, 14);
            this.label3.TabIndex = 2;
            this.label3.Text = "Select an action to continue.";
            // 
            // PageProjectBase
            // 
            this.PageProjectBase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PageProjectBase.AntiAlias = false;
            this.PageProjectBase.Controls.Add(this.DatabaseSelect);
            this.PageProjectBase.Controls.Add(this.labelX7);
            this.PageProjectBase.Controls.Add(this.ProjectPathText);
            this.PageProjectBase.Controls.Add(this.ProjectPathTree);
            this.PageProjectBase.Controls.Add(this.ProjectTitle);
            this.PageProjectBase.Controls.Add(this.labelX3);
            this.PageProjectBase.Controls.Add(this.labelX2);
            this.PageProjectBase.Controls.Add(this.labelX1);
            this.PageProjectBase.Controls.Add(this.AddDirectory);
            this.PageProjectBase.Location = new System.Drawing.Point(7, 72);
            this.PageProjectBase.Name = "PageProjectBase";
            this.PageProjectBase.PageDescription = "Please insert Project name and Project path.";
            this.PageProjectBase.PageTitle = "Create a new Project";
            this.PageProjectBase.Size = new System.Drawing.Size(675, 385);
            this.PageProjectBase.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PageProjectBase.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PageProjectBase.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PageProjectBase.TabIndex = 8;
            // 
            // DatabaseSelect
            // 
            this.DatabaseSelect.DisplayMember = "Text";
            this.DatabaseSelect.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.DatabaseSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DatabaseSelect.FormattingEnabled = true;
            this.DatabaseSelect.ItemHeight = 14;
            this.DatabaseSelect.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3});
            this.DatabaseSelect.Location = new System.Drawing.Point(571, 53);
            this.DatabaseSelect.Name = "DatabaseSelect";
            this.DatabaseSelect.Size = new System.Drawing.Size(99, 20);
            this.DatabaseSelect.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.DatabaseSelect.TabIndex = 10;
            // 
            // comboItem1
            // 
            this.comboItem1.Text = "MySQL 5.6";
            // 
            // comboItem2
            // 
            this.comboItem2.Text = "MiraDB 5.5";
            // 
            // comboItem3
            // 
            this.comboItem3.Text = "MiraDB 10.0";
            // 
            // labelX7
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(571, 29);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(99, 18);
            this.labelX7.TabIndex = 9;
            this.labelX7.Text = "Database Type";
            // 
            // ProjectPathText
            // 
            this.ProjectPathText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ProjectPathText.Location = new System.Drawing.Point(26, 364);
            this.ProjectPathText.Name = "ProjectPathText";
            this.ProjectPathText.Size = new System.Drawing.Size(644, 18);
            this.ProjectPathText.TabIndex = 8;
            this.ProjectPathText.Text = "PATH";
            // 
            // ProjectPathTree
            // 
            this.ProjectPathTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.ProjectPathTree.AllowDrop = true;
            this.ProjectPathTree.BackColor = System.Drawing.SystemColors.Window;
            this.ProjectPathTree.BackgroundStyle.Class = "TreeBorderKey";
            this.ProjectPathTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ProjectPathTree.DragDropEnabled = false;
            this.ProjectPathTree.DragDropNodeCopyEnabled = false;
            this.ProjectPathTree.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.ProjectPathTree.Location = new System.Drawing.Point(26, 103);
            this.ProjectPathTree.Name = "ProjectPathTree";
            this.ProjectPathTree.NodesConnector = this.nodeConnector2;
            this.ProjectPathTree.NodeStyle = this.elementStyle2;
            this.ProjectPathTree.PathSeparator = ";";
            this.ProjectPathTree.Size = new System.Drawing.Size(612, 255);
            this.ProjectPathTree.Styles.Add(this.elementStyle2);
            this.ProjectPathTree.TabIndex = 5;
            this.ProjectPathTree.Text = "advTree2";
            this.ProjectPathTree.BeforeExpand += new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler(this.ProjectPathTree_BeforeExpand);
            this.ProjectPathTree.SelectionChanged += new System.EventHandler(this.ProjectPathTreeSelectionChanged);
            // 
            // nodeConnector2
            // 
            this.nodeConnector2.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle2
            // 
            this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // ProjectTitle
            // 
            this.ProjectTitle.Border.Class = "TextBoxBorder";
            this.ProjectTitle.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ProjectTitle.Location = new System.Drawing.Point(26, 53);
            this.ProjectTitle.Name = "ProjectTitle";
            this.ProjectTitle.PreventEnterBeep = true;
            this.ProjectTitle.Size = new System.Drawing.Size(523, 20);
            this.ProjectTitle.TabIndex = 4;
            this.ProjectTitle.Text = "My Project";
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(26, 29);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(480, 18);
            this.labelX3.TabIndex = 3;
            this.labelX3.Text = "Project Title";
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(26, 79);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(644, 18);
            this.labelX2.TabIndex = 1;
            this.labelX2.Text = "Project Folder";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX1.Location = new System.Drawing.Point(5, 0);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(165, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "<b>Project Settings</b>";
            // 
            // AddDirectory
            // 
            this.AddDirectory.Image = global::BranoNex.Properties.Resources.FileAddDir;
            this.AddDirectory.Location = new System.Drawing.Point(645, 103);
            this.AddDirectory.Name = "AddDirectory";
            this.AddDirectory.Size = new System.Drawing.Size(25, 25);
            this.AddDirectory.TabIndex = 6;
            this.AddDirectory.UseVisualStyleBackColor = true;
            this.AddDirectory.Click += new System.EventHandler(this.AddDirectoryClick);
            // 
            // PageProjectAdd
            // 
            this.PageProjectAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PageProjectAdd.AntiAlias = false;
            this.PageProjectAdd.Location = new System.Drawing.Point(7, 72);
            this.PageProjectAdd.Name = "PageProjectAdd";
            this.PageProjectAdd.PageDescription = "< Wizard step description >";
            this.PageProjectAdd.PageTitle = "Preinsert Device & Chart";
            this.PageProjectAdd.Size = new System.Drawing.Size(675, 385);
            this.PageProjectAdd.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PageProjectAdd.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PageProjectAdd.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PageProjectAdd.TabIndex = 13;
            // 
            // PageProjectRemote
            // 
            this.PageProjectRemote.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PageProjectRemote.AntiAlias = false;
            this.PageProjectRemote.Controls.Add(this.labelX14);
            this.PageProjectRemote.Controls.Add(this.RemoteTest);
            this.PageProjectRemote.Controls.Add(this.labelX13);
            this.PageProjectRemote.Controls.Add(this.RemoteLogging);
            this.PageProjectRemote.Controls.Add(this.RemotePassword);
            this.PageProjectRemote.Controls.Add(this.labelX11);
            this.PageProjectRemote.Controls.Add(this.RemoteUser);
            this.PageProjectRemote.Controls.Add(this.labelX12);
            this.PageProjectRemote.Controls.Add(this.RemotePort);
            this.PageProjectRemote.Controls.Add(this.labelX10);
            this.PageProjectRemote.Controls.Add(this.RemoteHost);
            this.PageProjectRemote.Controls.Add(this.labelX9);
            this.PageProjectRemote.Controls.Add(this.labelX8);
            this.PageProjectRemote.Location = new System.Drawing.Point(7, 72);
            this.PageProjectRemote.Name = "PageProjectRemote";
            this.PageProjectRemote.PageDescription = "Conenct to remote Project and use that database.";
            this.PageProjectRemote.PageTitle = "Remote settings";
            this.PageProjectRemote.Size = new System.Drawing.Size(675, 385);
            this.PageProjectRemote.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PageProjectRemote.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PageProjectRemote.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PageProjectRemote.TabIndex = 10;
            // 
            // labelX14
            // 
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX14.Location = new System.Drawing.Point(26, 29);
            this.labelX14.Name = "labelX14";
            this.labelX14.Size = new System.Drawing.Size(643, 27);
            this.labelX14.TabIndex = 28;
            this.labelX14.Text = "<b>Note</b><br/>You can only connect to a running LogView Studio Project. It is not possible to connect to some other MySQL based databases.";
            // 
            // RemoteTest
            // 
            this.RemoteTest.Image = global::BranoNex.Properties.Resources.ProjectRemoteTest;
            this.RemoteTest.Location = new System.Drawing.Point(644, 193);
            this.RemoteTest.Name = "RemoteTest";
            this.RemoteTest.Size = new System.Drawing.Size(25, 25);
            this.RemoteTest.TabIndex = 27;
            this.RemoteTest.UseVisualStyleBackColor = true;
            this.RemoteTest.Click += new System.EventHandler(this.RemoteTestClick);
            // 
            // labelX13
            // 
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX13.Location = new System.Drawing.Point(26, 166);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(612, 18);
            this.labelX13.TabIndex = 26;
            this.labelX13.Text = "Check the remote Connection";
            // 
            // RemoteLogging
            // 
            this.RemoteLogging.Border.Class = "TextBoxBorder";
            this.RemoteLogging.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.RemoteLogging.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RemoteLogging.Location = new System.Drawing.Point(26, 193);
            this.RemoteLogging.Multiline = true;
            this.RemoteLogging.Name = "RemoteLogging";
            this.RemoteLogging.PreventEnterBeep = true;
            this.RemoteLogging.Size = new System.Drawing.Size(612, 192);
            this.RemoteLogging.TabIndex = 25;
            // 
            // RemotePassword
            // 
            this.RemotePassword.Border.Class = "TextBoxBorder";
            this.RemotePassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.RemotePassword.Location = new System.Drawing.Point(345, 136);
            this.RemotePassword.Name = "RemotePassword";
            this.RemotePassword.PreventEnterBeep = true;
            this.RemotePassword.Size = new System.Drawing.Size(325, 20);
            this.RemotePassword.TabIndex = 24;
            this.RemotePassword.UseSystemPasswordChar = true;
            // 
            // labelX11
            // 
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.Location = new System.Drawing.Point(345, 112);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(257, 18);
            this.labelX11.TabIndex = 23;
            this.labelX11.Text = "Password";
            // 
            // RemoteUser
            // 
            this.RemoteUser.Border.Class = "TextBoxBorder";
            this.RemoteUser.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.RemoteUser.Location = new System.Drawing.Point(26, 136);
            this.RemoteUser.Name = "RemoteUser";
            this.RemoteUser.PreventEnterBeep = true;
            this.RemoteUser.Size = new System.Drawing.Size(313, 20);
            this.RemoteUser.TabIndex = 22;
            this.RemoteUser.Text = "root";
            // 
            // labelX12
            // 
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.Location = new System.Drawing.Point(26, 112);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(257, 18);
            this.labelX12.TabIndex = 21;
            this.labelX12.Text = "User";
            // 
            // RemotePort
            // 
            this.RemotePort.Border.Class = "TextBoxBorder";
            this.RemotePort.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.RemotePort.Location = new System.Drawing.Point(345, 86);
            this.RemotePort.Name = "RemotePort";
            this.RemotePort.PreventEnterBeep = true;
            this.RemotePort.Size = new System.Drawing.Size(325, 20);
            this.RemotePort.TabIndex = 20;
            this.RemotePort.Text = "2804";
            // 
            // labelX10
            // 
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Location = new System.Drawing.Point(345, 62);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(257, 18);
            this.labelX10.TabIndex = 19;
            this.labelX10.Text = "Port";
            // 
            // RemoteHost
            // 
            this.RemoteHost.Border.Class = "TextBoxBorder";
            this.RemoteHost.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.RemoteHost.Location = new System.Drawing.Point(26, 86);
            this.RemoteHost.Name = "RemoteHost";
            this.RemoteHost.PreventEnterBeep = true;
            this.RemoteHost.Size = new System.Drawing.Size(313, 20);
            this.RemoteHost.TabIndex = 18;
            this.RemoteHost.Text = "localhost";
            // 
            // labelX9
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Location = new System.Drawing.Point(26, 62);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(257, 18);
            this.labelX9.TabIndex = 17;
            this.labelX9.Text = "Hostname / IP-Adress";
            // 
            // labelX8
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX8.Location = new System.Drawing.Point(5, 0);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(165, 23);
            this.labelX8.TabIndex = 16;
            this.labelX8.Text = "<b>Project Settings</b>";
            // 
            // PageOpenFolder
            // 
            this.PageOpenFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PageOpenFolder.AntiAlias = false;
            this.PageOpenFolder.Controls.Add(this.ProjectNameText);
            this.PageOpenFolder.Controls.Add(this.OpenPath);
            this.PageOpenFolder.Controls.Add(this.OpenPathTree);
            this.PageOpenFolder.Controls.Add(this.labelX6);
            this.PageOpenFolder.Location = new System.Drawing.Point(7, 72);
            this.PageOpenFolder.Name = "PageOpenFolder";
            this.PageOpenFolder.PageDescription = "Choose a folder from your computer where a LogView Studio Project is located. ";
            this.PageOpenFolder.PageTitle = "Open an existing Project";
            this.PageOpenFolder.Size = new System.Drawing.Size(675, 385);
            this.PageOpenFolder.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PageOpenFolder.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PageOpenFolder.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PageOpenFolder.TabIndex = 11;
            // 
            // ProjectNameText
            // 
            this.ProjectNameText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ProjectNameText.ForeColor = System.Drawing.Color.DarkBlue;
            this.ProjectNameText.Location = new System.Drawing.Point(26, 343);
            this.ProjectNameText.Name = "ProjectNameText";
            this.ProjectNameText.Size = new System.Drawing.Size(644, 18);
            this.ProjectNameText.TabIndex = 10;
            this.ProjectNameText.Text = "NAME";
            // 
            // OpenPath
            // 
            this.OpenPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.OpenPath.ForeColor = System.Drawing.Color.DarkBlue;
            this.OpenPath.Location = new System.Drawing.Point(26, 367);
            this.OpenPath.Name = "OpenPath";
            this.OpenPath.Size = new System.Drawing.Size(644, 18);
            this.OpenPath.TabIndex = 9;
            this.OpenPath.Text = "PATH";
            // 
            // OpenPathTree
            // 
            this.OpenPathTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.OpenPathTree.AllowDrop = true;
            this.OpenPathTree.BackColor = System.Drawing.SystemColors.Window;
            this.OpenPathTree.BackgroundStyle.Class = "TreeBorderKey";
            this.OpenPathTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.OpenPathTree.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.OpenPathTree.Location = new System.Drawing.Point(26, 29);
            this.OpenPathTree.Name = "OpenPathTree";
            this.OpenPathTree.NodesConnector = this.nodeConnector1;
            this.OpenPathTree.NodeStyle = this.elementStyle1;
            this.OpenPathTree.PathSeparator = ";";
            this.OpenPathTree.Size = new System.Drawing.Size(644, 308);
            this.OpenPathTree.Styles.Add(this.elementStyle1);
            this.OpenPathTree.TabIndex = 8;
            this.OpenPathTree.Text = "advTree1";
            this.OpenPathTree.BeforeExpand += new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler(this.OpenPathTreeBeforeExpand);
            this.OpenPathTree.SelectionChanged += new System.EventHandler(this.OpenPathTreeSelectionChanged);
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // labelX6
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX6.Location = new System.Drawing.Point(5, 0);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(165, 23);
            this.labelX6.TabIndex = 6;
            this.labelX6.Text = "<b>Select a Project Path</b>";
            // 
            // PageOpenRecent
            // 
            this.PageOpenRecent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PageOpenRecent.AntiAlias = false;
            this.PageOpenRecent.Controls.Add(this.RecentItems);
            this.PageOpenRecent.Controls.Add(this.labelX5);
            this.PageOpenRecent.Location = new System.Drawing.Point(7, 72);
            this.PageOpenRecent.Name = "PageOpenRecent";
            this.PageOpenRecent.PageDescription = "Select a recent Project from the List which will be reopened in LogView Studio";
            this.PageOpenRecent.PageTitle = "Recent Projects";
            this.PageOpenRecent.Size = new System.Drawing.Size(675, 385);
            this.PageOpenRecent.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PageOpenRecent.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PageOpenRecent.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PageOpenRecent.TabIndex = 12;
            // 
            // RecentItems
            // 
            this.RecentItems.BackgroundStyle.Class = "ItemPanel";
            this.RecentItems.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.RecentItems.ContainerControlProcessDialogKey = true;
            this.RecentItems.DragDropSupport = true;
            this.RecentItems.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.RecentItems.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.RecentItems.Location = new System.Drawing.Point(26, 29);
            this.RecentItems.Name = "RecentItems";
            this.RecentItems.Size = new System.Drawing.Size(644, 356);
            this.RecentItems.TabIndex = 8;
            this.RecentItems.Text = "itemPanel1";
            this.RecentItems.ItemClick += new System.EventHandler(this.RecentItemsItemClick);
            // 
            // labelX5
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX5.Location = new System.Drawing.Point(5, 0);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(165, 23);
            this.labelX5.TabIndex = 7;
            this.labelX5.Text = "<b>Select a Project </b>";
            // 
            // PageFinalLogging
            // 
            this.PageFinalLogging.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PageFinalLogging.AntiAlias = false;
            this.PageFinalLogging.BackButtonVisible = DevComponents.DotNetBar.eWizardButtonState.False;
            this.PageFinalLogging.Controls.Add(this.labelX4);
            this.PageFinalLogging.Controls.Add(this.Progress);
            this.PageFinalLogging.Controls.Add(this.FinalLogging);
            this.PageFinalLogging.FinishButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.PageFinalLogging.Location = new System.Drawing.Point(7, 72);
            this.PageFinalLogging.Name = "PageFinalLogging";
            this.PageFinalLogging.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.PageFinalLogging.NextButtonVisible = DevComponents.DotNetBar.eWizardButtonState.False;
            this.PageFinalLogging.PageDescription = "LogView studio will finish your selected Option. This dialog will close automatically is the operation finish successful.";
            this.PageFinalLogging.PageTitle = "Finish ";
            this.PageFinalLogging.Size = new System.Drawing.Size(675, 385);
            this.PageFinalLogging.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PageFinalLogging.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PageFinalLogging.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PageFinalLogging.TabIndex = 9;
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX4.Location = new System.Drawing.Point(0, 0);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(299, 23);
            this.labelX4.TabIndex = 4;
            this.labelX4.Text = "<b>Execution Progress</b>";
            // 
            // Progress
            // 
            this.Progress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Progress.Location = new System.Drawing.Point(26, 359);
            this.Progress.Name = "Progress";
            this.Progress.Size = new System.Drawing.Size(644, 23);
            this.Progress.TabIndex = 3;
            this.Progress.Text = "progressBarX1";
            // 
            // FinalLogging
            // 
            this.FinalLogging.BackColorRichTextBox = System.Drawing.Color.White;
            this.FinalLogging.BackgroundStyle.Class = "RichTextBoxBorder";
            this.FinalLogging.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.FinalLogging.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FinalLogging.Location = new System.Drawing.Point(26, 34);
            this.FinalLogging.Name = "FinalLogging";
            this.FinalLogging.ReadOnly = true;
            this.FinalLogging.Rtf = "{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0\\fnil\\fcharset0 Courier New;}}\r\n\\viewkind4\\uc1\\pard\\lang1031\\f0\\fs18 richTextBoxEx1\\par\r\n}\r\n";
            this.FinalLogging.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.FinalLogging.ShortcutsEnabled = false;
            this.FinalLogging.Size = new System.Drawing.Size(644, 319);
            this.FinalLogging.TabIndex = 2;
            this.FinalLogging.Text = "richTextBoxEx1";
            // 
            // CloseTimer
            // 
            this.CloseTimer.Interval = 2500;
            this.CloseTimer.Tick += new System.EventHandler(this.CloseTimerTick);
            // 
            // StartWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(689, 515);
            this.Controls.Add(this.Wizard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "StartWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LogView Studio Wizard";
            this.Wizard.ResumeLayout(false);
            this.PageStart.ResumeLayout(false);
            this.PageProjectBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ProjectPathTree)).EndInit();
            this.PageProjectRemote.ResumeLayout(false);
            this.PageOpenFolder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.OpenPathTree)).EndInit();
            this.PageOpenRecent.ResumeLayout(false);
            this.PageFinalLogging.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.ItemPanel ActionPanel;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private DevComponents.DotNetBar.ButtonItem CreateNew;
        private DevComponents.DotNetBar.ButtonItem CreateRemote;
        private DevComponents.DotNetBar.LabelItem labelItem3;
        private DevComponents.DotNetBar.ButtonItem OpenFolder;
        private DevComponents.DotNetBar.ButtonItem OpenRecent;
        private DevComponents.DotNetBar.LabelItem labelItem2;
        private DevComponents.DotNetBar.ButtonItem ShowHelp;
        private System.Windows.Forms.Label HeadLabel;
        private System.Windows.Forms.Label VersionLabel;
        private System.Windows.Forms.Label label3;
        private DevComponents.DotNetBar.LabelX ProjectPathText;
        private System.Windows.Forms.Button AddDirectory;
        private DevComponents.AdvTree.AdvTree ProjectPathTree;
        private DevComponents.AdvTree.NodeConnector nodeConnector2;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private DevComponents.DotNetBar.Controls.TextBoxX ProjectTitle;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.RichTextBoxEx FinalLogging;
        public DevComponents.DotNetBar.Wizard Wizard;
        private System.Windows.Forms.Timer CloseTimer;
        private DevComponents.DotNetBar.LabelX labelX4;
        public DevComponents.DotNetBar.Controls.ProgressBarX Progress;
        public DevComponents.DotNetBar.WizardPage PageStart;
        public DevComponents.DotNetBar.WizardPage PageProjectBase;
        public DevComponents.DotNetBar.WizardPage PageFinalLogging;
        public DevComponents.DotNetBar.WizardPage PageProjectRemote;
        public DevComponents.DotNetBar.WizardPage PageOpenFolder;
        public DevComponents.DotNetBar.WizardPage PageOpenRecent;
        public DevComponents.DotNetBar.WizardPage PageProjectAdd;
        private DevComponents.AdvTree.AdvTree OpenPathTree;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX OpenPath;
        private DevComponents.DotNetBar.ItemPanel RecentItems;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.Controls.ComboBoxEx DatabaseSelect;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX labelX14;
        private System.Windows.Forms.Button RemoteTest;
        private DevComponents.DotNetBar.LabelX labelX13;
        private DevComponents.DotNetBar.Controls.TextBoxX RemoteLogging;
        private DevComponents.DotNetBar.Controls.TextBoxX RemotePassword;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.DotNetBar.Controls.TextBoxX RemoteUser;
        private DevComponents.DotNetBar.LabelX labelX12;
        private DevComponents.DotNetBar.Controls.TextBoxX RemotePort;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.Controls.TextBoxX RemoteHost;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX ProjectNameText;
    }
}
