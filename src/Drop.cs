/*
 * Draws a round, gradient-filled bubble that rises through its container. After StartAnimation,
 * each moveTimer tick moves it up by step pixels until it is entirely above the top edge, where it
 * stops and raises finished. A mouse press stops it and raises pressed. StartDelay pauses it for
 * about four seconds before it moves again, and SetStatus picks the outer gradient colour.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;
using Timer = System.Windows.Forms.Timer;

public sealed class Drop : Panel
{
    private EventHandler pressed;
    private EventHandler finished;
    private ItemKind status;
    private int speed;
    private int step;
    private Color centerColor;
    private Color surroundColor;
    private int delayCount;
    private IContainer components = null;
    private Timer moveTimer;
    private Timer delayTimer;

    public Drop()
    {
        // User painting with double buffering avoids flicker. SupportsTransparentBackColor must be
        // on before BackColor is set to Transparent below, or Windows Forms rejects that value.
        SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        SetStyle(ControlStyles.UserPaint, true);
        SetStyle(ControlStyles.DoubleBuffer, true);
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        SetStyle(ControlStyles.ResizeRedraw, true);
        SetStyle(ControlStyles.Selectable, false);
        InitializeComponent();
        Size = new Size(37, 37);
        BackColor = Color.Transparent;
        moveTimer.Interval = 100;
        moveTimer.Tick += MoveTimer_Tick;
        delayTimer.Interval = 1000;
        delayTimer.Tick += DelayTimer_Tick;
        MouseDown += Drop_MouseDown;
        centerColor = Color.White;
        status = ItemKind.Heart;
        // Runs here so surroundColor holds a colour before the first paint; without it the
        // gradient edge would be Color.Empty.
        UpdateColor();
        speed = 100;
        delayCount = 0;
        step = 3;
    }

    internal void AddPressed(EventHandler value)
    {
        EventHandler current;
        EventHandler previous;
        current = pressed;
        do
        {
            previous = current;
            // Lock-free add: Combine returns a new delegate, and CompareExchange stores it only if
            // pressed still equals the value that was read; otherwise the loop retries. The other
            // Add and Remove methods repeat this pattern.
            current = Interlocked.CompareExchange(ref pressed, (EventHandler)Delegate.Combine(previous, value), previous);
        }
        while ((object)current != (object)previous);
    }

    internal void RemovePressed(EventHandler value)
    {
        EventHandler current;
        EventHandler previous;
        current = pressed;
        do
        {
            previous = current;
            current = Interlocked.CompareExchange(ref pressed, (EventHandler)Delegate.Remove(previous, value), previous);
        }
        while ((object)current != (object)previous);
    }

    internal void AddFinished(EventHandler value)
    {
        EventHandler current;
        EventHandler previous;
        current = finished;
        do
        {
            previous = current;
            current = Interlocked.CompareExchange(ref finished, (EventHandler)Delegate.Combine(previous, value), previous);
        }
        while ((object)current != (object)previous);
    }

    internal void RemoveFinished(EventHandler value)
    {
        EventHandler current;
        EventHandler previous;
        current = finished;
        do
        {
            previous = current;
            current = Interlocked.CompareExchange(ref finished, (EventHandler)Delegate.Remove(previous, value), previous);
        }
        while ((object)current != (object)previous);
    }

    internal ItemKind GetStatus()
    {
        return status;
    }

    internal void SetStatus(ItemKind value)
    {
        status = value;
        // Recomputes the edge colour, but no repaint is requested here, so the new colour appears
        // on the next paint.
        UpdateColor();
    }

    internal int GetSpeed()
    {
        return speed;
    }

    internal void SetSpeed(int value)
    {
        speed = value;
    }

    internal int GetStep()
    {
        return step;
    }

    internal void SetStep(int value)
    {
        step = value;
    }

    internal void StartAnimation()
    {
        moveTimer.Start();
    }

    internal void StopAnimation()
    {
        moveTimer.Stop();
    }

    internal void SetSlowInterval()
    {
        // This is ten times the default 100 ms, so with step 3 the bubble climbs 3 pixels per
        // second instead of 30.
        moveTimer.Interval = 1000;
    }

    internal void ResizeAndAlignRight()
    {
        // Growing the control also fires OnSizeChanged, which rebuilds the elliptical region, and
        // the control needs a parent. For example, a parent width of 300 gives maxLeft 231, so a
        // Left of 250 is pulled back to 231 while a Left of 100 stays where it is.
        this.Size = new Size(69, 69);
        var parentWidth = this.Parent.Width;
        var maxLeft = parentWidth - this.Width;
        if (maxLeft < this.Left)
        {
            this.Left = maxLeft;
        }
    }

    internal void StartDelay()
    {
        // Stopping movement first holds the bubble still while delayTimer counts.
        moveTimer.Stop();
        delayTimer.Start();
    }

    protected override void OnSizeChanged(EventArgs e)
    {
        // Clipping the region to the ellipse hides the square corners and keeps mouse presses
        // there from reaching the control; it is rebuilt on every resize, such as from 37 to 69
        // pixels.
        Rectangle r = ClientRectangle;
        using (GraphicsPath path = new GraphicsPath())
        {
            path.AddEllipse(r);
            Region = new Region(path);
        }
        base.OnSizeChanged(e);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        Graphics graphics = e.Graphics;
        var rect = ClientRectangle;
        var width = rect.Width;
        var height = rect.Height;
        // The highlight sits 30% across and 30% down: a 37-pixel bubble gives
        // Convert.ToInt32(11.1) = 11, and a 69-pixel one gives 20.7 rounded to 21.
        var p_x = Convert.ToInt32(width * 0.3);
        var p_y = Convert.ToInt32(height * 0.3);
        using (GraphicsPath path = new GraphicsPath())
        {
            path.AddEllipse(rect);
            using (PathGradientBrush brush = new PathGradientBrush(path))
            {
                brush.CenterPoint = new PointF(p_x, p_y);
                brush.CenterColor = centerColor;
                brush.SurroundColors = new Color[] {
                                surroundColor
                            };
                graphics.FillPath(brush, path);
            }
        }
    }

    private void Drop_MouseDown(object sender, MouseEventArgs e)
    {
        // With no pressed handler attached, a click leaves the bubble moving.
        if (pressed is object)
        {
            moveTimer.Stop();
            pressed(this, e);
        }
    }

    private void MoveTimer_Tick(object sender, EventArgs e)
    {
        Top -= step;
        // Example: with Height 37, step 3 and Top 100, the bubble must travel 137 pixels, so Top
        // reaches -38 on the 46th tick, about 4.6 s at 100 ms.
        if (Top <= -Height)
        {
            moveTimer.Stop();
            if (finished is object)
            {
                finished(this, e);
            }
        }
    }

    private void DelayTimer_Tick(object sender, EventArgs e)
    {
        delayCount += 1;
        // Counts whole seconds; the fourth tick ends the pause, and resetting the count lets
        // StartDelay be used again.
        if (delayCount > 3)
        {
            delayCount = 0;
            delayTimer.Stop();
            moveTimer.Start();
        }
    }

    private void UpdateColor()
    {
        // Any kind without a case leaves surroundColor at its previous value.
        switch (status)
        {
            case ItemKind.Bronze:
                {
                    surroundColor = Color.FromArgb(191, 223, 255);
                    break;
                }

            case ItemKind.Heart:
                {
                    surroundColor = Color.FromArgb(255, 191, 191);
                    break;
                }

            case ItemKind.Diamond:
                {
                    surroundColor = Color.FromArgb(255, 239, 127);
                    break;
                }

            case ItemKind.Nature:
                {
                    surroundColor = Color.FromArgb(191, 255, 191);
                    break;
                }

            case ItemKind.Rose:
                {
                    surroundColor = Color.FromArgb(255, 191, 239);
                    break;
                }

            case ItemKind.Amethyst:
                {
                    surroundColor = Color.FromArgb(215, 191, 255);
                    break;
                }

            case ItemKind.Silver:
                {
                    surroundColor = Color.FromArgb(207, 207, 207);
                    break;
                }
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components is object))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
        components = new Container();
        moveTimer = new Timer(components);
        delayTimer = new Timer(components);
        SuspendLayout();
        delayTimer.Interval = 1000;
        ResumeLayout(false);
    }
}
