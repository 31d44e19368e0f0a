using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace com.briveria
{
    partial class Popup2Btn
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        internal Mypanel Poppanel;
        internal System.Windows.Forms.Label LbWarning;
        internal System.Windows.Forms.Label Warningtext;
        internal System.Windows.Forms.Button PopupYes;
        internal System.Windows.Forms.Button PopupNo;
        private System.Windows.Forms.Button PopupClose;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Mypicbox popupconfirm;
        private Mypicbox popupcancel;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Poppanel = new com.briveria.Mypanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.popupcancel = new com.briveria.Mypicbox();
            this.LbWarning = new System.Windows.Forms.Label();
            this.popupconfirm = new com.briveria.Mypicbox();
            this.Warningtext = new System.Windows.Forms.Label();
            this.PopupNo = new System.Windows.Forms.Button();
            this.PopupClose = new System.Windows.Forms.Button();
            this.PopupYes = new System.Windows.Forms.Button();
            this.Poppanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupcancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupconfirm)).BeginInit();
            this.SuspendLayout();
            // 
            // Poppanel
            // 
            this.Poppanel.BackColor = System.Drawing.Color.Transparent;
            this.Poppanel.BackgroundImage = global::com.briveria.Properties.Resources.popupbg;
            this.Poppanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Poppanel.Controls.Add(this.pictureBox1);
            this.Poppanel.Controls.Add(this.popupcancel);
            this.Poppanel.Controls.Add(this.LbWarning);
            this.Poppanel.Controls.Add(this.popupconfirm);
            this.Poppanel.Controls.Add(this.Warningtext);
            this.Poppanel.Controls.Add(this.PopupNo);
            this.Poppanel.Controls.Add(this.PopupClose);
            this.Poppanel.Controls.Add(this.PopupYes);
            this.Poppanel.Location = new System.Drawing.Point(174, 170);
            this.Poppanel.Margin = new System.Windows.Forms.Padding(4);
            this.Poppanel.Name = "Poppanel";
            this.Poppanel.Size = new System.Drawing.Size(852, 422);
            this.Poppanel.TabIndex = 6;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(232)))));
            this.pictureBox1.Image = global::com.briveria.Properties.Resources.warning;
            this.pictureBox1.Location = new System.Drawing.Point(294, 50);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(63, 59);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // popupcancel
            // 
            this.popupcancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(239)))));
            this.popupcancel.Image = global::com.briveria.Properties.Resources.popup2Cancel_normal;
            this.popupcancel.Location = new System.Drawing.Point(531, 323);
            this.popupcancel.Margin = new System.Windows.Forms.Padding(4);
            this.popupcancel.Name = "popupcancel";
            this.popupcancel.Size = new System.Drawing.Size(204, 63);
            this.popupcancel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.popupcancel.TabIndex = 5;
            this.popupcancel.TabStop = false;
            this.popupcancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.popupcancel_MouseDown);
            this.popupcancel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.popupcancel_MouseUp);
            // 
            // LbWarning
            // 
            this.LbWarning.AutoSize = true;
            this.LbWarning.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(232)))));
            this.LbWarning.Font = new System.Drawing.Font("微軟正黑體", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.LbWarning.ForeColor = System.Drawing.Color.Black;
            this.LbWarning.Location = new System.Drawing.Point(394, 67);
            this.LbWarning.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LbWarning.Name = "LbWarning";
            this.LbWarning.Size = new System.Drawing.Size(165, 37);
            this.LbWarning.TabIndex = 0;
            this.LbWarning.Text = "Attention!";
            // 
            // popupconfirm
            // 
            this.popupconfirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(239)))));
            this.popupconfirm.Image = global::com.briveria.Properties.Resources.popup2Confirm_normal;
            this.popupconfirm.Location = new System.Drawing.Point(117, 323);
            this.popupconfirm.Margin = new System.Windows.Forms.Padding(4);
            this.popupconfirm.Name = "popupconfirm";
            this.popupconfirm.Size = new System.Drawing.Size(204, 63);
            this.popupconfirm.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.popupconfirm.TabIndex = 4;
            this.popupconfirm.TabStop = false;
            this.popupconfirm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.popupconfirm_MouseDown);
            this.popupconfirm.MouseUp += new System.Windows.Forms.MouseEventHandler(this.popupconfirm_MouseUp);
            // 
            // Warningtext
            // 
            this.Warningtext.AutoSize = true;
            this.Warningtext.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(231)))), ((int)(((byte)(232)))));
            this.Warningtext.Font = new System.Drawing.Font("微軟正黑體", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Warningtext.ForeColor = System.Drawing.Color.Black;
            this.Warningtext.Location = new System.Drawing.Point(90, 117);
            this.Warningtext.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Warningtext.MaximumSize = new System.Drawing.Size(700, 0);
            this.Warningtext.MinimumSize = new System.Drawing.Size(700, 0);
            this.Warningtext.Name = "Warningtext";
            this.Warningtext.Size = new System.Drawing.Size(700, 37);
            this.Warningtext.TabIndex = 1;
            this.Warningtext.Text = "Decrypted files exits!Overwrite?";
            this.Warningtext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PopupNo
            // 
            this.PopupNo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.PopupNo.Font = new System.Drawing.Font("微軟正黑體", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.PopupNo.Location = new System.Drawing.Point(644, 60);
            this.PopupNo.Margin = new System.Windows.Forms.Padding(4);
            this.PopupNo.Name = "PopupNo";
            this.PopupNo.Size = new System.Drawing.Size(165, 75);
            this.PopupNo.TabIndex = 3;
            this.PopupNo.TabStop = false;
            this.PopupNo.Text = "No";
            this.PopupNo.UseVisualStyleBackColor = true;
            this.PopupNo.Visible = false;
            this.PopupNo.Click += new System.EventHandler(this.PopupNo_Click);
            // 
            // PopupClose
            // 
            this.PopupClose.Location = new System.Drawing.Point(808, 45);
            this.PopupClose.Margin = new System.Windows.Forms.Padding(4);
            this.PopupClose.Name = "PopupClose";
            this.PopupClose.Size = new System.Drawing.Size(30, 30);
            this.PopupClose.TabIndex = 1;
            this.PopupClose.UseVisualStyleBackColor = true;
            this.PopupClose.Visible = false;
            this.PopupClose.Click += new System.EventHandler(this.PopupClose_Click);
            // 
            // PopupYes
            // 
            this.PopupYes.Font = new System.Drawing.Font("微軟正黑體", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.PopupYes.Location = new System.Drawing.Point(615, 198);
            this.PopupYes.Margin = new System.Windows.Forms.Padding(4);
            this.PopupYes.Name = "PopupYes";
            this.PopupYes.Size = new System.Drawing.Size(165, 75);
            this.PopupYes.TabIndex = 2;
            this.PopupYes.TabStop = false;
            this.PopupYes.Text = "Yes";
            this.PopupYes.UseVisualStyleBackColor = true;
            this.PopupYes.Visible = false;
            this.PopupYes.Click += new System.EventHandler(this.PopupYes_Click);
            // 
            // Popup2Btn
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(1200, 847);
            this.Controls.Add(this.Poppanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Popup2Btn";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "CytaTia";
            this.TransparencyKey = System.Drawing.Color.Silver;
            this.Poppanel.ResumeLayout(false);
            this.Poppanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupcancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupconfirm)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
