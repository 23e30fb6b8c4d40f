/*
 * Tests the box against the machine's real mixers through a subclass that exposes the protected
 * click and message handlers.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Eldevo.Windows.Forms;
using Xunit;

public class MuteCheckBoxTests
{
    class Box : MuteCheckBox
    {
        public void click() => OnClick(EventArgs.Empty);
        public void send(IntPtr handle, int cookie) { var m = Message.Create(Handle, 0x3D1, handle, (IntPtr)cookie); WndProc(ref m); }
    }

    /// <summary>
    /// With a value, writes it to every kept control, closes the form and returns a fresh box, so
    /// the new handle reads that state at start-up.
    /// </summary>
    static Box open(int? mute = null)
    {
        var box = new Box();
        new Form { Controls = { box } }.Show();
        if (mute == null) return box;
        foreach (var m in box.mixers) MuteCheckBox.controlValue(m.Item1, m.Item2, mute);
        box.FindForm().Close();
        return open();
    }

    static int[] values(Box box) => box.mixers.Select(m => MuteCheckBox.controlValue(m.Item1, m.Item2)).ToArray();

    [Fact]
    public void startShowsMutedMixersChecked() => Assert.True(open(1).Checked);

    [Fact]
    public void clickSetsEveryMixer()
    {
        var box = open(0);
        box.click();
        Assert.Equal(new[] { 1, 1 }, values(box));
        box.click();
        Assert.Equal(new[] { 0, 0 }, values(box));
    }

    [Fact]
    public void controlChangeIsFollowedForOwnControlOnly()
    {
        var box = open(0);
        var (handle, cookie) = box.mixers.Head;
        MuteCheckBox.controlValue(handle, cookie, 1);
        // cookie + 1 is a control ID the box did not keep, so Checked must stay false.
        box.send(handle, cookie + 1);
        Assert.False(box.Checked);
        box.send(handle, cookie);
        Assert.True(box.Checked);
    }

    [Fact]
    public void closingClosesEveryMixer()
    {
        var box = open();
        // Copied before closing because OnHandleDestroyed empties the field. A result other than 0
        // from closing again shows each handle was already closed.
        var mixers = box.mixers;
        box.FindForm().Close();
        Assert.Equal(new[] { 5, 5 }, mixers.Select(m => NativeMethods.mixerClose(m.Item1)));
    }
}
