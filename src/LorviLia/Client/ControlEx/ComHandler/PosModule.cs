/*
 * Wraps the terminal's native hardware library: most members call its exported functions directly,
 * while IsOnline and startScan add the byte-buffer marshaling around them. IsOnline sends a
 * NUL-terminated copy of the address, and startScan fills a fixed buffer, optionally triggers a
 * reminder, then turns the bytes back into text. The client form calls SpHardWareInit and
 * SpScanPwrOn before any scan.
 */
namespace LorviLia.Client.ControlEx.ComHandler
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    public class PosModule
    {
        public static bool IsOnline(string IP)
        {
            // Default-code-page bytes plus a trailing NUL form a C-style string, so an 8-character
            // address becomes 9 bytes; only a -1 result counts as offline.
            byte[] ip = Encoding.Default.GetBytes(IP + '\0');
            return (SpIsOnConnect(ip) != -1);
        }

        public static bool IsOnline()
        {
            return IsOnline("203.0.113.10");
        }

        public static string startScan()
        {
            // Defaults to the motor-and-sound reminder after each read.
            return startScan(Mode.MotorSound);
        }

        public static string startScan(Mode mode)
        {
            try
            {
                // SpStartScan is told the buffer holds 50 bytes, so the array size and that
                // argument must change together.
                byte[] barCode = new byte[50];
                SpStartScan(barCode, 50);
                // None (-1) is a sentinel checked only here and never sent to the native call; the
                // other members are passed as their integer values.
                if (mode != Mode.None)
                {
                    SpScanReminder((int) mode);
                }
                // All 50 bytes are decoded and trailing NULs trimmed: "123" followed by 47 zero
                // bytes returns "123", and an untouched buffer returns an empty string.
                return Encoding.ASCII.GetString(barCode, 0, 50).TrimEnd('\0');
            }
            catch
            {
                // Any failure returns an empty string, as a read with no data does, so the caller
                // reminds the terminal and builds no URL.
                return "";
            }
        }

        [DllImport("spHardWareInterface.dll")]
        public static extern int SpAutoSleepDI();
        [DllImport("spHardWareInterface.dll")]
        public static extern int SpAutoSleepEN();
        [DllImport("spHardWareInterface.dll")]
        public static extern void SpCallControlPanel(int num);
        [DllImport("spHardWareInterface.dll")]
        public static extern int SpCloseLCD();
        [DllImport("spHardWareInterface.dll")]
        public static extern int SpGetBatState(ref uint pBatVol);
        [DllImport("spHardWareInterface.dll")]
        public static extern int SpGPRSConnect(ref int pSignal);
        [DllImport("spHardWareInterface.dll")]
        public static extern void SpGPRSDisConnect();
        [DllImport("spHardWareInterface.dll")]
        public static extern void SpHardWareDeInit();
        [DllImport("spHardWareInterface.dll")]
        public static extern int SpHardWareInit();
        [DllImport("spHardWareInterface.dll")]
        public static extern int SpIsOnConnect(byte[] ip);
        [DllImport("spHardWareInterface.dll")]
        public static extern int SpOpenLCD();
        [DllImport("spHardWareInterface.dll")]
        public static extern int SpQueryConnections();
        [DllImport("spHardWareInterface.dll")]
        public static extern int SpScanPwrOff();
        [DllImport("spHardWareInterface.dll")]
        public static extern int SpScanPwrOn();
        [DllImport("spHardWareInterface.dll")]
        public static extern void SpScanReminder(int mode);
        [DllImport("spHardWareInterface.dll")]
        public static extern int SpSetSleepTime(uint time);
        [DllImport("spHardWareInterface.dll")]
        private static extern bool SpSetTime(ref SystemTime st);
        [DllImport("spHardWareInterface.dll")]
        public static extern int SpSleep();
        [DllImport("spHardWareInterface.dll")]
        public static extern int SpStartScan(byte[] barCode, uint barLen);

        public enum Mode
        {
            None = -1,
            Motor = 1,
            MotorSound = 0,
            Sound = 2
        }

        /// <summary>
        /// Eight ushort fields in Win32 SYSTEMTIME order, passed by reference to SpSetTime; their
        /// order sets the native layout, so it must not change.
        /// </summary>
        internal struct SystemTime
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }
    }
}
