/*
 * Exercises the popup forms, the countdown panel and the progress bar without a user, reaching
 * private fields and protected On... methods through reflection. Forms are shown non-modally and
 * their messages are pumped by hand, so timer-driven changes can be awaited and closing can be
 * checked through IsDisposed. Painting is captured into bitmaps and inspected pixel by pixel.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace com.briveria {
    public class PopupTests {
        static T Field<T>(object owner, string name) {
            // Looks up a private instance field by its exact, case-sensitive name; a wrong name
            // makes GetField return null and the test fails with an exception.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Calls a protected On... method, as a user's input or a repaint would.</summary>
        static void Raise(Control control, string method, EventArgs e) {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        static MouseEventArgs Click() {
            return new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
        }

        /// <summary>Shows the form and runs its messages until its 200 ms timer has ticked.</summary>
        static void ShowUntil(Form form, Func<bool> ticked) {
            form.Show();
            Stopwatch watch = Stopwatch.StartNew();
            // Pumps messages so the form's timer can tick, giving up after five seconds so the
            // assertion below fails instead of hanging.
            while (!ticked() && watch.ElapsedMilliseconds < 5000) {
                Application.DoEvents();
            }
            Assert.True(ticked());
        }

        static Bitmap Paint(Control control) {
            // The bitmap starts fully transparent, so any pixel with nonzero alpha was drawn by
            // the control.
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            using (Graphics g = Graphics.FromImage(bitmap)) {
                Raise(control, "OnPaint", new PaintEventArgs(g, new Rectangle(Point.Empty, control.Size)));
            }
            return bitmap;
        }

        /// <summary>Presses and releases the popup's image button, checking its pressed image.</summary>
        static void PressAndRelease(Popup1Btn popup, Bitmap pressed) {
            PictureBox button = Field<PictureBox>(popup, "popupConfirm");
            Raise(button, "OnMouseDown", Click());
            // Only the top-left pixel is compared to tell the pressed image from the normal one.
            Assert.Equal(pressed.GetPixel(0, 0), ((Bitmap)button.Image).GetPixel(0, 0));
            Raise(button, "OnMouseUp", Click());
            // A form opened with Show is disposed when it closes, so this proves the release
            // closed the popup.
            Assert.True(popup.IsDisposed);
        }

        [Fact]
        public void OneButtonPopupShowsMessageAndClosesOnRelease() {
            Popup1Btn popup = new Popup1Btn("Attention!", "OK");
            // The message stays hidden at construction and is only revealed after the popup's
            // timer has run.
            Assert.False(popup.Warningtext.Visible);
            ShowUntil(popup, () => popup.Warningtext.Visible);
            Assert.False(popup.cdpanel.Visible);

            PressAndRelease(popup, Resource.popupConfirm_pressed);
            Assert.NotEqual(DialogResult.OK, popup.DialogResult);
        }

        [Fact]
        public void CountdownPopupCentresItsRowAndRepaintsTheNumber() {
            Popup1Btn popup = new Popup1Btn("Attention!", "Countdown", "Wrong PIN, wait", "5", "seconds");
            ShowUntil(popup, () => popup.cdpanel.Visible);
            Assert.False(popup.Warningtext.Visible);
            Label wrong = Field<Label>(popup, "Warnlb"), seconds = Field<Label>(popup, "Seclb");
            Assert.Equal("Wrong PIN, wait", wrong.Text);
            Assert.Equal("5", Field<string>(popup.cdtext, "CDtext"));
            Assert.Equal("seconds", seconds.Text);
            // The row is centred: the gap left of the message label equals the gap right of the
            // seconds label, within one pixel.
            Assert.InRange(wrong.Left + seconds.Right - popup.cdpanel.Width, -1, 1);
            // The number panel overlaps the message label by 10 pixels, and the seconds label
            // overlaps the number by 14.
            Assert.Equal(wrong.Right - 10, popup.cdtext.Left);
            Assert.Equal(popup.cdtext.Right - 14, seconds.Left);

            int paints = 0;
            popup.cdtext.Paint += (sender, e) => paints++;
            popup.cdtext._CDtext = "4";
            // Setting the text repaints the panel at once, giving exactly one Paint before the
            // setter returns.
            Assert.Equal(1, paints);

            PressAndRelease(popup, Resource.popupback_pressed);
            Assert.Equal(DialogResult.OK, popup.DialogResult);
        }

        static DialogResult Choose(bool closeBtn, Action<Popup2Btn> choose) {
            Popup2Btn popup = new Popup2Btn("Encrypted file exists! Overwrite?", "Attention!", "Yes", "No", closeBtn);
            popup.Show();
            Application.DoEvents();
            choose(popup);
            Assert.True(popup.IsDisposed);
            return popup.DialogResult;
        }

        [Fact]
        public void TwoChoicePopupReturnsOkNoOrCancel() {
            // These field names are lower-case, unlike popupConfirm in the one-button popup, and
            // reflection needs the exact spelling.
            Assert.Equal(DialogResult.OK, Choose(false, p => Raise(Field<PictureBox>(p, "popupconfirm"), "OnMouseUp", Click())));
            Assert.Equal(DialogResult.No, Choose(false, p => Raise(Field<PictureBox>(p, "popupcancel"), "OnMouseUp", Click())));
            Assert.Equal(DialogResult.OK, Choose(false, p => Raise(p.PopupYes, "OnClick", EventArgs.Empty)));
            Assert.Equal(DialogResult.No, Choose(false, p => Raise(p.PopupNo, "OnClick", EventArgs.Empty)));
            Assert.Equal(DialogResult.Cancel, Choose(true, p => {
                Button close = Field<Button>(p, "PopupClose");
                // The close button exists only when closeBtn is true and must lie wholly inside
                // the panel.
                Assert.True(p.Poppanel.ClientRectangle.Contains(close.Bounds));
                close.PerformClick();
            }));
        }

        [Fact]
        public void CountpanelPaintsItsTextInRed() {
            Countpanel panel = new Countpanel() { Size = new Size(107, 62) };
            Func<Bitmap, bool> hasRed = bitmap => {
                for (int x = 0; x < bitmap.Width; x++)
                    for (int y = 0; y < bitmap.Height; y++)
                        if (bitmap.GetPixel(x, y).ToArgb() == Color.Red.ToArgb()) return true;
                return false;
            };
            // With no text set, nothing pure red is drawn.
            Assert.False(hasRed(Paint(panel)));
            panel._CDtext = "5";
            Assert.True(hasRed(Paint(panel)));
        }

        [Fact]
        public void ProgressBarFillsItsShareOfTheWidth() {
            myProgressBar bar = new myProgressBar() { Size = new Size(200, 20), Maximum = 100, Value = 0 };
            Assert.Equal(0, Paint(bar).GetPixel(2, 10).A);
            bar.Value = 50;
            Bitmap half = Paint(bar);
            // At 50 of 100 on a 200-pixel bar the fill ends between x=97 and x=98, so pixel 97 is
            // drawn and 98 stays transparent.
            Assert.NotEqual(0, half.GetPixel(97, 10).A);
            Assert.Equal(0, half.GetPixel(98, 10).A);
        }
    }
}
