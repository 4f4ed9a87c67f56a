// Stand-in for the control processor's runtime library (the device is not here): the script
// language's built-in functions. Strings hold characters 0-255 and positions are 1-based.
using System;
using System.Threading;
using Crestron.Logos.SplusObjects;

namespace Crestron.Logos.SplusLibrary
{
    public static class Functions
    {
        public static bool TestForTrue(int value) { return value != 0; }

        public static int BoolToInt(bool value) { return value ? 1 : 0; }

        public static string Chr(int code) { return new string((char)(code & 0xFF), 1); }

        public static int Length(string text) { return text.Length; }

        /// <summary>
        /// The text from the 1-based position start, at most length characters; it stops at the end.
        /// </summary>
        public static string Mid(string text, int start, int length)
        {
            if (start > text.Length)
            {
                return "";
            }
            return text.Substring(start - 1, Math.Min(length, text.Length - start + 1));
        }

        public static void ClearBuffer(StringInput input) { input.Clear(); }

        /// <summary>
        /// Drives a digital output to 1, and back to 0 after time hundredths of a second, without
        /// blocking the caller.
        /// </summary>
        public static void Pulse(int time, object output)
        {
            var digital = (DigitalOutput)output;
            digital.Value = 1;
            digital.Owner.After(time, () => digital.Value = 0, CancellationToken.None);
        }

        public static void Delay(int time) { Thread.Sleep(time * 10); }
    }
}
