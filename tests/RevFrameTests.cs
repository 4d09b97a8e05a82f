/*
 * Sends mouse events straight to the form's handlers to check that a right-button drag keeps
 * frameRect anchored at the press point and sized to the pointer, and that left-button drags leave
 * it alone.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

public class RevFrameTests
{
    static void Mouse(Form form, string handler, MouseButtons button, int x, int y)
    {
        Forms.Call(form, handler, new MouseEventArgs(button, 1, x, y, 0));
    }

    [Fact]
    public void RightDragFrameFollowsPointerAndEmptiesOnReleaseLeftDragLeavesIt()
    {
        var form = (Form)Activator.CreateInstance(Type.GetType("MyForm, 004_RevFrame", true));
        Mouse(form, "OnMouseDown", MouseButtons.Right, 10, 20);
        Mouse(form, "OnMouseMove", MouseButtons.Right, 50, 40);
        Assert.Equal(new Rectangle(10, 20, 40, 20), Forms.Field(form, "frameRect"));
        Mouse(form, "OnMouseMove", MouseButtons.Right, 30, 70);
        // The size is recomputed from the anchor on each move, not added up: (30-10, 70-20) gives
        // 20 by 50.
        Assert.Equal(new Rectangle(10, 20, 20, 50), Forms.Field(form, "frameRect"));
        Mouse(form, "OnMouseUp", MouseButtons.Right, 30, 70);
        // Release zeroes the size but keeps the origin.
        Assert.Equal(new Rectangle(10, 20, 0, 0), Forms.Field(form, "frameRect"));

        Mouse(form, "OnMouseDown", MouseButtons.Left, 60, 60);
        Mouse(form, "OnMouseMove", MouseButtons.Left, 90, 90);
        Assert.Equal(new Rectangle(10, 20, 0, 0), Forms.Field(form, "frameRect"));
    }
}
