/*
 * Three serializable F# function objects, each taking a (handle, int) tuple and returning unit,
 * wrap MuteCheckBox and mixer operations so they can be passed wherever such an F# function is
 * expected. One checks a stored window message against the tuple before refreshing the check box
 * state. Another closes the mixer handle, and the third writes the box's checked state to the
 * mixer control.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace MixerMute
{
    internal static class MuteHelpers
    {
        /// <summary>
        /// The captured message filters calls: state is refreshed only when its WParam equals the
        /// tuple's handle and its LParam, cast to int, equals the second item.
        /// </summary>
        [Serializable]
        internal class MessageStateHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<nint, int>, global::Microsoft.FSharp.Core.Unit>
        {
            public global::Eldevo.Windows.Forms.MuteCheckBox CheckBox;

            public global::System.Windows.Forms.Message WindowMessage;

            internal MessageStateHandler(global::Eldevo.Windows.Forms.MuteCheckBox checkBox, global::System.Windows.Forms.Message windowMessage)
            {
                this.CheckBox = checkBox;
                this.WindowMessage = windowMessage;
            }

            public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Tuple<nint, int> tupledArg)
            {
                nint handle = tupledArg.Item1;
                int cookie = tupledArg.Item2;
                if (WindowMessage.WParam == handle && (int)WindowMessage.LParam == cookie)
                {
                    CheckBox.updateState(handle, cookie);
                }
                // Null is how F# represents the unit value.
                return null;
            }
        }

        [Serializable]
        internal class MixerCloser : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<nint, int>, global::Microsoft.FSharp.Core.Unit>
        {
            internal MixerCloser()
            {
            }

            public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Tuple<nint, int> x)
            {
                global::Eldevo.Windows.Forms.NativeMethods.mixerClose(x.Item1);
                return null;
            }
        }

        [Serializable]
        internal class MuteCheckBoxCapture : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<nint, int>, global::Microsoft.FSharp.Core.Unit>
        {
            public global::Eldevo.Windows.Forms.MuteCheckBox @this;

            public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Tuple<nint, int> x)
            {
                // Checked maps to 1 and unchecked to 0; a checked box given (h, 5) calls
                // controlValue(h, 5, 1).
                global::Eldevo.Windows.Forms.MuteCheckBox.controlValue(x.Item1, x.Item2, @this.Checked ? 1 : 0);
                return null;
            }
        }
    }
}
