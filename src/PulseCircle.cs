/// <summary>
/// A small round panel paints itself as a radial gradient. Once its timer is started, it drifts
/// upward 3 pixels per tick until it has left the top of its parent, then stops and raises the
/// finished callbacks. Mouse presses are counted. The first press turns the rim red and shortens
/// the tick to 10 ms, so the circle rises faster. The second press stops the timer and raises the
/// clicked callbacks, if any are attached. Both callback lists live in delegate fields that are
/// updated with compare-and-swap loops and invoked from the UI-thread timer and mouse handlers.
/// </summary>
public sealed class PulseCircle : System.Windows.Forms.Panel
{
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Windows Forms timer, so Tick runs on the UI thread and can move the control directly.
    /// </summary>
    private System.Windows.Forms.Timer timer;

    private System.EventHandler clicked;
    private System.EventHandler finished;

    /// <summary>
    /// Only written by SetInterval; the constructor sets the timer to 100 ms without touching this
    /// field, so GetInterval returns 0 until SetInterval is called.
    /// </summary>
    private int interval;

    private System.Drawing.Color centerColor;
    private System.Drawing.Color surroundColor;

    /// <summary>
    /// Nothing shown resets this count, so once it reaches 2 every later press takes the
    /// stop-and-notify branch.
    /// </summary>
    private int clickCount;

    public PulseCircle()
    {
        // Transparent BackColor is only allowed with SupportsTransparentBackColor. The UserPaint,
        // double-buffer and AllPaintingInWmPaint styles make OnPaint draw everything without
        // flicker. ResizeRedraw repaints the gradient after every size change.
        this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
        this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
        this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
        this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
        this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
        this.SetStyle(System.Windows.Forms.ControlStyles.Selectable, false);

        InitializeComponent();

        this.Size = new System.Drawing.Size(53, 53);
        this.BackColor = System.Drawing.Color.Transparent;

        // 100 ms per 3-pixel step gives about 30 pixels per second until the first click.
        this.timer.Interval = 100;
        this.timer.Tick += new System.EventHandler(this.Timer_Tick);
        this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PulseCircle_MouseDown);

        this.centerColor = System.Drawing.Color.White;
        this.surroundColor = System.Drawing.Color.FromArgb(64, 64, 64);

        this.clickCount = 0;
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.timer = new System.Windows.Forms.Timer(this.components);

        this.SuspendLayout();

