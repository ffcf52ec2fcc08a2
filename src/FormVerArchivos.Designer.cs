namespace ConversacionAvisos_VerArchivos
{
    partial class FormVerArchivos
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panelDocumento;
        private System.Windows.Forms.Panel panelPictureDocumento;
        private System.Windows.Forms.PictureBox pictureBoxDocumento;
        private AxAcroPDFLib.AxAcroPDF axAcroPDFDocumento;
        private System.Windows.Forms.Panel panelDocControles;
        private System.Windows.Forms.TextBox textBoxDocFecha;
        private System.Windows.Forms.TextBox textBoxDocNdeM;
        private System.Windows.Forms.PictureBox pictureBoxDocSig;
        private System.Windows.Forms.PictureBox pictureBoxDocAnte;
        private System.Windows.Forms.PictureBox pictureBoxEspera;
        private System.Windows.Forms.PictureBox pictureBoxDocDescargar;
        private System.Windows.Forms.TextBox textBoxTitulo;
        private System.IO.FileSystemWatcher fileSystemWatcher1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormVerArchivos));
            this.panelDocumento = new System.Windows.Forms.Panel();
            this.pictureBoxEspera = new System.Windows.Forms.PictureBox();
            this.axAcroPDFDocumento = new AxAcroPDFLib.AxAcroPDF();
            this.panelPictureDocumento = new System.Windows.Forms.Panel();
            this.pictureBoxDocumento = new System.Windows.Forms.PictureBox();
            this.panelDocControles = new System.Windows.Forms.Panel();
            this.pictureBoxDocDescargar = new System.Windows.Forms.PictureBox();
            this.textBoxDocFecha = new System.Windows.Forms.TextBox();
            this.textBoxDocNdeM = new System.Windows.Forms.TextBox();
            this.pictureBoxDocSig = new System.Windows.Forms.PictureBox();
            this.pictureBoxDocAnte = new System.Windows.Forms.PictureBox();
            this.textBoxTitulo = new System.Windows.Forms.TextBox();
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.panelDocumento.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEspera)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axAcroPDFDocumento)).BeginInit();
            this.panelPictureDocumento.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDocumento)).BeginInit();
            this.panelDocControles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDocDescargar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDocSig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDocAnte)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelDocumento
            // 
            this.panelDocumento.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(233)))), ((int)(((byte)(240)))));
            this.panelDocumento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDocumento.Controls.Add(this.pictureBoxEspera);
            this.panelDocumento.Controls.Add(this.axAcroPDFDocumento);
            this.panelDocumento.Controls.Add(this.panelPictureDocumento);
            this.panelDocumento.Controls.Add(this.panelDocControles);
            this.panelDocumento.Controls.Add(this.textBoxDocFecha);
            this.panelDocumento.Controls.Add(this.textBoxDocNdeM);
            this.panelDocumento.Controls.Add(this.pictureBoxDocSig);
            this.panelDocumento.Controls.Add(this.pictureBoxDocAnte);
            this.panelDocumento.ForeColor = System.Drawing.Color.Black;
            this.panelDocumento.Location = new System.Drawing.Point(10, 50);
            this.panelDocumento.Name = "panelDocumento";
            this.panelDocumento.Size = new System.Drawing.Size(1149, 520);
            this.panelDocumento.TabIndex = 86;
            // 
            // pictureBoxEspera
            // 
            this.pictureBoxEspera.BackColor = System.Drawing.Color.White;
            this.pictureBoxEspera.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxEspera.Image = global::ConversacionAvisos_VerArchivos.Properties.Resources.RELOJ;
            this.pictureBoxEspera.Location = new System.Drawing.Point(447, 187);
            this.pictureBoxEspera.Name = "pictureBoxEspera";
            this.pictureBoxEspera.Size = new System.Drawing.Size(252, 144);
            this.pictureBoxEspera.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxEspera.TabIndex = 92;
            this.pictureBoxEspera.TabStop = false;
            this.pictureBoxEspera.Visible = false;
            // 
            // axAcroPDFDocumento
            // 
            this.axAcroPDFDocumento.Enabled = true;
            this.axAcroPDFDocumento.Location = new System.Drawing.Point(953, 323);
            this.axAcroPDFDocumento.Name = "axAcroPDFDocumento";
            this.axAcroPDFDocumento.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axAcroPDFDocumento.OcxState")));
            this.axAcroPDFDocumento.Size = new System.Drawing.Size(192, 192);
            this.axAcroPDFDocumento.TabIndex = 90;
            this.axAcroPDFDocumento.Visible = false;
            // 
            // panelPictureDocumento
            // 
            this.panelPictureDocumento.AutoScroll = true;
            this.panelPictureDocumento.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(233)))), ((int)(((byte)(240)))));
            this.panelPictureDocumento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelPictureDocumento.Controls.Add(this.pictureBoxDocumento);
            this.panelPictureDocumento.Location = new System.Drawing.Point(0, 35);
            this.panelPictureDocumento.Name = "panelPictureDocumento";
            this.panelPictureDocumento.Size = new System.Drawing.Size(152, 80);
            this.panelPictureDocumento.TabIndex = 91;
            this.panelPictureDocumento.Visible = false;
            // 
            // pictureBoxDocumento
            // 
            this.pictureBoxDocumento.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(233)))), ((int)(((byte)(240)))));
            this.pictureBoxDocumento.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxDocumento.Name = "pictureBoxDocumento";
            this.pictureBoxDocumento.Size = new System.Drawing.Size(50, 50);
            this.pictureBoxDocumento.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxDocumento.TabIndex = 86;
            this.pictureBoxDocumento.TabStop = false;
            // 
            // panelDocControles
            // 
            this.panelDocControles.Controls.Add(this.pictureBoxDocDescargar);
            this.panelDocControles.Location = new System.Drawing.Point(1109, 1);
            this.panelDocControles.Name = "panelDocControles";
            this.panelDocControles.Size = new System.Drawing.Size(36, 35);
            this.panelDocControles.TabIndex = 9;
            // 
            // pictureBoxDocDescargar
            // 
            this.pictureBoxDocDescargar.Image = global::ConversacionAvisos_VerArchivos.Properties.Resources.descargar;
            this.pictureBoxDocDescargar.Location = new System.Drawing.Point(3, 3);
            this.pictureBoxDocDescargar.Name = "pictureBoxDocDescargar";
            this.pictureBoxDocDescargar.Size = new System.Drawing.Size(30, 30);
            this.pictureBoxDocDescargar.TabIndex = 6;
            this.pictureBoxDocDescargar.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxDocDescargar, "Descargar");
            this.pictureBoxDocDescargar.Click += new System.EventHandler(this.pictureBoxDocDescargar_Click);
            // 
            // textBoxDocFecha
            // 
            this.textBoxDocFecha.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(233)))), ((int)(((byte)(240)))));
            this.textBoxDocFecha.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxDocFecha.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBoxDocFecha.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxDocFecha.ForeColor = System.Drawing.Color.Black;
            this.textBoxDocFecha.Location = new System.Drawing.Point(217, 8);
            this.textBoxDocFecha.Name = "textBoxDocFecha";
            this.textBoxDocFecha.Size = new System.Drawing.Size(813, 22);
            this.textBoxDocFecha.TabIndex = 8;
            this.textBoxDocFecha.TabStop = false;
            this.textBoxDocFecha.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxDocFecha.Enter += new System.EventHandler(this.textBoxDocFecha_Enter);
            // 
            // textBoxDocNdeM
            // 
            this.textBoxDocNdeM.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(233)))), ((int)(((byte)(240)))));
            this.textBoxDocNdeM.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxDocNdeM.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBoxDocNdeM.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxDocNdeM.ForeColor = System.Drawing.Color.Black;
            this.textBoxDocNdeM.Location = new System.Drawing.Point(36, 8);
            this.textBoxDocNdeM.Name = "textBoxDocNdeM";
            this.textBoxDocNdeM.Size = new System.Drawing.Size(77, 22);
            this.textBoxDocNdeM.TabIndex = 4;
            this.textBoxDocNdeM.TabStop = false;
            this.textBoxDocNdeM.Text = "0 de 0";
            this.textBoxDocNdeM.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxDocNdeM.TextChanged += new System.EventHandler(this.textBoxDocNdeM_TextChanged);
            this.textBoxDocNdeM.Enter += new System.EventHandler(this.textBoxDocNdeM_Enter);
            // 
            // pictureBoxDocSig
            // 
            this.pictureBoxDocSig.Image = global::ConversacionAvisos_VerArchivos.Properties.Resources.siguiente;
            this.pictureBoxDocSig.Location = new System.Drawing.Point(116, 4);
            this.pictureBoxDocSig.Name = "pictureBoxDocSig";
            this.pictureBoxDocSig.Size = new System.Drawing.Size(30, 30);
            this.pictureBoxDocSig.TabIndex = 2;
            this.pictureBoxDocSig.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxDocSig, "Siguiente");
            this.pictureBoxDocSig.Click += new System.EventHandler(this.pictureBoxDocSig_Click);
            // 
            // pictureBoxDocAnte
            // 
            this.pictureBoxDocAnte.Image = global::ConversacionAvisos_VerArchivos.Properties.Resources.anterior;
            this.pictureBoxDocAnte.Location = new System.Drawing.Point(3, 4);
            this.pictureBoxDocAnte.Name = "pictureBoxDocAnte";
            this.pictureBoxDocAnte.Size = new System.Drawing.Size(30, 30);
            this.pictureBoxDocAnte.TabIndex = 1;
            this.pictureBoxDocAnte.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxDocAnte, "Anterior");
            this.pictureBoxDocAnte.Click += new System.EventHandler(this.pictureBoxDocAnte_Click);
            // 
            // textBoxTitulo
            // 
            this.textBoxTitulo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(205)))), ((int)(((byte)(229)))));
            this.textBoxTitulo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxTitulo.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBoxTitulo.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTitulo.ForeColor = System.Drawing.Color.Black;
            this.textBoxTitulo.Location = new System.Drawing.Point(10, 12);
            this.textBoxTitulo.Name = "textBoxTitulo";
            this.textBoxTitulo.Size = new System.Drawing.Size(1149, 28);
            this.textBoxTitulo.TabIndex = 87;
            this.textBoxTitulo.Text = "ARCHIVOS ENVIADOS POR EL ALUMNO(A): _";
            this.textBoxTitulo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxTitulo.Enter += new System.EventHandler(this.textBoxTitulo_Enter);
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = true;
            this.fileSystemWatcher1.SynchronizingObject = this;
            // 
            // FormVerArchivos
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(205)))), ((int)(((byte)(229)))));
            this.ClientSize = new System.Drawing.Size(1169, 591);
            this.Controls.Add(this.textBoxTitulo);
            this.Controls.Add(this.panelDocumento);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximumSize = new System.Drawing.Size(1185, 630);
            this.MinimumSize = new System.Drawing.Size(1185, 630);
            this.Name = "FormVerArchivos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormVerArchivos_FormClosing);
            this.Load += new System.EventHandler(this.FormVerArchivos_Load);
            this.panelDocumento.ResumeLayout(false);
            this.panelDocumento.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEspera)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axAcroPDFDocumento)).EndInit();
            this.panelPictureDocumento.ResumeLayout(false);
            this.panelPictureDocumento.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDocumento)).EndInit();
            this.panelDocControles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDocDescargar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDocSig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDocAnte)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
