/*
 * Starts the message loop on an STA thread with one form holding a single MuteCheckBox labelled
 * Mute.
 */
using System;
using System.Windows.Forms;
using Eldevo.Windows.Forms;

namespace MixerMute
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new Form { Text = "MixerMute", Controls = { new MuteCheckBox { Text = "Mute" } } });
        }
    }
}
