/*
 * Keeps a check box in step with a mute control on each audio mixer the system opens. Creating the
 * handle fills the mixers list with (handle, control ID) pairs, which clicks, window messages and
 * handle teardown then walk. Mixers report to this control's window, so their notices reach
 * WndProc.
 */
using System;
using System.Windows.Forms;
using Microsoft.FSharp.Collections;
using MixerMute;
using static Eldevo.Windows.Forms.NativeMethods;

namespace Eldevo.Windows.Forms
{
    public unsafe class MuteCheckBox : CheckBox
    {
        internal FSharpList<Tuple<nint, int>> mixers = FSharpList<Tuple<nint, int>>.Empty;

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The 37 four-byte ints give the 148 bytes named in cbmxctrl. The buffer is reused for
            // each mixer, since only control[1] is copied out.
            int* control = stackalloc int[37]; // a MIXERCONTROLA, 148 bytes
            // Indexes count up from 0 and stop at the first index mixerOpen rejects; every opened
            // handle is either kept or closed.
            for (int id = 0; mixerOpen(out nint handle, id, Handle, 0, 0x10000) == 0; id++)
            {
                var line = new MIXERLINE { cbStruct = sizeof(MIXERLINE), dwComponentType = 4 };
                if (mixerGetLineInfo(handle, ref line, 0x80000003) == 0
                    && new MIXERLINECONTROLS { cbStruct = sizeof(MIXERLINECONTROLS), dwLineID = line.dwLineID, dwControlType = 0x20010002, cControls = 1, cbmxctrl = 148, pamxctrl = (nint)control } is var controls
                    && mixerGetLineControls(handle, ref controls, 0x80000002) == 0)
                {
                    // Cons prepends, so the list runs from the highest kept index down. control[1]
                    // is the record's second field, its control ID.
                    mixers = FSharpList<Tuple<nint, int>>.Cons(Tuple.Create(handle, control[1]), mixers);
                    // Checked is overwritten for each kept mixer, so after the loop it reflects
                    // the last one found.
                    updateState(handle, control[1]);
                }
                else mixerClose(handle);
            }
        }

        internal void updateState(nint handle, int cookie) => Checked = controlValue(handle, cookie) != 0;

        internal static int controlValue(nint handle, int cookie, int? value = null)
        {
            // With no value the call reads into current, which starts at 0; with a value it writes
            // that value and returns it unchanged.
            int current = value ?? 0;
            var details = new MIXERCONTROLDETAILS { cbStruct = sizeof(MIXERCONTROLDETAILS), dwControlID = cookie, cChannels = 1, cbDetails = 4, paDetails = (nint)(&current) };
            if (value == null) mixerGetControlDetails(handle, ref details, 0x80000000);
            else mixerSetControlDetails(handle, ref details, 0x80000000);
            return current;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ListModule.Iterate(new MuteHelpers.MuteCheckBoxCapture { @this = this }, mixers);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x3D1) ListModule.Iterate(new MuteHelpers.MessageStateHandler(this, m), mixers);
            base.WndProc(ref m);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            ListModule.Iterate(new MuteHelpers.MixerCloser(), mixers);
            // Emptied so a recreated handle starts a fresh list instead of reusing closed handles.
            mixers = FSharpList<Tuple<nint, int>>.Empty;
            base.OnHandleDestroyed(e);
        }
    }
}
