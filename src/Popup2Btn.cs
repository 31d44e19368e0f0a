/*
 * Shows a borderless confirmation dialog whose warning text, heading and button captions come from
 * the constructor. The choice is reported by closing the form with a DialogResult: the confirm
 * image or Yes button gives OK, the cancel image or No button gives No, and the optional close
 * button gives Cancel. The image buttons show a pressed image on mouse down and restore the normal
 * one on mouse up.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.briveria
{
    public partial class Popup2Btn : Form
    {
        /// <summary>
        /// closeBtn only toggles the close button. The Yes/No captions go to buttons the designer
        /// leaves hidden, so the image buttons are what appears.
        /// </summary>
        public Popup2Btn(string WarningText, string Attention, string Btntext1, string Btntext2, bool closeBtn)
        {
            InitializeComponent();
            this.popupconfirm.Image = Resource.popup2Confirm_normal;
            this.popupcancel.Image = Resource.popup2Cancel_normal;
            this.Warningtext.Text = WarningText;            
            this.PopupClose.Visible = closeBtn;
            this.LbWarning.Text = Attention;
            this.PopupYes.Text = Btntext1;
            this.PopupNo.Text = Btntext2;
            this.PopupNo.Margin = new Padding(0);
            this.PopupNo.FlatAppearance.BorderSize = 1;
            this.PopupYes.Margin = new Padding(0);
            this.PopupYes.FlatAppearance.BorderSize = 1;
        }

        private void PopupYes_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void PopupNo_Click(object sender, EventArgs e)
        {            
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        private void PopupClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void popupconfirm_MouseDown(object sender, MouseEventArgs e)
        {
            this.popupconfirm.Image = Resource.popup2Confirm_pressed;
        }

        /// <summary>
        /// Resetting the image before Close keeps the normal look if the form is shown again.
        /// </summary>
        private void popupconfirm_MouseUp(object sender, MouseEventArgs e)
        {
            this.popupconfirm.Image = Resource.popup2Confirm_normal;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void popupcancel_MouseDown(object sender, MouseEventArgs e)
        {
            this.popupcancel.Image = Resource.popup2Cancel_pressed;
        }

        /// <summary>
        /// Cancel gives No, not Cancel, so callers see it exactly as the No button.
        /// </summary>
        private void popupcancel_MouseUp(object sender, MouseEventArgs e)
        {
            this.popupcancel.Image = Resource.popup2Cancel_normal;
            this.DialogResult = DialogResult.No;
            this.Close();
        }
    }
}
