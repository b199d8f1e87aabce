/*
 * Shows a topmost tool window with a message and, optionally, a system icon, waits a given number
 * of seconds, then fades it out and closes it. Callers reach it only through IFadingMessageBox,
 * whose two ShowAndFade overloads copy message, title, delay and icon into static fields and start
 * a below-normal-priority thread that runs FadeNoIcon or Fade on this instance. A static isAlive
 * flag, shared by every instance, lets only one box run at a time, and calls that arrive while one
 * runs are ignored. Each worker clears the flag after its try block.
 */
#region using directives
using System;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
#endregion

namespace ModLauncher
{
    public class FadingMessageBox : Form, IFadingMessageBox
    {
        /// <summary>
        /// Values start at 1, so the default value 0 matches no case in InsertIcon and leaves the
        /// picture box without an image.
        /// </summary>
        public enum FadingMessageBoxIcon
        {
            Error = 1,
            Information = 2,
            Question = 3,
            Warning = 4,
        }

        /// <summary>
        /// Marked volatile so the worker's final write of false is seen by the next ShowAndFade
        /// call, which runs on another thread.
        /// </summary>
        private static volatile bool isAlive;
        /// <summary>
        /// These are static, so every instance shares them; the worker reads them after ShowAndFade
        /// writes them, and each accepted call overwrites them.
        /// </summary>
        private static String _message;
        private static String _title;
        private static double _fadingTime;
        private static FadingMessageBoxIcon _fmbIcon;

        #region Konstruktor

        public FadingMessageBox()
        {
            InitializeComponent();
        }

        #endregion

        #region Private Properties

        protected static String Message
        {
            get { return _message; }
            set { _message = value; }
        }

        protected static String Title
        {
            get { return _title; }
            set { _title = value; }
        }

        protected static double FadingTime
        {
            get { return _fadingTime; }
            set { _fadingTime = value; }
        }

        protected static FadingMessageBoxIcon FmbIcon
        {
            get { return _fmbIcon; }
            set { _fmbIcon = value; }
        }

        #endregion

        #region Shows and fades the message

        /// <summary>
        /// Shows and fades a MessageBox windows that looks like the well-known MessageBox.
        /// This function lacks an icon in the MessageBox and runs in the background.
        /// </summary>
        /// <param name="message">Message that is shown in the MessageBox.</param>
        /// <param name="title">Title that is shown at the MessageBox.</param>
        /// <param name="timeToFade">The MessageBox will be shown for so many seconds before fading starts.</param>
        void IFadingMessageBox.ShowAndFade(String message, String title, double timeToFade)
        {
            // Only the flag guards this; it is set before the worker thread starts.
            if (isAlive == false)
            {
                isAlive = true;
                Message = message;
                Title = title;
                FadingTime = timeToFade;

                Thread fadeThread = new Thread(this.FadeNoIcon);
                fadeThread.Name = "ShowFadeWithoutIcon";
                fadeThread.Priority = ThreadPriority.BelowNormal;
                fadeThread.Start();
            }
        }

