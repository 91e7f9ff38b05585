using System.Windows.Forms;
using System.Drawing;
namespace ImageImport {
    
    
    public partial class MainForm {
        
        private System.ComponentModel.IContainer components;
        
        //UserControl remplace la méthode Dispose pour nettoyer la liste des composants.
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        //REMARQUE : la procédure suivante est requise par le Concepteur Windows Form
        //Elle peut être modifiée en utilisant le Concepteur Windows Form.  
        //Ne la modifiez pas en utilisant l'éditeur de code.
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.pnlBoutons = new System.Windows.Forms.Panel();
            this.lblDirection = new System.Windows.Forms.Label();
            this.cmbDirection = new System.Windows.Forms.ComboBox();
            this.btnWeb = new System.Windows.Forms.Button();
            this.txtOffsetY = new System.Windows.Forms.TextBox();
            this.txtOffsetX = new System.Windows.Forms.TextBox();
            this.lblOffsetY = new System.Windows.Forms.Label();
            this.lblOffsetX = new System.Windows.Forms.Label();
            this.rdbInch = new System.Windows.Forms.RadioButton();
            this.rdbMillimeter = new System.Windows.Forms.RadioButton();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.txtDiameter = new System.Windows.Forms.TextBox();
            this.lblDiameter = new System.Windows.Forms.Label();
            this.chkNum = new System.Windows.Forms.CheckBox();
            this.chkReverse = new System.Windows.Forms.CheckBox();
            this.chkSobel = new System.Windows.Forms.CheckBox();
            this.txtSafe = new System.Windows.Forms.TextBox();
            this.lblSafe = new System.Windows.Forms.Label();
            this.txtPrecision = new System.Windows.Forms.TextBox();
            this.lblPrecision = new System.Windows.Forms.Label();
            this.txtTool = new System.Windows.Forms.TextBox();
            this.chkVelocity = new System.Windows.Forms.CheckBox();
            this.lblTool = new System.Windows.Forms.Label();
            this.txtFeed = new System.Windows.Forms.TextBox();
            this.lblFeed = new System.Windows.Forms.Label();
            this.txtHeight = new System.Windows.Forms.TextBox();
            this.lblHeight = new System.Windows.Forms.Label();
            this.txtWidth = new System.Windows.Forms.TextBox();
            this.lblWidth = new System.Windows.Forms.Label();
            this.txtPass = new System.Windows.Forms.TextBox();
            this.lblPass = new System.Windows.Forms.Label();
            this.txtDeep = new System.Windows.Forms.TextBox();
            this.lblDeep = new System.Windows.Forms.Label();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnRun = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.panel = new System.Windows.Forms.Panel();
            this.picture = new System.Windows.Forms.PictureBox();
            this.pnlBoutons.SuspendLayout();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picture)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBoutons
            // 
            this.pnlBoutons.Controls.Add(this.lblDirection);
            this.pnlBoutons.Controls.Add(this.cmbDirection);
            this.pnlBoutons.Controls.Add(this.btnWeb);
            this.pnlBoutons.Controls.Add(this.txtOffsetY);
            this.pnlBoutons.Controls.Add(this.txtOffsetX);
            this.pnlBoutons.Controls.Add(this.lblOffsetY);
            this.pnlBoutons.Controls.Add(this.lblOffsetX);
            this.pnlBoutons.Controls.Add(this.rdbInch);
            this.pnlBoutons.Controls.Add(this.rdbMillimeter);
            this.pnlBoutons.Controls.Add(this.cmbLanguage);
            this.pnlBoutons.Controls.Add(this.txtDiameter);
            this.pnlBoutons.Controls.Add(this.lblDiameter);
            this.pnlBoutons.Controls.Add(this.chkNum);
            this.pnlBoutons.Controls.Add(this.chkReverse);
            this.pnlBoutons.Controls.Add(this.chkSobel);
            this.pnlBoutons.Controls.Add(this.txtSafe);
            this.pnlBoutons.Controls.Add(this.lblSafe);
            this.pnlBoutons.Controls.Add(this.txtPrecision);
            this.pnlBoutons.Controls.Add(this.lblPrecision);
            this.pnlBoutons.Controls.Add(this.txtTool);
            this.pnlBoutons.Controls.Add(this.chkVelocity);
            this.pnlBoutons.Controls.Add(this.lblTool);
            this.pnlBoutons.Controls.Add(this.txtFeed);
            this.pnlBoutons.Controls.Add(this.lblFeed);
            this.pnlBoutons.Controls.Add(this.txtHeight);
            this.pnlBoutons.Controls.Add(this.lblHeight);
            this.pnlBoutons.Controls.Add(this.txtWidth);
            this.pnlBoutons.Controls.Add(this.lblWidth);
            this.pnlBoutons.Controls.Add(this.txtPass);
            this.pnlBoutons.Controls.Add(this.lblPass);
            this.pnlBoutons.Controls.Add(this.txtDeep);
            this.pnlBoutons.Controls.Add(this.lblDeep);
            this.pnlBoutons.Controls.Add(this.btnExit);
            this.pnlBoutons.Controls.Add(this.btnRun);
            this.pnlBoutons.Controls.Add(this.btnOpen);
            this.pnlBoutons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBoutons.Location = new System.Drawing.Point(0, 330);
            this.pnlBoutons.Margin = new System.Windows.Forms.Padding(4);
            this.pnlBoutons.Name = "pnlBoutons";
            this.pnlBoutons.Size = new System.Drawing.Size(772, 218);
            this.pnlBoutons.TabIndex = 2;
            this.pnlBoutons.Paint += new System.Windows.Forms.PaintEventHandler(this.PnlBoutonsPaint);
            // 
            // lblDirection
            // 
            this.lblDirection.Location = new System.Drawing.Point(238, 186);
            this.lblDirection.Name = "lblDirection";
            this.lblDirection.Size = new System.Drawing.Size(84, 23);
            this.lblDirection.TabIndex = 41;
            this.lblDirection.Text = "Sens :";
            // 
            // cmbDirection
            // 
            this.cmbDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDirection.FormattingEnabled = true;
            this.cmbDirection.Location = new System.Drawing.Point(340, 183);
            this.cmbDirection.Name = "cmbDirection";
            this.cmbDirection.Size = new System.Drawing.Size(226, 24);
            this.cmbDirection.TabIndex = 40;
            // 
            // btnWeb
            // 
            this.btnWeb.Location = new System.Drawing.Point(653, 141);
            this.btnWeb.Margin = new System.Windows.Forms.Padding(4);
            this.btnWeb.Name = "btnWeb";
            this.btnWeb.Size = new System.Drawing.Size(100, 28);
            this.btnWeb.TabIndex = 39;
            this.btnWeb.Text = "RenbeTro";
            this.btnWeb.UseVisualStyleBackColor = true;
            this.btnWeb.Click += new System.EventHandler(this.btnWebClick);
            // 
            // txtOffsetY
            // 
            this.txtOffsetY.Location = new System.Drawing.Point(711, 49);
            this.txtOffsetY.Name = "txtOffsetY";
            this.txtOffsetY.Size = new System.Drawing.Size(42, 23);
            this.txtOffsetY.TabIndex = 38;
            this.txtOffsetY.Text = "0";
            this.txtOffsetY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtOffsetX
            // 
            this.txtOffsetX.Location = new System.Drawing.Point(711, 20);
            this.txtOffsetX.Name = "txtOffsetX";
            this.txtOffsetX.Size = new System.Drawing.Size(42, 23);
            this.txtOffsetX.TabIndex = 37;
            this.txtOffsetX.Text = "0";
            this.txtOffsetX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblOffsetY
            // 
            this.lblOffsetY.Location = new System.Drawing.Point(593, 52);
            this.lblOffsetY.Name = "lblOffsetY";
            this.lblOffsetY.Size = new System.Drawing.Size(100, 23);
            this.lblOffsetY.TabIndex = 36;
            this.lblOffsetY.Text = "Offset Y :";
            // 
            // lblOffsetX
            // 
            this.lblOffsetX.Location = new System.Drawing.Point(593, 23);
            this.lblOffsetX.Name = "lblOffsetX";
            this.lblOffsetX.Size = new System.Drawing.Size(100, 23);
            this.lblOffsetX.TabIndex = 35;
            this.lblOffsetX.Text = "Offset X :";
            // 
            // rdbInch
            // 
            this.rdbInch.Location = new System.Drawing.Point(238, 19);
            this.rdbInch.Name = "rdbInch";
            this.rdbInch.Size = new System.Drawing.Size(104, 24);
            this.rdbInch.TabIndex = 33;
            this.rdbInch.TabStop = true;
            this.rdbInch.Text = "Pouce";
            this.rdbInch.UseVisualStyleBackColor = true;
            this.rdbInch.CheckedChanged += new System.EventHandler(this.rdbCheckedChanged);
            // 
            // rdbMillimeter
            // 
            this.rdbMillimeter.Location = new System.Drawing.Point(123, 18);
            this.rdbMillimeter.Name = "rdbMillimeter";
            this.rdbMillimeter.Size = new System.Drawing.Size(104, 24);
            this.rdbMillimeter.TabIndex = 32;
            this.rdbMillimeter.TabStop = true;
            this.rdbMillimeter.Text = "Millimètre";
            this.rdbMillimeter.UseVisualStyleBackColor = true;
            this.rdbMillimeter.CheckedChanged += new System.EventHandler(this.rdbCheckedChanged);
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLanguage.FormattingEnabled = true;
            this.cmbLanguage.Location = new System.Drawing.Point(389, 14);
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.Size = new System.Drawing.Size(177, 24);
            this.cmbLanguage.TabIndex = 31;
            this.cmbLanguage.SelectedIndexChanged += new System.EventHandler(this.CmbLanguageSelectedIndexChanged);
            // 
            // txtDiameter
            // 
            this.txtDiameter.Location = new System.Drawing.Point(340, 49);
            this.txtDiameter.Name = "txtDiameter";
            this.txtDiameter.Size = new System.Drawing.Size(42, 23);
            this.txtDiameter.TabIndex = 30;
            this.txtDiameter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblDiameter
            // 
            this.lblDiameter.Location = new System.Drawing.Point(238, 52);
            this.lblDiameter.Name = "lblDiameter";
            this.lblDiameter.Size = new System.Drawing.Size(96, 23);
            this.lblDiameter.TabIndex = 29;
            this.lblDiameter.Text = "Diamètre :";
            // 
            // chkNum
            // 
            this.chkNum.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkNum.Location = new System.Drawing.Point(389, 149);
            this.chkNum.Name = "chkNum";
            this.chkNum.Size = new System.Drawing.Size(177, 24);
            this.chkNum.TabIndex = 28;
            this.chkNum.Text = "Numérotation";
            this.chkNum.UseVisualStyleBackColor = true;
            // 
            // chkReverse
            // 
            this.chkReverse.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkReverse.Location = new System.Drawing.Point(389, 116);
            this.chkReverse.Name = "chkReverse";
            this.chkReverse.Size = new System.Drawing.Size(177, 24);
            this.chkReverse.TabIndex = 26;
            this.chkReverse.Text = "Inverser";
            this.chkReverse.UseVisualStyleBackColor = true;
            this.chkReverse.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // chkSobel
            // 
            this.chkSobel.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSobel.Location = new System.Drawing.Point(389, 82);
            this.chkSobel.Name = "chkSobel";
            this.chkSobel.Size = new System.Drawing.Size(177, 24);
            this.chkSobel.TabIndex = 25;
            this.chkSobel.Text = "Sobel";
            this.chkSobel.UseVisualStyleBackColor = true;
            this.chkSobel.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // txtSafe
            // 
            this.txtSafe.Location = new System.Drawing.Point(340, 116);
            this.txtSafe.Name = "txtSafe";
            this.txtSafe.Size = new System.Drawing.Size(42, 23);
            this.txtSafe.TabIndex = 24;
            this.txtSafe.Text = "5";
            this.txtSafe.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblSafe
            // 
            this.lblSafe.Location = new System.Drawing.Point(238, 119);
            this.lblSafe.Name = "lblSafe";
            this.lblSafe.Size = new System.Drawing.Size(100, 23);
            this.lblSafe.TabIndex = 23;
            this.lblSafe.Text = "Sécurité :";
            // 
            // txtPrecision
            // 
            this.txtPrecision.Location = new System.Drawing.Point(340, 150);
            this.txtPrecision.Name = "txtPrecision";
            this.txtPrecision.Size = new System.Drawing.Size(42, 23);
            this.txtPrecision.TabIndex = 22;
            this.txtPrecision.Text = "0.1";
            this.txtPrecision.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrecision.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtPrecisionKeyDown);
            // 
            // lblPrecision
            // 
            this.lblPrecision.Location = new System.Drawing.Point(238, 153);
            this.lblPrecision.Name = "lblPrecision";
            this.lblPrecision.Size = new System.Drawing.Size(96, 23);
            this.lblPrecision.TabIndex = 21;
            this.lblPrecision.Text = "Précision :";
            // 
            // txtTool
            // 
            this.txtTool.Location = new System.Drawing.Point(340, 82);
            this.txtTool.Name = "txtTool";
            this.txtTool.Size = new System.Drawing.Size(42, 23);
            this.txtTool.TabIndex = 20;
            this.txtTool.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // chkVelocity
            // 
            this.chkVelocity.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkVelocity.Checked = true;
            this.chkVelocity.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkVelocity.Location = new System.Drawing.Point(389, 49);
            this.chkVelocity.Name = "chkVelocity";
            this.chkVelocity.Size = new System.Drawing.Size(177, 24);
            this.chkVelocity.TabIndex = 19;
            this.chkVelocity.Text = "Vélocité constante";
            this.chkVelocity.UseVisualStyleBackColor = true;
            // 
            // lblTool
            // 
            this.lblTool.Location = new System.Drawing.Point(238, 86);
            this.lblTool.Name = "lblTool";
            this.lblTool.Size = new System.Drawing.Size(100, 23);
            this.lblTool.TabIndex = 18;
            this.lblTool.Text = "Outil :";
            // 
            // txtFeed
            // 
            this.txtFeed.Location = new System.Drawing.Point(123, 186);
            this.txtFeed.Name = "txtFeed";
            this.txtFeed.Size = new System.Drawing.Size(99, 23);
            this.txtFeed.TabIndex = 16;
            this.txtFeed.Text = "2000";
            this.txtFeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblFeed
            // 
            this.lblFeed.Location = new System.Drawing.Point(16, 186);
            this.lblFeed.Name = "lblFeed";
            this.lblFeed.Size = new System.Drawing.Size(100, 23);
            this.lblFeed.TabIndex = 14;
            this.lblFeed.Text = "Avance :";
            // 
            // txtHeight
            // 
            this.txtHeight.Location = new System.Drawing.Point(122, 82);
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Size = new System.Drawing.Size(100, 23);
            this.txtHeight.TabIndex = 11;
            this.txtHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtHeight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtHeightKeyDown);
            // 
            // lblHeight
            // 
            this.lblHeight.Location = new System.Drawing.Point(16, 85);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(100, 23);
            this.lblHeight.TabIndex = 10;
            this.lblHeight.Text = "Hauteur :";
            // 
            // txtWidth
            // 
            this.txtWidth.Location = new System.Drawing.Point(122, 49);
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Size = new System.Drawing.Size(100, 23);
            this.txtWidth.TabIndex = 9;
            this.txtWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWidth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtWidthKeyDown);
            // 
            // lblWidth
            // 
            this.lblWidth.Location = new System.Drawing.Point(16, 52);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(100, 23);
            this.lblWidth.TabIndex = 8;
            this.lblWidth.Text = "Largeur :";
            // 
            // txtPass
            // 
            this.txtPass.Location = new System.Drawing.Point(122, 149);
            this.txtPass.Name = "txtPass";
            this.txtPass.Size = new System.Drawing.Size(100, 23);
            this.txtPass.TabIndex = 7;
            this.txtPass.Text = "0.2";
            this.txtPass.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPass
            // 
            this.lblPass.Location = new System.Drawing.Point(16, 152);
            this.lblPass.Name = "lblPass";
            this.lblPass.Size = new System.Drawing.Size(100, 23);
            this.lblPass.TabIndex = 6;
            this.lblPass.Text = "Passe max :";
            // 
            // txtDeep
            // 
            this.txtDeep.Location = new System.Drawing.Point(122, 116);
            this.txtDeep.Name = "txtDeep";
            this.txtDeep.Size = new System.Drawing.Size(100, 23);
            this.txtDeep.TabIndex = 5;
            this.txtDeep.Text = "2";
            this.txtDeep.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblDeep
            // 
            this.lblDeep.Location = new System.Drawing.Point(16, 119);
            this.lblDeep.Name = "lblDeep";
            this.lblDeep.Size = new System.Drawing.Size(100, 23);
            this.lblDeep.TabIndex = 4;
            this.lblDeep.Text = "Profondeur :";
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(653, 177);
            this.btnExit.Margin = new System.Windows.Forms.Padding(4);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(100, 28);
            this.btnExit.TabIndex = 2;
            this.btnExit.Text = "Quitter";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.BtnExitClick);
            // 
            // btnRun
            // 
            this.btnRun.Location = new System.Drawing.Point(653, 105);
            this.btnRun.Margin = new System.Windows.Forms.Padding(4);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(100, 28);
            this.btnRun.TabIndex = 1;
            this.btnRun.Text = "Lancer";
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Click += new System.EventHandler(this.BtnRunClick);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(16, 14);
            this.btnOpen.Margin = new System.Windows.Forms.Padding(4);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(100, 28);
            this.btnOpen.TabIndex = 0;
            this.btnOpen.Text = "Ouvrir";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.BtnOpenClick);
            // 
            // panel
            // 
            this.panel.AutoScroll = true;
            this.panel.BackColor = System.Drawing.Color.White;
            this.panel.Controls.Add(this.picture);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(772, 330);
            this.panel.TabIndex = 3;
            // 
            // picture
            // 
            this.picture.BackColor = System.Drawing.Color.White;
            this.picture.Location = new System.Drawing.Point(0, 3);
            this.picture.Name = "picture";
            this.picture.Size = new System.Drawing.Size(144, 99);
            this.picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picture.TabIndex = 0;
            this.picture.TabStop = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(772, 548);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.pnlBoutons);
            this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PririTra Image Importer 1.1 - http://www.cadtools.example/";
            this.Load += new System.EventHandler(this.MainFormLoad);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainFormFormClosed);
            this.pnlBoutons.ResumeLayout(false);
            this.pnlBoutons.PerformLayout();
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picture)).EndInit();
            this.ResumeLayout(false);
        }
        private System.Windows.Forms.Label lblDirection;
        private System.Windows.Forms.ComboBox cmbDirection;
        private System.Windows.Forms.Button btnWeb;
        private System.Windows.Forms.Label lblOffsetX;
        private System.Windows.Forms.Label lblOffsetY;
        private System.Windows.Forms.TextBox txtOffsetX;
        private System.Windows.Forms.TextBox txtOffsetY;
        private System.Windows.Forms.Label lblDeep;
        private System.Windows.Forms.Label lblPass;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.Label lblFeed;
        private System.Windows.Forms.Label lblTool;
        private System.Windows.Forms.Label lblPrecision;
        private System.Windows.Forms.Label lblSafe;
        private System.Windows.Forms.Label lblDiameter;
        private System.Windows.Forms.TextBox txtDeep;
        private System.Windows.Forms.RadioButton rdbInch;
        private System.Windows.Forms.RadioButton rdbMillimeter;
        private System.Windows.Forms.ComboBox cmbLanguage;
        private System.Windows.Forms.TextBox txtDiameter;
        private System.Windows.Forms.CheckBox chkNum;
        private System.Windows.Forms.CheckBox chkReverse;
        private System.Windows.Forms.CheckBox chkSobel;
        private System.Windows.Forms.TextBox txtSafe;
        private System.Windows.Forms.TextBox txtTool;
        private System.Windows.Forms.TextBox txtPrecision;
        private System.Windows.Forms.CheckBox chkVelocity;
        private System.Windows.Forms.TextBox txtFeed;
        private System.Windows.Forms.TextBox txtWidth;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.TextBox txtHeight;
        private System.Windows.Forms.TextBox txtPass;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Panel pnlBoutons;
        private System.Windows.Forms.PictureBox picture;
        private System.Windows.Forms.Panel panel;
        
    }
}
