/*
 * Drives SA against card folders made on the fly, each a temporary folder holding a card.txt with
 * an id, the PIN 1234 and zeroed counters. SA keeps one open card between calls, so every test
 * opens its own card first, and Dispose closes it and deletes every folder the test created. Most
 * tests share a helper that opens a card, logs in and encrypts a small text file into it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

namespace com.briveria {
    /// <summary>SA through the card's stand-in library; each test opens a fresh card folder.</summary>
    public class SATests : IDisposable {
        /// <summary>
        /// Every folder made by Folder, cards and plain-file folders alike, so Dispose can remove
        /// them all.
        /// </summary>
        readonly List<string> folders = new List<string>();

        string Folder() {
            string folder = Path.Combine(Path.GetTempPath(), "sa-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            folders.Add(folder);
            return folder;
        }

        string Card(string id) {
            string card = Folder();
            // A fresh card reports first use and counts logins from zero, as the tests below
            // expect.
            File.WriteAllText(Path.Combine(card, "card.txt"), "id=" + id + "\npin=1234\nused=0\nok=0\nfail=0\n");
            return card;
        }

        public void Dispose() {
            // The card is closed before its folder is deleted.
            SA.SAFEClose();
            folders.ForEach(folder => Directory.Delete(folder, true));
        }

        /// <summary>Opens a new card, logs in and encrypts a file of it; returns the encrypted file.</summary>
        string Encrypted(string card, out string plain) {
            Assert.True(SA.CheckIsGSiCard(card));
            Assert.True(SA.LogIn("1234"));
            // The plain file sits in a folder of its own, outside the card.
            plain = Path.Combine(Folder(), "report.txt");
            File.WriteAllText(plain, "secret report");
            string encrypted = Path.Combine(card, "report.txt.enc");
            Assert.True(SA.Encrypt(plain, encrypted));
            return encrypted;
        }

        [Fact]
        public void OpensACardReadsItsIdAndClosesIt() {
            // A folder without card.txt is not taken for a card.
            Assert.False(SA.CheckIsGSiCard(Folder()));
            Assert.True(SA.CheckIsGSiCard(Card("CARD0001")));
            Assert.Equal(Encoding.ASCII.GetBytes("CARD0001"), SA.GetCardID());
            SA.SAFEClose();
            Assert.Null(SA.GetCardID());
        }

        [Fact]
        public void LogInCountsRightAndWrongPins() {
            Assert.True(SA.CheckIsGSiCard(Card("CARD0001")));
            Assert.False(SA.LogIn("0000"));
            Assert.True(SA.LogIn("1234"));
            // A longer PIN that starts with the right one still fails, so the counts end at one
            // success and two failures.
            Assert.False(SA.LogIn("12345"));
            Assert.Equal(1, SA.GetPasswordOKCount());
            Assert.Equal(2, SA.GetPasswordFailCount());
        }

        [Fact]
        public void ChangePasswordNeedsTheOldPin() {
            Assert.True(SA.CheckIsGSiCard(Card("CARD0001")));
            Assert.False(SA.ChangePassword("0000", "5678"));
            Assert.True(SA.ChangePassword("1234", "5678"));
            // The failed change left the PIN as it was, while the successful one replaced it.
            Assert.False(SA.LogIn("1234"));
            Assert.True(SA.LogIn("5678"));
        }

        [Fact]
        public void EncryptThenDecryptGivesTheFileBack() {
            string plain, encrypted = Encrypted(Card("CARD0001"), out plain);
            // The encrypted bytes differ from the plain ones, yet decryption restores them
            // exactly.
            Assert.NotEqual(File.ReadAllBytes(plain), File.ReadAllBytes(encrypted));
            string decrypted = Path.Combine(Folder(), "report.txt");
            Assert.True(SA.Decrypt(encrypted, decrypted));
            Assert.Equal(File.ReadAllBytes(plain), File.ReadAllBytes(decrypted));
        }

        [Fact]
        public void StopProcessCancelsTheNextRun() {
            string plain, encrypted = Encrypted(Card("CARD0001"), out plain);
            File.Delete(encrypted);
            // StopProcess affects only the next run: that Encrypt fails and leaves no file, and
            // the one after succeeds again.
            SA.StopProcess();
            Assert.False(SA.Encrypt(plain, encrypted));
            Assert.False(File.Exists(encrypted));
            Assert.True(SA.Encrypt(plain, encrypted));
        }

        [Fact]
        public void ReadsTheOriginalNameAndSizes() {
            string plain, encrypted = Encrypted(Card("CARD0001"), out plain);
            Assert.Equal("report.txt", SA.GetOriName(encrypted));
            // Each size function predicts the other side: the encrypted size from the plain file,
            // the decrypted size from the encrypted one.
            Assert.Equal(new FileInfo(encrypted).Length, SA.GetEncryptFileSize(plain));
            Assert.Equal(new FileInfo(plain).Length, SA.GetDecryptFileSize(encrypted));
            Assert.Equal("", SA.GetOriName(plain));
        }

        [Fact]
        public void OnlyTheSameCardOwnsAnEncryptedFile() {
            string plain, encrypted = Encrypted(Card("CARD0001"), out plain);
            Assert.True(SA.CheckFileEncryptedbySameCard(encrypted));
            // Opening a second card replaces the first, so the file no longer matches, cannot be
            // decrypted, and no output is written.
            Assert.True(SA.CheckIsGSiCard(Card("CARD0002")));
            Assert.True(SA.LogIn("1234"));
            Assert.False(SA.CheckFileEncryptedbySameCard(encrypted));
            string decrypted = Path.Combine(Folder(), "report.txt");
            Assert.False(SA.Decrypt(encrypted, decrypted));
            Assert.False(File.Exists(decrypted));
        }

        [Fact]
        public void KeepsTheFirstUseFlag() {
            Assert.True(SA.CheckIsGSiCard(Card("CARD0001")));
            // A new card reports first use, and the flag then follows SetFirstUsed both ways.
            Assert.True(SA.IsFirstUsed());
            SA.SetFirstUsed(false);
            Assert.False(SA.IsFirstUsed());
            SA.SetFirstUsed(true);
            Assert.True(SA.IsFirstUsed());
        }
    }
}
