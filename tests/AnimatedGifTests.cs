/*
 * Calls the Demo form's paint and timer handlers directly. Each paint should show the next GIF
 * frame and wrap after the last one, and each tick should put the paints counted since the
 * previous tick into the title.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

public class AnimatedGifTests
{
    [Fact]
    public void PaintsShowSuccessiveFramesAndWrapAndTickPutsTheirCountInTitle()
    {
        var form = new Demo();
        ((System.Timers.Timer)Forms.Field(form, "aTimer")).Enabled = false;
        var bmp = new Bitmap(form.ClientSize.Width, form.ClientSize.Height);
        var shades = new List<int>();
        for (int i = 0; i < 5; i++)
        {
            using (Graphics g = Graphics.FromImage(bmp))
                Forms.Call(form, "OnPaint", new PaintEventArgs(g, form.ClientRectangle));
            shades.Add(bmp.GetPixel(100, 100).R);
        }
        // Batterfly.gif's frames are flat shades 0x20, 0x60, 0xa0, 0xe0; the first paint moves on from frame 0.
        Assert.Equal(new[] { 0x60, 0xa0, 0xe0, 0x20, 0x60 }, shades);

        Forms.Call(form, "Timer_Elapsed", form, null);
        Assert.Equal("Animated GIF in WinForms - 5 FPS", form.Text);
        Forms.Call(form, "Timer_Elapsed", form, null);
        // A second tick with no paints in between reads 0, so each tick starts the count again.
        Assert.Equal("Animated GIF in WinForms - 0 FPS", form.Text);
    }
}
