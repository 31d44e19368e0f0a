/*
 * Shows a borderless popup with a warning title and one of two bodies: a plain message, or a
 * countdown line. An image acts as the popup's button. Both constructors store the title and mode
 * text, then start a 200 ms timer. On its first tick, the timer picks the layout. If the mode text
 * equals "Countdown", it fills in and centres the three countdown parts and uses the back-button
 * images; otherwise it shows the message label with the confirm images. Releasing the image closes
 * the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace com.briveria {
    public class Popup1Btn : Form {
        private System.ComponentModel.IContainer components;
        internal Mypanel Poppanel;
        internal Label Warningtext;
        internal Button PopupOK;
        internal Label LbWarning;
        private PictureBox pictureBox1;
        private Mypicbox popupConfirm;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受control管理的資源則為true，否則為false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// 此為 Windows Form 設計工具所需的方法
        /// 請勿使用程式碼編輯器修改。
        /// </summary>
        private void InitializeComponent()
        {
            this.Poppanel = new Mypanel();
            this.cdpanel = new Mypanel();
            this.Seclb = new System.Windows.Forms.Label();
            this.cdtext = new com.briveria.Countpanel();
            this.Warnlb = new System.Windows.Forms.Label();
            this.PopupOK = new System.Windows.Forms.Button();
            this.popupConfirm = new com.briveria.Mypicbox();
            this.LbWarning = new System.Windows.Forms.Label();
            this.Warningtext = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.Poppanel.SuspendLayout();
            this.cdpanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupConfirm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // Poppanel
            // 
            this.Poppanel.BackColor = System.Drawing.Color.Transparent;
            this.Poppanel.BackgroundImage = global::com.briveria.Properties.Resources.popupbg;
            this.Poppanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Poppanel.Controls.Add(this.cdpanel);
            this.Poppanel.Controls.Add(this.PopupOK);
            this.Poppanel.Controls.Add(this.popupConfirm);
            this.Poppanel.Controls.Add(this.LbWarning);
            this.Poppanel.Controls.Add(this.Warningtext);
            this.Poppanel.Controls.Add(this.pictureBox1);
            this.Poppanel.Location = new System.Drawing.Point(173, 213);
            this.Poppanel.Name = "Poppanel";
            this.Poppanel.Size = new System.Drawing.Size(852, 422);
            this.Poppanel.TabIndex = 8;
            // 
            // cdpanel
            // 
            this.cdpanel.BackColor = System.Drawing.Color.Transparent;
            this.cdpanel.Controls.Add(this.Seclb);
            this.cdpanel.Controls.Add(this.cdtext);
            this.cdpanel.Controls.Add(this.Warnlb);
            this.cdpanel.Location = new System.Drawing.Point(52, 117);
            this.cdpanel.Name = "cdpanel";
            this.cdpanel.Size = new System.Drawing.Size(750, 62);
            this.cdpanel.TabIndex = 8;
            // 
            // Seclb
            // 
            this.Seclb.AutoSize = true;
            this.Seclb.BackColor = System.Drawing.Color.Transparent;
            this.Seclb.Font = new System.Drawing.Font("微軟正黑體", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Seclb.Location = new System.Drawing.Point(445, 12);
            this.Seclb.Margin = new System.Windows.Forms.Padding(0);
            this.Seclb.Name = "Seclb";
            this.Seclb.Size = new System.Drawing.Size(0, 37);
            this.Seclb.TabIndex = 1;
            // 
            // cdtext
            // 
            this.cdtext.BackColor = System.Drawing.Color.Transparent;
            this.cdtext.Font = new System.Drawing.Font("微軟正黑體", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.cdtext.Location = new System.Drawing.Point(320, 2);
            this.cdtext.Margin = new System.Windows.Forms.Padding(0);
            this.cdtext.Name = "cdtext";
            this.cdtext.Size = new System.Drawing.Size(107, 62);
            this.cdtext.TabIndex = 2;
            // 
            // Warnlb
            // 
            this.Warnlb.AutoSize = true;
            this.Warnlb.BackColor = System.Drawing.Color.Transparent;
            this.Warnlb.Font = new System.Drawing.Font("微軟正黑體", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Warnlb.Location = new System.Drawing.Point(205, 12);
            this.Warnlb.Name = "Warnlb";
            this.Warnlb.Size = new System.Drawing.Size(0, 37);
            this.Warnlb.TabIndex = 0;
            // 
            // PopupOK
            // 
            this.PopupOK.BackColor = System.Drawing.Color.Transparent;
            this.PopupOK.Font = new System.Drawing.Font("微軟正黑體", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.PopupOK.Location = new System.Drawing.Point(652, 320);
            this.PopupOK.Name = "PopupOK";
            this.PopupOK.Size = new System.Drawing.Size(137, 62);
            this.PopupOK.TabIndex = 1;
            this.PopupOK.TabStop = false;
            this.PopupOK.Text = "OK";
            this.PopupOK.UseVisualStyleBackColor = false;
            this.PopupOK.Visible = false;
            this.PopupOK.Click += new System.EventHandler(this.PopupOK_Click);
            // 
            // popupConfirm
            // 
            this.popupConfirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(239)))));
            this.popupConfirm.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.popupConfirm.Image = global::com.briveria.Properties.Resources.popupConfirm_normal;
            this.popupConfirm.Location = new System.Drawing.Point(269, 323);
            this.popupConfirm.Name = "popupConfirm";
            this.popupConfirm.Size = new System.Drawing.Size(314, 63);
            this.popupConfirm.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.popupConfirm.TabIndex = 7;
            this.popupConfirm.TabStop = false;
            this.popupConfirm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.popupConfirm_MouseDown);
            this.popupConfirm.MouseUp += new System.Windows.Forms.MouseEventHandler(this.popupConfirm_MouseUp);
            // 
            // LbWarning
            // 
            this.LbWarning.AutoSize = true;
            this.LbWarning.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(232)))));
            this.LbWarning.Font = new System.Drawing.Font("微軟正黑體", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.LbWarning.ForeColor = System.Drawing.Color.Black;
            this.LbWarning.Location = new System.Drawing.Point(394, 67);
            this.LbWarning.Name = "LbWarning";
            this.LbWarning.Size = new System.Drawing.Size(165, 37);
            this.LbWarning.TabIndex = 3;
            this.LbWarning.Text = "Attention!";
            // 
            // Warningtext
            // 
            this.Warningtext.AutoSize = true;
            this.Warningtext.BackColor = System.Drawing.Color.Transparent;
            this.Warningtext.Font = new System.Drawing.Font("微軟正黑體", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Warningtext.ForeColor = System.Drawing.Color.Black;
            this.Warningtext.Location = new System.Drawing.Point(90, 117);
            this.Warningtext.MaximumSize = new System.Drawing.Size(700, 0);
            this.Warningtext.MinimumSize = new System.Drawing.Size(700, 0);
            this.Warningtext.Name = "Warningtext";
            this.Warningtext.Size = new System.Drawing.Size(700, 37);
            this.Warningtext.TabIndex = 4;
            this.Warningtext.Text = "Encryption Canceled!";
            this.Warningtext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(232)))));
            this.pictureBox1.Image = global::com.briveria.Properties.Resources.warning;
            this.pictureBox1.Location = new System.Drawing.Point(294, 50);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(63, 59);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // Popup1Btn
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1200, 847);
            this.Controls.Add(this.Poppanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Popup1Btn";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "CytaTia";
            this.TransparencyKey = System.Drawing.Color.Silver;
            this.Poppanel.ResumeLayout(false);
            this.Poppanel.PerformLayout();
            this.cdpanel.ResumeLayout(false);
            this.cdpanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupConfirm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        internal Mypanel cdpanel;
        private Label Seclb;
        internal Countpanel cdtext;
        private Label Warnlb;

        private string btnText = string.Empty;

        private string Wrong;
        private string CD;
        private string Sectext;
        /// <summary>
        /// Created by either constructor; the null check there always passes on a fresh instance,
        /// since nothing sets the field earlier.
        /// </summary>
        private System.Windows.Forms.Timer mdelaytimer;

        /// <param name="Attention">警告標題</param>
        /// <param name="BtnText">按鈕文字</param>
        public Popup1Btn(string Attention ,string BtnText) {
            InitializeComponent();
            Warningtext.Hide();
            LbWarning.Text = Attention;
            PopupOK.Text = BtnText;
            // btnText must not be null, because the tick and mouse handlers call btnText.Equals on it.
            btnText = BtnText;
            cdpanel.Hide();

            if (mdelaytimer == null) {
                mdelaytimer = new System.Windows.Forms.Timer() { Interval=200 };
                mdelaytimer.Tick += new System.EventHandler(this.mdelaytimer_Tick);
            }
            mdelaytimer.Enabled = true;
        }

        /// <summary>
        /// Countdown variant: _Wrong, _CD and _Sectext are only stored here and shown later by the
        /// timer tick; PopupOK.Text keeps its designer value.
        /// </summary>
        public Popup1Btn(string Attention, string BtnText, string _Wrong, string _CD, string _Sectext) {
            InitializeComponent();
            cdpanel.Hide();
            Warningtext.Hide();
            LbWarning.Text = Attention;

            btnText = BtnText;
            Wrong = _Wrong;
            CD = _CD;
            Sectext = _Sectext;

            if (mdelaytimer == null) {
                mdelaytimer = new System.Windows.Forms.Timer() { Interval = 200 };
                mdelaytimer.Tick += new System.EventHandler(this.mdelaytimer_Tick);
            }
            mdelaytimer.Enabled = true;
        }

        private void mdelaytimer_Tick(object sender, EventArgs e) {
            // Disabling the timer first makes it fire once, so the layout below runs a single time
            // per popup.
            mdelaytimer.Enabled = false;
            if (btnText.Equals("Countdown")) {
                popupConfirm.Image = Resource.popupback_normal;
                Warnlb.Text = Wrong;
                cdtext._CDtext = CD;
                // The labels auto-size, so their texts must be set before layoutCountdown reads
                // their widths.
                Seclb.Text = Sectext;
                layoutCountdown();
                cdpanel.Show();
            } else {
                popupConfirm.Image = Resource.popupConfirm_normal;
                Warningtext.Show();
            }
        }


        private void layoutCountdown() {
            // Centres the three parts as one run; 24 is added back because cdtext overlaps Warnlb
            // by 10 and Seclb overlaps cdtext by 14. Example: panel 750 and widths 200, 107, 80
            // give (750-387+24)/2 = 193, so cdtext goes to 383 and Seclb to 476.
            Warnlb.Location = new Point((cdpanel.Width - Warnlb.Width - cdtext.Width - Seclb.Width + 24) / 2, 13);
            cdtext.Location = new Point(Warnlb.Location.X + Warnlb.Width - 10, 0);
            Seclb.Location = new Point(cdtext.Location.X + cdtext.Width - 14, 13);
        }




        private void PopupOK_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void popupConfirm_MouseDown(object sender, MouseEventArgs e) {
            if (btnText.Equals("Countdown")) {
                popupConfirm.Image = Resource.popupback_pressed;
            } else {
                popupConfirm.Image = Resource.popupConfirm_pressed;
            }
        }

        private void popupConfirm_MouseUp(object sender, MouseEventArgs e) {
            if (btnText.Equals("Countdown")) {
                popupConfirm.Image = Resource.popupback_normal;
                // Only countdown mode sets DialogResult.OK; the other mode closes without setting
                // it.
                this.DialogResult = DialogResult.OK;
            } else {
                popupConfirm.Image = Resource.popupConfirm_normal;
            }
            this.Close();
        }

    }
}
