/*
 * Shows an entity's e-mail addresses in a grid bound straight to its Emails list and, when opened
 * in editing mode, lets the user add, edit or delete them. The constructor stores the entity and
 * mode, applies configured colours, and in read-only mode hides the buttons and shrinks the
 * window. When the form is shown, CargarEmails binds the grid, leaves two columns visible, hides
 * rows flagged as deleted and clears the selection. Adding and editing open frmAgregarEditarEmail
 * on one EntidadEmail plus the whole list. Deleting only sets Eliminado and hides the row, so
 * every change lands in the entity's own list.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using Support;

namespace DeltaGestion.GUI
{
    public class frmEmailsEntidad : System.Windows.Forms.Form
    {
        /// <summary>
        /// The entity whose Emails list is bound to the grid and changed in place by add, edit and
        /// delete.
        /// </summary>
        private Entidad entidad;
        /// <summary>
        /// False hides the three buttons and makes double-click do nothing, so the form becomes
        /// view-only.
        /// </summary>
        private bool modificandoABM;

        public frmEmailsEntidad(Entidad entidad, bool modificandoABM)
        {
            InitializeComponent();
            this.KeyPreview = true;
            this.entidad = entidad;
            this.modificandoABM = modificandoABM;

            // Custom colours are applied only when the configuration turns off the default
            // colours; otherwise the designer colours stay.
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                dgvEmailsEntidad.EnableHeadersVisualStyles = false;
                dgvEmailsEntidad.ColumnHeadersDefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                dgvEmailsEntidad.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
                btnAgregar.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
                btnEditar.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
                btnEliminar.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
            }

            if (!this.modificandoABM)
            {
                btnAgregar.Visible = false;
                btnEditar.Visible = false;
                btnEliminar.Visible = false;
                // The gap below the group box is measured before resizing, so it keeps the same
                // bottom margin once it moves up into the space the button row used.
                int margenInferior = this.Height - (gbxEmails.Top + gbxEmails.Height);
                // With the designer values, the group box moves from 106 to 11 (the buttons' top),
                // so the window ends up 95 pixels shorter.
                gbxEmails.Top = btnAgregar.Top;
                // The group box now starts where the buttons did, so the window loses the button
                // row and keeps only the margin measured below the group box.
                this.Height = gbxEmails.Top + gbxEmails.Height + margenInferior;
            }
        }

        /// <summary>
        /// Escape closes the form whichever control has focus; returning true marks the key as
        /// handled so no control also processes it.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void frmEmailsEntidad_Shown(object sender, EventArgs e)
        {
            // Pending window messages, such as painting, are processed first so the form is drawn
            // before the grid is filled.
            Application.DoEvents();
            CargarEmails();
        }

        private void CargarEmails()
        {
            dgvEmailsEntidad.RowHeadersVisible = false;
            dgvEmailsEntidad.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvEmailsEntidad.AllowUserToResizeColumns = false;
            // Every later row operation reads this binding, so the hiding and lookups below must
            // run after it.
            dgvEmailsEntidad.DataSource = entidad.Emails;

            foreach (DataGridViewColumn columna in dgvEmailsEntidad.Columns)
            {
                string nombre = columna.Name;
                // Columns are matched by names from the resource table; only the two matched ones
                // stay visible and every other column is hidden, including the deleted flag that
                // OcultarEliminados still reads from hidden cells.
                if (nombre == ResourceStrings.GetString(163945))
                {
                    columna.Width = IntConstants.Get(136516);
                    columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }
                else if (nombre == ResourceStrings.GetString(206826))
                {
                    columna.Width = IntConstants.Get(136524);
                    columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                }
                else
                {
                    columna.Visible = false;
                }
            }

            // Rows already marked deleted from an earlier session of this form are hidden again
            // after each load.
            OcultarEliminados();
            // The grid can leave its first row selected after binding; clearing it means Edit and
            // Delete need an explicit row choice.
            deseleccionarRowsEmails();
        }

        private void deseleccionarRowsEmails()
        {
            // MultiSelect is off in the designer, so clearing the first selected row clears the
            // whole selection.
            if (dgvEmailsEntidad.SelectedRows != null)
            {
                if (dgvEmailsEntidad.SelectedRows.Count > 0)
                {
                    dgvEmailsEntidad.SelectedRows[0].Selected = false;
                }
            }
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            Agregar();
        }

        private void dgvEmailsEntidad_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // In view-only mode a double-click does nothing, since the buttons are hidden and the
            // form must not edit.
            if (modificandoABM)
            {
                editar();
            }
        }

        private void btnEditar_Click(object sender, EventArgs e)
        {
            // editar repeats this check with a different message, so this warning is shown only
            // for the button path.
            if (dgvEmailsEntidad.SelectedRows.Count < 1)
            {
                MessageBox.Show(ResourceStrings.GetString(283857), ResourceStrings.GetString(283946), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            editar();
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            eliminar();
        }

        private void Agregar()
        {
            // The new address is added to the list after the dialog closes, only when the dialog
            // left it with an address.
            EntidadEmail email = new EntidadEmail();
            frmAgregarEditarEmail frm = new frmAgregarEditarEmail(email, entidad.Emails);
            frm.ShowDialog(null, true);
            // An empty address after the dialog closes counts as nothing entered, so no entry is
            // added to the list.
            if (!string.IsNullOrEmpty(email.Email))
            {
                entidad.Emails.Add(email);
            }
            deseleccionarRowsEmails();
        }

        private void editar()
        {
            if (dgvEmailsEntidad.Rows == null || dgvEmailsEntidad.SelectedRows.Count == 0)
            {
                MessageBox.Show(this, ResourceStrings.GetString(283971), ResourceStrings.GetString(283946), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The entry is looked up by the address text in the selected row, not by row index,
            // because deleted rows remain in the list and only their rows are hidden.
            EntidadEmail email = ObtenerEmailSeleccionado();
            if (email == null)
            {
                return;
            }

            frmAgregarEditarEmail frm = new frmAgregarEditarEmail(email, entidad.Emails);
            // The dialog edits the same object held in entidad.Emails, so changes take effect
            // without copying back.
            frm.ShowDialog(null, true);
        }

        private void eliminar()
        {
            if (dgvEmailsEntidad.Rows == null || dgvEmailsEntidad.SelectedRows.Count == 0)
            {
                MessageBox.Show(this, ResourceStrings.GetString(284056), ResourceStrings.GetString(284149), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            EntidadEmail email = ObtenerEmailSeleccionado();
            if (email == null)
            {
                return;
            }

            // The question text is the resource prefix, then the address, then the resource
            // suffix.
            if (MessageBox.Show(this, string.Concat(ResourceStrings.GetString(284178), email.Email, ResourceStrings.GetString(33777)), ResourceStrings.GetString(284149), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Soft delete: the object stays in the list with its flag set, and only its row is
                // hidden.
                email.Eliminado = true;
                OcultarEliminados();
            }
        }

        private EntidadEmail ObtenerEmailSeleccionado()
        {
            if (dgvEmailsEntidad.Rows == null || dgvEmailsEntidad.SelectedRows.Count == 0)
            {
                return null;
            }

            string direccionEmail = (string)dgvEmailsEntidad.SelectedRows[0].Cells[ResourceStrings.GetString(206826)].Value;
            // If two non-deleted entries share an address, the first one in the list is returned,
            // whichever of their rows was selected; null is returned when none matches.
            return entidad.Emails.Where(x => !x.Eliminado && x.Email == direccionEmail).FirstOrDefault();
        }

        /// <summary>
        /// Every row is checked on each call, so rows hidden before are simply hidden again.
        /// </summary>
        private void OcultarEliminados()
        {
            if (dgvEmailsEntidad.Rows != null)
            {
                if (dgvEmailsEntidad.Rows.Count > 0)
                {
                    foreach (DataGridViewRow fila in dgvEmailsEntidad.Rows)
                    {
                        // Convert.ToBoolean turns a null cell into false, so a missing flag counts
                        // as not deleted.
                        if (Convert.ToBoolean(fila.Cells[ResourceStrings.GetString(284261)].Value))
                        {
                            Utils.OcultarFila(ref dgvEmailsEntidad, fila.Index);
                        }
                    }
                }
            }
        }

        private void dgvEmailsEntidad_MouseClick(object sender, MouseEventArgs e)
        {
            // A click on the grid's empty area, outside any cell or header, clears the selection
            // so Edit and Delete then warn instead of acting.
            if (dgvEmailsEntidad.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                deseleccionarRowsEmails();
            }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on an explicit dispose, then lets the base form
            // free its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmailsEntidad));
            this.gbxEmails = new System.Windows.Forms.GroupBox();
            this.dgvEmailsEntidad = new System.Windows.Forms.DataGridView();
            this.btnEditar = new System.Windows.Forms.Button();
            this.btnEliminar = new System.Windows.Forms.Button();
            this.btnAgregar = new System.Windows.Forms.Button();
            this.gbxEmails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEmailsEntidad)).BeginInit();
            this.SuspendLayout();
            // 
            // gbxEmails
            // 
            this.gbxEmails.Controls.Add(this.dgvEmailsEntidad);
            this.gbxEmails.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxEmails.Location = new System.Drawing.Point(1, 106);
            this.gbxEmails.Name = "gbxEmails";
            this.gbxEmails.Size = new System.Drawing.Size(351, 244);
            this.gbxEmails.TabIndex = 1;
            this.gbxEmails.TabStop = false;
            this.gbxEmails.Text = "E-Mails";
            // 
            // dgvEmailsEntidad
            // 
            this.dgvEmailsEntidad.AllowUserToAddRows = false;
            this.dgvEmailsEntidad.AllowUserToDeleteRows = false;
            this.dgvEmailsEntidad.AllowUserToResizeColumns = false;
            this.dgvEmailsEntidad.AllowUserToResizeRows = false;
            this.dgvEmailsEntidad.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvEmailsEntidad.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvEmailsEntidad.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvEmailsEntidad.Location = new System.Drawing.Point(6, 19);
            this.dgvEmailsEntidad.MultiSelect = false;
            this.dgvEmailsEntidad.Name = "dgvEmailsEntidad";
            this.dgvEmailsEntidad.ReadOnly = true;
            this.dgvEmailsEntidad.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvEmailsEntidad.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvEmailsEntidad.Size = new System.Drawing.Size(337, 219);
            this.dgvEmailsEntidad.TabIndex = 0;
            this.dgvEmailsEntidad.Tag = ResourceStrings.GetString(53806);
            this.dgvEmailsEntidad.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEmailsEntidad_CellDoubleClick);
            this.dgvEmailsEntidad.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvEmailsEntidad_MouseClick);
            // 
            // btnEditar
            // 
            this.btnEditar.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.btnEditar.Image = global::DeltaGestion.Properties.Resources.editar32x32;
            this.btnEditar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnEditar.Location = new System.Drawing.Point(118, 11);
            this.btnEditar.Name = "btnEditar";
            this.btnEditar.Size = new System.Drawing.Size(105, 90);
            this.btnEditar.TabIndex = 2;
            this.btnEditar.Text = "Editar";
            this.btnEditar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnEditar.UseVisualStyleBackColor = true;
            this.btnEditar.Click += new System.EventHandler(this.btnEditar_Click);
            // 
            // btnEliminar
            // 
            this.btnEliminar.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.btnEliminar.Image = global::DeltaGestion.Properties.Resources.eliminar32x32;
            this.btnEliminar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnEliminar.Location = new System.Drawing.Point(236, 11);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Size = new System.Drawing.Size(105, 90);
            this.btnEliminar.TabIndex = 3;
            this.btnEliminar.Text = "Eliminar";
            this.btnEliminar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnEliminar.UseVisualStyleBackColor = true;
            this.btnEliminar.Click += new System.EventHandler(this.btnEliminar_Click);
            // 
            // btnAgregar
            // 
            this.btnAgregar.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.btnAgregar.Image = global::DeltaGestion.Properties.Resources.agregar32x32;
            this.btnAgregar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAgregar.Location = new System.Drawing.Point(0, 11);
            this.btnAgregar.Name = "btnAgregar";
            this.btnAgregar.Size = new System.Drawing.Size(105, 90);
            this.btnAgregar.TabIndex = 1;
            this.btnAgregar.Text = "Agregar";
            this.btnAgregar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnAgregar.UseVisualStyleBackColor = true;
            this.btnAgregar.Click += new System.EventHandler(this.btnAgregar_Click);
            // 
            // frmEmailsEntidad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(353, 349);
            this.Controls.Add(this.btnEditar);
            this.Controls.Add(this.btnEliminar);
            this.Controls.Add(this.btnAgregar);
            this.Controls.Add(this.gbxEmails);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEmailsEntidad";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "E-Mails";
            this.Shown += new System.EventHandler(this.frmEmailsEntidad_Shown);
            this.gbxEmails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEmailsEntidad)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Its position and the form height are recalculated in the constructor when the buttons
        /// are hidden.
        /// </summary>
        private System.Windows.Forms.GroupBox gbxEmails;
        private System.Windows.Forms.DataGridView dgvEmailsEntidad;
        private System.Windows.Forms.Button btnAgregar;
        private System.Windows.Forms.Button btnEliminar;
        private System.Windows.Forms.Button btnEditar;
    }
}