        this.ResumeLayout(false);
    }
    /// <summary>
    /// Reads the current delegate and builds the combined list. It stores the result only if the
    /// field still holds the value it started from; otherwise it retries with the newer value, so
    /// concurrent adds are not lost. The other three add/remove methods follow the same loop.
    /// </summary>
    internal void AddClickedHandler(System.EventHandler eventHandler)
    {
        System.EventHandler previous;
        System.EventHandler current = this.clicked;
        do
        {
            previous = current;
            System.EventHandler updated = (System.EventHandler)System.Delegate.Combine(previous, eventHandler);
            current = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.clicked, updated, previous);
        }
        while (current != previous);
    }
    /// <summary>
    /// Delegate.Remove leaves the list unchanged when the handler is not in it, and yields null
    /// once the last handler is removed.
    /// </summary>
    internal void RemoveClickedHandler(System.EventHandler eventHandler)
    {
        System.EventHandler previous;
        System.EventHandler current = this.clicked;
        do
        {
            previous = current;
            System.EventHandler updated = (System.EventHandler)System.Delegate.Remove(previous, eventHandler);
            current = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.clicked, updated, previous);
        }
        while (current != previous);
    }
    internal void AddFinishedHandler(System.EventHandler eventHandler)
    {
        System.EventHandler previous;
        System.EventHandler current = this.finished;
        do
        {
            previous = current;
            System.EventHandler updated = (System.EventHandler)System.Delegate.Combine(previous, eventHandler);
            current = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.finished, updated, previous);
        }
        while (current != previous);
    }
    internal void RemoveFinishedHandler(System.EventHandler eventHandler)
    {
        System.EventHandler previous;
        System.EventHandler current = this.finished;
        do
        {
            previous = current;
            System.EventHandler updated = (System.EventHandler)System.Delegate.Remove(previous, eventHandler);
            current = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.finished, updated, previous);
        }
        while (current != previous);
    }
    internal int GetInterval()
    {
        return this.interval;
    }
    /// <summary>
    /// Sets both the stored value and the live timer. The timer rejects values below 1 with an
    /// exception.
    /// </summary>
    internal void SetInterval(int value)
    {
        this.interval = value;
        this.timer.Interval = this.interval;
    }
    internal void StartAnimation()
    {
        this.timer.Start();
    }
    internal void StopAnimation()
    {
        this.timer.Stop();
    }

    /// <summary>
    /// Changes only the timer, so GetInterval keeps reporting the last value passed to SetInterval.
    /// </summary>
    internal void ResetInterval()
    {
        this.timer.Interval = 1000;
    }
    /// <summary>
    /// Needs a parent, because this.Parent.Width is read without a check. The circle grows to
    /// 85×85, and if its right edge would pass the parent's width it is pulled left. Example:
    /// parent width 300 and Left 250 give currentX 215, so Left becomes 215. A circle already
    /// further left is not moved.
    /// </summary>
    internal void Reposition()
    {
        this.Size = new System.Drawing.Size(85, 85);

        int maxX = this.Parent.Width;
        int currentX = maxX - this.Width;

        if (currentX < this.Left)
        {
            this.Left = currentX;
        }
    }
    /// <summary>
    /// Clipping the control's Region to the ellipse makes the corners outside the circle neither
    /// paint nor take mouse clicks. Rebuilding it on each size change keeps the clip matching the
    /// new bounds.
    /// </summary>
    protected override void OnSizeChanged(System.EventArgs e)
    {
        System.Drawing.Rectangle rect = this.ClientRectangle;

        using (var path = new System.Drawing.Drawing2D.GraphicsPath())
        {
            path.AddEllipse(rect);
            this.Region = new System.Drawing.Region(path);
        }

        base.OnSizeChanged(e);
    }
    /// <summary>
    /// A PathGradientBrush over the same ellipse blends from centerColor at a highlight point to
    /// surroundColor at the rim. The highlight sits at 30% of width and height. For the default
    /// 53×53, Convert.ToInt32(15.9) rounds to 16, so it is at (16, 16); at 85×85 it is at (26, 26).
    /// </summary>
    protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
    {
        System.Drawing.Graphics graphics;
        {
            graphics = pe.Graphics;
        }

        System.Drawing.Rectangle rect = this.ClientRectangle;
        int x = rect.X;
        int y = rect.Y;
        int width = rect.Width;
        int height = rect.Height;

        int i = System.Convert.ToInt32(width * 0.3);//xの頂点
        int j = System.Convert.ToInt32(height * 0.3);//yの頂点

        using (var path = new System.Drawing.Drawing2D.GraphicsPath())
        {
            path.AddEllipse(rect);//外側を円に

            using (System.Drawing.Drawing2D.PathGradientBrush brush
                = new System.Drawing.Drawing2D.PathGradientBrush(path))
            {
                brush.CenterPoint
                    = new System.Drawing.PointF(i, j);
                brush.CenterColor
                    = this.centerColor;
                // A single surround colour is applied around the whole boundary, giving an even
                // rim.
                brush.SurroundColors
                    = new System.Drawing.Color[] { this.surroundColor };

                graphics.FillPath(brush, path);
            }
        }
    }

    private void PulseCircle_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        //タイマーを止めたいので、ダブルクリックをシミュレートする

        this.clickCount++;
        // On the second and later presses, the timer stops only if a clicked handler is attached.
        // With none, the circle keeps rising at the fast rate until it leaves the top.
        if (2 <= this.clickCount)
        {
            if (this.clicked != null)
            {
                this.timer.Stop();
                this.clicked(this, e);
            }
        }
        else
        {
            // The first press recolours the rim and drops the tick from 100 ms to 10 ms. Refresh
            // repaints at once so the red shows before the next tick.
            this.surroundColor = System.Drawing.Color.Red;
            this.timer.Interval = 10;
            this.Refresh();
        }
    }

    /// <summary>
    /// Top falls by 3 per tick until the whole height is above the parent's top edge. Example:
    /// Height 53 starting at Top 0 needs 18 ticks (Top −54 ≤ −53), about 1.8 s at 100 ms or 0.18 s
    /// at 10 ms.
    /// </summary>
    private void Timer_Tick(object sender, System.EventArgs e)
    {
        this.Top -= 3;

        if (this.Top <= -this.Height)
        {
            this.timer.Stop();

            if (this.finished != null)
            {
                this.finished(this, e);
            }
        }
    }
}
