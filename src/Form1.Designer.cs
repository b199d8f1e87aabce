namespace ModLauncher
{
    partial class Form1
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblModInformation = new System.Windows.Forms.Label();
            this.lbMods = new System.Windows.Forms.ListBox();
            this.pbApply = new System.Windows.Forms.PictureBox();
            this.pbBack = new System.Windows.Forms.PictureBox();
            this.pbCancel = new System.Windows.Forms.PictureBox();
            this.pbGuildLogo = new System.Windows.Forms.PictureBox();
            this.pbNordicGamesLogo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbApply)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbGuildLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNordicGamesLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // lblModInformation
            // 
            this.lblModInformation.AutoSize = true;
            this.lblModInformation.BackColor = System.Drawing.Color.Transparent;
            this.lblModInformation.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModInformation.ForeColor = System.Drawing.Color.White;
            this.lblModInformation.Location = new System.Drawing.Point(136, 26);
            this.lblModInformation.Name = "lblModInformation";
            this.lblModInformation.Size = new System.Drawing.Size(0, 22);
            this.lblModInformation.TabIndex = 1;
            // 
            // lbMods
            // 
            this.lbMods.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbMods.Location = new System.Drawing.Point(136, 127);
            this.lbMods.Name = "lbMods";
            this.lbMods.Size = new System.Drawing.Size(444, 250);
            this.lbMods.TabIndex = 2;
            this.lbMods.SelectedIndexChanged += new System.EventHandler(this.lbMods_SelectedIndexChanged);
            // 
            // pbApply
            // 
            this.pbApply.Image = global::ModLauncher.Properties.Resources.btnApply_std;
            this.pbApply.Location = new System.Drawing.Point(640, 127);
            this.pbApply.Name = "pbApply";
            this.pbApply.Size = new System.Drawing.Size(217, 46);
            this.pbApply.TabIndex = 3;
            this.pbApply.TabStop = false;
            this.pbApply.Click += new System.EventHandler(this.pbApply_Click);
            this.pbApply.MouseLeave += new System.EventHandler(this.pbApply_MouseLeave);
            this.pbApply.MouseHover += new System.EventHandler(this.pbApply_MouseHover);
            // 
            // pbBack
            // 
            this.pbBack.Image = global::ModLauncher.Properties.Resources.btnBack_std;
            this.pbBack.Location = new System.Drawing.Point(640, 179);
            this.pbBack.Name = "pbBack";
            this.pbBack.Size = new System.Drawing.Size(217, 46);
            this.pbBack.TabIndex = 4;
            this.pbBack.TabStop = false;
            this.pbBack.Click += new System.EventHandler(this.pbBack_Click);
            this.pbBack.MouseLeave += new System.EventHandler(this.pbBack_MouseLeave);
            this.pbBack.MouseHover += new System.EventHandler(this.pbBack_MouseHover);
            // 
            // pbCancel
            // 
            this.pbCancel.Image = global::ModLauncher.Properties.Resources.btnCancel_std;
            this.pbCancel.Location = new System.Drawing.Point(640, 231);
            this.pbCancel.Name = "pbCancel";
            this.pbCancel.Size = new System.Drawing.Size(217, 46);
            this.pbCancel.TabIndex = 5;
            this.pbCancel.TabStop = false;
            this.pbCancel.Click += new System.EventHandler(this.pbCancel_Click);
            this.pbCancel.MouseLeave += new System.EventHandler(this.pbCancel_MouseLeave);
            this.pbCancel.MouseHover += new System.EventHandler(this.pbCancel_MouseHover);
            // 
            // pbGuildLogo
            // 
            this.pbGuildLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbGuildLogo.Image = global::ModLauncher.Properties.Resources.TheGuild2Logo_english;
            this.pbGuildLogo.Location = new System.Drawing.Point(364, 503);
            this.pbGuildLogo.Name = "pbGuildLogo";
            this.pbGuildLogo.Size = new System.Drawing.Size(216, 106);
            this.pbGuildLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbGuildLogo.TabIndex = 6;
            this.pbGuildLogo.TabStop = false;
            // 
            // pbNordicGamesLogo
            // 
            this.pbNordicGamesLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbNordicGamesLogo.Image = global::ModLauncher.Properties.Resources.Nordic_Games_logo_small;
            this.pbNordicGamesLogo.Location = new System.Drawing.Point(18, 685);
            this.pbNordicGamesLogo.Name = "pbNordicGamesLogo";
            this.pbNordicGamesLogo.Size = new System.Drawing.Size(142, 25);
            this.pbNordicGamesLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbNordicGamesLogo.TabIndex = 7;
            this.pbNordicGamesLogo.TabStop = false;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::ModLauncher.Properties.Resources.bg_standard;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.pbNordicGamesLogo);
            this.Controls.Add(this.pbGuildLogo);
            this.Controls.Add(this.pbCancel);
            this.Controls.Add(this.pbBack);
            this.Controls.Add(this.pbApply);
            this.Controls.Add(this.lbMods);
            this.Controls.Add(this.lblModInformation);
            this.Name = "Form1";
            this.Text = "The Guild II - ModLauncher";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbApply)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbGuildLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNordicGamesLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblModInformation;
        private System.Windows.Forms.ListBox lbMods;
        private System.Windows.Forms.PictureBox pbApply;
        private System.Windows.Forms.PictureBox pbBack;
        private System.Windows.Forms.PictureBox pbCancel;
        private System.Windows.Forms.PictureBox pbGuildLogo;
        private System.Windows.Forms.PictureBox pbNordicGamesLogo;
    }
}
