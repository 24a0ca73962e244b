/*
 * Lets a user build a filter expression in txtFilter from conditions of the form "(UPPER(column) =
 * UPPER('value'))" joined by " OR ". Picking a field in cmbFields loads value suggestions for that
 * field through Util and lists the quoted values the filter already holds for that field's column
 * in checkValues. Adicionar appends a condition, and Quitar removes the checked ones. Validar and
 * Guardar pass the text to Util.validateFilter, and Guardar copies a valid filter into
 * filterDBPrincipal before closing. The caller sets ConnectionString, typeProvider and
 * filterDBPrincipal before the form loads and reads filterDBPrincipal after it closes.
 */
using Renlaza.DBSynchronization.Business.Rules;
using Renlaza.DBSynchronization.Data.Objects;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Renlaza.DBSynchronization.Configurator
{
    /// <summary>
    /// Clase que contiene los métodos necesarios para realizar el autocompletado de los campos de busqueda.
    /// </summary>
    public static class AutoCompleClass
    {
        /// <summary>
        /// Método que trae la lista de los datos de autocompletado de los campos de Busqueda.
        /// </summary>
        public static AutoCompleteStringCollection Autocomplete(string tenantId, BdEngineType type, FieldsTypesFilterDB typeFilter)
        {
            // A new Util is built on every call. The FieldDescription of each entry it returns for
            // the filter type becomes one suggestion, in the returned order.
            var util = new Util(tenantId, type);
            var listDbFields = util.ListFieldFilterInfo(typeFilter, type);
            var source = new AutoCompleteStringCollection();

            foreach (var item in listDbFields)
            {
                source.Add(item.FieldDescription);

            }

            return source;
        }
    }

    public class FrmConfigFilterDB : Form
    {
        private IContainer components;

        private ComboBox cmbFields;
        private TextBox txtFieldFilter;
        private Label lblField;
        private TextBox txtFilter;
        private Label lblFilter;
        private CheckedListBox checkValues;
        private Label lblValor;
        private RadButton radBtnAdicionar;
        private RadButton btnQuitar;
        private RadButton radBtnLimpiar;
        private RadButton radBtnValidar;
        private RadButton radBtnGuardar;
        private RadButton radBtnCancelar;
        private Label lblTextoPredictivo;

        /// <summary>
        /// Passed as the first argument to Util and to Autocomplete, where that parameter is named
        /// tenantId.
        /// </summary>
        public string ConnectionString;
        public BdEngineType typeProvider;
        /// <summary>
        /// On Load this is the starting filter text, and a successful Guardar overwrites it.
        /// Cancel, Limpiar and Validar leave it unchanged.
        /// </summary>
        public string filterDBPrincipal;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Several texts are read from resource keys that are not control names ("Filtro",
        /// "Adicionar", "Title"), so those keys must exist in the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConfigFilterDB));
            this.cmbFields = new System.Windows.Forms.ComboBox();
            this.txtFieldFilter = new System.Windows.Forms.TextBox();
            this.lblField = new System.Windows.Forms.Label();
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.lblFilter = new System.Windows.Forms.Label();
            this.checkValues = new System.Windows.Forms.CheckedListBox();
            this.lblValor = new System.Windows.Forms.Label();
            this.radBtnAdicionar = new Telerik.WinControls.UI.RadButton();
            this.btnQuitar = new Telerik.WinControls.UI.RadButton();
            this.radBtnLimpiar = new Telerik.WinControls.UI.RadButton();
            this.radBtnValidar = new Telerik.WinControls.UI.RadButton();
            this.radBtnGuardar = new Telerik.WinControls.UI.RadButton();
            this.radBtnCancelar = new Telerik.WinControls.UI.RadButton();
            this.lblTextoPredictivo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnAdicionar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuitar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnLimpiar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnValidar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnGuardar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnCancelar)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbFields
            // 
            this.cmbFields.FormattingEnabled = true;
            this.cmbFields.Location = new System.Drawing.Point(24, 33);
            this.cmbFields.Name = "cmbFields";
            this.cmbFields.Size = new System.Drawing.Size(139, 24);
            this.cmbFields.TabIndex = 0;
            this.cmbFields.SelectedIndexChanged += new System.EventHandler(this.cmbFields_SelectedIndexChanged);
            // 
            // txtFieldFilter
            // 
            this.txtFieldFilter.Location = new System.Drawing.Point(180, 37);
            this.txtFieldFilter.Name = "txtFieldFilter";
            this.txtFieldFilter.Size = new System.Drawing.Size(195, 20);
            this.txtFieldFilter.TabIndex = 2;
            // 
            // lblField
            // 
            this.lblField.AutoSize = true;
            this.lblField.Location = new System.Drawing.Point(21, 9);
            this.lblField.Name = "lblField";
            this.lblField.Size = new System.Drawing.Size(41, 16);
            this.lblField.TabIndex = 3;
            this.lblField.Text = resources.GetString("lblField.Text");
            // 
            // txtFilter
            // 
            this.txtFilter.Location = new System.Drawing.Point(24, 204);
            this.txtFilter.Multiline = true;
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(452, 59);
            this.txtFilter.TabIndex = 5;
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.Location = new System.Drawing.Point(21, 185);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(35, 16);
            this.lblFilter.TabIndex = 6;
            this.lblFilter.Text = resources.GetString("Filtro");
            // 
            // checkValues
            // 
            this.checkValues.FormattingEnabled = true;
            this.checkValues.Location = new System.Drawing.Point(24, 76);
            this.checkValues.Name = "checkValues";
            this.checkValues.Size = new System.Drawing.Size(351, 94);
            this.checkValues.TabIndex = 11;
            this.checkValues.SelectedIndexChanged += new System.EventHandler(this.checkValues_SelectedIndexChanged);
            // 
            // lblValor
            // 
            this.lblValor.AutoSize = true;
            this.lblValor.Location = new System.Drawing.Point(177, 9);
            this.lblValor.Name = "lblValor";
            this.lblValor.Size = new System.Drawing.Size(34, 16);
            this.lblValor.TabIndex = 13;
            this.lblValor.Text = resources.GetString("lblValor.Text");
            // 
            // radBtnAdicionar
            // 
            this.radBtnAdicionar.AllowShowFocusCues = true;
            this.radBtnAdicionar.Location = new System.Drawing.Point(392, 27);
            this.radBtnAdicionar.Name = "radBtnAdicionar";
            this.radBtnAdicionar.Size = new System.Drawing.Size(87, 30);
            this.radBtnAdicionar.TabIndex = 21;
            this.radBtnAdicionar.Text = resources.GetString("Adicionar");
            this.radBtnAdicionar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radBtnAdicionar.Click += new System.EventHandler(this.btnAdicionar_Click);
            // 
            // btnQuitar
            // 
            this.btnQuitar.AllowShowFocusCues = true;
            this.btnQuitar.Location = new System.Drawing.Point(392, 143);
            this.btnQuitar.Name = "btnQuitar";
            this.btnQuitar.Size = new System.Drawing.Size(87, 27);
            this.btnQuitar.TabIndex = 22;
            this.btnQuitar.Text = resources.GetString("Quitar");
            this.btnQuitar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnQuitar.Click += new System.EventHandler(this.btnQuitar_Click);
            // 
            // radBtnLimpiar
            // 
            this.radBtnLimpiar.AllowShowFocusCues = true;
            this.radBtnLimpiar.Location = new System.Drawing.Point(123, 280);
            this.radBtnLimpiar.Name = "radBtnLimpiar";
            this.radBtnLimpiar.Size = new System.Drawing.Size(81, 27);
            this.radBtnLimpiar.TabIndex = 23;
            this.radBtnLimpiar.Text = resources.GetString("Limpiar");
            this.radBtnLimpiar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radBtnLimpiar.Click += new System.EventHandler(this.btnLimpiar_Click);
            // 
            // radBtnValidar
            // 
            this.radBtnValidar.AllowShowFocusCues = true;
            this.radBtnValidar.Location = new System.Drawing.Point(210, 280);
            this.radBtnValidar.Name = "radBtnValidar";
            this.radBtnValidar.Size = new System.Drawing.Size(84, 27);
            this.radBtnValidar.TabIndex = 23;
            this.radBtnValidar.Text = resources.GetString("Validar");
            this.radBtnValidar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radBtnValidar.Click += new System.EventHandler(this.btnValidar_Click);
            // 
            // radBtnGuardar
            // 
            this.radBtnGuardar.AllowShowFocusCues = true;
            this.radBtnGuardar.Location = new System.Drawing.Point(300, 280);
            this.radBtnGuardar.Name = "radBtnGuardar";
            this.radBtnGuardar.Size = new System.Drawing.Size(87, 27);
            this.radBtnGuardar.TabIndex = 23;
            this.radBtnGuardar.Text = resources.GetString("Guardar");
            this.radBtnGuardar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radBtnGuardar.Click += new System.EventHandler(this.radBtnGuardar_Click);
            // 
            // radBtnCancelar
            // 
            this.radBtnCancelar.AllowShowFocusCues = true;
            this.radBtnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.radBtnCancelar.Location = new System.Drawing.Point(393, 280);
            this.radBtnCancelar.Name = "radBtnCancelar";
            this.radBtnCancelar.Size = new System.Drawing.Size(84, 27);
            this.radBtnCancelar.TabIndex = 23;
            this.radBtnCancelar.Text = resources.GetString("Cancelar");
            this.radBtnCancelar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radBtnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // lblTextoPredictivo
            // 
            this.lblTextoPredictivo.AutoSize = true;
            this.lblTextoPredictivo.Font = new System.Drawing.Font("Trebuchet MS", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTextoPredictivo.Location = new System.Drawing.Point(180, 57);
            this.lblTextoPredictivo.Name = "lblTextoPredictivo";
            this.lblTextoPredictivo.Size = new System.Drawing.Size(224, 15);
            this.lblTextoPredictivo.TabIndex = 24;
            this.lblTextoPredictivo.Text = resources.GetString("lblTextoPredictivo.Text");
            // 
            // FrmConfigFilterDB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.radBtnCancelar;
            this.ClientSize = new System.Drawing.Size(488, 319);
            this.Controls.Add(this.lblTextoPredictivo);
            this.Controls.Add(this.radBtnCancelar);
            this.Controls.Add(this.radBtnGuardar);
            this.Controls.Add(this.radBtnValidar);
            this.Controls.Add(this.radBtnLimpiar);
            this.Controls.Add(this.btnQuitar);
            this.Controls.Add(this.radBtnAdicionar);
            this.Controls.Add(this.lblValor);
            this.Controls.Add(this.checkValues);
            this.Controls.Add(this.lblFilter);
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.lblField);
            this.Controls.Add(this.txtFieldFilter);
            this.Controls.Add(this.cmbFields);
            this.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmConfigFilterDB";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = resources.GetString("Title");
            this.Load += new System.EventHandler(this.FrmConfigFilterDB_Load);
            ((System.ComponentModel.ISupportInitialize)(this.radBtnAdicionar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuitar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnLimpiar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnValidar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnGuardar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnCancelar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Separate from the local manager in InitializeComponent; the field labels and the
        /// validation messages are read through this one.
        /// </summary>
        public System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConfigFilterDB));

        public FrmConfigFilterDB()
        {
            InitializeComponent();
            // Mono keeps a closed dialog's owner, and the message boxes it showed keep it as theirs;
            // their finalizers then detach them off the UI thread, which ends the process. They
            // are detached here, on the UI thread.
            FormClosed += (sender, e) =>
            {
                foreach (Form owned in OwnedForms)
                    owned.Owner = null;
                Owner = null;
            };
        }

        private void FrmConfigFilterDB_Load(object sender, EventArgs e)
        {
            // Before any field is chosen, suggestions come from the department field in Suggest
            // mode. Choosing a field later switches to SuggestAppend.
            this.txtFieldFilter.AutoCompleteCustomSource = AutoCompleClass.Autocomplete(this.ConnectionString, this.typeProvider, FieldsTypesFilterDB.Dpto);
            this.txtFieldFilter.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtFieldFilter.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.LoadCmbFields();
            // Quitar stays off until SerchCriteriaFilter finds a value for the chosen field.
            this.btnQuitar.Enabled = false;
            this.txtFilter.Text = this.filterDBPrincipal;

        }

        /// <summary>
        /// Rebuilds the field list from scratch and clears the shown text. The add and remove
        /// handlers call it to reset the dialog after they change the filter.
        /// </summary>
        private void LoadCmbFields()
        {
            this.cmbFields.Items.Clear();
            this.cmbFields.DisplayMember = "FieldDescription";
            this.cmbFields.ValueMember = "FieldId";
            this.cmbFields.Text = "";
            DbFieldsFilterInfo info = new DbFieldsFilterInfo();
            // FieldId is cast straight back to FieldsTypesFilterDB, so it holds that enum's value
            // for the field named by its description. The order here only sets the display order.
            info.FieldId = (int)FieldsTypesFilterDB.Dpto;
            info.FieldDescription = resources.GetString("Departamento");
            this.cmbFields.Items.Add(info);

            info = new DbFieldsFilterInfo();
            info.FieldId = (int)FieldsTypesFilterDB.Country;
            info.FieldDescription = resources.GetString("Pais");
            this.cmbFields.Items.Add(info);

            info = new DbFieldsFilterInfo();
            info.FieldId = (int)FieldsTypesFilterDB.City;
            info.FieldDescription = resources.GetString("Ciudad");
            this.cmbFields.Items.Add(info);

            info = new DbFieldsFilterInfo();
            info.FieldId = (int)FieldsTypesFilterDB.Company;
            info.FieldDescription = resources.GetString("Compania");
            this.cmbFields.Items.Add(info);

            info = new DbFieldsFilterInfo();
            info.FieldId = (int)FieldsTypesFilterDB.Occupation;
            info.FieldDescription = resources.GetString("Cargo");
            this.cmbFields.Items.Add(info);

            info = new DbFieldsFilterInfo();
            info.FieldId = (int)FieldsTypesFilterDB.Profile;
            info.FieldDescription = resources.GetString("Perfil");
            this.cmbFields.Items.Add(info);

            info = new DbFieldsFilterInfo();
            info.FieldId = (int)FieldsTypesFilterDB.Username;
            info.FieldDescription = resources.GetString("Usuario");
            this.cmbFields.Items.Add(info);

            this.cmbFields.SelectedValue = 0;
        }

        /// <summary>
        /// Runs on each field choice. It replaces the suggestion source for the chosen type, clears
        /// the typed value, then lists the values the filter already holds for that column.
        /// </summary>
        private void cmbFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            DbFieldsFilterInfo fieldsFilterInfo = (DbFieldsFilterInfo)this.cmbFields.SelectedItem;
            
            FieldsTypesFilterDB tipoFilter = (FieldsTypesFilterDB)fieldsFilterInfo.FieldId;

            this.txtFieldFilter.AutoCompleteCustomSource = AutoCompleClass.Autocomplete(this.ConnectionString, this.typeProvider, tipoFilter);
            this.txtFieldFilter.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtFieldFilter.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtFieldFilter.Text = "";
            

            this.SerchCriteriaFilter(tipoFilter);
        }

        //Adiciona los valores existentes en el filtro que coincidan con el campo seleccionado en el combobox 
        private void SerchCriteriaFilter(FieldsTypesFilterDB typeFilter)
        {            
            string filter = this.txtFilter.Text;


            string column = getFieldColumn(typeFilter);

            this.checkValues.Items.Clear();

            int index1 = 0;
            int index2 = 0;
            int index3 = 0;
            // Example: the filter "(UPPER(CITY.description) = UPPER('Lima')) OR
            // (UPPER(CITY.description) = UPPER('Cusco'))" lists "Lima" on the first pass and
            // "Cusco" on the second, then stops once the column no longer appears.
            while (filter.Contains(column))
            {
                string texto = "";
                index1 = filter.IndexOf(column);
                index2 = filter.IndexOf("'", index1);
                index3 = index2 < 0 ? -1 : filter.IndexOf("'", index2 + 1);
                // The column is named without a quoted value after it: nothing more to list.
                if (index3 < 0)
                    break;

                // The value lies strictly between the two quotes. If the quotes sit at 40 and 45,
                // this takes 4 characters starting at 41.
                texto = filter.Substring(index2 + 1, (index3 - (index2 + 1)));
                this.checkValues.Items.Add(texto);


                // Cutting past the closing quote makes the next search find the following
                // occurrence. Without it the same value would be found again and again.
                filter = filter.Substring(index3 + 1);                
            }

            // This only turns Quitar on; the add and remove handlers turn it off again.
            if (this.checkValues.Items.Count > 0)
            {
                this.btnQuitar.Enabled = true;
            }           
        }        

        /// <summary>
        /// Without a selected field nothing happens. Otherwise the typed value becomes a condition
        /// on that field's column, and the dialog is reset.
        /// </summary>
        private void btnAdicionar_Click(object sender, EventArgs e)
        {

            DbFieldsFilterInfo fieldsFilterInfo = (DbFieldsFilterInfo)this.cmbFields.SelectedItem;
            if (fieldsFilterInfo == null)
            {
                return;
            }

            FieldsTypesFilterDB tipoFilter = (FieldsTypesFilterDB)fieldsFilterInfo.FieldId;

            string column = getFieldColumn(tipoFilter);
            this.addFilterCondition(column);

            this.txtFieldFilter.Text = "";

            this.LoadCmbFields();
            this.checkValues.Items.Clear();

            this.btnQuitar.Enabled = false;
            
            
        }

        /// <summary>
        /// Example: with an empty filter, column "CITY.description" and value "Lima", the result is
        /// "(UPPER(CITY.description) = UPPER('Lima'))". Adding "Cusco" then appends " OR
        /// (UPPER(CITY.description) = UPPER('Cusco'))". A filter holding only whitespace counts as
        /// empty and is replaced.
        /// </summary>
        private void addFilterCondition(string cadena)
        {          
            string filter = this.txtFilter.Text;

            if (filter.Trim().Equals(""))
            {
                filter = "(UPPER(" + cadena + ") = UPPER('" + this.txtFieldFilter.Text + "'))";
            }
            else
            {
                filter = filter + " OR (UPPER(" + cadena + ") = UPPER('" + this.txtFieldFilter.Text + "'))";
            }

            this.txtFilter.Text = filter;
        }

        private void checkValues_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Only the filter text is cleared. The listed values and the Quitar state stay as they
        /// were.
        /// </summary>
        private void btnLimpiar_Click(object sender, EventArgs e)
        {

            this.txtFilter.Text = "";

        }

        /// <summary>
        /// filterDBPrincipal keeps the value it had when the form opened.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        

        /// <summary>
        /// deleteFieldCriterie reads the field selected in cmbFields, so every checked value must
        /// be removed before LoadCmbFields resets that selection.
        /// </summary>
        private void btnQuitar_Click(object sender, EventArgs e)
        {
            foreach (string item in this.checkValues.CheckedItems)
            {
                this.deleteFieldCriterie(item);
            }

            this.txtFieldFilter.Text = "";
            this.LoadCmbFields();
            this.checkValues.Items.Clear();

            this.btnQuitar.Enabled = false;
        }

        /// <summary>
        /// Scans the filter the same way as SerchCriteriaFilter until it reaches a value equal to
        /// criteria, compared case-sensitively, then removes that condition and stops at the first
        /// match.
        /// </summary>
        private void deleteFieldCriterie(string criteria)
        {

            string filter = this.txtFilter.Text;
            string filter1 = this.txtFilter.Text;
            DbFieldsFilterInfo fieldsFilterInfo = (DbFieldsFilterInfo)this.cmbFields.SelectedItem;

            FieldsTypesFilterDB tipoFilter = (FieldsTypesFilterDB)fieldsFilterInfo.FieldId;

            string column = getFieldColumn(tipoFilter);

            int index1 = 0;
            int index2 = 0;
            int index3 = 0;
            while (filter1.Contains(column))
            {
                string texto = "";
                index1 = filter1.IndexOf(column);
                index2 = filter1.IndexOf("'", index1);
                index3 = filter1.IndexOf("'", index2 + 1);

                texto = filter1.Substring(index2 + 1, (index3 - (index2 + 1)));

                if (texto.Equals(criteria))
                {
                    // index1 is measured in the shortened copy filter1, not in the whole filter.
                    if (index1 > 1)
                    {
                        
                        // Replace removes every occurrence. If the value is the last condition, no
                        // " OR " follows it, so the second Replace removes the bare condition and
                        // leaves the preceding " OR " behind.
                        filter = filter.Replace("(UPPER(" + column + ") = UPPER('" + criteria + "')) OR ", "");
                        if (filter.Contains(criteria))
                        {
                            filter = filter.Replace("(UPPER(" + column + ") = UPPER('" + criteria + "'))", "");
                        }
                    }
                    else
                    {
                        filter = filter.Replace("(UPPER(" + column + ") = UPPER('" + criteria + "'))", "");
                    }

                    
                    this.txtFilter.Text = filter;
                    break;
                }
                
                filter1 = filter1.Substring(index3 + 1);
            }

            //Validacion que no quede un OR al final del Criterio de filtro
            if ((txtFilter.Text.Length - 3) > 0)
            {
            // Example: "A OR " has length 5 and trims to "A OR". The text from index 2 is "OR",
            // and the text kept is the first 2 characters, "A ". A text that ends in "))" never
            // matches.
            if (txtFilter.Text.Trim().Substring(txtFilter.Text.Length - 3).Equals("OR"))
            {

                txtFilter.Text = txtFilter.Text.Trim().Substring(0, (txtFilter.Text.Length - 3));
            }
            }
        }

        /// <summary>
        /// Maps each filter type to the column name written into conditions and searched for in the
        /// filter. Any type not listed gives an empty string.
        /// </summary>
        private string getFieldColumn(FieldsTypesFilterDB typeFilter)
        {
            
            string column = "";
            
            switch (typeFilter)
            {
                case FieldsTypesFilterDB.Dpto:
                    column = "nomdepto";
                break;

                case FieldsTypesFilterDB.City:
                    column = "CITY.description";
                break;

                case FieldsTypesFilterDB.Country:
                    column = "COUNTRY.description";
                break;

                case FieldsTypesFilterDB.Profile:
                    column = "NomPerfil";
                break;

                case FieldsTypesFilterDB.Company:
                    column = "COMPANY.description";
                break;

                case FieldsTypesFilterDB.Username:
                    column = "UserName";
                break;

                case FieldsTypesFilterDB.Occupation:
                    column = "CHARGES.cha_description";
                break;
            }
            return column;
        }

        /// <summary>
        /// Only reports the result of validateFilter on the current text; nothing is saved.
        /// </summary>
        private void btnValidar_Click(object sender, EventArgs e)
        {
            var db = new Util(this.ConnectionString, typeProvider);
            var resultValidate = db.validateFilter(txtFilter.Text,typeProvider);
            if (resultValidate)
            {
                MessageBox.Show(this, resources.GetString("Validate"), "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show(this, resources.GetString("NotValidate"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only a filter that passes validateFilter is copied to filterDBPrincipal. Close sets no
        /// DialogResult here, so when the form is shown with ShowDialog the caller gets Cancel on
        /// save and on cancel alike, and only filterDBPrincipal shows the change.
        /// </summary>
        private void radBtnGuardar_Click(object sender, EventArgs e)
        {
            var db = new Util(this.ConnectionString, typeProvider);
            if (db.validateFilter(this.txtFilter.Text, typeProvider))
            {
                this.filterDBPrincipal = this.txtFilter.Text;
                this.Close();
            }
            else
            {
                MessageBox.Show(this, this.resources.GetString("NotValidate"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
