/*
 * Draws a scalloped, gradient-filled badge with three light-blue dots. Once StartAnimation runs,
 * it slides itself left 32 pixels per tick until it is fully past its parent's left edge, then
 * raises the completion callback. Subscribers attach through the Add/Remove methods, which swap
 * the two delegate fields without locks. The outline is rebuilt as the window region on each
 * resize and filled again in OnPaint, so the drawn shape and the clickable area match.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

public sealed class LoadingIndicator : Panel {

	private IContainer components;

	/// <summary>
	/// Owned by components, so disposing the control also disposes the timer; a Forms timer ticks
	/// on the UI thread, which lets OnTimerTick move the control directly.
	/// </summary>
	private Timer animationTimer;

	private EventHandler clicked;

	private EventHandler completed;

	public LoadingIndicator() {
		// Required before BackColor can be set to Transparent below; without it the setter rejects
		// that color.
		SetStyle(ControlStyles.SupportsTransparentBackColor, true);

		SetStyle(ControlStyles.UserPaint, true);
		SetStyle(ControlStyles.DoubleBuffer, true);
		SetStyle(ControlStyles.AllPaintingInWmPaint, true);

		SetStyle(ControlStyles.ResizeRedraw, true);
		SetStyle(ControlStyles.Selectable, false);

		InitializeComponent();

		Size = new Size(80, 80);
		BackColor = Color.Transparent;

		animationTimer.Interval = 20;
		animationTimer.Tick += new EventHandler(OnTimerTick);

		MouseDown += new MouseEventHandler(OnIndicatorMouseDown);
	}

	protected override void Dispose(bool disposing) {
		if(disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent() {

		components = new System.ComponentModel.Container();
		animationTimer = new Timer(components);

		SuspendLayout();

		ResumeLayout(false);
	}

	/// <summary>
	/// Retries the exchange until no other thread replaced the handler list between the read and
	/// the swap, so concurrent subscriptions are not lost; the other three Add/Remove methods use
	/// the same loop.
	/// </summary>
	internal void AddClicked(EventHandler handler) {
		EventHandler current = clicked;
		EventHandler previous;
		do {
			previous = current;
			EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
			current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref clicked, combined, previous);
		} while(current != previous);
	}

	internal void RemoveClicked(EventHandler handler) {
		EventHandler current = clicked;
		EventHandler previous;
		do {
			previous = current;
			EventHandler remaining = (EventHandler)Delegate.Remove(previous, handler);
			current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref clicked, remaining, previous);
		} while(current != previous);
	}

	internal void AddCompleted(EventHandler handler) {
		EventHandler current = completed;
		EventHandler previous;
		do {
			previous = current;
			EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
			current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref completed, combined, previous);
		} while(current != previous);
	}

	internal void RemoveCompleted(EventHandler handler) {
		EventHandler current = completed;
		EventHandler previous;
		do {
			previous = current;
			EventHandler remaining = (EventHandler)Delegate.Remove(previous, handler);
			current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref completed, remaining, previous);
		} while(current != previous);
	}

	internal void StartAnimation() {
		animationTimer.Start();
	}

	internal void StopAnimation() {
		animationTimer.Stop();
	}

	/// <summary>
	/// The region keeps the upper half of an ellipse fitted to the client area plus the lower
	/// halves of three 20-pixel circles centred at x 14, 39 and 64 on y 40; these circle positions
	/// are fixed and do not follow the size.
	/// </summary>
	protected override void OnSizeChanged(EventArgs e) {

		Rectangle bounds = ClientRectangle;

		Rectangle leftCircle = new Rectangle(4, 30, 20, 20);
		Rectangle middleCircle = new Rectangle(29, 30, 20, 20);
		Rectangle rightCircle = new Rectangle(54, 30, 20, 20);

		using(GraphicsPath path = new GraphicsPath()) {

			path.AddArc(bounds, 180F, 180F);
			path.AddLine(bounds.Width, 40, bounds.Width - 5, 40);

			// Each arc from 0° sweeping 180° traces a circle's lower half from right to left, so
			// adding them right, middle, left keeps the outline continuous.
			path.AddArc(rightCircle, 0F, 180F);
			path.AddArc(middleCircle, 0F, 180F);
			path.AddArc(leftCircle, 0F, 180F);

			Region = new Region(path);
		}

		base.OnSizeChanged(e);
	}

	protected override void OnPaint(PaintEventArgs e) {

		Graphics graphics = e.Graphics;

		Rectangle bounds = ClientRectangle;

		Rectangle leftCircle = new Rectangle(4, 30, 20, 20);
		Rectangle middleCircle = new Rectangle(29, 30, 20, 20);
		Rectangle rightCircle = new Rectangle(54, 30, 20, 20);

		using(GraphicsPath path = new GraphicsPath()) {

			path.AddArc(bounds, 180F, 180F);
			path.AddLine(bounds.Width, 40, bounds.Width - 5, 40);

			path.AddArc(rightCircle, 0F, 180F);
			path.AddArc(middleCircle, 0F, 180F);
			path.AddArc(leftCircle, 0F, 180F);

			using(var bodyBrush = new LinearGradientBrush(bounds, Color.White, Color.Black, LinearGradientMode.Vertical)) {
				graphics.FillPath(bodyBrush, path);
			}
		}

		// The dots sit above the scallops: the left circle (4,30,20,20) moves to y 15, shrinks to
		// (8,19,12,12), then shifts to (10,19); the right one ends at (56,19), leaving 11-pixel
		// gaps between all three dots.
		leftCircle.Y /= 2;
		middleCircle.Y /= 2;
		rightCircle.Y /= 2;

		leftCircle.Inflate(-4, -4);
		middleCircle.Inflate(-4, -4);
		rightCircle.Inflate(-4, -4);

		leftCircle.X += 2;
		rightCircle.X -= 2;

		using(var leftBrush = new LinearGradientBrush(leftCircle, Color.AliceBlue, Color.SkyBlue, LinearGradientMode.ForwardDiagonal)) {
			graphics.FillEllipse(leftBrush, leftCircle);
		}

		using(var middleBrush = new LinearGradientBrush(middleCircle, Color.AliceBlue, Color.SkyBlue, LinearGradientMode.ForwardDiagonal)) {
			graphics.FillEllipse(middleBrush, middleCircle);
		}

		using(var rightBrush = new LinearGradientBrush(rightCircle, Color.AliceBlue, Color.SkyBlue, LinearGradientMode.ForwardDiagonal)) {
			graphics.FillEllipse(rightBrush, rightCircle);
		}
	}

	private void OnIndicatorMouseDown(object sender, MouseEventArgs e) {

		// A press does nothing when no one is subscribed, and the slide continues; otherwise the
		// timer stops before the handlers run with the original MouseEventArgs.
		if(clicked != null) {
			animationTimer.Stop();
			clicked(this, e);
		}
	}

	private void OnTimerTick(object sender, EventArgs e) {

		// With Width 80 and Left 100, five ticks reach -60 and the sixth reaches -92, which passes
		// -80 and ends the slide.
		Left -= 32;

		if (Left <= -Width) {

			animationTimer.Stop();

			if (completed != null) {
				completed(this, e);
			}
		}
	}
}
