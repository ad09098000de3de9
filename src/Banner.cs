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
        EventHandler h;
        EventHandler tmp;
        h = finished;
        do
        {
            tmp = h;
            h = Interlocked.CompareExchange(ref finished, (EventHandler)Delegate.Combine(tmp, value), tmp);
        }
        while ((object)h != (object)tmp);
    }

    internal void RemoveFinished(EventHandler value)
    {
        EventHandler h;
        EventHandler tmp;
        h = finished;
        do
        {
            tmp = h;
            h = Interlocked.CompareExchange(ref finished, (EventHandler)Delegate.Remove(tmp, value), tmp);
        }
        while ((object)h != (object)tmp);
    }

    internal void AddFailed(EventHandler value)
    {
        EventHandler h;
        EventHandler tmp;
        h = failed;
        do
        {
            tmp = h;
            h = Interlocked.CompareExchange(ref failed, (EventHandler)Delegate.Combine(tmp, value), tmp);
        }
        while ((object)h != (object)tmp);
    }

    internal void RemoveFailed(EventHandler value)
    {
        EventHandler h;
        EventHandler tmp;
        h = failed;
        do
        {
            tmp = h;
            h = Interlocked.CompareExchange(ref failed, (EventHandler)Delegate.Remove(tmp, value), tmp);
        }
        while ((object)h != (object)tmp);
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
