/*
 * Draws an analog clock in a Windows Forms window with GDI+ and redraws it about once a second. A
 * timer started in the constructor writes the long time string into the title bar and invalidates
 * the form, and the Paint that follows redraws the face, hour marks, three hands and center cap
 * from DateTime.Now. Every position comes from RadialPoint, which maps a dial position and a
 * radius to a point around the client-area center. Each brush and pen is disposed in a finally
 * block right after its single use.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace GDIPlusClock
{
    public class frmClock : Form
    {
        private Timer clkTimer;
        public frmClock() : base()
        {
            clkTimer = new Timer();
            clkTimer.Enabled = true;
            // With a 1000 ms interval the title and hands update about once per second.
            clkTimer.Interval = 1000;
            clkTimer.Tick += new EventHandler(this.clkTimer_Tick);
            this.Load += new EventHandler(this.frmClock_Load);
            this.Paint += new PaintEventHandler(this.frmClock_Paint);
        }

        [STAThread()]
        private static void Main()
        {
            Application.Run(new frmClock());
        }

        /// <summary>
        /// Maps a dial position on the 60-step clock face to a point. Position 15 gives angle 0,
        /// which points right. Each step turns 6 degrees clockwise, because the angle is negated
        /// and the sine is subtracted from Y, which grows downward on screen. For example, 0 gives
        /// (-15 % 60) = -15 and an angle of π/2, which points straight up. Values above 59, such as
        /// seconds + 30, wrap through the modulo.
        /// </summary>
        private Point RadialPoint(int radius, int seconds)
        {
            Point basePoint = new Point(this.ClientRectangle.Width / 2, this.ClientRectangle.Height / 2);
            double angle = -((seconds - 15) % 60) * Math.PI / 30;
            return new Point(basePoint.X + (int)(radius * Math.Cos(angle)), basePoint.Y - (int)(radius * Math.Sin(angle)));
        }

        private void frmClock_Paint(object sender, PaintEventArgs e)
        {
            DateTime now = DateTime.Now;
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;
            Point centerPoint = new Point(this.ClientRectangle.Width / 2, this.ClientRectangle.Height / 2);
            // Uses half the smaller client dimension so the whole dial fits inside a non-square
            // window.
            int radius = Math.Min(this.ClientRectangle.Width, this.ClientRectangle.Height) / 2;
            // Gradient background
            LinearGradientBrush backBrush = new LinearGradientBrush(this.ClientRectangle, Color.White, Color.DarkGray, LinearGradientMode.BackwardDiagonal);
            try
            {
                g.FillEllipse(backBrush, centerPoint.X - radius, centerPoint.Y - radius, radius * 2, radius * 2);
            }
            finally
            {
                if ((backBrush != null))
                    backBrush.Dispose();
            }
            // Pen, for outer circle
            Pen penCircle = new Pen(Color.Black);
            try
            {
                g.DrawEllipse(penCircle, centerPoint.X - radius, centerPoint.Y - radius, radius * 2, radius * 2);
            }
            finally
            {
                if ((penCircle != null))
                    penCircle.Dispose();
            }
            // Draw clock hashmarks
            int intI;
            // Draws 60 marks just inside the rim, at radius - 10. Every fifth mark is a 6x6 hour
            // square and the rest are 2x2 dots.
            for (intI = 0; intI < 60; intI++)
            {
                Point pt = this.RadialPoint(radius - 10, intI);
                SolidBrush sbHour = new SolidBrush(Color.Black);
                try
                {
                    if (intI % 5 == 0)
                        g.FillRectangle(sbHour, pt.X - 3, pt.Y - 3, 6, 6);
                    else
                        g.FillRectangle(sbHour, pt.X - 1, pt.Y - 1, 2, 2);
                }
                finally
                {
                    if ((sbHour != null))
                        sbHour.Dispose();
                }
            }
            // Pen, for hour hand
            Pen penHour = new Pen(Color.Black, 8);
            try
            {
                penHour.StartCap = LineCap.Flat;
                penHour.EndCap = LineCap.DiamondAnchor;
                // Add detail to line
                penHour.CompoundArray = new float[] {
				0.0f,
				0.2f,
				0.5f,
				0.7f,
				0.9f,
				1.0f
			};
                // The hour position is Hour*5 + Minute/12 with integer division, so the hand moves
                // one step every 12 minutes. For 14:30 this gives 70 + 2 = 72, which wraps to 12,
                // just past the 2 o'clock mark. The start point, offset by 30, puts a 15-pixel
                // tail on the opposite side of the center.
                g.DrawLine(penHour, this.RadialPoint(15, (30 + ((now.Hour * 5) + (now.Minute / 12)))), this.RadialPoint((int)(radius * 0.75), (now.Hour * 5) + (now.Minute / 12)));
            }
            finally
            {
                if ((penHour != null))
                    penHour.Dispose();
            }
            // Pen, for minute hand
            Pen penMin = new Pen(Color.FromArgb(100, 0, 0, 0), 6);
            try
            {
                penMin.StartCap = LineCap.RoundAnchor;
                penMin.EndCap = LineCap.Round;
                g.DrawLine(penMin, this.RadialPoint(15, (30 + now.Minute)), this.RadialPoint((int)(radius * 0.8), now.Minute));
            }
            finally
            {
                if ((penMin != null))
                    penMin.Dispose();
            }
            // Pen, for the second hand
            Pen penSecond = new Pen(Color.FromArgb(80, 20, 70, 30), 4);
            try
            {
                penSecond.CustomEndCap = new AdjustableArrowCap(4, 6, true);
                // The second hand runs from a 20-pixel tail to 2 pixels inside the rim and ends in
                // an arrow cap.
                g.DrawLine(penSecond, this.RadialPoint(20, now.Second + 30), this.RadialPoint(radius - 2, now.Second));
            }
            finally
            {
                if ((penSecond != null))
                    penSecond.Dispose();
            }
            // Brush, for center of the clock, circle overtop of hands.
            SolidBrush centerBrush = new SolidBrush(Color.FromArgb(100, Color.Wheat));
            try
            {
                g.FillEllipse(centerBrush, centerPoint.X - 5, centerPoint.Y - 5, 10, 10);
            }
            finally
            {
                if ((centerBrush != null))
                    centerBrush.Dispose();
            }
        }

        private void clkTimer_Tick(object sender, EventArgs e)
        {
            this.Text = DateTime.Now.ToLongTimeString() + " - GDI+ Clock";
            this.Invalidate();
        }

        private void frmClock_Load(object sender, EventArgs e)
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true); // Paint only in WM_PAINT
            this.SetStyle(ControlStyles.DoubleBuffer, true); // Double buffer
            this.SetStyle(ControlStyles.UserPaint, true);    // User- or Control- Rendered. NOT OS rendered
        }
    }

}
