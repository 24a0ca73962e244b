using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Windows.Forms;
using Renlaza.DBSynchronization.Business.Rules;
using Renlaza.DBSynchronization.Data.Objects;
namespace Renlaza.DBSynchronization.Configurator
{
    /// <summary>
    /// Shows one tenant's settings across several tabs. Tenant builds a ConfigElement from the
    /// controls and loads one back into them.
    /// </summary>
    public class TenantElementControl : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Occurs when Reset the date tenant.
        /// </summary>
        public event OnResetEventHandler OnResetDateTenant;
        /// <summary>
        /// Raised by the reset button with the current tenant name.
        /// </summary>
        public delegate void OnResetEventHandler(string tenantName);

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TenantElementControl));
            Renlaza.DBSynchronization.Data.Objects.DataBaseConnectionInfo dataBaseConnectionInfo1 = new Renlaza.DBSynchronization.Data.Objects.DataBaseConnectionInfo();
            this.tabItem1 = new Telerik.WinControls.UI.TabItem();
            this.cmdReset = new Telerik.WinControls.UI.RadButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.listViewConection = new System.Windows.Forms.ListView();
            this.Server = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.Filter = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.chkOpenLdap = new Telerik.WinControls.UI.RadCheckBox();
            this.chkOpenLdapSSL = new Telerik.WinControls.UI.RadCheckBox();
            this.labelOpenLdap = new Telerik.WinControls.UI.RadLabel();
            this.labelPort = new Telerik.WinControls.UI.RadLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.periodTime = new Renlaza.DBSynchronization.Configurator.PeriodTime();
            this.radLabeFIlterdDB = new Telerik.WinControls.UI.RadLabel();
            this.radTxtFilterDB = new Telerik.WinControls.UI.RadTextBox();
            this.chkEnabled = new Telerik.WinControls.UI.RadCheckBox();
            this.cmbSyncType = new Telerik.WinControls.UI.RadComboBox();
            this.radComboBoxItem1 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItem2 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItem3 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItem4 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radLabel9 = new Telerik.WinControls.UI.RadLabel();
            this.txtPassword = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.txtUserName = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radPageSize = new Telerik.WinControls.UI.RadSpinEditor();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.txtDomain = new Telerik.WinControls.UI.RadTextBox();
            this.radBtnConfigurar = new Telerik.WinControls.UI.RadButton();
            this.chkDefaultProject = new Telerik.WinControls.UI.RadCheckBox();
            this.radbtnConection = new Telerik.WinControls.UI.RadButton();
            this.maskTxtPort = new System.Windows.Forms.MaskedTextBox();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.tabItem2 = new Telerik.WinControls.UI.TabItem();
            this.ConnectionTesting = new Renlaza.DBSynchronization.Controls.DatabaseSelector();
            this.tabItem5 = new Telerik.WinControls.UI.TabItem();
            this.chkSigning = new System.Windows.Forms.CheckBox();
            this.chkServerBind = new System.Windows.Forms.CheckBox();
            this.chkSecure = new System.Windows.Forms.CheckBox();
            this.chkSecureSocketsLayer = new System.Windows.Forms.CheckBox();
            this.chkSealing = new System.Windows.Forms.CheckBox();
            this.chkNone = new System.Windows.Forms.CheckBox();
            this.chkReadonlyServer = new System.Windows.Forms.CheckBox();
            this.chkFastBind = new System.Windows.Forms.CheckBox();
            this.chkDelegation = new System.Windows.Forms.CheckBox();
            this.chkEncryption = new System.Windows.Forms.CheckBox();
            this.chkAnonymous = new System.Windows.Forms.CheckBox();
            this.tabItem3 = new Telerik.WinControls.UI.TabItem();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblstateuser = new System.Windows.Forms.Label();
            this.txtUserstate = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtNumberId = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtImmediateBoss = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtUID = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtMappingUserName = new System.Windows.Forms.TextBox();
            this.txtCountry = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.txtFax = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtBuilding = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.lblBuilding = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.txtCompany = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtMovil = new System.Windows.Forms.TextBox();
            this.txtPhone3 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtDepartment = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtPhone1 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtPhone2 = new System.Windows.Forms.TextBox();
            this.tabItem6 = new Telerik.WinControls.UI.TabItem();
            this.cmdUpdateProjectsProfiles = new Telerik.WinControls.UI.RadButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkAllowSetProfile = new System.Windows.Forms.CheckBox();
            this.cmbProfile = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkProject = new System.Windows.Forms.CheckedListBox();
            this.chkAllowSetProjects = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.GroupCompanyQuery = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Param = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Length = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ParamId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Query_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Presicion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnValidate = new System.Windows.Forms.Button();
            this.QueryCompany = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.radioNinguno = new System.Windows.Forms.RadioButton();
            this.CompanyByQuery = new System.Windows.Forms.RadioButton();
            this.CompanyDefault = new System.Windows.Forms.RadioButton();
            this.SyncedCompany = new System.Windows.Forms.RadioButton();
            this.radLabel10 = new Telerik.WinControls.UI.RadLabel();
            this.tabItem4 = new Telerik.WinControls.UI.TabItem();
            this.txtDefaultPassword = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
            this.txtADSLUserPath = new Telerik.WinControls.UI.RadTextBox();
            this.radTabStrip1 = new Telerik.WinControls.UI.RadTabStrip();
            this.radComboBoxItemLocal = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItemRemote = new Telerik.WinControls.UI.RadComboBoxItem();
            this.toolTipMessages = new System.Windows.Forms.ToolTip(this.components);
            ((System.Windows.Forms.Control)(this.tabItem1.ContentPanel)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmdReset)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkOpenLdap)).BeginInit();
            ((System.Windows.Forms.Control)(this.chkOpenLdap)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkOpenLdapSSL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelOpenLdap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelPort)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabeFIlterdDB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTxtFilterDB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSyncType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPageSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnConfigurar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDefaultProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radbtnConection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.Windows.Forms.Control)(this.tabItem2.ContentPanel)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.tabItem5.ContentPanel)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.tabItem3.ContentPanel)).SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.Windows.Forms.Control)(this.tabItem6.ContentPanel)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmdUpdateProjectsProfiles)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.GroupCompanyQuery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).BeginInit();
            ((System.Windows.Forms.Control)(this.tabItem4.ContentPanel)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDefaultPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtADSLUserPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTabStrip1)).BeginInit();
            ((System.Windows.Forms.Control)(this.radTabStrip1)).SuspendLayout();
            this.SuspendLayout();
            // 
            // tabItem1
            // 
            resources.ApplyResources(this.tabItem1, "tabItem1");
            this.tabItem1.CanFocus = true;
            this.tabItem1.Class = "TabItem";
            resources.ApplyResources(this.tabItem1.ContentPanel, "tabItem1.ContentPanel");
            ((System.Windows.Forms.Control)(this.tabItem1.ContentPanel)).BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tabItem1.ContentPanel.CausesValidation = true;
            ((System.Windows.Forms.Control)(this.tabItem1.ContentPanel)).Controls.Add(this.cmdReset);
            ((System.Windows.Forms.Control)(this.tabItem1.ContentPanel)).Controls.Add(this.tableLayoutPanel1);
            ((System.Windows.Forms.Control)(this.tabItem1.ContentPanel)).ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabItem1.IsSelected = true;
            this.tabItem1.Name = "tabItem1";
            this.tabItem1.StretchVertically = false;
            this.tabItem1.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            // 
            // cmdReset
            // 
            ((Telerik.WinControls.RadControl)(this.cmdReset)).AllowShowFocusCues = true;
            resources.ApplyResources(this.cmdReset, "cmdReset");
            ((System.Windows.Forms.Control)(this.cmdReset)).BackColor = System.Drawing.Color.White;
            this.cmdReset.Name = "cmdReset";
            this.toolTipMessages.SetToolTip(this.cmdReset, resources.GetString("cmdReset.ToolTip"));
            this.cmdReset.Click += new System.EventHandler(this.cmdReset_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.listViewConection, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.chkOpenLdap, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelOpenLdap, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelPort, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.radLabeFIlterdDB, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.radTxtFilterDB, 1, 11);
            this.tableLayoutPanel1.Controls.Add(this.chkEnabled, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmbSyncType, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.radLabel9, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.txtPassword, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.radLabel3, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.txtUserName, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.radLabel2, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.radPageSize, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.radLabel5, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.radLabel8, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.radLabel1, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtDomain, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.radBtnConfigurar, 2, 11);
            this.tableLayoutPanel1.Controls.Add(this.chkDefaultProject, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.radbtnConection, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.maskTxtPort, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.radLabel4, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // listViewConection
            // 
            resources.ApplyResources(this.listViewConection, "listViewConection");
            this.listViewConection.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Server,
            this.Filter});
            this.listViewConection.Name = "listViewConection";
            this.listViewConection.UseCompatibleStateImageBehavior = false;
            this.listViewConection.View = System.Windows.Forms.View.Details;
            // 
            // Server
            // 
            resources.ApplyResources(this.Server, "Server");
            // 
            // Filter
            // 
            resources.ApplyResources(this.Filter, "Filter");
            // 
            // chkOpenLdap
            // 
            ((Telerik.WinControls.RadControl)(this.chkOpenLdap)).AllowShowFocusCues = true;
            ((System.Windows.Forms.Control)(this.chkOpenLdap)).Controls.Add(this.chkOpenLdapSSL);
            resources.ApplyResources(this.chkOpenLdap, "chkOpenLdap");
            ((System.Windows.Forms.Control)(this.chkOpenLdap)).ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(5)))), ((int)(((byte)(5)))));
            this.chkOpenLdap.Name = "chkOpenLdap";
            ((Telerik.WinControls.VisualElement)(this.chkOpenLdap.RootElement)).ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(5)))), ((int)(((byte)(5)))));
            this.toolTipMessages.SetToolTip(this.chkOpenLdap, resources.GetString("chkOpenLdap.ToolTip"));
            // 
            // chkOpenLdapSSL
            // 
            ((Telerik.WinControls.RadControl)(this.chkOpenLdapSSL)).AllowShowFocusCues = true;
            resources.ApplyResources(this.chkOpenLdapSSL, "chkOpenLdapSSL");
            ((System.Windows.Forms.Control)(this.chkOpenLdapSSL)).ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(5)))), ((int)(((byte)(5)))));
            this.chkOpenLdapSSL.Name = "chkOpenLdapSSL";
            ((Telerik.WinControls.VisualElement)(this.chkOpenLdapSSL.RootElement)).ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(5)))), ((int)(((byte)(5)))));
            this.toolTipMessages.SetToolTip(this.chkOpenLdapSSL, resources.GetString("chkOpenLdapSSL.ToolTip"));
            // 
            // labelOpenLdap
            // 
            resources.ApplyResources(this.labelOpenLdap, "labelOpenLdap");
            this.labelOpenLdap.Name = "labelOpenLdap";
            this.toolTipMessages.SetToolTip(this.labelOpenLdap, resources.GetString("labelOpenLdap.ToolTip"));
            // 
            // labelPort
            // 
            resources.ApplyResources(this.labelPort, "labelPort");
            this.labelPort.Name = "labelPort";
            this.toolTipMessages.SetToolTip(this.labelPort, resources.GetString("labelPort.ToolTip"));
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.periodTime);
            this.panel1.Name = "panel1";
            // 
            // periodTime
            // 
            resources.ApplyResources(this.periodTime, "periodTime");
            this.periodTime.Name = "periodTime";
            this.periodTime.TotalMiliseconds = 0D;
            // 
            // radLabeFIlterdDB
            // 
            ((System.Windows.Forms.Control)(this.radLabeFIlterdDB)).BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.radLabeFIlterdDB, "radLabeFIlterdDB");
            this.radLabeFIlterdDB.Name = "radLabeFIlterdDB";
            this.toolTipMessages.SetToolTip(this.radLabeFIlterdDB, resources.GetString("radLabeFIlterdDB.ToolTip"));
            // 
            // radTxtFilterDB
            // 
            resources.ApplyResources(this.radTxtFilterDB, "radTxtFilterDB");
            // 
            // 
            // 
            this.radTxtFilterDB.MaxLength = 255;
            this.radTxtFilterDB.Name = "radTxtFilterDB";
            this.radTxtFilterDB.ReadOnly = true;
            // 
            // 
            // 
            ((Telerik.WinControls.RadElement)(this.radTxtFilterDB.RootElement)).AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.toolTipMessages.SetToolTip(this.radTxtFilterDB, resources.GetString("radTxtFilterDB.ToolTip"));
            this.radTxtFilterDB.UseGenericBorderPaint = true;
            // 
            // chkEnabled
            // 
            ((Telerik.WinControls.RadControl)(this.chkEnabled)).AllowShowFocusCues = true;
            resources.ApplyResources(this.chkEnabled, "chkEnabled");
            ((System.Windows.Forms.Control)(this.chkEnabled)).ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(5)))), ((int)(((byte)(5)))));
            this.chkEnabled.Name = "chkEnabled";
            ((Telerik.WinControls.VisualElement)(this.chkEnabled.RootElement)).ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(5)))), ((int)(((byte)(5)))));
            this.chkEnabled.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.toolTipMessages.SetToolTip(this.chkEnabled, resources.GetString("chkEnabled.ToolTip"));
            // 
            // cmbSyncType
            // 
            resources.ApplyResources(this.cmbSyncType, "cmbSyncType");
            ((System.Windows.Forms.Control)(this.cmbSyncType)).BackColor = System.Drawing.Color.White;
            this.cmbSyncType.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cmbSyncType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            ((System.Windows.Forms.Control)(this.cmbSyncType)).ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.cmbSyncType.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radComboBoxItem1,
            this.radComboBoxItem2,
            this.radComboBoxItem3,
            this.radComboBoxItem4});
            this.cmbSyncType.Name = "cmbSyncType";
            // 
            // 
            // 
            ((Telerik.WinControls.RadElement)(this.cmbSyncType.RootElement)).AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.cmbSyncType.SelectedIndexChanged += new System.EventHandler(this.cmbSyncType_SelectedIndexChanged);
            // 
            // radComboBoxItem1
            // 
            this.radComboBoxItem1.Name = "radComboBoxItem1";
            resources.ApplyResources(this.radComboBoxItem1, "radComboBoxItem1");
            this.radComboBoxItem1.TextSeparatorVisibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radComboBoxItem2
            // 
            this.radComboBoxItem2.Name = "radComboBoxItem2";
            resources.ApplyResources(this.radComboBoxItem2, "radComboBoxItem2");
            this.radComboBoxItem2.TextSeparatorVisibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radComboBoxItem3
            // 
            this.radComboBoxItem3.Name = "radComboBoxItem3";
            resources.ApplyResources(this.radComboBoxItem3, "radComboBoxItem3");
            this.radComboBoxItem3.TextSeparatorVisibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radComboBoxItem4
            // 
            this.radComboBoxItem4.Name = "radComboBoxItem4";
            resources.ApplyResources(this.radComboBoxItem4, "radComboBoxItem4");
            this.radComboBoxItem4.TextSeparatorVisibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radLabel9
            // 
            ((System.Windows.Forms.Control)(this.radLabel9)).BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.radLabel9, "radLabel9");
            this.radLabel9.Name = "radLabel9";
            this.toolTipMessages.SetToolTip(this.radLabel9, resources.GetString("radLabel9.ToolTip"));
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            // 
            // 
            // 
            this.txtPassword.MaxLength = 255;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            // 
            // 
            // 
            ((Telerik.WinControls.RadElement)(this.txtPassword.RootElement)).AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.txtPassword.UseGenericBorderPaint = true;
            // 
            // radLabel3
            // 
            resources.ApplyResources(this.radLabel3, "radLabel3");
            this.radLabel3.Name = "radLabel3";
            // 
            // txtUserName
            // 
            resources.ApplyResources(this.txtUserName, "txtUserName");
            // 
            // 
            // 
            this.txtUserName.MaxLength = 50;
            this.txtUserName.Name = "txtUserName";
            // 
            // 
            // 
            ((Telerik.WinControls.RadElement)(this.txtUserName.RootElement)).AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.txtUserName.UseGenericBorderPaint = true;
            // 
            // radLabel2
            // 
            resources.ApplyResources(this.radLabel2, "radLabel2");
            this.radLabel2.Name = "radLabel2";
            this.toolTipMessages.SetToolTip(this.radLabel2, resources.GetString("radLabel2.ToolTip"));
            // 
            // radPageSize
            // 
            ((System.Windows.Forms.Control)(this.radPageSize)).BackColor = System.Drawing.Color.White;
            ((Telerik.WinControls.RadControl)(this.radPageSize)).EnableKeyMap = true;
            resources.ApplyResources(this.radPageSize, "radPageSize");
            this.radPageSize.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.radPageSize.Name = "radPageSize";
            // 
            // 
            // 
            ((Telerik.WinControls.RadElement)(this.radPageSize.RootElement)).AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.radPageSize.ShowBorder = true;
            this.radPageSize.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // radLabel5
            // 
            resources.ApplyResources(this.radLabel5, "radLabel5");
            this.radLabel5.Name = "radLabel5";
            this.toolTipMessages.SetToolTip(this.radLabel5, resources.GetString("radLabel5.ToolTip"));
            // 
            // radLabel8
            // 
            resources.ApplyResources(this.radLabel8, "radLabel8");
            this.radLabel8.Name = "radLabel8";
            this.toolTipMessages.SetToolTip(this.radLabel8, resources.GetString("radLabel8.ToolTip"));
            // 
            // radLabel1
            // 
            resources.ApplyResources(this.radLabel1, "radLabel1");
            this.radLabel1.Name = "radLabel1";
            this.toolTipMessages.SetToolTip(this.radLabel1, resources.GetString("radLabel1.ToolTip"));
            // 
            // txtDomain
            // 
            resources.ApplyResources(this.txtDomain, "txtDomain");
            // 
            // 
            // 
            this.txtDomain.MaxLength = 50;
            this.txtDomain.Name = "txtDomain";
            // 
            // 
            // 
            ((Telerik.WinControls.RadElement)(this.txtDomain.RootElement)).AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.toolTipMessages.SetToolTip(this.txtDomain, resources.GetString("txtDomain.ToolTip"));
            this.txtDomain.UseGenericBorderPaint = true;
            // 
            // radBtnConfigurar
            // 
            ((Telerik.WinControls.RadControl)(this.radBtnConfigurar)).AllowShowFocusCues = true;
            resources.ApplyResources(this.radBtnConfigurar, "radBtnConfigurar");
            this.radBtnConfigurar.Name = "radBtnConfigurar";
            this.radBtnConfigurar.Click += new System.EventHandler(this.cmdConfigDB_Click);
            // 
            // chkDefaultProject
            // 
            ((Telerik.WinControls.RadControl)(this.chkDefaultProject)).AllowShowFocusCues = true;
            ((Telerik.WinControls.UI.RadButton)(this.chkDefaultProject)).DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.chkDefaultProject, "chkDefaultProject");
            ((System.Windows.Forms.Control)(this.chkDefaultProject)).ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(5)))), ((int)(((byte)(5)))));
            this.chkDefaultProject.Name = "chkDefaultProject";
            ((Telerik.WinControls.VisualElement)(this.chkDefaultProject.RootElement)).ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(5)))), ((int)(((byte)(5)))));
            this.toolTipMessages.SetToolTip(this.chkDefaultProject, resources.GetString("chkDefaultProject.ToolTip"));
            this.chkDefaultProject.Click += new System.EventHandler(this.chkDefaultProject_Click);
            // 
            // radbtnConection
            // 
            ((Telerik.WinControls.RadControl)(this.radbtnConection)).AllowShowFocusCues = true;
            resources.ApplyResources(this.radbtnConection, "radbtnConection");
            this.radbtnConection.Name = "radbtnConection";
            this.radbtnConection.Click += new System.EventHandler(this.radbtnConection_Click_1);
            // 
            // maskTxtPort
            // 
            resources.ApplyResources(this.maskTxtPort, "maskTxtPort");
            this.maskTxtPort.Name = "maskTxtPort";
            this.maskTxtPort.ValidatingType = typeof(int);
            // 
            // radLabel4
            // 
            resources.ApplyResources(this.radLabel4, "radLabel4");
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.ThemeName = "ControlDefault";
            // 
            // tabItem2
            // 
            resources.ApplyResources(this.tabItem2, "tabItem2");
            this.tabItem2.CanFocus = true;
            this.tabItem2.Class = "TabItem";
            ((System.Windows.Forms.Control)(this.tabItem2.ContentPanel)).BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tabItem2.ContentPanel.CausesValidation = true;
            ((System.Windows.Forms.Control)(this.tabItem2.ContentPanel)).Controls.Add(this.ConnectionTesting);
            resources.ApplyResources(this.tabItem2.ContentPanel, "tabItem2.ContentPanel");
            ((System.Windows.Forms.Control)(this.tabItem2.ContentPanel)).ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabItem2.Name = "tabItem2";
            this.tabItem2.StretchVertically = false;
            this.tabItem2.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            // 
            // ConnectionTesting
            // 
            ((System.Windows.Forms.Control)(this.ConnectionTesting)).BackColor = System.Drawing.Color.White;
            dataBaseConnectionInfo1.Database = "";
            dataBaseConnectionInfo1.Password = "";
            dataBaseConnectionInfo1.Server = "";
            dataBaseConnectionInfo1.Type = Renlaza.DBSynchronization.Data.Objects.BdEngineType.SqlServer;
            dataBaseConnectionInfo1.UserName = "";
            this.ConnectionTesting.Connection = dataBaseConnectionInfo1;
            resources.ApplyResources(this.ConnectionTesting, "ConnectionTesting");
            this.ConnectionTesting.Name = "ConnectionTesting";
            // 
            // tabItem5
            // 
            resources.ApplyResources(this.tabItem5, "tabItem5");
            resources.ApplyResources(this.tabItem5.ContentPanel, "tabItem5.ContentPanel");
            ((System.Windows.Forms.Control)(this.tabItem5.ContentPanel)).BackColor = System.Drawing.Color.White;
            this.tabItem5.ContentPanel.CausesValidation = true;
            ((System.Windows.Forms.Control)(this.tabItem5.ContentPanel)).Controls.Add(this.chkSigning);
            ((System.Windows.Forms.Control)(this.tabItem5.ContentPanel)).Controls.Add(this.chkServerBind);
            ((System.Windows.Forms.Control)(this.tabItem5.ContentPanel)).Controls.Add(this.chkSecure);
            ((System.Windows.Forms.Control)(this.tabItem5.ContentPanel)).Controls.Add(this.chkSecureSocketsLayer);
            ((System.Windows.Forms.Control)(this.tabItem5.ContentPanel)).Controls.Add(this.chkSealing);
            ((System.Windows.Forms.Control)(this.tabItem5.ContentPanel)).Controls.Add(this.chkNone);
            ((System.Windows.Forms.Control)(this.tabItem5.ContentPanel)).Controls.Add(this.chkReadonlyServer);
            ((System.Windows.Forms.Control)(this.tabItem5.ContentPanel)).Controls.Add(this.chkFastBind);
            ((System.Windows.Forms.Control)(this.tabItem5.ContentPanel)).Controls.Add(this.chkDelegation);
            ((System.Windows.Forms.Control)(this.tabItem5.ContentPanel)).Controls.Add(this.chkEncryption);
            ((System.Windows.Forms.Control)(this.tabItem5.ContentPanel)).Controls.Add(this.chkAnonymous);
            ((System.Windows.Forms.Control)(this.tabItem5.ContentPanel)).ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabItem5.Name = "tabItem5";
            this.tabItem5.StretchVertically = false;
            this.tabItem5.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            // 
            // chkSigning
            // 
            resources.ApplyResources(this.chkSigning, "chkSigning");
            this.chkSigning.Name = "chkSigning";
            this.chkSigning.UseVisualStyleBackColor = true;
            // 
            // chkServerBind
            // 
            resources.ApplyResources(this.chkServerBind, "chkServerBind");
            this.chkServerBind.Name = "chkServerBind";
            this.chkServerBind.UseVisualStyleBackColor = true;
            // 
            // chkSecure
            // 
            resources.ApplyResources(this.chkSecure, "chkSecure");
            this.chkSecure.Name = "chkSecure";
            this.chkSecure.UseVisualStyleBackColor = true;
            // 
            // chkSecureSocketsLayer
            // 
            resources.ApplyResources(this.chkSecureSocketsLayer, "chkSecureSocketsLayer");
            this.chkSecureSocketsLayer.Name = "chkSecureSocketsLayer";
            this.chkSecureSocketsLayer.UseVisualStyleBackColor = true;
            // 
            // chkSealing
            // 
            resources.ApplyResources(this.chkSealing, "chkSealing");
            this.chkSealing.Name = "chkSealing";
            this.chkSealing.UseVisualStyleBackColor = true;
            // 
            // chkNone
            // 
            resources.ApplyResources(this.chkNone, "chkNone");
            this.chkNone.Checked = true;
            this.chkNone.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNone.Name = "chkNone";
            this.chkNone.UseVisualStyleBackColor = true;
            // 
            // chkReadonlyServer
            // 
            resources.ApplyResources(this.chkReadonlyServer, "chkReadonlyServer");
            this.chkReadonlyServer.Name = "chkReadonlyServer";
            this.chkReadonlyServer.UseVisualStyleBackColor = true;
            // 
            // chkFastBind
            // 
            resources.ApplyResources(this.chkFastBind, "chkFastBind");
            this.chkFastBind.Name = "chkFastBind";
            this.chkFastBind.UseVisualStyleBackColor = true;
            // 
            // chkDelegation
            // 
            resources.ApplyResources(this.chkDelegation, "chkDelegation");
            this.chkDelegation.Name = "chkDelegation";
            this.chkDelegation.UseVisualStyleBackColor = true;
            // 
            // chkEncryption
            // 
            resources.ApplyResources(this.chkEncryption, "chkEncryption");
            this.chkEncryption.Name = "chkEncryption";
            this.chkEncryption.UseVisualStyleBackColor = true;
            // 
            // chkAnonymous
            // 
            resources.ApplyResources(this.chkAnonymous, "chkAnonymous");
            this.chkAnonymous.Name = "chkAnonymous";
            this.chkAnonymous.UseVisualStyleBackColor = true;
            // 
            // tabItem3
            // 
            resources.ApplyResources(this.tabItem3, "tabItem3");
            resources.ApplyResources(this.tabItem3.ContentPanel, "tabItem3.ContentPanel");
            ((System.Windows.Forms.Control)(this.tabItem3.ContentPanel)).BackColor = System.Drawing.Color.White;
            this.tabItem3.ContentPanel.CausesValidation = true;
            ((System.Windows.Forms.Control)(this.tabItem3.ContentPanel)).Controls.Add(this.tableLayoutPanel2);
            ((System.Windows.Forms.Control)(this.tabItem3.ContentPanel)).ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabItem3.Name = "tabItem3";
            this.tabItem3.StretchVertically = false;
            this.tabItem3.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.lblstateuser, 0, 19);
            this.tableLayoutPanel2.Controls.Add(this.txtUserstate, 0, 19);
            this.tableLayoutPanel2.Controls.Add(this.label18, 0, 18);
            this.tableLayoutPanel2.Controls.Add(this.txtNumberId, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.label17, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.txtImmediateBoss, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this.label16, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.txtUID, 1, 18);
            this.tableLayoutPanel2.Controls.Add(this.label11, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtCity, 1, 17);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.label15, 0, 17);
            this.tableLayoutPanel2.Controls.Add(this.txtMappingUserName, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtCountry, 1, 16);
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.label14, 0, 16);
            this.tableLayoutPanel2.Controls.Add(this.txtEmail, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtAddress, 1, 15);
            this.tableLayoutPanel2.Controls.Add(this.txtFax, 1, 11);
            this.tableLayoutPanel2.Controls.Add(this.label12, 0, 15);
            this.tableLayoutPanel2.Controls.Add(this.label3, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.txtBuilding, 1, 14);
            this.tableLayoutPanel2.Controls.Add(this.label13, 0, 11);
            this.tableLayoutPanel2.Controls.Add(this.lblBuilding, 0, 14);
            this.tableLayoutPanel2.Controls.Add(this.txtTitle, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.txtCompany, 1, 13);
            this.tableLayoutPanel2.Controls.Add(this.label4, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.label7, 0, 13);
            this.tableLayoutPanel2.Controls.Add(this.txtName, 1, 6);
            this.tableLayoutPanel2.Controls.Add(this.txtMovil, 1, 12);
            this.tableLayoutPanel2.Controls.Add(this.txtPhone3, 1, 10);
            this.tableLayoutPanel2.Controls.Add(this.label8, 0, 12);
            this.tableLayoutPanel2.Controls.Add(this.label5, 0, 7);
            this.tableLayoutPanel2.Controls.Add(this.label6, 0, 10);
            this.tableLayoutPanel2.Controls.Add(this.txtDepartment, 1, 7);
            this.tableLayoutPanel2.Controls.Add(this.label10, 0, 8);
            this.tableLayoutPanel2.Controls.Add(this.txtPhone1, 1, 8);
            this.tableLayoutPanel2.Controls.Add(this.label9, 0, 9);
            this.tableLayoutPanel2.Controls.Add(this.txtPhone2, 1, 9);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // lblstateuser
            // 
            resources.ApplyResources(this.lblstateuser, "lblstateuser");
            this.lblstateuser.Name = "lblstateuser";
            // 
            // txtUserstate
            // 
            resources.ApplyResources(this.txtUserstate, "txtUserstate");
            this.txtUserstate.Name = "txtUserstate";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // txtNumberId
            // 
            resources.ApplyResources(this.txtNumberId, "txtNumberId");
            this.txtNumberId.Name = "txtNumberId";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // txtImmediateBoss
            // 
            resources.ApplyResources(this.txtImmediateBoss, "txtImmediateBoss");
            this.txtImmediateBoss.Name = "txtImmediateBoss";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // txtUID
            // 
            resources.ApplyResources(this.txtUID, "txtUID");
            this.txtUID.Name = "txtUID";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // txtCity
            // 
            resources.ApplyResources(this.txtCity, "txtCity");
            this.txtCity.Name = "txtCity";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // txtMappingUserName
            // 
            resources.ApplyResources(this.txtMappingUserName, "txtMappingUserName");
            this.txtMappingUserName.Name = "txtMappingUserName";
            // 
            // txtCountry
            // 
            resources.ApplyResources(this.txtCountry, "txtCountry");
            this.txtCountry.Name = "txtCountry";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // txtEmail
            // 
            resources.ApplyResources(this.txtEmail, "txtEmail");
            this.txtEmail.Name = "txtEmail";
            // 
            // txtAddress
            // 
            resources.ApplyResources(this.txtAddress, "txtAddress");
            this.txtAddress.Name = "txtAddress";
            // 
            // txtFax
            // 
            resources.ApplyResources(this.txtFax, "txtFax");
            this.txtFax.Name = "txtFax";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtBuilding
            // 
            resources.ApplyResources(this.txtBuilding, "txtBuilding");
            this.txtBuilding.Name = "txtBuilding";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // lblBuilding
            // 
            resources.ApplyResources(this.lblBuilding, "lblBuilding");
            this.lblBuilding.Name = "lblBuilding";
            // 
            // txtTitle
            // 
            resources.ApplyResources(this.txtTitle, "txtTitle");
            this.txtTitle.Name = "txtTitle";
            // 
            // txtCompany
            // 
            resources.ApplyResources(this.txtCompany, "txtCompany");
            this.txtCompany.Name = "txtCompany";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // txtMovil
            // 
            resources.ApplyResources(this.txtMovil, "txtMovil");
            this.txtMovil.Name = "txtMovil";
            // 
            // txtPhone3
            // 
            resources.ApplyResources(this.txtPhone3, "txtPhone3");
            this.txtPhone3.Name = "txtPhone3";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txtDepartment
            // 
            resources.ApplyResources(this.txtDepartment, "txtDepartment");
            this.txtDepartment.Name = "txtDepartment";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // txtPhone1
            // 
            resources.ApplyResources(this.txtPhone1, "txtPhone1");
            this.txtPhone1.Name = "txtPhone1";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // txtPhone2
            // 
            resources.ApplyResources(this.txtPhone2, "txtPhone2");
            this.txtPhone2.Name = "txtPhone2";
            // 
            // tabItem6
            // 
            resources.ApplyResources(this.tabItem6, "tabItem6");
            resources.ApplyResources(this.tabItem6.ContentPanel, "tabItem6.ContentPanel");
            ((System.Windows.Forms.Control)(this.tabItem6.ContentPanel)).BackColor = System.Drawing.Color.White;
            this.tabItem6.ContentPanel.CausesValidation = true;
            ((System.Windows.Forms.Control)(this.tabItem6.ContentPanel)).Controls.Add(this.cmdUpdateProjectsProfiles);
            ((System.Windows.Forms.Control)(this.tabItem6.ContentPanel)).Controls.Add(this.groupBox2);
            ((System.Windows.Forms.Control)(this.tabItem6.ContentPanel)).Controls.Add(this.groupBox1);
            ((System.Windows.Forms.Control)(this.tabItem6.ContentPanel)).Controls.Add(this.groupBox3);
            ((System.Windows.Forms.Control)(this.tabItem6.ContentPanel)).ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabItem6.Name = "tabItem6";
            this.tabItem6.StretchVertically = false;
            this.tabItem6.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            // 
            // cmdUpdateProjectsProfiles
            // 
            ((Telerik.WinControls.RadControl)(this.cmdUpdateProjectsProfiles)).AllowShowFocusCues = true;
            resources.ApplyResources(this.cmdUpdateProjectsProfiles, "cmdUpdateProjectsProfiles");
            this.cmdUpdateProjectsProfiles.Name = "cmdUpdateProjectsProfiles";
            this.cmdUpdateProjectsProfiles.Click += new System.EventHandler(this.cmdUpdateProjectsProfiles_Click);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.chkAllowSetProfile);
            this.groupBox2.Controls.Add(this.cmbProfile);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // chkAllowSetProfile
            // 
            resources.ApplyResources(this.chkAllowSetProfile, "chkAllowSetProfile");
            this.chkAllowSetProfile.Name = "chkAllowSetProfile";
            this.toolTipMessages.SetToolTip(this.chkAllowSetProfile, resources.GetString("chkAllowSetProfile.ToolTip"));
            this.chkAllowSetProfile.UseVisualStyleBackColor = true;
            this.chkAllowSetProfile.CheckedChanged += new System.EventHandler(this.chkAllowSetProfile_CheckedChanged);
            // 
            // cmbProfile
            // 
            this.cmbProfile.DisplayMember = "ProfileName";
            this.cmbProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProfile.FormattingEnabled = true;
            resources.ApplyResources(this.cmbProfile, "cmbProfile");
            this.cmbProfile.Name = "cmbProfile";
            this.cmbProfile.ValueMember = "ProfileId";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.chkProject);
            this.groupBox1.Controls.Add(this.chkAllowSetProjects);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkProject
            // 
            resources.ApplyResources(this.chkProject, "chkProject");
            this.chkProject.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.chkProject.FormattingEnabled = true;
            this.chkProject.MultiColumn = true;
            this.chkProject.Name = "chkProject";
            // 
            // chkAllowSetProjects
            // 
            resources.ApplyResources(this.chkAllowSetProjects, "chkAllowSetProjects");
            this.chkAllowSetProjects.Name = "chkAllowSetProjects";
            this.toolTipMessages.SetToolTip(this.chkAllowSetProjects, resources.GetString("chkAllowSetProjects.ToolTip"));
            this.chkAllowSetProjects.UseVisualStyleBackColor = true;
            this.chkAllowSetProjects.CheckedChanged += new System.EventHandler(this.chkAllowSetProjects_CheckedChanged);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.lblDescription);
            this.groupBox3.Controls.Add(this.GroupCompanyQuery);
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.comboBox1);
            this.groupBox3.Controls.Add(this.groupBox4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // GroupCompanyQuery
            // 
            this.GroupCompanyQuery.Controls.Add(this.dataGridView1);
            this.GroupCompanyQuery.Controls.Add(this.btnValidate);
            this.GroupCompanyQuery.Controls.Add(this.QueryCompany);
            resources.ApplyResources(this.GroupCompanyQuery, "GroupCompanyQuery");
            this.GroupCompanyQuery.Name = "GroupCompanyQuery";
            this.GroupCompanyQuery.TabStop = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Param,
            this.Length,
            this.Type,
            this.ParamId,
            this.Value2,
            this.Value,
            this.Query_id,
            this.Id,
            this.Presicion});
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            // 
            // Param
            // 
            this.Param.DataPropertyName = "Name";
            resources.ApplyResources(this.Param, "Param");
            this.Param.Name = "Param";
            this.Param.ReadOnly = true;
            // 
            // Length
            // 
            this.Length.DataPropertyName = "Length";
            resources.ApplyResources(this.Length, "Length");
            this.Length.Name = "Length";
            // 
            // Type
            // 
            this.Type.DataPropertyName = "Type";
            resources.ApplyResources(this.Type, "Type");
            this.Type.Name = "Type";
            // 
            // ParamId
            // 
            this.ParamId.DataPropertyName = "ParamId";
            resources.ApplyResources(this.ParamId, "ParamId");
            this.ParamId.Name = "ParamId";
            // 
            // Value2
            // 
            this.Value2.DataPropertyName = "Value";
            resources.ApplyResources(this.Value2, "Value2");
            this.Value2.Name = "Value2";
            // 
            // Value
            // 
            this.Value.AutoComplete = false;
            this.Value.DataPropertyName = "Source_Field";
            this.Value.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.Value.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.Value, "Value");
            this.Value.Name = "Value";
            // 
            // Query_id
            // 
            this.Query_id.DataPropertyName = "Query_id";
            resources.ApplyResources(this.Query_id, "Query_id");
            this.Query_id.Name = "Query_id";
            // 
            // Id
            // 
            this.Id.DataPropertyName = "Id";
            resources.ApplyResources(this.Id, "Id");
            this.Id.Name = "Id";
            // 
            // Presicion
            // 
            this.Presicion.DataPropertyName = "Presicion";
            resources.ApplyResources(this.Presicion, "Presicion");
            this.Presicion.Name = "Presicion";
            // 
            // btnValidate
            // 
            resources.ApplyResources(this.btnValidate, "btnValidate");
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.UseVisualStyleBackColor = true;
            this.btnValidate.Click += new System.EventHandler(this.ClickValidate);
            // 
            // QueryCompany
            // 
            resources.ApplyResources(this.QueryCompany, "QueryCompany");
            this.QueryCompany.Name = "QueryCompany";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            this.label20.Tag = "Compañia ";
            // 
            // comboBox1
            // 
            this.comboBox1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.radioNinguno);
            this.groupBox4.Controls.Add(this.CompanyByQuery);
            this.groupBox4.Controls.Add(this.CompanyDefault);
            this.groupBox4.Controls.Add(this.SyncedCompany);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // radioNinguno
            // 
            resources.ApplyResources(this.radioNinguno, "radioNinguno");
            this.radioNinguno.Name = "radioNinguno";
            this.radioNinguno.TabStop = true;
            this.radioNinguno.UseVisualStyleBackColor = true;
            this.radioNinguno.Click += new System.EventHandler(this.ClickConfigCompany);
            // 
            // CompanyByQuery
            // 
            resources.ApplyResources(this.CompanyByQuery, "CompanyByQuery");
            this.CompanyByQuery.Name = "CompanyByQuery";
            this.CompanyByQuery.TabStop = true;
            this.CompanyByQuery.UseVisualStyleBackColor = true;
            this.CompanyByQuery.Click += new System.EventHandler(this.ClickConfigCompany);
            // 
            // CompanyDefault
            // 
            resources.ApplyResources(this.CompanyDefault, "CompanyDefault");
            this.CompanyDefault.Name = "CompanyDefault";
            this.CompanyDefault.TabStop = true;
            this.CompanyDefault.UseVisualStyleBackColor = true;
            this.CompanyDefault.Click += new System.EventHandler(this.ClickConfigCompany);
            // 
            // SyncedCompany
            // 
            resources.ApplyResources(this.SyncedCompany, "SyncedCompany");
            this.SyncedCompany.Name = "SyncedCompany";
            this.SyncedCompany.TabStop = true;
            this.SyncedCompany.UseVisualStyleBackColor = true;
            this.SyncedCompany.Click += new System.EventHandler(this.ClickConfigCompany);
            // 
            // radLabel10
            // 
            resources.ApplyResources(this.radLabel10, "radLabel10");
            this.radLabel10.Name = "radLabel10";
            this.toolTipMessages.SetToolTip(this.radLabel10, resources.GetString("radLabel10.ToolTip"));
            // 
            // tabItem4
            // 
            resources.ApplyResources(this.tabItem4, "tabItem4");
            ((System.Windows.Forms.Control)(this.tabItem4.ContentPanel)).BackColor = System.Drawing.Color.White;
            this.tabItem4.ContentPanel.CausesValidation = true;
            ((System.Windows.Forms.Control)(this.tabItem4.ContentPanel)).Controls.Add(this.txtDefaultPassword);
            ((System.Windows.Forms.Control)(this.tabItem4.ContentPanel)).Controls.Add(this.radLabel10);
            ((System.Windows.Forms.Control)(this.tabItem4.ContentPanel)).Controls.Add(this.radLabel7);
            ((System.Windows.Forms.Control)(this.tabItem4.ContentPanel)).Controls.Add(this.txtADSLUserPath);
            ((System.Windows.Forms.Control)(this.tabItem4.ContentPanel)).ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabItem4.Name = "tabItem4";
            this.tabItem4.StretchVertically = false;
            this.tabItem4.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            // 
            // txtDefaultPassword
            // 
            resources.ApplyResources(this.txtDefaultPassword, "txtDefaultPassword");
            // 
            // 
            // 
            this.txtDefaultPassword.MaxLength = 255;
            this.txtDefaultPassword.Name = "txtDefaultPassword";
            this.txtDefaultPassword.PasswordChar = '*';
            // 
            // 
            // 
            ((Telerik.WinControls.RadElement)(this.txtDefaultPassword.RootElement)).AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            // 
            // radLabel7
            // 
            resources.ApplyResources(this.radLabel7, "radLabel7");
            this.radLabel7.Name = "radLabel7";
            this.toolTipMessages.SetToolTip(this.radLabel7, resources.GetString("radLabel7.ToolTip"));
            // 
            // txtADSLUserPath
            // 
            resources.ApplyResources(this.txtADSLUserPath, "txtADSLUserPath");
            // 
            // 
            // 
            this.txtADSLUserPath.MaxLength = 255;
            this.txtADSLUserPath.Name = "txtADSLUserPath";
            // 
            // 
            // 
            ((Telerik.WinControls.RadElement)(this.txtADSLUserPath.RootElement)).AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            // 
            // radTabStrip1
            // 
            resources.ApplyResources(this.radTabStrip1, "radTabStrip1");
            ((System.Windows.Forms.Control)(this.radTabStrip1)).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(254)))));
            ((Telerik.WinControls.RadItemCollection)(this.radTabStrip1.Items)).AddRange(new Telerik.WinControls.RadItem[] {
            this.tabItem1,
            this.tabItem2,
            this.tabItem5,
            this.tabItem3,
            this.tabItem4,
            this.tabItem6});
            this.radTabStrip1.Name = "radTabStrip1";
            this.radTabStrip1.ScrollOffsetStep = 5;
            this.radTabStrip1.TabScrollButtonsPosition = Telerik.WinControls.UI.TabScrollButtonsPosition.RightBottom;
            this.radTabStrip1.TabsPosition = Telerik.WinControls.UI.TabPositions.Left;
            this.radTabStrip1.TextOrientation = System.Windows.Forms.Orientation.Vertical;
            this.radTabStrip1.TabSelected += new Telerik.WinControls.UI.TabEventHandler(this.radTabStrip1_TabSelected);
            // 
            // radComboBoxItemLocal
            // 
            this.radComboBoxItemLocal.Name = "radComboBoxItemLocal";
            resources.ApplyResources(this.radComboBoxItemLocal, "radComboBoxItemLocal");
            this.radComboBoxItemLocal.TextSeparatorVisibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radComboBoxItemRemote
            // 
            this.radComboBoxItemRemote.Name = "radComboBoxItemRemote";
            resources.ApplyResources(this.radComboBoxItemRemote, "radComboBoxItemRemote");
            this.radComboBoxItemRemote.TextSeparatorVisibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // toolTipMessages
            // 
            this.toolTipMessages.AutomaticDelay = 350;
            this.toolTipMessages.IsBalloon = true;
            this.toolTipMessages.ShowAlways = true;
            this.toolTipMessages.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTipMessages.ToolTipTitle = "Tenga en cuenta:";
            // 
            // TenantElementControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radTabStrip1);
            this.Name = "TenantElementControl";
            ((System.Windows.Forms.Control)(this.tabItem1.ContentPanel)).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmdReset)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkOpenLdap)).EndInit();
            ((System.Windows.Forms.Control)(this.chkOpenLdap)).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkOpenLdapSSL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelOpenLdap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelPort)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radLabeFIlterdDB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTxtFilterDB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSyncType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPageSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnConfigurar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDefaultProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radbtnConection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.Windows.Forms.Control)(this.tabItem2.ContentPanel)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.tabItem5.ContentPanel)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.tabItem5.ContentPanel)).PerformLayout();
            ((System.Windows.Forms.Control)(this.tabItem3.ContentPanel)).ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.Windows.Forms.Control)(this.tabItem6.ContentPanel)).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmdUpdateProjectsProfiles)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.GroupCompanyQuery.ResumeLayout(false);
            this.GroupCompanyQuery.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).EndInit();
            ((System.Windows.Forms.Control)(this.tabItem4.ContentPanel)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.tabItem4.ContentPanel)).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDefaultPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtADSLUserPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTabStrip1)).EndInit();
            ((System.Windows.Forms.Control)(this.radTabStrip1)).ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItemLocal;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItemRemote;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadTextBox txtUserName;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadTextBox txtPassword;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private Telerik.WinControls.UI.RadLabel radLabel5;
        private Telerik.WinControls.UI.RadTabStrip radTabStrip1;
        private Telerik.WinControls.UI.TabItem tabItem1;
        private Telerik.WinControls.UI.TabItem tabItem2;
        private Telerik.WinControls.UI.RadComboBox cmbSyncType;
        private Telerik.WinControls.UI.RadLabel radLabel9;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem1;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem2;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem3;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem4;
        private Telerik.WinControls.UI.RadCheckBox chkEnabled;
        private Controls.DatabaseSelector ConnectionTesting;
        private Telerik.WinControls.UI.RadTextBox txtDomain;
        private Telerik.WinControls.UI.RadLabel radLabel4;
        private Telerik.WinControls.UI.RadButton cmdReset;
        private System.Windows.Forms.ToolTip toolTipMessages;
        private Telerik.WinControls.UI.TabItem tabItem3;
        private System.Windows.Forms.TextBox txtMappingUserName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label label2;
        private Telerik.WinControls.UI.TabItem tabItem4;
        private Telerik.WinControls.UI.RadTextBox txtDefaultPassword;
        private Telerik.WinControls.UI.RadLabel radLabel10;
        private Telerik.WinControls.UI.RadLabel radLabel7;
        private Telerik.WinControls.UI.RadTextBox txtADSLUserPath;
        private Telerik.WinControls.UI.TabItem tabItem5;
        private System.Windows.Forms.CheckBox chkServerBind;
        private System.Windows.Forms.CheckBox chkSecure;
        private System.Windows.Forms.CheckBox chkSecureSocketsLayer;
        private System.Windows.Forms.CheckBox chkSealing;
        private System.Windows.Forms.CheckBox chkNone;
        private System.Windows.Forms.CheckBox chkReadonlyServer;
        private System.Windows.Forms.CheckBox chkFastBind;
        private System.Windows.Forms.CheckBox chkDelegation;
        private System.Windows.Forms.CheckBox chkEncryption;
        private System.Windows.Forms.CheckBox chkAnonymous;
        private System.Windows.Forms.CheckBox chkSigning;
        private System.Windows.Forms.TextBox txtBuilding;
        private System.Windows.Forms.Label lblBuilding;
        private System.Windows.Forms.TextBox txtCompany;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtMovil;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtPhone2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtPhone1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtDepartment;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtPhone3;
        private System.Windows.Forms.Label label6;
        private Telerik.WinControls.UI.RadLabel radLabel8;
        private Telerik.WinControls.UI.RadSpinEditor radPageSize;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtFax;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtCountry;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Telerik.WinControls.UI.TabItem tabItem6;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox cmbProfile;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkAllowSetProjects;
        private System.Windows.Forms.CheckBox chkAllowSetProfile;
        private System.Windows.Forms.Panel panel1;
        private Telerik.WinControls.UI.RadButton cmdUpdateProjectsProfiles;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtUID;
        private System.Windows.Forms.TextBox txtImmediateBoss;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtNumberId;
        private System.Windows.Forms.Label label18;
        private Telerik.WinControls.UI.RadLabel radLabeFIlterdDB;
        private Telerik.WinControls.UI.RadTextBox radTxtFilterDB;
        private Telerik.WinControls.UI.RadButton radBtnConfigurar;
        private Telerik.WinControls.UI.RadCheckBox chkDefaultProject;
        private PeriodTime periodTime;
        private System.Windows.Forms.CheckedListBox chkProject;
        private Telerik.WinControls.UI.RadButton radbtnConection;
        private System.Windows.Forms.ColumnHeader Server;
        private System.Windows.Forms.ColumnHeader Filter;
        private System.Windows.Forms.ListView listViewConection;
        private Telerik.WinControls.UI.RadLabel labelPort;
        private Telerik.WinControls.UI.RadLabel labelOpenLdap;
        private Telerik.WinControls.UI.RadCheckBox chkOpenLdap;
        private System.Windows.Forms.MaskedTextBox maskTxtPort;
        private System.Windows.Forms.Label lblstateuser;
        private System.Windows.Forms.TextBox txtUserstate;
        private Telerik.WinControls.UI.RadCheckBox chkOpenLdapSSL;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton CompanyByQuery;
        private System.Windows.Forms.RadioButton CompanyDefault;
        private System.Windows.Forms.RadioButton SyncedCompany;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.GroupBox GroupCompanyQuery;
        private System.Windows.Forms.Button btnValidate;
        private System.Windows.Forms.TextBox QueryCompany;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.RadioButton radioNinguno;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn Param;
        private System.Windows.Forms.DataGridViewTextBoxColumn Length;
        private System.Windows.Forms.DataGridViewTextBoxColumn Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn ParamId;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value2;
        private System.Windows.Forms.DataGridViewComboBoxColumn Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn Query_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn Presicion;

        /// <summary>
        /// This is the tenant id. The getter writes it as both Details.Id and DataBase, and
        /// LoadProjectsAndProfiles opens the service with it.
        /// </summary>
        private string _elementName;
        /// <summary>
        /// Round-trips IdProjectDb and is also copied into the company query's Project_id.
        /// </summary>
        private int _elementId;
        private string ServicePath
        {
            get
            {
                return WinTools.GetServicePath();
            }
        }
        /// <summary>
        /// Exposes the server and filter list. Each row needs a second column, because the getter
        /// reads SubItems[1].
        /// </summary>
        public System.Windows.Forms.ListView ControlGrid { get { return this.listViewConection; } }
        /// <summary>
        /// set or get the tenant value
        /// </summary>
        public ConfigElement Tenant
        {
            get
            {
                // Each read builds a new element. Reading can also change the form: it can disable
                // the project and profile controls, show message boxes, and return an empty
                // element.
                ConfigElement configElement = new ConfigElement();
                configElement.Details = new TenantConfigSection();
                configElement.Details.Id = this._elementName;
                configElement.Details.IdProjectDb = _elementId;
                configElement.Details.Domain = this.txtDomain.Text;
                configElement.Details.UserName = this.txtUserName.Text;
                configElement.Details.Password = this.txtPassword.Text;
                // This stays empty when the box is blank, when encryption returns null, or when it
                // throws. After an error is shown, the saved default password is empty.
                string encriptPasswod = "";
                //Convert Password into Encrypt
                if (this.txtDefaultPassword.Text.Length > 0)
                {
                    try
                    {
                        encriptPasswod = EncriptorFactory.Encrypt(this.txtDefaultPassword.Text);
                        if (encriptPasswod == null)
                        {
                            encriptPasswod = "";
                        }
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message);
                    }
                }
                configElement.Details.DefaultPassword = encriptPasswod;
                // The spin value is a decimal and the cast drops any fraction. The designer caps
                // it at 10000.
                configElement.Details.PageSize = (int)this.radPageSize.Value;
                configElement.Details.DefaultUserPath = this.txtADSLUserPath.Text;
                configElement.Details.DataBase = this._elementName;
                // If the period text can't be read, PeriodTime returns its last accepted value.
                configElement.Details.Period = periodTime.TotalMiliseconds;
                configElement.Details.Enable = chkEnabled.IsChecked;
                // The flags start false and are set by the sync type below. With no sync type
                // selected (index -1) they stay false and Order is not set.
                configElement.Details.ModifyAD = false;
                configElement.Details.ModifyDB = false;
                configElement.Details.UidLdap = txtUID.Text;
                configElement.Details.FilterDB = radTxtFilterDB.Text;
                configElement.Details.IsDefaultProject = chkDefaultProject.IsChecked;
                configElement.Details.AlternativeMethod = chkOpenLdap.IsChecked;
                configElement.Details.SSL = chkOpenLdapSSL.Checked;
                configElement.Details.Port = maskTxtPort.Text.Trim();

                // When projects are not allowed, the list is switched off here, even though this
                // is only a read.
                if (chkProject.SelectedItems==null || !chkAllowSetProjects.Checked)
                {
                    chkAllowSetProjects.Checked = false;
                    chkProject.Enabled = false;
                }

                // ProfileId 0 means no profile. The setter treats only values above 0 as a chosen
                // profile.
                if (cmbProfile.SelectedItem != null && chkAllowSetProfile.Checked)
                    configElement.Details.ProfileId = ((ProfileInfo)cmbProfile.SelectedItem).ProfileId;
                else
                {
                    cmbProfile.Enabled = false;
                    chkAllowSetProfile.Checked = false;
                    configElement.Details.ProfileId = 0;
                }
                

                configElement.Connection = this.ConnectionTesting.Connection;

                // The combo index maps to flags: 0 = both with Order 1, 1 = both with Order 0, 2 =
                // AD only, 3 = DB only. The setter maps them back the same way, so both switches
                // must change together.
                switch (this.cmbSyncType.SelectedIndex)
                {
                    case 0:
                        configElement.Details.ModifyAD = true;
                        configElement.Details.ModifyDB = true;
                        configElement.Details.Order = 1;
                        break;
                    case 1:
                        configElement.Details.ModifyAD = true;
                        configElement.Details.ModifyDB = true;
                        configElement.Details.Order = 0;
                        break;
                    case 2:
                        configElement.Details.ModifyAD = true;
                        configElement.Details.ModifyDB = false;
                        configElement.Details.Order = 0;
                        break;
                    case 3:
                        configElement.Details.ModifyAD = false;
                        configElement.Details.ModifyDB = true;
                        configElement.Details.Order = 0;
                        break;
                }

                // This comes from the check boxes. See GetAuthenticationType for how None and SSL
                // combine.
                configElement.Details.LDAPAuthentication = this.GetAuthenticationType();
                configElement.Details.Projects.Clear();
                ProjectsConfig projects = null;
                // Projects are stored as id strings, and the setter matches them back by string
                // comparison.
                if (chkAllowSetProjects.Checked)
                {
                    if (chkProject.CheckedItems.Count > 0)
                    {
                        for (int i = 0; i <= chkProject.CheckedItems.Count - 1; i++)
                        {
                            int value = ((Renlaza.DBSynchronization.Data.Objects.ProjectInfo)chkProject.CheckedItems[i]).ProjectId;
                            projects = new ProjectsConfig(value.ToString());
                            configElement.Details.Projects.Add(projects);
                        }
                    }
                    else
                    {
                        // If projects are allowed but none is checked, the user is warned and an
                        // empty ConfigElement comes back instead of a partial one. No exception is
                        // thrown.
                        MessageBox.Show(this, string.Format(WinTools.GetMessage(MessageType.SelectProject), configElement.Details.Id), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return new ConfigElement();
                    }
                }

                //Cargamos los campos de filtro configurados

                configElement.Details.ServerFilter.Clear();
                ConectionSerFilt serverinfo = null;

                // Each row stores its text as the server name and its second column as the filter.
                if (this.listViewConection.Items.Count > 0)
                {
                    foreach (System.Windows.Forms.ListViewItem item in this.listViewConection.Items)
                    {
                        serverinfo = new ConectionSerFilt(item.Text, item.SubItems[1].Text);
                        configElement.Details.ServerFilter.Add(serverinfo);
                    }
                }

                configElement.Details.Mappings.Clear();

                {
                            // Every field is written even when its text is empty. GetMapping finds
                            // them by type, so their order here doesn't matter when loading.
                            MappingInfo mapping = new MappingInfo(RenlazaFieldType.LoginUser, this.txtMappingUserName.Text);
                            configElement.Details.Mappings.Add(mapping);
                            mapping = new MappingInfo(RenlazaFieldType.Email, this.txtEmail.Text);
                            configElement.Details.Mappings.Add(mapping);
                            mapping = new MappingInfo(RenlazaFieldType.Name, this.txtName.Text);
                            configElement.Details.Mappings.Add(mapping);
                            mapping = new MappingInfo(RenlazaFieldType.Department, this.txtDepartment.Text);
                            configElement.Details.Mappings.Add(mapping);
                            mapping = new MappingInfo(RenlazaFieldType.Phone1, this.txtPhone1.Text);
                            configElement.Details.Mappings.Add(mapping);
                            mapping = new MappingInfo(RenlazaFieldType.Phone2, this.txtPhone2.Text);
                            configElement.Details.Mappings.Add(mapping);
                            mapping = new MappingInfo(RenlazaFieldType.Phone3, this.txtPhone3.Text);
                            configElement.Details.Mappings.Add(mapping);
                            mapping = new MappingInfo(RenlazaFieldType.Fax, this.txtFax.Text);
                            configElement.Details.Mappings.Add(mapping);
                            mapping = new MappingInfo(RenlazaFieldType.Mobile, this.txtMovil.Text);
                            configElement.Details.Mappings.Add(mapping);
                            mapping = new MappingInfo(RenlazaFieldType.Title, this.txtTitle.Text);
                            configElement.Details.Mappings.Add(mapping);
                            mapping = new MappingInfo(RenlazaFieldType.Company, this.txtCompany.Text);
                            configElement.Details.Mappings.Add(mapping);
                            mapping = new MappingInfo(RenlazaFieldType.Building, this.txtBuilding.Text);
                            configElement.Details.Mappings.Add(mapping);
                            mapping = new MappingInfo(RenlazaFieldType.Address, this.txtAddress.Text);
                            configElement.Details.Mappings.Add(mapping);
                            mapping = new MappingInfo(RenlazaFieldType.Country, this.txtCountry.Text);
                            configElement.Details.Mappings.Add(mapping);
                            mapping = new MappingInfo(RenlazaFieldType.City, this.txtCity.Text);
                            configElement.Details.Mappings.Add(mapping);
                            mapping = new MappingInfo(RenlazaFieldType.UIDLDAP, this.txtUID.Text);
                            configElement.Details.Mappings.Add(mapping);
                            mapping = new MappingInfo(RenlazaFieldType.ImmediateBoss, this.txtImmediateBoss.Text);
                            configElement.Details.Mappings.Add(mapping);
                            mapping = new MappingInfo(RenlazaFieldType.NumberId, this.txtNumberId.Text);
                            configElement.Details.Mappings.Add(mapping);
                            mapping = new MappingInfo(RenlazaFieldType.UserState, this.txtUserstate.Text);
                            configElement.Details.Mappings.Add(mapping);
                            

                            // Configuracion compañia

                            configElement.Details.Company_Load = GetRadioButton();

                            // These strings come from GetRadioButton and are read back by
                            // SelectRadioButton, so the three lists must stay in step.
                            switch (configElement.Details.Company_Load)
                            {
                                //CONFIGURACIÓN POR EL USUARIO
                                case "Selected":
                                    // Convert.ToInt32 turns a null SelectedValue into 0, so saving
                                    // with no company chosen stores company 0.
                                    configElement.Details.Default_Company = Convert.ToInt32(comboBox1.SelectedValue);
                                    configElement.Query = null;
                                    configElement.Params = null;
                                    break;

                                //CONFIGURACIÓN POR CONSULTA
                                case "Query":
                                    Query query = new Query();
                                    query.Project_id = configElement.Details.IdProjectDb;
                                    query.Sentence = QueryCompany.Text;
                                    // The company query always targets this table and is saved as
                                    // a new query with Id 0.
                                    query.Destination_Table = "ASDK_USER_VENDOR";
                                    query.Id = 0;
                                    configElement.Query = query;

                                    List<QueryParams> lstQueryParams = new List<QueryParams>();

                                    // A row that can't be read fails the whole read, so no partial
                                    // list of parameters is saved.
                                    foreach (DataGridViewRow item in dataGridView1.Rows)
                                    {
                                        var NewParam = new QueryParams();
                                        // The indexes follow the grid's column order: 0 Param, 1
                                        // Length, 2 Type, 5 Value (the combo), 6 Query_id, 7 Id, 8
                                        // Presicion. Columns 3 and 4 are not read, and reordering
                                        // the columns breaks these indexes.
                                        NewParam.Name = item.Cells[0].Value.ToString();
                                        NewParam.Source_Field = item.Cells[5].Value.ToString();
                                        NewParam.Query_id = (int)item.Cells[6].Value;
                                        NewParam.Presicion = (String)item.Cells[8].Value;
                                        NewParam.Length = (int)item.Cells[1].Value;
                                        NewParam.Type = (String)item.Cells[2].Value;
                                        NewParam.Id = (int)item.Cells[7].Value;
                                        lstQueryParams.Add(NewParam);
                                    }
                                    configElement.Params = lstQueryParams;
                                    break;

                                default:
                                    // This covers "None" and "Default". Neither keeps a company
                                    // id, query or parameters.
                                    configElement.Details.Default_Company = null;
                                    configElement.Query = null;
                                    configElement.Params = null;
                                    break;
                            }

                }

                return configElement;
            }
            set
            {
                // Builds the choices for the grid's Value column. The key is what gets stored and
                // the localized text is what gets shown.
                Dictionary<string, string> dictEtiquetas = new Dictionary<string, string>();
                Value.ValueMember = "Key";
                Value.DisplayMember = "Value";
                dictEtiquetas.Add("CITY", WinTools.GetMessage(MessageType.City));
                dictEtiquetas.Add("DEPARTMENT", WinTools.GetMessage(MessageType.Department));
                dictEtiquetas.Add("COUNTRY", WinTools.GetMessage(MessageType.Country));
                dictEtiquetas.Add("ADDRESS", WinTools.GetMessage(MessageType.Address));
                dictEtiquetas.Add("BUILDING", WinTools.GetMessage(MessageType.Building));
                BindingSource bsEtiquetas = new BindingSource();
                bsEtiquetas.DataSource = dictEtiquetas;
                // This must be bound before the parameter grid is filled below, so that stored
                // keys find their display text.
                Value.DataSource = bsEtiquetas;

                this._elementId = value.Details.IdProjectDb;
                this._elementName = value.Details.Id;
                this.txtDomain.Text = value.Details.Domain;
                this.txtUserName.Text = value.Details.UserName;
                this.txtPassword.Text = value.Details.Password.ToString();
                string decriptPassword;
                //Decript password
                if (value.Details.DefaultPassword.Length > 0)
                {
                    try
                    {
                        decriptPassword = EncriptorFactory.Decript(value.Details.DefaultPassword);
                        this.txtDefaultPassword.Text = decriptPassword;
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message);
                    }
                }
                this.radPageSize.Value = value.Details.PageSize;
                this.txtADSLUserPath.Text = value.Details.DefaultUserPath;
                this.periodTime.TotalMiliseconds = value.Details.Period;
                this.ConnectionTesting.Connection = value.Connection;
                this.chkEnabled.IsChecked = value.Details.Enable;
                chkDefaultProject.IsChecked = value.Details.IsDefaultProject;
                chkOpenLdap.IsChecked = value.Details.AlternativeMethod;
                chkOpenLdapSSL.Checked = value.Details.SSL;
                maskTxtPort.Text = value.Details.Port.Trim();
                radTxtFilterDB.Text = value.Details.FilterDB;

                // If neither flag is set, no case matches and the combo keeps its previous index.
                if (value.Details.ModifyAD && value.Details.ModifyDB)
                {
                    if (value.Details.Order == 1)
                    {
                        this.cmbSyncType.SelectedIndex = 0;
                    }
                    else
                    {
                        this.cmbSyncType.SelectedIndex = 1;
                    }
                }
                else if (value.Details.ModifyAD && !value.Details.ModifyDB)
                {
                    this.cmbSyncType.SelectedIndex = 2;
                }
                else if (!value.Details.ModifyAD && value.Details.ModifyDB)
                {
                    this.cmbSyncType.SelectedIndex = 3;
                }
                AuthenticationTypes type = value.Details.LDAPAuthentication;
                this.chkAnonymous.Checked = this.Is(type, AuthenticationTypes.Anonymous);
                this.chkDelegation.Checked = this.Is(type, AuthenticationTypes.Delegation);
                this.chkEncryption.Checked = this.Is(type, AuthenticationTypes.Encryption);
                this.chkFastBind.Checked = this.Is(type, AuthenticationTypes.FastBind);
                // None is zero, so Is would always be true for it. An exact comparison is used
                // instead.
                this.chkNone.Checked = (type == AuthenticationTypes.None);
                this.chkReadonlyServer.Checked = this.Is(type, AuthenticationTypes.ReadonlyServer);
                this.chkSealing.Checked = this.Is(type, AuthenticationTypes.Sealing);
                this.chkSecure.Checked = this.Is(type, AuthenticationTypes.Secure);
                // Encryption and SecureSocketsLayer share one value in AuthenticationTypes, so
                // this box and chkEncryption always load alike.
                this.chkSecureSocketsLayer.Checked = this.Is(type, AuthenticationTypes.Encryption);
                this.chkServerBind.Checked = this.Is(type, AuthenticationTypes.ServerBind);
                this.chkSigning.Checked = this.Is(type, AuthenticationTypes.Signing);
                // Without mappings, the mapping boxes keep their previous text. A type missing
                // from the list loads as an empty string.
                if (value.Details.Mappings != null)
                {
                    this.txtMappingUserName.Text = this.GetMapping(value.Details.Mappings.Items, RenlazaFieldType.LoginUser);
                    this.txtEmail.Text = this.GetMapping(value.Details.Mappings.Items, RenlazaFieldType.Email);
                    this.txtBuilding.Text = this.GetMapping(value.Details.Mappings.Items, RenlazaFieldType.Building);
                    this.txtCompany.Text = this.GetMapping(value.Details.Mappings.Items, RenlazaFieldType.Company);
                    this.txtDepartment.Text = this.GetMapping(value.Details.Mappings.Items, RenlazaFieldType.Department);
                    this.txtMovil.Text = this.GetMapping(value.Details.Mappings.Items, RenlazaFieldType.Mobile);
                    this.txtName.Text = this.GetMapping(value.Details.Mappings.Items, RenlazaFieldType.Name);
                    this.txtPhone1.Text = this.GetMapping(value.Details.Mappings.Items, RenlazaFieldType.Phone1);
                    this.txtPhone2.Text = this.GetMapping(value.Details.Mappings.Items, RenlazaFieldType.Phone2);
                    this.txtPhone3.Text = this.GetMapping(value.Details.Mappings.Items, RenlazaFieldType.Phone3);
                    this.txtFax.Text = this.GetMapping(value.Details.Mappings.Items, RenlazaFieldType.Fax);
                    this.txtTitle.Text = this.GetMapping(value.Details.Mappings.Items, RenlazaFieldType.Title);
                    this.txtCountry.Text = this.GetMapping(value.Details.Mappings.Items, RenlazaFieldType.Country);
                    this.txtCity.Text = this.GetMapping(value.Details.Mappings.Items, RenlazaFieldType.City);
                    this.txtAddress.Text = this.GetMapping(value.Details.Mappings.Items, RenlazaFieldType.Address);
                    this.txtUID.Text = this.GetMapping(value.Details.Mappings.Items, RenlazaFieldType.UIDLDAP);
                    this.txtImmediateBoss.Text = this.GetMapping(value.Details.Mappings.Items, RenlazaFieldType.ImmediateBoss);
                    this.txtNumberId.Text = this.GetMapping(value.Details.Mappings.Items, RenlazaFieldType.NumberId);
                    this.txtUserstate.Text = this.GetMapping(value.Details.Mappings.Items, RenlazaFieldType.UserState);
                }

                //Cargando Projects y Profiles disponibles    
                LoadProjectsAndProfiles();


                // A single ProjectId takes precedence over the Projects list. A negative ProjectId
                // leaves projects disallowed.
                if (value.Details.ProjectId != 0)
                    chkAllowSetProjects.Checked = (value.Details.ProjectId > 0);
                else
                    chkAllowSetProjects.Checked = (value.Details.Projects.Count > 0);

                if (chkAllowSetProjects.Checked)
                {
                    if (value.Details.ProjectId != 0)
                    {
                        for (int j = 0; j <= chkProject.Items.Count - 1; j++)
                        {
                            int itemValue = ((Renlaza.DBSynchronization.Data.Objects.ProjectInfo)chkProject.Items[j]).ProjectId;
                            // Ids are compared as strings, the same way the Projects list stores
                            // them.
                            if (itemValue.ToString() == value.Details.ProjectId.ToString())
                            {
                                chkProject.SetItemChecked(j, true);
                                break;
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i <= chkProject.Items.Count - 1; i++)
                        {
                            for (int j = 0; j <= value.Details.Projects.Count - 1; j++)
                            {
                                // Each list item is checked at most once. A stored id that matches
                                // no listed project is ignored.
                                if (((Renlaza.DBSynchronization.Data.Objects.ProjectInfo)chkProject.Items[i]).ProjectId.ToString() == value.Details.Projects.Items[j].Value)
                                {
                                    chkProject.SetItemChecked(i, true);
                                    break;
                                }
                            }
                        }
                    }
                }

                // If the stored profile is not in the list, the box is checked but the combo
                // selection is left as it was.
                chkAllowSetProfile.Checked = (value.Details.ProfileId > 0);

                if (value.Details.ProfileId > 0)
                {
                    int i = 0;
                    foreach (ProfileInfo profile in cmbProfile.Items)
                    {
                        if (profile.ProfileId == value.Details.ProfileId)
                        {
                            this.cmbProfile.SelectedIndex = i;
                            break;
                        }
                        i++;
                    }
                }


                // A single Server/Filter pair takes precedence over the ServerFilter list. Rows
                // are added to whatever the list holds, because it is not cleared here.
                if (!string.IsNullOrEmpty(value.Details.Server) || !string.IsNullOrEmpty(value.Details.Filter))
                {
                    listViewConection.Items.Add(new ListViewItem(new string[] { value.Details.Server, value.Details.Filter }));
                }
                else if(value.Details.ServerFilter != null)
                {
                    for (int j = 0; j <= value.Details.ServerFilter.Count - 1; j++)
                    {
                        listViewConection.Items.Add(new ListViewItem(new string[] { value.Details.ServerFilter.Items[j].name, value.Details.ServerFilter.Items[j].filter }));
                    }
                }

                //Query y parámetros 
                if (value.Query != null)
                {
                    QueryCompany.Text = value.Query.Sentence;
                    // The grid columns bind by DataPropertyName to the QueryParams properties.
                    // Without a stored query, the grid keeps its previous rows.
                    dataGridView1.DataSource = value.Params;
                }
                // The company choice is shown whether or not a query is stored.
                SelectRadioButton(value.Details.Company_Load, value.Details.Default_Company);
            }
        }

        /// <summary>
        /// Maps the checked radio button to its stored string. Note the crossover: CompanyDefault
        /// saves "Selected" and SyncedCompany saves "Default".
        /// </summary>
        private string GetRadioButton()
        {
            string result = null;

            if(radioNinguno.Checked == true)
            {
                result = "None";
            }
            else if (CompanyDefault.Checked == true)
            {
                result = "Selected";
            }
            else if (SyncedCompany.Checked == true)
            {
                result = "Default";
            }
            else if (CompanyByQuery.Checked == true)
            {
                result = "Query";
            }
            else
            {
                // With no radio button checked, the result is "None", the same as choosing
                // radioNinguno.
                result = "None";
            }

            return result;
        }

        /// <summary>
        /// Checks the radio button for a stored Company_Load and shows its controls. A null or
        /// unknown value checks nothing but still reveals the group.
        /// </summary>
        private void SelectRadioButton(string value, int? companyDefault)
        {
            // The constructor hides this group until a tenant has been loaded.
            groupBox3.Visible = true;

            switch (value)
            {
                case "None":
                    radioNinguno.Checked = true;
                    DisableButtons(radioNinguno.Name, -1);
                    lblDescription.Text = WinTools.GetMessage(MessageType.CompanyNone);
                    break;

                case "Selected":
                    CompanyDefault.Checked = true;
                    // Only this case passes the stored company id on, so the combo can preselect
                    // it.
                    DisableButtons(CompanyDefault.Name, companyDefault);
                    lblDescription.Text = WinTools.GetMessage(MessageType.CompanyDefault);
                    break;

                case "Default":
                    SyncedCompany.Checked = true;
                    DisableButtons(SyncedCompany.Name, -1);
                    lblDescription.Text = WinTools.GetMessage(MessageType.CompanySynchronizer);
                    break;

                case "Query":
                    CompanyByQuery.Checked = true;
                    DisableButtons(CompanyByQuery.Name, -1);
                    lblDescription.Text = WinTools.GetMessage(MessageType.CompanyQuery);
                    break;
            }
        }


        public TenantElementControl()
        {
            InitializeComponent();
            // Set after InitializeComponent so the localized messages replace the resource texts.
            listViewConection.Columns[0].Text = WinTools.GetMessage(MessageType.Server);
            listViewConection.Columns[1].Text = WinTools.GetMessage(MessageType.Filter);

            radbtnConection.Text = WinTools.GetMessage(MessageType.AddConnection);

            // The empty handler keeps the event non-null, so cmdReset_Click can raise it without a
            // check.
            this.OnResetDateTenant += TenantElementControl_OnResetDateTenant;
            groupBox3.Visible = false;
            // Mono's combo cells keep the text shown, not the value member: the key of the chosen
            // user field is put back when the edit ends.
            dataGridView1.CellEndEdit += (sender, e) =>
            {
                DataGridViewCell cell = dataGridView1[e.ColumnIndex, e.RowIndex];
                if (cell is DataGridViewComboBoxCell && Value.DataSource is BindingSource)
                    foreach (KeyValuePair<string, string> field in (BindingSource)Value.DataSource)
                        if (Equals(cell.Value, field.Value))
                            cell.Value = field.Key;
            };
        }
       

        private void TenantElementControl_OnResetDateTenant(string tenantName)
        {
        }

       

        /// <summary>
        /// ORs in the flag of each checked box. None is zero, so checking it adds nothing, and with
        /// no box checked the result is None.
        /// </summary>
        private System.DirectoryServices.AuthenticationTypes GetAuthenticationType()
        {

            System.DirectoryServices.AuthenticationTypes authentication = System.DirectoryServices.AuthenticationTypes.None;
            if (this.chkAnonymous.Checked)
            {
                authentication |= System.DirectoryServices.AuthenticationTypes.Anonymous;
            }
            if (this.chkDelegation.Checked)
            {
                authentication |= System.DirectoryServices.AuthenticationTypes.Delegation;
            }
            if (this.chkEncryption.Checked)
            {
                authentication |= System.DirectoryServices.AuthenticationTypes.Encryption;
            }
            if (this.chkFastBind.Checked)
            {
                authentication |= System.DirectoryServices.AuthenticationTypes.FastBind;
            }
            if (this.chkNone.Checked)
            {
                authentication = authentication | System.DirectoryServices.AuthenticationTypes.None;
            }
            if (this.chkReadonlyServer.Checked)
            {
                authentication |= System.DirectoryServices.AuthenticationTypes.ReadonlyServer;
            }
            if (this.chkSealing.Checked)
            {
                authentication |= System.DirectoryServices.AuthenticationTypes.Sealing;
            }
            if (this.chkSecure.Checked)
            {
                authentication |= System.DirectoryServices.AuthenticationTypes.Secure;
            }
            if (this.chkSecureSocketsLayer.Checked)
            {
                authentication |= System.DirectoryServices.AuthenticationTypes.Encryption;
            }
            if (this.chkServerBind.Checked)
            {
                authentication |= System.DirectoryServices.AuthenticationTypes.ServerBind;
            }
            if (this.chkSigning.Checked)
            {
                authentication |= System.DirectoryServices.AuthenticationTypes.Signing;
            }
            return authentication;
        }

        /// <summary>
        /// True only when every bit of type is set in auth. For None this is always true.
        /// </summary>
        private bool Is(System.DirectoryServices.AuthenticationTypes auth, System.DirectoryServices.AuthenticationTypes type)
        {
            return ((auth & type) == type);
        }

        /// <summary>
        /// The first mapping of the type wins. If there is none, the result is an empty string,
        /// never null.
        /// </summary>
        private string GetMapping(System.Collections.Generic.List<Renlaza.DBSynchronization.Data.Objects.MappingInfo> mappings, RenlazaFieldType type)
        {
            foreach (MappingInfo mapping in mappings)
            {
                if (type == mapping.Type)
                    return mapping.Value;
            }
            return "";
        }

        /// <summary>
        /// Sets the name used by LoadProjectsAndProfiles, the reset event, and the getter's Id and
        /// DataBase fields.
        /// </summary>
        public void SetProjectName(string projectName)
        {
            this._elementName = projectName;
        }
        private void cmdReset_Click(object sender, EventArgs e)
        {
            this.OnResetDateTenant(this._elementName);
        }

        private void cmbSyncType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 2 is AD-only sync, which hides the reset button. Every other index, including
            // -1, shows it.
            if (cmbSyncType.SelectedIndex == 2)
            {
                cmdReset.Visible = false;
            }
            else
            {
                cmdReset.Visible = true;
            }
        }

        /// <summary>
        /// Each list loads on its own, so a failure in one still lets the other fill. If the
        /// service itself can't be created, the error is only traced and both lists stay as they
        /// were.
        /// </summary>
        private void LoadProjectsAndProfiles()
        {
            Util _utilService = null;
            try
            {
                _utilService = new Util(this._elementName);
                try
                {
                    chkProject.DataSource = _utilService.ListProjects();
                    chkProject.DisplayMember = "ProjectName";
                    chkProject.ValueMember = "ProjectId";
                }
                catch(Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

                try
                {
                    cmbProfile.DataSource = _utilService.ListProfiles();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Unchecking also clears every checked project, so the getter writes no stale projects.
        /// </summary>
        private void chkAllowSetProjects_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkAllowSetProjects.Checked)
            {
                chkProject.Enabled = false;
                for (int i = 0; i <= chkProject.Items.Count - 1; i++)
                {
                    chkProject.SetItemChecked(i, false);
                }
            }
            else
                chkProject.Enabled = true;
        }

        private void chkAllowSetProfile_CheckedChanged(object sender, EventArgs e)
        {
            // Rechecking re-enables the combo but leaves its selection as it was.
            cmbProfile.Enabled = chkAllowSetProfile.Checked;
        }

        private void cmdUpdateProjectsProfiles_Click(object sender, EventArgs e)
        {
            LoadProjectsAndProfiles();
        }

        /// <summary>
        /// Checks the connection with an empty filter before the filter dialog opens. The filter
        /// box is read-only, so this dialog is how it gets edited.
        /// </summary>
        private void cmdConfigDB_Click(object sender, EventArgs e)
        {
            try
            {
                Util validateData = new Util(ConnectionTesting.Connection.ToString(), ConnectionTesting.Connection.Type);
                if (validateData.validateFilter("", ConnectionTesting.Connection.Type))
                {
                    FrmConfigFilterDB frmConfigDBFilter = new FrmConfigFilterDB();
                    frmConfigDBFilter.ConnectionString = this.ConnectionTesting.Connection.ToString();
                    frmConfigDBFilter.typeProvider = this.ConnectionTesting.Connection.Type;
                    frmConfigDBFilter.filterDBPrincipal = this.radTxtFilterDB.Text;
                    frmConfigDBFilter.ShowDialog(this);
                    // The dialog's filter is copied back however the dialog was closed.
                    this.radTxtFilterDB.Text = frmConfigDBFilter.filterDBPrincipal;
                    frmConfigDBFilter.Dispose();
                }
                else
                {
                    MessageBox.Show(this, WinTools.GetMessage(MessageType.ERROR_CONNECTION), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        private void chkDefaultProject_Click(object sender, EventArgs e)
        {
            // Truth table: a checked Enabled box stays checked. An unchecked one becomes checked
            // only when the default-project box is unchecked, so Enabled=false with Default=true
            // stays false.
            this.chkEnabled.IsChecked = !this.chkEnabled.IsChecked && !chkDefaultProject.IsChecked || this.chkEnabled.IsChecked;

        }

        private void radbtnConection_Click_1(object sender, EventArgs e)
        {
            FrmConection frmConection = new FrmConection();
            // The dialog is handed this list itself, and whatever list it ends with replaces the
            // field.
            frmConection.ListConection = this.listViewConection;
            frmConection.ShowDialog(this);
            this.listViewConection = frmConection.ListConection;
            frmConection.Dispose();
        }

        private void radTabStrip1_TabSelected(object sender, Telerik.WinControls.UI.TabEventArgs args)
        {
            // The server list shows only while the first tab is selected.
            if (this.tabItem1.IsSelected)
            {
                this.listViewConection.Visible = true;
            }
            else
            { this.listViewConection.Visible = false; }
        }

        /// <summary>
        /// Every radio button in groupBox4 shares this handler. The button's Name picks the case in
        /// DisableButtons, and radioNinguno falls to the default case.
        /// </summary>
        private void ClickConfigCompany(object sender, EventArgs e)
        {
            RadioButton rbutton = (RadioButton)sender;
            DisableButtons(rbutton.Name, -1);            
        }

        /// <summary>
        /// Switches on control names, not on the stored Company_Load strings. Any unmatched name
        /// hides the company combo and the query group.
        /// </summary>
        public void DisableButtons(string value, int? select)
        {
            switch (value)
            {
                case "SyncedCompany":
                    comboBox1.Visible = false;
                    label20.Visible = false;
                    GroupCompanyQuery.Visible = false;
                    lblDescription.Text = WinTools.GetMessage(MessageType.CompanySynchronizer);
                    break;

                case "CompanyDefault":
                    CompanySync company = new CompanySync();
                    comboBox1.Visible = true;
                    label20.Visible = true;
                    GroupCompanyQuery.Visible = false;
                    comboBox1.DisplayMember = "Value";
                    comboBox1.ValueMember = "Id";
                    // The company list is fetched again on every selection. DataSource is set
                    // before SelectedValue so the value has items to match.
                    comboBox1.DataSource = company.ListCompany();
                    lblDescription.Text = WinTools.GetMessage(MessageType.CompanyDefault);
                    // The click handler passes -1. A stored company id arrives only through
                    // SelectRadioButton.
                    comboBox1.SelectedValue = select;
                    break;

                case "CompanyByQuery":
                    comboBox1.Visible = false;
                    label20.Visible = false;
                    GroupCompanyQuery.Visible = true;

                    // The grid shows only once it has parameter rows.
                    dataGridView1.Visible = false;
                    lblDescription.Text = WinTools.GetMessage(MessageType.CompanyQuery);
                    if (dataGridView1.RowCount > 0)
                        dataGridView1.Visible = true;
                    break;

                default:
                    comboBox1.Visible = false;
                    label20.Visible = false;
                    GroupCompanyQuery.Visible = false;
                    lblDescription.Text = WinTools.GetMessage(MessageType.CompanyNone);
                    break;
            }
        }

        private void ClickValidate(object sender, EventArgs e)
        {
            List<QueryParams> lstQueryParams = new List<QueryParams>();
            string Query = string.Empty;
            string[] WherePart = null;

            //Obtenemos el el where de la consulta
            Query = QueryCompany.Text;

            char paramSeparator;
            // '@' wins when the text holds both separators. ':' is used only when there is no '@'.
            if (Query.Contains("@")) paramSeparator = '@';
            else paramSeparator = ':';

            string[] Part = Query.Split(paramSeparator);

            // Starts at 1 because Part[0] is the text before the first separator. A name ends at
            // the first space, so "@x)" yields "x)".
            for (int index = 1; index < Part.Length; index++)
            {
                WherePart = Part[index].Split(' ');
                var NewParam = new QueryParams();

                NewParam.Name = WherePart[0];
                NewParam.Presicion = null;
                NewParam.Source_Field = "";
                // New rows default to Varchar 100 with no source field, Id 0, and Query_id at its
                // default value.
                NewParam.Length = 100;
                NewParam.Type = "Varchar";
                NewParam.Id = 0;

                lstQueryParams.Add(NewParam);
            }


            // With no parameters, the user is warned and the grid is left untouched.
            if (lstQueryParams.Count <= 0)
            {
                string message = WinTools.GetMessage(MessageType.MsjRequiresParams);
                MessageBox.Show(this, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // At most four parameters are accepted. Five or more are refused and the grid is left
            // untouched.
            if (lstQueryParams.Count > 4)
            {
                string message = WinTools.GetMessage(MessageType.MsjMaxParams);
                MessageBox.Show(this, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            dataGridView1.Visible = true;
            // This replaces any loaded parameters, including their chosen source fields.
            dataGridView1.DataSource = lstQueryParams;
        }
    }
}
