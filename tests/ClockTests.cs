/*
 * Paints the clock form into a 200x200 bitmap and samples pixels at polar positions to check the
 * face, hash marks and three hands against the current time. It then checks the tick title and
 * RadialPoint's mapping.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GDIPlusClock;
using Xunit;

public class ClockTests
{
    // The pixel at distance r from the centre of a 200x200 face, at clock position p of 60.
    static Color At(Bitmap bmp, double r, double p, int dx = 0, int dy = 0)
    {
        // The angle is p·π/30, so 60 positions make one turn; x adds the sine and y subtracts the
        // cosine because screen y grows downward, e.g. r 50, p 15 gives (150, 100).
        return bmp.GetPixel(100 + (int)Math.Round(r * Math.Sin(p * Math.PI / 30)) + dx, 100 - (int)Math.Round(r * Math.Cos(p * Math.PI / 30)) + dy);
    }

    static bool Near(Bitmap bmp, double r, double p, Func<Color, bool> test)
    {
        // Searches a 5x5 block around the point so rounding and antialiasing of thin lines cannot
        // make it miss.
        for (int dx = -2; dx <= 2; dx++)
            for (int dy = -2; dy <= 2; dy++)
                if (test(At(bmp, r, p, dx, dy)))
                    return true;
        return false;
    }

    [Fact]
    public void PaintsFaceAndHandsForNowAndTickSetsTitle()
    {
        var form = new frmClock { ClientSize = new Size(200, 200) };
        var bmp = new Bitmap(200, 200);
        DateTime now;
        do
        {
            now = DateTime.Now;
            using (Graphics g = Graphics.FromImage(bmp))
                Forms.Call(form, "OnPaint", new PaintEventArgs(g, form.ClientRectangle));
        } while (now.Second != DateTime.Now.Second);

        Assert.Equal(0, bmp.GetPixel(2, 2).A);
        Assert.True(Near(bmp, 92, 7.5, c => c.R > 225) && Near(bmp, 92, 37.5, c => c.R < 200), "gradient face");
        // Hash marks are black; only the second hand reaches over them.
        Assert.True(At(bmp, 90, 0).R < 30 && At(bmp, 90, 15).R < 30, "hash marks");
        // Minute / 12 is integer division, so the hour hand moves one position per 12 minutes,
        // e.g. 3:25 gives 15 + 2 = 17.
        Assert.True(Near(bmp, 50, now.Hour * 5 + now.Minute / 12, c => c.R < 60), "hour hand");
        Assert.True(Near(bmp, 60, now.Minute, c => c.R < 160), "minute hand");
        Assert.True(Near(bmp, 75, now.Second, c => c.G - c.R > 10), "second hand");

        string time;
        do
        {
            time = DateTime.Now.ToLongTimeString();
            Forms.Call(form, "clkTimer_Tick", form, EventArgs.Empty);
        } while (time != DateTime.Now.ToLongTimeString());
        Assert.Equal(time + " - GDI+ Clock", form.Text);
    }

    [Fact]
    public void RadialPointStartsAtTopTurnsClockwiseAndWraps()
    {
        var form = new frmClock { ClientSize = new Size(200, 200) };
        Assert.Equal(new Point(100, 50), Forms.Call(form, "RadialPoint", 50, 0));
        Assert.Equal(new Point(150, 100), Forms.Call(form, "RadialPoint", 50, 15));
        Assert.Equal(new Point(150, 100), Forms.Call(form, "RadialPoint", 50, 75));
    }
}
