/*
 * Implements a panel that, once BeginSlide is called, climbs 2 pixels on every 10 ms timer tick
 * until its bottom edge reaches the top of its container, then stops and raises the finished
 * handlers. If anything in a tick throws, the timer stops and the failed handlers run instead.
 * Handlers are attached and detached through the Add and Remove methods, which update the delegate
 * fields without locks, and they run on the UI thread because the Windows Forms timer raises the
 * ticks there.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Timer = System.Windows.Forms.Timer;

public sealed partial class Banner : Panel
{
    private EventHandler finished;
    private EventHandler failed;
    private int startLeft;
    private int minLeft;
    private int maxLeft;
    private SlideDirection direction;
    private int offset;
    private IContainer components = null;
    private Timer slideTimer;

    public Banner()
    {
        InitializeComponent();
        Size = new Size(162, 198);
        slideTimer.Interval = 10;
        slideTimer.Tick += SlideTimer_Tick;
        direction = SlideDirection.Up;
        offset = 0;
    }

    internal void AddFinished(EventHandler value)
    {
        EventHandler current;
        EventHandler previous;
        current = finished;
        do
        {
            previous = current;
            // Combine builds a new delegate, so CompareExchange stores it only if the field still
            // holds the one that was read; if another thread swapped it in the meantime, the loop
            // retries with the newer value. The other three Add and Remove methods use the same
            // loop.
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

    internal void AddFailed(EventHandler value)
    {
        EventHandler current;
        EventHandler previous;
        current = failed;
        do
        {
            previous = current;
            current = Interlocked.CompareExchange(ref failed, (EventHandler)Delegate.Combine(previous, value), previous);
        }
        while ((object)current != (object)previous);
    }

    internal void RemoveFailed(EventHandler value)
    {
        EventHandler current;
        EventHandler previous;
        current = failed;
        do
        {
            previous = current;
            current = Interlocked.CompareExchange(ref failed, (EventHandler)Delegate.Remove(previous, value), previous);
        }
        while ((object)current != (object)previous);
    }

    internal void BeginSlide()
    {
        startLeft = Left;
        minLeft = startLeft - 40;
        maxLeft = startLeft + 40;
        slideTimer.Start();
    }

    private void SlideTimer_Tick(object sender, EventArgs e)
    {
        try
        {
            int num = 2;
            int left = Left;
            int top = Top - num;
            Location = new Point(left, top);
            // Stops once the panel is fully hidden: with Height 198 and a starting Top of 0, Top
            // reaches -198 after 99 ticks.
            if (Top <= -Height)
            {
                slideTimer.Stop();
                if (finished is object)
                {
                    finished(this, e);
                }
            }
            Invalidate();
        }
        catch
        {
            // Catches any exception, so a failing tick does not keep firing every 10 ms.
            slideTimer.Stop();
            if (failed is object)
            {
                failed(this, e);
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
        ComponentResourceManager resources = new ComponentResourceManager(typeof(Banner));
        slideTimer = new Timer(components);
        SuspendLayout();
        BackColor = Color.Transparent;
        BackgroundImage = ((Image)(resources.GetObject(StringTable.Get(-1404620216))));
        BackgroundImageLayout = ImageLayout.Center;
        ResumeLayout(false);
    }
}
