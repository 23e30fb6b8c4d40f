/*
 * Declares the winmm mixer functions and the three records they take, packed with no padding so
 * sizeof gives the byte count callers put in cbStruct. Each function returns 0 on success, which
 * is what callers test.
 */
using System.Runtime.InteropServices;

namespace Eldevo.Windows.Forms
{
    internal static unsafe class NativeMethods
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct MIXERLINE
        {
            /// <summary>
            /// In a 64-bit process sizeof is 20 + 8 + 16 + 128 = 172 bytes, and 168 in a 32-bit
            /// one, because dwUser follows pointer width.
            /// </summary>
            public int cbStruct, dwDestination, dwSource, dwLineID, fdwLine;
            public nint dwUser;
            public int dwComponentType, cChannels, cConnections, cControls;
            public fixed byte szShortName[16], szName[64], Target[48];
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct MIXERLINECONTROLS
        {
            public int cbStruct, dwLineID, dwControlType, cControls, cbmxctrl;
            public nint pamxctrl;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct MIXERCONTROLDETAILS
        {
            public int cbStruct, dwControlID, cChannels;
            public nint hwndOwner;
            public int cbDetails;
            public nint paDetails;
        }

        [DllImport("winmm.dll")] internal static extern int mixerOpen(out nint phmx, int uMxId, nint dwCallback, nint dwInstance, int fdwOpen);
        [DllImport("winmm.dll")] internal static extern int mixerClose(nint hmx);
        /// <summary>
        /// Names without a plain export, such as this one, bind to their A-suffixed form under the
        /// default ANSI character set, which matches the byte-string layouts above.
        /// </summary>
        [DllImport("winmm.dll")] internal static extern int mixerGetLineInfo(nint hmxobj, ref MIXERLINE pmxl, uint fdwInfo);
        [DllImport("winmm.dll")] internal static extern int mixerGetLineControls(nint hmxobj, ref MIXERLINECONTROLS pmxlc, uint fdwControls);
        [DllImport("winmm.dll")] internal static extern int mixerGetControlDetails(nint hmxobj, ref MIXERCONTROLDETAILS pmxcd, uint fdwDetails);
        [DllImport("winmm.dll")] internal static extern int mixerSetControlDetails(nint hmxobj, ref MIXERCONTROLDETAILS pmxcd, uint fdwDetails);
    }
}
