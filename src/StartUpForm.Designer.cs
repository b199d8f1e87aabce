namespace ModLauncher
{
    partial class StartUpForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartUpForm));
            this.lblGameState = new System.Windows.Forms.Label();
            this.pbManage = new System.Windows.Forms.PictureBox();
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.pbStartGame = new System.Windows.Forms.PictureBox();
            this.pbCredits = new System.Windows.Forms.PictureBox();
            this.pbManual = new System.Windows.Forms.PictureBox();
            this.pbReset = new System.Windows.Forms.PictureBox();
            this.pbAlviZaLogo = new System.Windows.Forms.PictureBox();
            this.pbZentaVexLogo = new System.Windows.Forms.PictureBox();
            this.pbModLauncherLogo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbManage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStartGame)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCredits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbManual)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAlviZaLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbZentaVexLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbModLauncherLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // lblGameState
            // 
            this.lblGameState.AutoSize = true;
            this.lblGameState.BackColor = System.Drawing.Color.Transparent;
            this.lblGameState.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGameState.ForeColor = System.Drawing.Color.White;
            this.lblGameState.Location = new System.Drawing.Point(136, 26);
            this.lblGameState.Name = "lblGameState";
            this.lblGameState.Size = new System.Drawing.Size(414, 32);
            this.lblGameState.TabIndex = 1;
            this.lblGameState.Text = "Current Game State: Original 4.2";
            // 
            // pbManage
            // 
            this.pbManage.Image = global::ModLauncher.Properties.Resources.btnManage_std;
            this.pbManage.Location = new System.Drawing.Point(363, 127);
            this.pbManage.Name = "pbManage";
            this.pbManage.Size = new System.Drawing.Size(217, 46);
            this.pbManage.TabIndex = 2;
            this.pbManage.TabStop = false;
            this.pbManage.Click += new System.EventHandler(this.pbManage_Click);
            this.pbManage.MouseLeave += new System.EventHandler(this.pbManage_MouseLeave);
            this.pbManage.MouseHover += new System.EventHandler(this.pbManage_MouseHover);
            // 
            // pbClose
            // 
            this.pbClose.Image = global::ModLauncher.Properties.Resources.btnClose_std;
            this.pbClose.Location = new System.Drawing.Point(363, 387);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new System.Drawing.Size(217, 46);
            this.pbClose.TabIndex = 3;
            this.pbClose.TabStop = false;
            this.pbClose.Click += new System.EventHandler(this.pbClose_Click);
            this.pbClose.MouseLeave += new System.EventHandler(this.pbClose_MouseLeave);
            this.pbClose.MouseHover += new System.EventHandler(this.pbClose_MouseHover);
            // 
            // pbStartGame
            // 
            this.pbStartGame.Image = global::ModLauncher.Properties.Resources.btnStartGame_std;
            this.pbStartGame.Location = new System.Drawing.Point(363, 335);
            this.pbStartGame.Name = "pbStartGame";
            this.pbStartGame.Size = new System.Drawing.Size(217, 46);
            this.pbStartGame.TabIndex = 4;
            this.pbStartGame.TabStop = false;
            this.pbStartGame.Click += new System.EventHandler(this.pbStartGame_Click);
            this.pbStartGame.MouseLeave += new System.EventHandler(this.pbStartGame_MouseLeave);
            this.pbStartGame.MouseHover += new System.EventHandler(this.pbStartGame_MouseHover);
            // 
            // pbCredits
            // 
            this.pbCredits.Image = global::ModLauncher.Properties.Resources.btnCredits_std;
            this.pbCredits.Location = new System.Drawing.Point(363, 283);
            this.pbCredits.Name = "pbCredits";
            this.pbCredits.Size = new System.Drawing.Size(217, 46);
            this.pbCredits.TabIndex = 5;
            this.pbCredits.TabStop = false;
            this.pbCredits.Click += new System.EventHandler(this.pbCredits_Click);
            this.pbCredits.MouseLeave += new System.EventHandler(this.pbCredits_MouseLeave);
            this.pbCredits.MouseHover += new System.EventHandler(this.pbCredits_MouseHover);
            // 
            // pbManual
            // 
            this.pbManual.Image = global::ModLauncher.Properties.Resources.btnManual_std;
            this.pbManual.Location = new System.Drawing.Point(363, 231);
            this.pbManual.Name = "pbManual";
            this.pbManual.Size = new System.Drawing.Size(217, 46);
            this.pbManual.TabIndex = 6;
            this.pbManual.TabStop = false;
            this.pbManual.Click += new System.EventHandler(this.pbManual_Click);
            this.pbManual.MouseLeave += new System.EventHandler(this.pbManual_MouseLeave);
            this.pbManual.MouseHover += new System.EventHandler(this.pbManual_MouseHover);
            // 
            // pbReset
            // 
            this.pbReset.Image = global::ModLauncher.Properties.Resources.btnReset_std;
            this.pbReset.Location = new System.Drawing.Point(363, 179);
            this.pbReset.Name = "pbReset";
            this.pbReset.Size = new System.Drawing.Size(217, 46);
            this.pbReset.TabIndex = 7;
            this.pbReset.TabStop = false;
            this.pbReset.Click += new System.EventHandler(this.pbReset_Click);
            this.pbReset.MouseLeave += new System.EventHandler(this.pbReset_MouseLeave);
            this.pbReset.MouseHover += new System.EventHandler(this.pbReset_MouseHover);
            // 
            // pbAlviZaLogo
            // 
            this.pbAlviZaLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbAlviZaLogo.Image = global::ModLauncher.Properties.Resources.alvizalogo_small;
            this.pbAlviZaLogo.Location = new System.Drawing.Point(18, 685);
            this.pbAlviZaLogo.Name = "pbAlviZaLogo";
            this.pbAlviZaLogo.Size = new System.Drawing.Size(142, 25);
            this.pbAlviZaLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbAlviZaLogo.TabIndex = 8;
            this.pbAlviZaLogo.TabStop = false;
            // 
            // pbZentaVexLogo
            // 
            this.pbZentaVexLogo.BackColor = System.Drawing.Color.White;
            this.pbZentaVexLogo.Image = global::ModLauncher.Properties.Resources.ZentaVex_logo_small;
            this.pbZentaVexLogo.Location = new System.Drawing.Point(880, 685);
            this.pbZentaVexLogo.Name = "pbZentaVexLogo";
            this.pbZentaVexLogo.Size = new System.Drawing.Size(116, 25);
            this.pbZentaVexLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbZentaVexLogo.TabIndex = 9;
            this.pbZentaVexLogo.TabStop = false;
            // 
            // pbModLauncherLogo
            // 
            this.pbModLauncherLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbModLauncherLogo.Image = global::ModLauncher.Properties.Resources.TG2_Modlauncher;
            this.pbModLauncherLogo.Location = new System.Drawing.Point(364, 503);
            this.pbModLauncherLogo.Name = "pbModLauncherLogo";
            this.pbModLauncherLogo.Size = new System.Drawing.Size(216, 106);
            this.pbModLauncherLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbModLauncherLogo.TabIndex = 10;
            this.pbModLauncherLogo.TabStop = false;
            // 
            // StartUpForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::ModLauncher.Properties.Resources.bg_standard;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.pbModLauncherLogo);
            this.Controls.Add(this.pbZentaVexLogo);
            this.Controls.Add(this.pbAlviZaLogo);
            this.Controls.Add(this.pbReset);
            this.Controls.Add(this.pbManual);
            this.Controls.Add(this.pbCredits);
            this.Controls.Add(this.pbStartGame);
            this.Controls.Add(this.pbClose);
            this.Controls.Add(this.pbManage);
            this.Controls.Add(this.lblGameState);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "StartUpForm";
            this.Text = "The Guild II - ModLauncher";
            this.Load += new System.EventHandler(this.StartUpForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbManage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStartGame)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCredits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbManual)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbReset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAlviZaLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbZentaVexLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbModLauncherLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblGameState;
        private System.Windows.Forms.PictureBox pbManage;
        private System.Windows.Forms.PictureBox pbClose;
        private System.Windows.Forms.PictureBox pbStartGame;
        private System.Windows.Forms.PictureBox pbCredits;
        private System.Windows.Forms.PictureBox pbManual;
        private System.Windows.Forms.PictureBox pbReset;
        private System.Windows.Forms.PictureBox pbAlviZaLogo;
        private System.Windows.Forms.PictureBox pbZentaVexLogo;
        private System.Windows.Forms.PictureBox pbModLauncherLogo;
    }
}