        /// <summary>
        /// Shows and fades a MessageBox windows that looks like the well-known MessageBox.
        /// This function shows an icon in the MessageBox and runs in the background.
        /// </summary>
        /// <param name="message">Message that is shown in the MessageBox.</param>
        /// <param name="title">Title that is shown at the MessageBox.</param>
        /// <param name="timeToFade">The MessageBox will be shown for so many seconds before fading starts.</param>
        /// <param name="icon">Icon that is shown in the MessageBox.</param>
        void IFadingMessageBox.ShowAndFade(String message, String title, double timeToFade, FadingMessageBoxIcon icon)
        {

            // Both overloads test and set the same static flag, so an icon box and a plain box can
            // never fade at the same time.
            if (isAlive == false)
            {
                isAlive = true;
                Message = message;
                Title = title;
                FadingTime = timeToFade;
                // FmbIcon is written only here; the icon-less path leaves the last value in place
                // and never reads it.
                FmbIcon = icon;

                // The form is shown from this new thread, not from the caller's thread.
                Thread fadeThread = new Thread(this.Fade);
                fadeThread.Name = "ShowFadeWithIcon";
                fadeThread.Priority = ThreadPriority.BelowNormal;
                fadeThread.Start();
            }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// The actual method that will do the work. Fades the Fading-MessageBox without icon.
        /// </summary>
        private void FadeNoIcon()
        {
            isAlive = true;
            try
            {
                // Seconds become milliseconds, so 2.5 gives 2500; Convert.ToInt32 rounds to the
                // nearest integer.
                int    iFadingTime = Convert.ToInt32(FadingTime * 1000d);

                this.           Text = Title;
                label_Message. Text = Message;

                // The width follows the auto-sized label's current width plus 75 pixels, which
                // covers its 62-pixel left offset and a margin; the height is kept.
                this.Size = new System.Drawing.Size(this.label_Message.Size.Width + 75, this.Size.Height);

                Show();
                BringToFront();
                // Refresh paints the form right away, before this thread blocks in Sleep.
                Refresh();

                Thread.Sleep(iFadingTime);

                // i runs from 100 down to 0, which is 101 steps, so Opacity goes 1.0, 0.99 … 0.0;
                // there is no delay between steps, so the fade lasts only as long as the repaints
                // take.
                for (double i = 100; i > -1; i--)
                {
                    Opacity = i / 100;
                    Refresh();
                }

                // A fully transparent form is still open, so Close is what removes it.
                Close();
            }
            catch (ObjectDisposedException)
            {
                // Reached when the form has already been disposed by the time this thread touches
                // it; the error is reported in a standard message box.
                MessageBox.Show("Constructor-Class of FadingMessageBox-Class are not valid.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // Cleared after the try block or the handled exception, so the next ShowAndFade call
            // is accepted.
            isAlive = false;
        }

        /// <summary>
        /// The actual method that will do the work. Fades the Fading-MessageBox with inserted icon.
        /// </summary>
        private void Fade()
        {
            isAlive = true;
            try
            {
                int iFadingTime = Convert.ToInt32(FadingTime * 1000d);
            
                this.           Text = Title;
                this.label_Message. Text = Message;

                this.Size = new System.Drawing.Size(this.label_Message.Size.Width + 75, this.Size.Height);

                // The icon goes in before Show so the first paint already includes it; the picture
                // box takes the system icon's own size.
                this.InsertIcon(FmbIcon);

                Show();
                BringToFront();
                Refresh();
                Thread.Sleep(iFadingTime);

                for (double i = 100; i > -1; i--)
                {
                    Opacity = i / 100;
                    Refresh();
                }

                Close();
            }
            catch (ObjectDisposedException)
            {
                MessageBox.Show("Constructor-Class of FadingMessageBox-Class are not valid.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            isAlive = false;
        }

        /// <summary>
        /// Inserts the icon to show in the FadingMessageBox.
        /// </summary>
        /// <param name="icon">Icon to show in the FadingMessageBox.</param>
        private void InsertIcon(FadingMessageBoxIcon icon)
        {
            // A value outside the four members matches no case, which leaves the picture box as
            // the designer set it: 32 by 32 with no image.
            switch (icon)
            {
                case FadingMessageBoxIcon.Error:
                    this.pictureBox1.Size = new System.Drawing.Size(SystemIcons.Error.Width, SystemIcons.Error.Height);
                    this.pictureBox1.Image = SystemIcons.Error.ToBitmap();
                    break;

                case FadingMessageBoxIcon.Information:
                    this.pictureBox1.Size = new System.Drawing.Size(SystemIcons.Information.Width, SystemIcons.Information.Height);
                    this.pictureBox1.Image = SystemIcons.Information.ToBitmap();
                    break;

                case FadingMessageBoxIcon.Question:
                    this.pictureBox1.Size = new System.Drawing.Size(SystemIcons.Question.Width, SystemIcons.Question.Height);
                    this.pictureBox1.Image = SystemIcons.Question.ToBitmap();
                    break;

                case FadingMessageBoxIcon.Warning:
                    this.pictureBox1.Size = new System.Drawing.Size(SystemIcons.Warning.Width, SystemIcons.Warning.Height);
                    this.pictureBox1.Image = SystemIcons.Warning.ToBitmap();
                    break;
            }
        }
        
        #endregion

        #region Initialize components

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so it stays null and only
            // base.Dispose does any work.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the auto-sized white label at (62, 37) and the picture box at (12, 28) over a
        /// background image from the resources, in a topmost, centered tool window that stays out
        /// of the taskbar.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_Message = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            
            this.label_Message.AutoSize = true;
            this.label_Message.BackColor = System.Drawing.Color.Transparent;
            this.label_Message.ForeColor = System.Drawing.Color.White;
            this.label_Message.Location = new System.Drawing.Point(62, 37);
            this.label_Message.Name = "label_Message";
            this.label_Message.Size = new System.Drawing.Size(78, 13);
            this.label_Message.TabIndex = 0;
            this.label_Message.Text = "label_Message";
            
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Location = new System.Drawing.Point(12, 28);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::ModLauncher.Properties.Resources.bg_standard;
            this.ClientSize = new System.Drawing.Size(147, 92);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label_Message);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FadingMessageBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FadingMessageBox";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label_Message;
        private System.Windows.Forms.PictureBox pictureBox1;
        #endregion
    }
}
