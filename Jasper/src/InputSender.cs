using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Jasper
{
    /// <summary>
    /// The object must be deleted is this code is no longer needed
    /// This object is taken from from (http://www.pinvoke.net/default.aspx/user32/SendInput.html) 
    /// at from StackoverFlow (http://stackoverflow.com/questions/10355286/programmatically-pressing-a-key/10356387#10356387).
    /// </summary>
    /// <remarks>
    /// As slow as it was really needed to create a inputSender in order to get
    /// it to pass one key combination along to the windows OS.
    /// </remarks>
    public sealed class InputSender
    {
        //// Must be deleted when the class is deleted the following stuff is from (http://www.pinvoke.net/default.aspx/user32/SendInput.html)
        public class SendInputConstants
        {
            //INPUT.type dwFlags constants for SendInput
            public const Int32 INPUT_MOUSE = 0x0;
            public const Int32 INPUT_KEYBOARD = 0x1;
            public const Int32 INPUT_HARDWARE = 0x2;

            public const UInt32 KEYEVENTF_EXTENDEDKEY = 0x0001;
            public const UInt32 KEYEVENTF_KEYUP = 0x0002;
            public const UInt32 KEYEVENTF_UNICODE = 0x0004;
            public const UInt32 KEYEVENTF_SCANCODE = 0x0008;

            public const UInt32 XBUTTON1 = 0x0001;
            public const UInt32 XBUTTON2 = 0x0002;

            public const UInt32 MOUSEEVENTF_MOVE = 0x0001;
            public const UInt32 MOUSEEVENTF_LEFTDOWN = 0x0002;
            public const UInt32 MOUSEEVENTF_LEFTUP = 0x0004;
            public const UInt32 MOUSEEVENTF_RIGHTDOWN = 0x0008;
            public const UInt32 MOUSEEVENTF_RIGHTUP = 0x0010;
            public const UInt32 MOUSEEVENTF_MIDDLEDOWN = 0x0020;
            public const UInt32 MOUSEEVENTF_MIDDLEUP = 0x0040;
            public const UInt32 MOUSEEVENTF_XDOWN = 0x0080;
            public const UInt32 MOUSEEVENTF_XUP = 0x0100;
            public const UInt32 MOUSEEVENTF_WHEEL = 0x0800;
            public const UInt32 MOUSEEVENTF_VIRTUALDESK = 0x4000;
            public const UInt32 MOUSEEVENTF_ABSOLUTE = 0x8000;
        }
        public struct KEYBDINPUT
        {
            public UInt16 wVk;
            public UInt16 wScan;
            public UInt32 dwFlags;
            public UInt32 time;
            public IntPtr dwExtraInfo;
        }
        public struct HARDWAREINPUT
        {
            public UInt32 uMsg;
            public UInt16 wParamL;
            public UInt16 wParamH;
        }

        public struct MOUSEINPUT
        {
            public Int32 dx;
            public Int32 dy;
            public UInt32 mouseData;
            public UInt32 dwFlags;
            public UInt32 time;
            public IntPtr dwExtraInfo;
        }

        /// <summary>
        /// The union follows the 4-byte type field at its own alignment, as in the native struct
        /// (offset 4 in a 32-bit process, 8 in a 64-bit one), and cbSize must be the size of this
        /// whole struct.
        /// </summary>
        public struct INPUT
        {
            public Int32 type;
            public INPUTUNION u;
        }

        /// <summary>
        /// Explicit layout imitates the native union: mouse, keyboard and hardware data all begin
        /// at its start.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct INPUTUNION
        {
            [FieldOffset(0)]
            public MOUSEINPUT mi;
            [FieldOffset(0)]
            public KEYBDINPUT ki;
            [FieldOffset(0)]
            public HARDWAREINPUT hi;
        }
        //// Must be deleted when the class is deleted the following stuff is from (http://www.pinvoke.net/default.aspx/user32/SendInput.html)
        /// <summary>
        /// This was taken from 
        /// from StackoverFlow (http://stackoverflow.com/questions/10355286/programmatically-pressing-a-key/10356387#10356387).
        /// or 
        /// http://www.pinvoke.net/default.aspx/user32/SendInput.html
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        static extern uint SendInput(uint nInputs, INPUT[] pInputs, int cbSize);


        [DllImport("user32.dll")]
        public static extern IntPtr GetMessageExtraInfo();

        /// <summary>
        /// Turns a SendInput return of zero, meaning no events were inserted, into a Win32Exception
        /// that carries the last error code; the P/Invoke is declared with SetLastError so that
        /// code is kept.
        /// </summary>
        public static void sendInput(uint nInputs, InputSender.INPUT[] pInputs, int cbSize)
        {
            if (SendInput(nInputs, pInputs, cbSize) == 0)
            {
                int error = Marshal.GetLastWin32Error();
                throw new Win32Exception(error);
            }
        }

    }
}
