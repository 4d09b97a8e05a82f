/*
 * Animates a GIF's frames by drawing one frame per paint, then invalidating so that painting
 * repeats. A one-second timer shows the paint count in the title and resets it, giving frames per
 * second.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Timers;
public class Demo : System.Windows.Forms.Form
{
  private int framesPerSecondCount, curFrame;
  private Image img;
  private System.Timers.Timer aTimer;

  public Demo()
  {
    curFrame = 0;

    img = new Bitmap("Batterfly.gif");
    // turn on all double buffer support
    this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
    this.SetStyle(ControlStyles.DoubleBuffer, true);
    this.SetStyle(ControlStyles.UserPaint, true);

    this.AutoScaleBaseSize = new Size(5, 13);
    this.ClientSize = new Size(448, 342);
    this.Name = "Demo";
    this.Text = "Animated GIF in WinForms";
    this.Paint += new PaintEventHandler(Demo_Paint);
    aTimer = new System.Timers.Timer();
    // Elapsed runs on the form's UI thread, so updating Text and resetting the counter cannot race
    // with Demo_Paint.
    aTimer.SynchronizingObject = this;
    aTimer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
    aTimer.Interval=1000;
    aTimer.Enabled=true;
  }

  // The main entry point for the application.
  static void Main()
  {
    Application.Run(new Demo());
  }

  private void Demo_Paint(object sender, PaintEventArgs e)
  {
    Graphics g = e.Graphics;
    int frameCount = img.GetFrameCount(FrameDimension.Time);
    curFrame++;
    framesPerSecondCount++;

    // Wraps the index; with 4 frames, curFrame goes 1, 2, 3, 0.
    if (curFrame >= frameCount)
      curFrame = 0;

    img.SelectActiveFrame(FrameDimension.Time, curFrame);
    g.DrawImage(img, this.ClientRectangle);

    // Requests the next paint, which keeps the animation running.
    this.Invalidate();
  }
  
  private void Timer_Elapsed(object sender, ElapsedEventArgs e)
  {
    this.Text = "Animated GIF in WinForms - " + framesPerSecondCount + " FPS";
    framesPerSecondCount = 0;
  }      
}
