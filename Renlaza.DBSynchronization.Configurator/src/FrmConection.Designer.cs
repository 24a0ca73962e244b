namespace Renlaza.DBSynchronization.Configurator
{
    partial class FrmConection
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConection));
            this.txtSever = new System.Windows.Forms.TextBox();
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.lblServer = new System.Windows.Forms.Label();
            this.lblFilter = new System.Windows.Forms.Label();
            this.radBtnAdicionar = new Telerik.WinControls.UI.RadButton();
            this.dgvConection = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.radBtnSalir = new Telerik.WinControls.UI.RadButton();
            this.radBtnNew = new Telerik.WinControls.UI.RadButton();
            this.radBtnEdit = new Telerik.WinControls.UI.RadButton();
            this.radBtnDelete = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnAdicionar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnSalir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnDelete)).BeginInit();
            this.SuspendLayout();
            // 
            // txtSever
            // 
            this.txtSever.Location = new System.Drawing.Point(64, 7);
            this.txtSever.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtSever.Name = "txtSever";
            this.txtSever.Size = new System.Drawing.Size(480, 20);
            this.txtSever.TabIndex = 0;
            // 
            // txtFilter
            // 
            this.txtFilter.Location = new System.Drawing.Point(64, 50);
            this.txtFilter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(480, 20);
            this.txtFilter.TabIndex = 1;
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Location = new System.Drawing.Point(12, 11);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(50, 16);
            this.lblServer.TabIndex = 2;
            this.lblServer.Text = "Servidor";
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.Location = new System.Drawing.Point(12, 53);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(35, 16);
            this.lblFilter.TabIndex = 3;
            this.lblFilter.Text = "Filtro";
            // 
            // radBtnAdicionar
            // 
            this.radBtnAdicionar.AllowShowFocusCues = true;
            this.radBtnAdicionar.Location = new System.Drawing.Point(15, 92);
            this.radBtnAdicionar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radBtnAdicionar.Name = "radBtnAdicionar";
            this.radBtnAdicionar.Size = new System.Drawing.Size(81, 33);
            this.radBtnAdicionar.TabIndex = 22;
            this.radBtnAdicionar.Text = "&Adicionar";
            this.radBtnAdicionar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radBtnAdicionar.Click += new System.EventHandler(this.radBtnAdicionar_Click);
            // 
            // dgvConection
            // 
            this.dgvConection.AllowUserToAddRows = false;
            this.dgvConection.AllowUserToDeleteRows = false;
            this.dgvConection.BackgroundColor = System.Drawing.Color.White;
            this.dgvConection.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvConection.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.dgvConection.GridColor = System.Drawing.Color.White;
            this.dgvConection.Location = new System.Drawing.Point(12, 144);
            this.dgvConection.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgvConection.Name = "dgvConection";
            this.dgvConection.ReadOnly = true;
            this.dgvConection.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvConection.Size = new System.Drawing.Size(532, 251);
            this.dgvConection.TabIndex = 23;
            this.dgvConection.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvConection_CellClick);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Servidor";
            this.Column1.MinimumWidth = 2;
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 280;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Filtro";
            this.Column2.MinimumWidth = 2;
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 280;
            // 
            // radBtnSalir
            // 
            this.radBtnSalir.AllowShowFocusCues = true;
            this.radBtnSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.radBtnSalir.Location = new System.Drawing.Point(460, 414);
            this.radBtnSalir.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radBtnSalir.Name = "radBtnSalir";
            this.radBtnSalir.Size = new System.Drawing.Size(84, 33);
            this.radBtnSalir.TabIndex = 25;
            this.radBtnSalir.Text = "&Salir";
            this.radBtnSalir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radBtnSalir.Click += new System.EventHandler(this.radBtnSalir_Click);
            // 
            // radBtnNew
            // 
            this.radBtnNew.AllowShowFocusCues = true;
            this.radBtnNew.Location = new System.Drawing.Point(460, 92);
            this.radBtnNew.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radBtnNew.Name = "radBtnNew";
            this.radBtnNew.Size = new System.Drawing.Size(84, 33);
            this.radBtnNew.TabIndex = 30;
            this.radBtnNew.Text = "&Limpiar";
            this.radBtnNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radBtnNew.Click += new System.EventHandler(this.radBtnNew_Click);
            // 
            // radBtnEdit
            // 
            this.radBtnEdit.AllowShowFocusCues = true;
            this.radBtnEdit.Enabled = false;
            this.radBtnEdit.Location = new System.Drawing.Point(160, 92);
            this.radBtnEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radBtnEdit.Name = "radBtnEdit";
            this.radBtnEdit.Size = new System.Drawing.Size(87, 33);
            this.radBtnEdit.TabIndex = 28;
            this.radBtnEdit.Text = "A&plicar";
            this.radBtnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radBtnEdit.Click += new System.EventHandler(this.radBtnEdit_Click);
            // 
            // radBtnDelete
            // 
            this.radBtnDelete.AllowShowFocusCues = true;
            this.radBtnDelete.Enabled = false;
            this.radBtnDelete.Location = new System.Drawing.Point(310, 92);
            this.radBtnDelete.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radBtnDelete.Name = "radBtnDelete";
            this.radBtnDelete.Size = new System.Drawing.Size(86, 33);
            this.radBtnDelete.TabIndex = 29;
            this.radBtnDelete.Text = "&Eliminar";
            this.radBtnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radBtnDelete.Click += new System.EventHandler(this.radBtnDelete_Click);
            // 
            // FrmConection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(568, 460);
            this.Controls.Add(this.radBtnNew);
            this.Controls.Add(this.radBtnEdit);
            this.Controls.Add(this.radBtnDelete);
            this.Controls.Add(this.radBtnSalir);
            this.Controls.Add(this.dgvConection);
            this.Controls.Add(this.radBtnAdicionar);
            this.Controls.Add(this.lblFilter);
            this.Controls.Add(this.lblServer);
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.txtSever);
            this.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmConection";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "";
            this.Text = "Conexión";
            this.Shown += new System.EventHandler(this.FrmConection_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.radBtnAdicionar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnSalir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnDelete)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtSever;
        private System.Windows.Forms.TextBox txtFilter;
        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.Label lblFilter;
        private Telerik.WinControls.UI.RadButton radBtnAdicionar;
        private System.Windows.Forms.DataGridView dgvConection;
        private Telerik.WinControls.UI.RadButton radBtnSalir;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private Telerik.WinControls.UI.RadButton radBtnNew;
        private Telerik.WinControls.UI.RadButton radBtnEdit;
        private Telerik.WinControls.UI.RadButton radBtnDelete;
    }
}
