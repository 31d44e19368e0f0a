/*
 * Runs the card workflow from the command line: the first argument is the card folder, the second
 * the PIN, and every later one a file to encrypt. The card is checked and logged into before any
 * window opens, and either failure ends the run with a popup. On success a grid lists each file's
 * result while a progress bar steps once per file, and closing the window closes the card.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace com.briveria {
    /// <summary>
    /// Plays the library's missing caller: opens the card, logs in and encrypts the given files
    /// into the card folder. Usage: Example.exe CARD_FOLDER PIN FILE...
    /// </summary>
    static class Program {
        [STAThread]
        static void Main(string[] args) {
            // Fewer than three arguments means the folder, the PIN or every file is absent.
            if (args.Length < 3) {
                Console.WriteLine("usage: Example.exe CARD_FOLDER PIN FILE...");
                return;
            }
            string card = args[0];
            if (!SA.CheckIsGSiCard(card)) {
                Popup1Btn popup = new Popup1Btn("Attention!", "OK");
                popup.Warningtext.Text = "No card found!";
                Application.Run(popup);
                return;
            }
            if (!SA.LogIn(args[1])) {
                // The timer fires every 1000 ms and shows 4, 3, 2, 1, 0 in turn, so the popup
                // closes itself after about five seconds.
                int seconds = 5;
                Popup1Btn popup = new Popup1Btn("Attention!", "Countdown", "Wrong PIN! Wait", seconds.ToString(), "seconds");
                Timer timer = new Timer() { Interval = 1000, Enabled = true };
                timer.Tick += (sender, e) => {
                    popup.cdtext._CDtext = (--seconds).ToString();
                    if (seconds == 0) popup.Close();
                };
                Application.Run(popup);
                // The card was opened by the check above, so it is closed here even though login
                // failed.
                SA.SAFEClose();
                return;
            }

            Form window = new Form() { Text = "Encrypt", ClientSize = new Size(640, 300) };
            // One step per file: with three files args has five entries, so Maximum is 3.
            myProgressBar bar = new myProgressBar() { Dock = DockStyle.Top, Maximum = args.Length - 2, Step = 1 };
            MyDataGridView grid = new MyDataGridView() { Dock = DockStyle.Fill, ColumnCount = 4, ReadOnly = true, AllowUserToAddRows = false };
            grid.Columns[0].HeaderText = "File";
            grid.Columns[1].HeaderText = "Original name";
            grid.Columns[2].HeaderText = "Encrypted size";
            grid.Columns[3].HeaderText = "Same card";
            window.Controls.Add(grid);
            window.Controls.Add(bar);
            window.Shown += (sender, e) => {
                // Runs once the window is first shown, so the handle given to SA belongs to a
                // shown form; the files are then encrypted one after another on the UI thread.
                SA.AddMessageHandler(window.Handle);
                for (int i = 2; i < args.Length; i++) {
                    // Each output lands in the card folder under the input's file name plus .enc.
                    Encrypt(args[i], Path.Combine(card, Path.GetFileName(args[i]) + ".enc"), grid);
                    bar.PerformStep();
                }
            };
            window.FormClosed += (sender, e) => SA.SAFEClose();
            Application.Run(window);
        }

        static void Encrypt(string file, string output, MyDataGridView grid) {
            // Declining the overwrite question, or a failed encryption, skips the file without a
            // grid row, though the progress bar still steps.
            if (File.Exists(output)) {
                using (Popup2Btn ask = new Popup2Btn("Encrypted file exists! Overwrite?", "Attention!", "Yes", "No", false)) {
                    if (ask.ShowDialog() != DialogResult.OK) return;
                }
            }
            if (!SA.Encrypt(file, output)) {
                using (Popup1Btn failed = new Popup1Btn("Attention!", "OK")) {
                    failed.ShowDialog();
                }
                return;
            }
            grid.Rows.Add(file, SA.GetOriName(output), SA.GetEncryptFileSize(file), SA.CheckFileEncryptedbySameCard(output));
        }
    }
}
