namespace Renlaza.DBSynchronization.Configurator
{
	partial class FrmMain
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
			this.dockingManager = new Telerik.WinControls.Docking.DockingManager();
			this.documentPane = new Telerik.WinControls.Docking.DocumentPane();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.lstProjects = new System.Windows.Forms.ListView();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colLastSync = new System.Windows.Forms.ColumnHeader();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuRename = new System.Windows.Forms.ToolStripMenuItem();
			this.ImageListProjects = new System.Windows.Forms.ImageList(this.components);
			this.panel2 = new System.Windows.Forms.Panel();
			this.radioButtonList = new System.Windows.Forms.RadioButton();
			this.radioButtonIcons = new System.Windows.Forms.RadioButton();
			this.cmdStopService = new Telerik.WinControls.UI.RadButton();
			this.cmdStartService = new Telerik.WinControls.UI.RadButton();
			this.cmdClose = new Telerik.WinControls.UI.RadButton();
			this.cmdSave = new Telerik.WinControls.UI.RadButton();
			this.cmdDeleteProject = new Telerik.WinControls.UI.RadButton();
			this.cmdCreateProject = new Telerik.WinControls.UI.RadButton();
			this.cmdRefresh = new Telerik.WinControls.UI.RadButton();
			this.cmdLanguage = new Telerik.WinControls.UI.RadButton();
			this.itemBothFirstAD = new Telerik.WinControls.UI.RadComboBoxItem();
			this.itemBothFirstBD = new Telerik.WinControls.UI.RadComboBoxItem();
			this.itemOnlyAD = new Telerik.WinControls.UI.RadComboBoxItem();
			this.itemOnlyDB = new Telerik.WinControls.UI.RadComboBoxItem();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.picStatus = new System.Windows.Forms.PictureBox();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.serviceController = new System.ServiceProcess.ServiceController();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lblStatus = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dockingManager)).BeginInit();
			((System.Windows.Forms.Control)(this.dockingManager.PrimarySiteComponent)).SuspendLayout();
			this.dockingManager.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.documentPane)).BeginInit();
			this.documentPane.SuspendLayout();
			this.tableLayoutPanel.SuspendLayout();
			this.contextMenuStrip.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmdStopService)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmdStartService)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmdClose)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmdSave)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmdDeleteProject)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmdCreateProject)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmdRefresh)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmdLanguage)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picStatus)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// dockingManager
			// 
			this.dockingManager.ActiveDocument = this.documentPane;
			this.dockingManager.AllowDocking = false;
			this.dockingManager.AllowDrag = false;
			resources.ApplyResources(this.dockingManager, "dockingManager");
			this.dockingManager.LayoutTree = resources.GetString("dockingManager.LayoutTree");
			this.dockingManager.Name = "dockingManager";
			// 
			// dockingManager.PrimarySite
			// 
			this.dockingManager.PrimarySiteComponent.ActiveDocument = this.documentPane;
			((System.Windows.Forms.Control)(this.dockingManager.PrimarySiteComponent)).Controls.Add(this.documentPane);
			resources.ApplyResources(this.dockingManager.PrimarySiteComponent, "dockingManager.PrimarySite");
			((System.Windows.Forms.Control)(this.dockingManager.PrimarySiteComponent)).Name = "PrimarySite";
			this.dockingManager.PrimarySiteComponent.PresenterMinSize = 25;
			this.dockingManager.SizeWeight = 0.5;
			this.dockingManager.TdiActiveMenuVisible = false;
			this.dockingManager.TdiCloseButtonVisible = false;
			this.dockingManager.TdiContainerVisible = true;
			this.dockingManager.TdiContextMenuVisible = false;
			this.dockingManager.ThemeName = null;
			// 
			// documentPane
			// 
			this.documentPane.AutoHideSize = new System.Drawing.Size(0, 0);
			this.documentPane.BackColor = System.Drawing.SystemColors.ControlDark;
			this.documentPane.Controls.Add(this.tableLayoutPanel);
			this.documentPane.Description = null;
			resources.ApplyResources(this.documentPane, "documentPane");
			this.documentPane.DockState = Telerik.WinControls.Docking.DockState.TabbedDocument;
			this.documentPane.ID = new System.Guid("62661a19-a0e4-43f2-88a9-8539e12c4631");
			this.documentPane.Name = "documentPane";
			this.documentPane.PreferredDockSize = new System.Drawing.Size(100, 200);
			this.documentPane.PreferredFloatSize = new System.Drawing.Size(150, 300);
			this.documentPane.Activated += new System.EventHandler(this.documentPane_Activated);
			this.documentPane.Closing += new System.ComponentModel.CancelEventHandler(this.documentPane_Closing);
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
			this.tableLayoutPanel.Controls.Add(this.lstProjects, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.panel2, 0, 0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			// 
			// lstProjects
			// 
			this.lstProjects.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colName,
			this.colLastSync});
			this.lstProjects.ContextMenuStrip = this.contextMenuStrip;
			resources.ApplyResources(this.lstProjects, "lstProjects");
			this.lstProjects.FullRowSelect = true;
			this.lstProjects.GridLines = true;
			this.lstProjects.LargeImageList = this.ImageListProjects;
			this.lstProjects.Name = "lstProjects";
			this.lstProjects.UseCompatibleStateImageBehavior = false;
			this.lstProjects.DoubleClick += new System.EventHandler(this.lstProjects_DoubleClick);
			// 
			// colName
			// 
			resources.ApplyResources(this.colName, "colName");
			// 
			// colLastSync
			// 
			resources.ApplyResources(this.colLastSync, "colLastSync");
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuRename});
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
			// 
			// toolStripMenuRename
			// 
			this.toolStripMenuRename.Name = "toolStripMenuRename";
			resources.ApplyResources(this.toolStripMenuRename, "toolStripMenuRename");
			this.toolStripMenuRename.Click += new System.EventHandler(this.toolStripMenuRename_Click);
			// 
			// ImageListProjects
			// 
			this.ImageListProjects.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageListProjects.ImageStream")));
			this.ImageListProjects.TransparentColor = System.Drawing.Color.Transparent;
			this.ImageListProjects.Images.SetKeyName(0, "servidor32.gif");
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.White;
			this.panel2.Controls.Add(this.radioButtonList);
			this.panel2.Controls.Add(this.radioButtonIcons);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// radioButtonList
			// 
			resources.ApplyResources(this.radioButtonList, "radioButtonList");
			this.radioButtonList.Name = "radioButtonList";
			this.radioButtonList.UseVisualStyleBackColor = true;
			this.radioButtonList.CheckedChanged += new System.EventHandler(this.radioButtonList_CheckedChanged);
			// 
			// radioButtonIcons
			// 
			resources.ApplyResources(this.radioButtonIcons, "radioButtonIcons");
			this.radioButtonIcons.Checked = true;
			this.radioButtonIcons.Name = "radioButtonIcons";
			this.radioButtonIcons.TabStop = true;
			this.radioButtonIcons.UseVisualStyleBackColor = true;
			this.radioButtonIcons.CheckedChanged += new System.EventHandler(this.radioButtonIcons_CheckedChanged);
			// 
			// cmdStopService
			// 
			this.cmdStopService.AllowShowFocusCues = true;
			this.cmdStopService.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.cmdStopService, "cmdStopService");
			this.cmdStopService.Image = global::Renlaza.DBSynchronization.Configurator.Properties.Resources.action_stop;
			this.cmdStopService.Name = "cmdStopService";
			this.cmdStopService.RootElement.ToolTipText = resources.GetString("cmdStopService.RootElement.ToolTipText");
			this.cmdStopService.Click += new System.EventHandler(this.cmdStopService_Click);
			// 
			// cmdStartService
			// 
			this.cmdStartService.AllowShowFocusCues = true;
			this.cmdStartService.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.cmdStartService, "cmdStartService");
			this.cmdStartService.Image = global::Renlaza.DBSynchronization.Configurator.Properties.Resources.action_go;
			this.cmdStartService.Name = "cmdStartService";
			this.cmdStartService.RootElement.ToolTipText = resources.GetString("cmdStartService.RootElement.ToolTipText");
			this.cmdStartService.Click += new System.EventHandler(this.cmdStartService_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.AllowShowFocusCues = true;
			this.cmdClose.BackColor = System.Drawing.Color.White;
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.cmdClose, "cmdClose");
			this.cmdClose.Image = global::Renlaza.DBSynchronization.Configurator.Properties.Resources.cancelar1;
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.RootElement.ToolTipText = resources.GetString("cmdClose.RootElement.ToolTipText");
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// cmdSave
			// 
			this.cmdSave.AllowShowFocusCues = true;
			this.cmdSave.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.cmdSave, "cmdSave");
			this.cmdSave.Image = global::Renlaza.DBSynchronization.Configurator.Properties.Resources.guardar;
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.RootElement.ToolTipText = resources.GetString("cmdSave.RootElement.ToolTipText");
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			// 
			// cmdDeleteProject
			// 
			this.cmdDeleteProject.AllowShowFocusCues = true;
			this.cmdDeleteProject.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.cmdDeleteProject, "cmdDeleteProject");
			this.cmdDeleteProject.Image = global::Renlaza.DBSynchronization.Configurator.Properties.Resources.cancelar;
			this.cmdDeleteProject.Name = "cmdDeleteProject";
			this.cmdDeleteProject.RootElement.ToolTipText = resources.GetString("cmdDeleteProject.RootElement.ToolTipText");
			this.cmdDeleteProject.Click += new System.EventHandler(this.cmdDeleteProject_Click);
			// 
			// cmdCreateProject
			// 
			this.cmdCreateProject.AllowShowFocusCues = true;
			this.cmdCreateProject.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.cmdCreateProject, "cmdCreateProject");
			this.cmdCreateProject.Image = global::Renlaza.DBSynchronization.Configurator.Properties.Resources.comprobar1;
			this.cmdCreateProject.Name = "cmdCreateProject";
			this.cmdCreateProject.RootElement.ToolTipText = resources.GetString("cmdCreateProject.RootElement.ToolTipText");
			this.cmdCreateProject.Click += new System.EventHandler(this.cmdCreateProject_Click);
			// 
			// cmdRefresh
			// 
			this.cmdRefresh.AllowShowFocusCues = true;
			this.cmdRefresh.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.cmdRefresh, "cmdRefresh");
			this.cmdRefresh.Image = global::Renlaza.DBSynchronization.Configurator.Properties.Resources.abrir1;
			this.cmdRefresh.Name = "cmdRefresh";
			this.cmdRefresh.RootElement.ToolTipText = resources.GetString("cmdRefresh.RootElement.ToolTipText");
			this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
			// 
			// cmdLanguage
			// 
			this.cmdLanguage.AllowShowFocusCues = true;
			resources.ApplyResources(this.cmdLanguage, "cmdLanguage");
			this.cmdLanguage.BackColor = System.Drawing.Color.White;
			this.cmdLanguage.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdLanguage.Image = global::Renlaza.DBSynchronization.Configurator.Properties.Resources.mundo;
			this.cmdLanguage.Name = "cmdLanguage";
			this.cmdLanguage.RootElement.ToolTipText = resources.GetString("cmdLanguage.RootElement.ToolTipText");
			this.cmdLanguage.Click += new System.EventHandler(this.cmdLanguage_Click);
			// 
			// itemBothFirstAD
			// 
			this.itemBothFirstAD.Name = "itemBothFirstAD";
			resources.ApplyResources(this.itemBothFirstAD, "itemBothFirstAD");
			this.itemBothFirstAD.TextSeparatorVisibility = Telerik.WinControls.ElementVisibility.Visible;
			// 
			// itemBothFirstBD
			// 
			this.itemBothFirstBD.Name = "itemBothFirstBD";
			resources.ApplyResources(this.itemBothFirstBD, "itemBothFirstBD");
			this.itemBothFirstBD.TextSeparatorVisibility = Telerik.WinControls.ElementVisibility.Visible;
			// 
			// itemOnlyAD
			// 
			this.itemOnlyAD.Name = "itemOnlyAD";
			resources.ApplyResources(this.itemOnlyAD, "itemOnlyAD");
			this.itemOnlyAD.TextSeparatorVisibility = Telerik.WinControls.ElementVisibility.Visible;
			// 
			// itemOnlyDB
			// 
			this.itemOnlyDB.Name = "itemOnlyDB";
			resources.ApplyResources(this.itemOnlyDB, "itemOnlyDB");
			this.itemOnlyDB.TextSeparatorVisibility = Telerik.WinControls.ElementVisibility.Visible;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cmdStopService);
			this.groupBox1.Controls.Add(this.cmdStartService);
			this.groupBox1.Controls.Add(this.picStatus);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// picStatus
			// 
			resources.ApplyResources(this.picStatus, "picStatus");
			this.picStatus.Name = "picStatus";
			this.picStatus.TabStop = false;
			// 
			// openFileDialog
			// 
			resources.ApplyResources(this.openFileDialog, "openFileDialog");
			// 
			// serviceController
			// 
			this.serviceController.ServiceName = "RENLAZA Active Directory Sync";
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "imagen_licencia_invalida.gif");
			this.imageList.Images.SetKeyName(1, "imagen_licencia_valida.gif");
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.lblStatus, 0, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.cmdLanguage);
			this.panel1.Controls.Add(this.cmdRefresh);
			this.panel1.Controls.Add(this.cmdDeleteProject);
			this.panel1.Controls.Add(this.cmdCreateProject);
			this.panel1.Controls.Add(this.cmdSave);
			this.panel1.Controls.Add(this.cmdClose);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.groupBox1, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.groupBox2, 1, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.dockingManager);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// lblStatus
			// 
			resources.ApplyResources(this.lblStatus, "lblStatus");
			this.lblStatus.Name = "lblStatus";
			// 
			// FrmMain
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.tableLayoutPanel1);
			this.KeyPreview = true;
			this.Name = "FrmMain";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FrmSettings_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMain_KeyDown);
			((System.Windows.Forms.Control)(this.dockingManager.PrimarySiteComponent)).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dockingManager)).EndInit();
			this.dockingManager.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.documentPane)).EndInit();
			this.documentPane.ResumeLayout(false);
			this.tableLayoutPanel.ResumeLayout(false);
			this.contextMenuStrip.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmdStopService)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmdStartService)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmdClose)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmdSave)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmdDeleteProject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmdCreateProject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmdRefresh)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmdLanguage)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picStatus)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.PictureBox picStatus;
		private Telerik.WinControls.UI.RadButton cmdClose;
		private Telerik.WinControls.UI.RadButton cmdSave;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.ServiceProcess.ServiceController serviceController;
		private System.Windows.Forms.ImageList imageList;
		private Telerik.WinControls.UI.RadButton cmdStopService;
		private Telerik.WinControls.UI.RadButton cmdStartService;
		private Telerik.WinControls.UI.RadComboBoxItem itemBothFirstAD;
		private Telerik.WinControls.UI.RadComboBoxItem itemBothFirstBD;
		private Telerik.WinControls.UI.RadComboBoxItem itemOnlyAD;
		private Telerik.WinControls.UI.RadComboBoxItem itemOnlyDB;
		private System.Windows.Forms.ListView lstProjects;
		private Telerik.WinControls.UI.RadButton cmdDeleteProject;
		private Telerik.WinControls.UI.RadButton cmdCreateProject;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.ImageList ImageListProjects;
		private Telerik.WinControls.Docking.DockingManager dockingManager;
		private Telerik.WinControls.Docking.DocumentPane documentPane;
		private System.Windows.Forms.GroupBox groupBox2;
		private Telerik.WinControls.UI.RadButton cmdRefresh;
		private Telerik.WinControls.UI.RadButton cmdLanguage;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuRename;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton radioButtonList;
		private System.Windows.Forms.RadioButton radioButtonIcons;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colLastSync;
	}
}
