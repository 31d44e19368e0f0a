/*
 * Wraps a native card library behind static methods for PIN login and change, file encryption and
 * decryption, size and original-name queries, card checks and a used-count flag. Each wrapper
 * converts its string arguments into BSTRs (for paths) or default-code-page bytes (for PINs),
 * calls the native export, frees the BSTRs, logs the result and error code to the console, and
 * returns a bool, int, string or byte array. The card path and UI handle are held by the native
 * library, not by this class. CheckIsGSiCard shows the call order the card needs: close the
 * session, set the card path, then read the card ID.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace com.briveria {
    internal class SA {

        //SA API
        private const string SA_LIBRARY_PATH                = "./library/SAFE_SA.dll";
        [DllImport(SA_LIBRARY_PATH)]
        extern static bool setSDCardPath(IntPtr path);
        [DllImport(SA_LIBRARY_PATH)]
        extern static bool verifyPin(byte[] number, int numberOfLength, ref int errCode);
        [DllImport(SA_LIBRARY_PATH)]
        extern static bool changePin(byte[] old_number, int oldnumberOfLength, byte[] new_number, int newnumberOfLength, ref int errCode);
        [DllImport(SA_LIBRARY_PATH)]
        extern static bool getVerifyPinFailedCount(ref int count, ref int errCode);
        [DllImport(SA_LIBRARY_PATH)]
        extern static bool getVerifyPinOKCount(ref int count, ref int errCode);
        [DllImport(SA_LIBRARY_PATH)]
        extern static bool encryptData(IntPtr szInputFile, IntPtr szOutputFile, ref int errCode);
        [DllImport(SA_LIBRARY_PATH)]
        extern static bool decryptData(IntPtr szInputFile, IntPtr szOutputFile, ref int errCode);
        [DllImport(SA_LIBRARY_PATH)]
        extern static void stopProcess();
        [DllImport(SA_LIBRARY_PATH)]
        extern static void setUIHandle(IntPtr hwnd);
        [DllImport(SA_LIBRARY_PATH)]
        extern static IntPtr getOriginalFilename(IntPtr szEncryptedFilePath, ref int length, ref int errCode);
        [DllImport(SA_LIBRARY_PATH)]
        extern static bool getEncryptedFileSize(IntPtr szFullPlainFilePath, ref int size, ref int errCode);
        [DllImport(SA_LIBRARY_PATH)]
        extern static bool getDecryptedFileSize(IntPtr szFullPlainFilePath, ref int size, ref int errCode);
        [DllImport(SA_LIBRARY_PATH)]
        extern static bool isCytaTiaEncryptedFile(IntPtr szInputFile, ref int errCode);
        [DllImport(SA_LIBRARY_PATH)]
        extern static bool isEncryptedbySameCard(IntPtr szInputFile, ref int errCode);
        [DllImport(SA_LIBRARY_PATH)]
        extern static bool setUsedCount(int count, ref int errCode);
        [DllImport(SA_LIBRARY_PATH)]
        extern static bool getUsedCount(ref int count, ref int errCode);
        [DllImport(SA_LIBRARY_PATH)]
        extern static int getUniqueID(ref IntPtr uniqueID, ref int errCode);
        [DllImport(SA_LIBRARY_PATH)]
        extern static void SAClose();

        /// <summary>
        /// The password is turned into bytes with Encoding.Default, the system code page, so the
        /// same text can give different bytes on machines with different code pages; only
        /// verifyPin's bool is returned and errCode is just logged.
        /// </summary>
        public static bool LogIn(String password) {
            Boolean result = false;
            int errCode = -1;

            byte[] cPin = Encoding.Default.GetBytes(password);
            result = verifyPin(cPin, cPin.Length, ref errCode);

            Console.WriteLine("verifyPin result = {0}, error = {1}", result, errCode);
            return result;
        }

        public static bool SetSDCardPath(String cardPath) {
            Boolean result = false;

            // The BSTR lives only for the duration of the native call, because it is freed right
            // after setSDCardPath returns.
            IntPtr cardPathPtr = Marshal.StringToBSTR(cardPath);
            result = setSDCardPath(cardPathPtr);
            Marshal.FreeBSTR(cardPathPtr);
            Console.WriteLine("setSDCardPath result = {0}", result);
            return result;
        }

        public static void AddMessageHandler(IntPtr hwnd) {
            // The handle is stored on the native side; this class keeps no copy of it.
            setUIHandle(hwnd);
        }

        public static bool Encrypt(String inPut, String outPut) {
            Boolean result = false;
            int errCode = -1;
            IntPtr input = Marshal.StringToBSTR(inPut);
            IntPtr output = Marshal.StringToBSTR(outPut);

            result = encryptData(input, output, ref errCode);
            // A native success still becomes false when errCode is -2 or lower; for example true
            // with errCode -2 gives false, while true with 0 or the untouched starting value -1
            // stays true.
            if (result) {
                //if cancle, return false
                result = (errCode > -2);
            }
            Marshal.FreeBSTR(input);
            Marshal.FreeBSTR(output);

            Console.WriteLine("encryptData result = {0}, error = {1}", result, errCode);
            return result;
        }

        public static bool Decrypt(String inPut, String outPut) {
            Boolean result = false;
            int errCode = -1;
            IntPtr input = Marshal.StringToBSTR(inPut);
            IntPtr output = Marshal.StringToBSTR(outPut);

            result = decryptData(input, output, ref errCode);
            // Same cancellation rule as Encrypt: errCode -2 or lower turns a native success into
            // false.
            if (result) {
                //if cancle, return false
                result = (errCode > -2);
            }
            Marshal.FreeBSTR(input);
            Marshal.FreeBSTR(output);
            Console.WriteLine("Decrypt result = {0}, error = {1}", result, errCode);
            return result;
        }

        public static int GetEncryptFileSize(String input) {
            int errorCode = -1;
            int size = 0;
            IntPtr filePathPtr = Marshal.StringToBSTR(input);
            // The native bool and error code are ignored, so a call that writes nothing returns
            // the starting size 0.
            getEncryptedFileSize(filePathPtr, ref size, ref errorCode);
            Marshal.FreeBSTR(filePathPtr);
            return size;
        }

        public static int GetDecryptFileSize(String input) {
            int errorCode = -1;
            int size = 0;

            IntPtr filePathPtr = Marshal.StringToBSTR(input);
            // As in GetEncryptFileSize, only size is returned and it stays 0 if the native call
            // does not write it.
            getDecryptedFileSize(filePathPtr, ref size, ref errorCode);
            Marshal.FreeBSTR(filePathPtr);
            return size;
        }

        public static String GetOriName(String encryptedPath) {
            Boolean result = false;
            int errorCode = -1;
            int length = 0;
            IntPtr inPtr = Marshal.StringToBSTR(encryptedPath);

            IntPtr fileInfo = getOriginalFilename(inPtr, ref length, ref errorCode);
            Marshal.FreeBSTR(inPtr);
            // The array is four bytes longer than the copied name, and those bytes are zero. For
            // example, length 10 gives a 14-byte array whose bytes 10 to 13 are zero, so the
            // decoded string ends in four '\0' characters.
            byte[] fi = new byte[length + 4];
            Marshal.Copy(fileInfo, fi, 0, length);
            // These writes put zero into the four padding bytes again; only the first length bytes
            // come from native memory.
            fi[fi.Length - 1] = 0;
            fi[fi.Length - 2] = 0;
            fi[fi.Length - 3] = 0;
            fi[fi.Length - 4] = 0;
            // The native bytes are read as UTF-8, unlike the PINs, which are built with
            // Encoding.Default.
            String oriname = Encoding.UTF8.GetString(fi, 0, fi.Length);
            // TrimEnd drops every trailing '\0', both the four padding characters and any zeros
            // inside the native length.
            String path = oriname.TrimEnd(new char[] { '\0' });

            Console.WriteLine("GetOriName result = {0}, error = {1}", result, errorCode);
            return path;
        }

        public static bool ChangePassword(String oldPWD, String newPWD) {
            Boolean result = false;
            int errCode = -1;

            // Both PINs use Encoding.Default, matching LogIn, so a PIN set here is encoded the
            // same way when it is verified later.
            byte[] oldpin = Encoding.Default.GetBytes(oldPWD);
            byte[] createpin = Encoding.Default.GetBytes(newPWD);
            result = changePin(oldpin, oldpin.Length, createpin, createpin.Length, ref errCode);

            Console.WriteLine("ChangePassword result = {0}, error = {1}", result, errCode);
            return result;
        }

        public static int GetPasswordFailCount() {
            int count = 0;
            int errorCode = 0;
            Boolean result = false;

            // count is returned whatever the native bool is, so a call that writes nothing reads
            // as 0 failures.
            result = getVerifyPinFailedCount(ref count, ref errorCode);
            Console.WriteLine("GetPasswordFailCount result = {0}, error = {1}, count = {2}", result, errorCode, count);

            return count;
        }

        public static int GetPasswordOKCount() {
            int count = 0;
            int errorCode = 0;
            Boolean result = false;

            result = getVerifyPinOKCount(ref count, ref errorCode);
            Console.WriteLine("GetPasswordOKCount result = {0}, error = {1}, count = {2}", result, errorCode, count);

            return count;
        }

        public static void StopProcess() {
            stopProcess();
        }

        public static Boolean CheckFileEncryptedbySameCard(String inputPath) {
            Boolean result = false;
            int errorCode = -1;
            IntPtr path = Marshal.StringToBSTR(inputPath);

            result = isEncryptedbySameCard(path, ref errorCode);
            Marshal.FreeBSTR(path);
            Console.WriteLine("CheckFileAndCardMatched result = {0}, error = {1}", result, errorCode);
            return result;
        }

        public static void SetFirstUsed(Boolean isFirst) {
            Boolean result = false;
            // true is stored as count 0 and false as 1, which IsFirstUsed reads back as count ==
            // 0, so the two methods round-trip.
            int count = isFirst?0:1;
            int errorCode = -1;

            result = setUsedCount(count, ref errorCode);
            Console.WriteLine("SetFirstUsed result = {0}, error = {1}", result, errorCode);
        }

        public static Boolean IsFirstUsed() {
            Boolean result = false;
            int errorCode = -1;
            int count = 0;

            result = getUsedCount(ref count, ref errorCode);

            Console.WriteLine("getUsedCount result = {0}, error = {1}", result, errorCode);
            // If getUsedCount leaves count unwritten it stays 0, which is reported as first use.
            return count==0;
        }

        public static byte[] GetCardID() {
            Boolean result = false;
            byte[] idBytes = null;
            int errorCode = -1;
            int length = 0;
            try {
                // This starts as IntPtr.Zero, and getUniqueID overwrites it with the address of
                // the ID.
                IntPtr id = new IntPtr();
                length = getUniqueID(ref id, ref errorCode);
                // A negative length makes this allocation throw, which the catch below logs, and
                // the method then returns null.
                idBytes = new byte[length];
                Marshal.Copy(id, idBytes, 0, length);
                result = true;
            } catch (Exception e) {
                Console.WriteLine(e.Message);
            } finally {
                // The log runs only once the array exists; a zero length gives an empty array, not
                // null, with result true.
                if (idBytes != null) {
                    Console.WriteLine("getUniqueID result = {0}, error = {1}, length = {2}", result, errorCode, idBytes.Length);
                }
            }
            return idBytes;
        }

        public static Boolean CheckIsGSiCard(String sdPath) {
            Boolean result = false;

            //first close sa to avoid res being holding
            SAClose();
            result = SetSDCardPath(sdPath);
            if (result) {
                byte[] idBytes = GetCardID();
                // Any non-null array counts as a card, including an empty one from a zero-length
                // ID.
                result = idBytes != null;
            }

            return result;
        }

        public static void SAFEClose()
        {
            // Exposes the native close, which CheckIsGSiCard also calls before re-opening with a
            // new path.
            SAClose();
        }
    }
}
