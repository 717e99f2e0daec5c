/*
 * Mutes, unmutes and steps the wave-out volume through waveOutGetVolume and waveOutSetVolume,
 * which pack the left channel into the low 16 bits and the right into the high 16 bits of one
 * 32-bit value. getVolume unpacks that value, calcSets moves both channels by one fixed step with
 * clamping, and setVolume packs it again. A muted flag and a saved pair of levels are shared by
 * mute, unMute and the step methods; steps are ignored while muted, so unMute restores the level
 * saved before muting.
 */
using System;

// This is needed for the native methods
using System.Runtime.InteropServices;


namespace Jasper
{
    public class VolumeChanger
    {
        private bool muted;
        private UInt16 volLeftB4Mute;
        private UInt16 volRightB4Mute;
        private UInt16 VOLUME_CHANGE_AMMT;
        private enum Sign { increase, decrease }

        // This is needed for the native methods
        IntPtr _hwo = IntPtr.Zero;

        public VolumeChanger()
        {
            muted = false;

            // The saved levels start as the volume at construction, so unMute before any mute
            // restores that level.
            getVolume(out volLeftB4Mute, out volRightB4Mute);

            // 65535 / 11000 is about 5.96, so six raising steps from silence reach full volume
            // (66000, clamped to 65535).
            VOLUME_CHANGE_AMMT = 11000; // Standard volume change number
        }

        public void mute()
        {
            // The level is captured just before zeroing, and only when not muted already, so a
            // second mute does not save 0 over it.
            if (!muted)
            {
                getVolume(out volLeftB4Mute, out volRightB4Mute);
            }
            setVolume(0, 0);
            muted = true;
        }


        public void unMute()
        {
            // Restores the saved levels even when not muted, replacing any volume set since they
            // were saved.
            setVolume(volLeftB4Mute, volRightB4Mute);

            muted = false;
        }

        public void increaseVolume()
        {
            // Ignored while muted, so the channels stay at 0 and the saved levels are untouched.
            if (!muted)
            {   
                changeVolume(Sign.increase);
            }
        }

        public void decreaseVolume()
        {
            if (!muted)
            {
                changeVolume(Sign.decrease);
            }
        }

        private void changeVolume(Sign sign)
        {
            UInt16 outLeft, outRight;
            try
            {
                // A failed read yields 0 for both channels, and the step is then applied from 0;
                // only an exception thrown while reading or computing returns without setting
                // anything.
                getVolume(out outLeft, out outRight);
                int change;
                if (sign == Sign.increase)
                {
                    change = VOLUME_CHANGE_AMMT;
                }
                else
                {
                    change = -1 * VOLUME_CHANGE_AMMT;
                }
                calcSets(ref outLeft, ref outRight, change);
            }
            catch (Exception)
            {
                return;
            }
            setVolume(outLeft, outRight);
        }

        private void calcSets(ref UInt16 volLeft, ref UInt16 volRight, int change)
        {
            int nLeft, nRight;
            // Lowering: when both results stay above 0 the step is subtracted as is; otherwise
            // each channel is clamped at 0 on its own. Left 5000, right 20000 and change -11000
            // give -6000 and 9000, so left becomes 0 and right 9000.
            if (change < 0)
            {
                nLeft = volLeft + change;
                nRight = volRight + change;
                if (nLeft > 0 && nRight > 0)
                {
                    change *= -1;
                    volLeft = (UInt16)(volLeft - change);
                    volRight = (UInt16)(volRight - change);
                    return;
                }
                else {
                    volLeft = (UInt16)Math.Max(nLeft, 0); volRight = (UInt16)Math.Max(nRight, 0);
                    return;
                }
            }
            else {
                // Raising mirrors this against 65535: left 60000, right 30000 and change 11000
                // give 71000 and 41000, so left becomes 65535 and right 41000.
                nLeft = volLeft + change;
                nRight = volRight + change;
                if ((nLeft < UInt16.MaxValue) && (nRight < UInt16.MaxValue))
                {
                    volLeft = (UInt16)(volLeft + change);
                    volRight = (UInt16)(volRight + change);
                    return;
                }
                else
                {
                    volLeft = (UInt16)Math.Min(nLeft, UInt16.MaxValue); volRight = (UInt16)Math.Min(nRight, UInt16.MaxValue);
                    return;
                }
            }
        }

        private int getVolume(out UInt16 volLeft, out UInt16 volRight)
        {
            UInt32 dwVolume = 0;
            int Result = NativeMethods.waveOutGetVolume(_hwo, out dwVolume);

            // On a nonzero result both outputs are 0 and the code is returned; callers here ignore
            // it.
            if (Result != NativeMethods.MMSYSERR_NOERROR)
            {
                volLeft = 0;
                volRight = 0;
                return Result;
            }

            //Calculate the volume
            volLeft = (UInt16)(dwVolume & 0x0000ffff); //Left Channel or Mono
            // dwVolume 0x80004000 gives left 0x4000 and right 0x8000.
            volRight = (UInt16)(dwVolume >> 16); //Right Channel

            return NativeMethods.MMSYSERR_NOERROR;
        }

        private int setVolume(UInt16 volLeft, UInt16 volRight)
        {
            // Reverses the unpacking in getVolume: left 0x4000 and right 0x8000 give 0x80004000.
            UInt32 dwVolume = (UInt32)(volLeft & 0x0000ffff) | ((UInt32)volRight << 16); //Create a new volume level
            int Result = NativeMethods.waveOutSetVolume(_hwo, dwVolume); //Set the volume
            return Result;
        }
    }

    public class NativeMethods
    {
        public const int MIN_VOLUME = 0;
        public const int MAX_VOLUME = 0xFFFF;

        public const int MMSYSERR_NOERROR = 0; // no error
        public const int MMSYSERR_BADDEVICEID = 2; // device ID out of range
        public const int MMSYSERR_INVALHANDLE = 5; // invalid handle
        public const int MMSYSERR_NODRIVER = 6; // no device driver present
        public const int MMSYSERR_NOMEM = 7; // memory allocation error
        public const int MMSYSERR_NOTSUPPORTED = 8; // function not supported
        public const int MMSYSERR_INVALPARAM = 11;

        /// <summary>
        /// http://msdn.microsoft.com/en-us/library/dd743874(VS.85).aspx
        /// </summary>
        [DllImport("winmm.dll")]
        public static extern int waveOutGetVolume(
            IntPtr hwo,
            out UInt32 dwVolume
        );

        // http://msdn.microsoft.com/en-us/library/dd743838(VS.85).aspx
        [DllImport("winmm.dll")]
        public static extern int waveOutSetVolume(
            IntPtr hwo,
            UInt32 dwVolume
        );
    }

}
