/*
 * Lets the user drag a translucent rubber-band frame with the right mouse button over a form
 * holding a label. Mouse down anchors the shared frameRect at the cursor. Each move redraws the
 * old frame to erase it, resizes, then draws the new one, because a reversible fill undoes itself
 * when repeated. Mouse up erases the last frame and clears its size.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

partial class MyForm : Form
{
  private Rectangle frameRect;

  public static void Main()
  {
    Form MyForm = new MyForm();

    MyForm.Size = new Size(300, 160);
    MyForm.Text = "Reversible frame test";

    Application.Run(MyForm);
  }

  protected override void OnMouseDown(MouseEventArgs e)
  {
    if(e.Button == MouseButtons.Right)
    {
      frameRect.Location = new Point(e.X, e.Y);
      frameRect.Size = new Size(0, 0);
    }

    base.OnMouseDown(e);
  }

  protected override void OnMouseUp(MouseEventArgs e)
  {
    if(e.Button == MouseButtons.Right)
    {
      DrawFrame();
      frameRect.Size = new Size(0, 0);
    }

    base.OnMouseUp(e);
  }

  protected override void OnMouseMove(MouseEventArgs e)
  {
    if(e.Button == MouseButtons.Right)
    {
      DrawFrame();
      // Dragging left of or above the anchor gives a negative width or height.
      frameRect.Width = e.X - frameRect.Left;
      frameRect.Height = e.Y - frameRect.Top;
      DrawFrame();
    }

    base.OnMouseMove(e);
  }

  protected void DrawFrame()
  {
    // An empty size means no frame is on screen, so nothing is drawn or erased.
    if(!frameRect.Size.IsEmpty)
    {
      // FillReversibleRectangle works in screen coordinates, so the client rectangle is converted
      // first.
      Rectangle rect = RectangleToScreen(frameRect);
      ControlPaint.FillReversibleRectangle(rect, Color.FromArgb(40, 0, 0, 160));
    }
  }

  protected override void OnLoad(EventArgs e)
  {
    // 和不闪烁相关
    this.SetStyle(ControlStyles.UserPaint, true);
    this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
    this.SetStyle(ControlStyles.DoubleBuffer, true);

    Label label1 = new Label();
    label1.Font = new Font("Arial", 24);
    label1.Text = "Label";
    label1.Location = new Point(50, 30);
    label1.AutoSize = true;
    this.Controls.Add(label1);

    base.OnLoad(e);
  }
}
