using System.Runtime.InteropServices;

namespace Jasper
{
    internal class KeyboardSender
    {
        public enum VK : ushort
        {
            SHIFT = 0x10, CONTROL = 0x11, MENU = 0x12,
            ESCAPE = 0x1B, BACK = 0x08, TAB = 0x09, RETURN = 0x0D,
            // Navigation keys
            PRIOR = 0x21, NEXT = 0x22, END = 0x23, HOME = 0x24, 
            // Arrow keys
            LEFT = 0x25, UP = 0x26, RIGHT = 0x27, DOWN = 0x28,
            SELECT = 0x29, PRINT = 0x2A, EXECUTE = 0x2B, SNAPSHOT = 0x2C,
            // Insert, delete, help keys
            INSERT = 0x2D, DELETE = 0x2E, HELP = 0x2F,
            // Numpad
            NUMPAD0 = 0x60, NUMPAD1 = 0x61, NUMPAD2 = 0x62, NUMPAD3 = 0x63,
            NUMPAD4 = 0x64, NUMPAD5 = 0x65, NUMPAD6 = 0x66, NUMPAD7 = 0x67,
            NUMPAD8 = 0x68, NUMPAD9 = 0x69, MULTIPLY = 0x6A, ADD = 0x6B,
            SEPARATOR = 0x6C, SUBTRACT = 0x6D, DECIMAL = 0x6E, DIVIDE = 0x6F,
            // Function keys
            F1 = 0x70, F2 = 0x71, F3 = 0x72, F4 = 0x73,
            F5 = 0x74, F6 = 0x75, F7 = 0x76, F8 = 0x77,
            F9 = 0x78, F10 = 0x79, F11 = 0x7A, F12 = 0x7B,
            // OEM and media keys
            OEM_1 = 0xBA,
            OEM_PLUS = 0xBB,
            OEM_COMMA = 0xBC,
            OEM_MINUS = 0xBD,
            OEM_PERIOD = 0xBE,
            OEM_2 = 0xBF,
            OEM_3 = 0xC0 ,
            MEDIA_NEXT_TRACK = 0xB0,
            MEDIA_PREV_TRACK = 0xB1,
            MEDIA_STOP = 0xB2,
            MEDIA_PLAY_PAUSE = 0xB3,
            LWIN = 0x5B, // Left windows key
            RWIN = 0x5C, // right windows key
            } 

        public KeyboardSender()
        {
        }

        public void showDesktop()
        {
            // The letter goes in as a virtual-key code, and for letters that code equals the
            // uppercase character, so 'M' is used and not 'm'.
            sendKeys("win", 'M');
        }

        /// <summary>
        /// Copied from
        ///  from StackoverFlow (http://stackoverflow.com/questions/10355286/programmatically-pressing-a-key/10356387#10356387) 
        /// </summary>
        public void sendKeys(string specialKey, char key)
        {
            //# Define the expected number of vars for SendInput API:
            int count = 2;
            //#  Create structure to hold input event details:
            InputSender.INPUT[] InputWindow = new InputSender.INPUT[count];
            //#  Structure for key press input type from mouse or keyboard:

            InputSender.INPUT PressInput = new InputSender.INPUT();
            PressInput.type = InputSender.SendInputConstants.INPUT_KEYBOARD;
            PressInput.u.ki.wScan = 0;
            //# Value for time stamp, let system provide it
            PressInput.u.ki.time = 0;
            //# Specifies various aspects of a keystroke see MSDN for this value
            PressInput.u.ki.dwFlags = 0;
            //# Grab the Extinfo so the API sees this inputs source:

            PressInput.u.ki.dwExtraInfo = InputSender.GetMessageExtraInfo();

            switch (specialKey)
            {
                case "shift":
                    PressInput.u.ki.wVk = (ushort)VK.SHIFT;
                    break;
                case "ctrl":
                    PressInput.u.ki.wVk = (ushort)VK.CONTROL;
                    break;
                case "alt":
                    PressInput.u.ki.wVk = (ushort)VK.MENU;
                    break;
                case "win":
                    PressInput.u.ki.wVk = (ushort)VK.LWIN;
                    break;
                default:
                    break;
            }
            InputWindow[0] = PressInput;

            //# Structure for key press input type from mouse or keyboard:
            InputSender.INPUT KeyInput = new InputSender.INPUT();
            KeyInput.type = InputSender.SendInputConstants.INPUT_KEYBOARD;
            KeyInput.u.ki.wScan = 0;
            //# Value for time stamp, let system provide it
            KeyInput.u.ki.time = 0;
            //# Specifies various aspects of a keystroke see MSDN for this value
            KeyInput.u.ki.dwFlags = 0;
            //# Grab the Extinfo so the API sees this inputs source:
            KeyInput.u.ki.dwExtraInfo = InputSender.GetMessageExtraInfo();
            //# This sets the virtual key value to the entered character:
            KeyInput.u.ki.wVk = key;
            //# Then let the structure ride, sending the input events to the API for processing:
            InputWindow[1] = KeyInput;

            // The first call presses the modifier and then the key, in array order, so the key
            // arrives while the modifier is down.
            InputSender.sendInput((uint)count, InputWindow, Marshal.SizeOf(InputWindow[0]));
            //# Now cleanup by specifying the structure as a keyup event.
            InputWindow[0].u.ki.dwFlags = InputSender.SendInputConstants.KEYEVENTF_KEYUP;
            InputWindow[1].u.ki.dwFlags = InputSender.SendInputConstants.KEYEVENTF_KEYUP;
            InputSender.sendInput((uint)count, InputWindow, Marshal.SizeOf(InputWindow[0]));
        }
    }
}
