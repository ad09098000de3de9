/*
 * Draws a small round button that a timer slides up out of its parent or, once pressed, down out
 * of the bottom. Before activation it paints a gradient circle with an overlay bitmap. The first
 * mouse press, when an activated handler is attached, picks one of three image and phase pairs at
 * random, switches to a corner-cut outline and raises activated; later presses raise clicked. Only
 * StartAnimation starts the timer, and each direction stops it and raises retracted or dismissed
 * once the panel leaves view.
 */
using System.Windows.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
public sealed class SlidingCirclePanel : System.Windows.Forms.Panel
{
/// <summary>
/// isActivated drives painting, mouse handling and tick direction at once; activeImage is set at
/// activation and drawn only after it.
/// </summary>
private System.EventHandler activated;private System.EventHandler retracted;private System.EventHandler dismissed;private System.EventHandler clicked;private AnimationPhase currentPhase;private Color centerColor;private Color surroundColor;private bool isActivated;private Image activeImage;
private System.ComponentModel.IContainer components;private System.Windows.Forms.ImageList phaseImages;private System.Windows.Forms.Timer animationTimer;
public SlidingCirclePanel()
{
// User painting with double buffering keeps the 10 ms moves from flickering, and Selectable is off
// so a press does not take focus. The timer is wired here but left stopped.
this.SetStyle(ControlStyles.SupportsTransparentBackColor,true);this.SetStyle(ControlStyles.UserPaint,true);this.SetStyle(ControlStyles.DoubleBuffer,true);this.SetStyle(ControlStyles.AllPaintingInWmPaint,true);this.SetStyle(ControlStyles.ResizeRedraw,true);this.SetStyle(ControlStyles.Selectable,false);InitializeComponent();this.Size=new Size(45,45);this.BackColor=Color.Transparent;this.BackgroundImageLayout=ImageLayout.Center;this.Font=new Font(StringTable.Get(-1404620188),12f,FontStyle.Bold);animationTimer.Interval=10;animationTimer.Tick+=new EventHandler(OnAnimationTimerTick);this.MouseDown+=new MouseEventHandler(OnPanelMouseDown);centerColor=Color.White;surroundColor=Color.FromArgb(239,239,239);isActivated=false;activeImage=null;
}
internal void AddActivatedHandler(EventHandler handler)
{
// Retries a compare-and-swap until no other thread replaced the delegate between the read and the
// write, so concurrent subscriptions are not lost.
EventHandler current = activated;EventHandler expected;do{expected=current;EventHandler updated=(EventHandler)Delegate.Combine(expected,handler);current=System.Threading.Interlocked.CompareExchange<EventHandler>(ref activated,updated,expected);}while(!ReferenceEquals(current,expected));
}
internal void RemoveActivatedHandler(EventHandler handler)
{
// Same retry loop using Delegate.Remove; removing a handler that is not attached leaves the list
// unchanged.
EventHandler current = activated;EventHandler expected;do{expected=current;EventHandler updated=(EventHandler)Delegate.Remove(expected,handler);current=System.Threading.Interlocked.CompareExchange<EventHandler>(ref activated,updated,expected);}while(!ReferenceEquals(current,expected));
}
internal void AddRetractedHandler(EventHandler handler)
{
EventHandler current = retracted;EventHandler expected;do{expected=current;EventHandler updated=(EventHandler)Delegate.Combine(expected,handler);current=System.Threading.Interlocked.CompareExchange<EventHandler>(ref retracted,updated,expected);}while(!ReferenceEquals(current,expected));
}
internal void RemoveRetractedHandler(EventHandler handler)
{
EventHandler current = retracted;EventHandler expected;do{expected=current;EventHandler updated=(EventHandler)Delegate.Remove(expected,handler);current=System.Threading.Interlocked.CompareExchange<EventHandler>(ref retracted,updated,expected);}while(!ReferenceEquals(current,expected));
}
internal void AddDismissedHandler(EventHandler handler)
{
EventHandler current = dismissed;EventHandler expected;do{expected=current;EventHandler updated=(EventHandler)Delegate.Combine(expected,handler);current=System.Threading.Interlocked.CompareExchange<EventHandler>(ref dismissed,updated,expected);}while(!ReferenceEquals(current,expected));
}
internal void RemoveDismissedHandler(EventHandler handler)
{
EventHandler current = dismissed;EventHandler expected;do{expected=current;EventHandler updated=(EventHandler)Delegate.Remove(expected,handler);current=System.Threading.Interlocked.CompareExchange<EventHandler>(ref dismissed,updated,expected);}while(!ReferenceEquals(current,expected));
}
/// <summary>
/// clicked is raised only for presses that come after activation.
/// </summary>
internal void AddClickedHandler(EventHandler handler)
{
EventHandler current = clicked;EventHandler expected;do{expected=current;EventHandler updated=(EventHandler)Delegate.Combine(expected,handler);current=System.Threading.Interlocked.CompareExchange<EventHandler>(ref clicked,updated,expected);}while(!ReferenceEquals(current,expected));
}
internal void RemoveClickedHandler(EventHandler handler)
{
EventHandler current = clicked;EventHandler expected;do{expected=current;EventHandler updated=(EventHandler)Delegate.Remove(expected,handler);current=System.Threading.Interlocked.CompareExchange<EventHandler>(ref clicked,updated,expected);}while(!ReferenceEquals(current,expected));
}
internal AnimationPhase GetCurrentPhase()
{
return currentPhase;
}
/// <summary>
/// Changes only the phase; the image and outline chosen at activation stay as they are.
/// </summary>
internal void SetCurrentPhase(AnimationPhase phase)
{
currentPhase=phase;
}
internal void StartAnimation()
{
animationTimer.Start();
}
internal void AccelerateAnimation()
{
// Shortens each tick in 10 ms steps but stops at 10, e.g. 30 to 20 to 10, after which further
// calls change nothing.
if(10<animationTimer.Interval){animationTimer.Interval-=10;}
}
protected override void OnSizeChanged(System.EventArgs e)
{
// Clipping to the ellipse keeps the corners transparent and outside the hit area. It reruns on
// every size change, while activation replaces it with the corner-cut outline.
Rectangle bounds = this.ClientRectangle;GraphicsPath ellipsePath=new GraphicsPath();try{ellipsePath.AddEllipse(bounds);this.Region=new Region(ellipsePath);}finally{ellipsePath.Dispose();}base.OnSizeChanged(e);
}
protected override void OnPaint(PaintEventArgs e)
{
// The highlight sits at 30% of each side: 45 x 45 gives 13.5, which Convert.ToInt32 rounds to the
// even 14. The overlay is drawn inset 7 px per side, so it is 31 x 31 at that size, and the bitmap
// is loaded and disposed on every paint.
Graphics graphics = e.Graphics;Rectangle bounds=this.ClientRectangle;int width=bounds.Width;int height=bounds.Height;if(isActivated){graphics.DrawImage(activeImage,bounds);return;}int centerX=System.Convert.ToInt32(width*0.3);int centerY=System.Convert.ToInt32(height*0.3);GraphicsPath ellipsePath=new GraphicsPath();try{ellipsePath.AddEllipse(bounds);PathGradientBrush gradientBrush=new PathGradientBrush(ellipsePath);try{gradientBrush.CenterPoint=new PointF(centerX,centerY);gradientBrush.CenterColor=centerColor;gradientBrush.SurroundColors=new Color[]{surroundColor};graphics.FillPath(gradientBrush,ellipsePath);}finally{gradientBrush.Dispose();}Bitmap overlay=EmbeddedResources.LoadBitmap(this.GetType(),StringTable.Get(-1404618805));bounds.Inflate(-7,-7);graphics.DrawImage(overlay, bounds);overlay.Dispose();}finally{ellipsePath.Dispose();}
}
private void OnPanelMouseDown(object sender,MouseEventArgs e)
{
// Without an activated handler the first press does nothing. The new region and Refresh come
// before activated is raised, so handlers run with the chosen image already painted.
if(isActivated){if(clicked!=null){clicked.Invoke(this,e);}}else{if(activated!=null){isActivated=true;int choice=RandomHelper.NextRandom(3);Rectangle bounds;GraphicsPath outline;switch(choice){case 0:activeImage=phaseImages.Images[StringTable.Get(-1404618777)];currentPhase=AnimationPhase.First;break;case 1:activeImage=phaseImages.Images[StringTable.Get(-1404618992)];currentPhase=AnimationPhase.Second;break;case 2:activeImage=phaseImages.Images[StringTable.Get(-1404618979)];currentPhase=AnimationPhase.Third;break;}bounds=this.ClientRectangle;outline=CreateCornerCutPath(bounds);try{this.Region=new Region(outline);}finally{if(outline!=null){outline.Dispose();}}this.Refresh();activated.Invoke(this,e);}}
}
private void OnAnimationTimerTick(object sender,System.EventArgs e)
{
// An activated panel falls 4 px per tick until Top passes the parent's height; otherwise it rises
// 3 px until fully above, e.g. a 45 px panel stops at Top -45 or lower. With no parent the timer
// stops without raising anything.
if(isActivated){if(this.Parent==null){animationTimer.Stop();return;}this.Top+=4;if(this.Parent.Height<this.Top){animationTimer.Stop();if(dismissed!=null){dismissed.Invoke(this,e);}}}else{this.Top-=3;if(this.Top <= - this.Height){animationTimer.Stop();if(retracted!=null){retracted.Invoke(this,e);}}}
}
public GraphicsPath CreateCornerCutPath(Rectangle bounds)
{
// Traces a rectangle with 3 px corner cuts at the top and 4 px at the bottom; for 45 x 45 at the
// origin the points run (0,3),(3,0),(42,0),(45,3),(45,41),(41,45),(3,45),(0,41). AddLine joins
// each segment to the previous one.
int cut=3;GraphicsPath path=new GraphicsPath();int left=bounds.Left;int top=bounds.Top;int right=bounds.Right;int bottom=bounds.Bottom;path.StartFigure();path.AddLine(left,top+cut,left+cut,top);path.AddLine(right-cut,top,right,top+cut);path.AddLine(right,bottom-cut-1,right-cut-1, bottom);path.AddLine(left+cut,bottom,left,bottom-cut-1);path.CloseFigure();return path;
}
protected override void Dispose(bool disposing)
{
if(disposing && components!=null){components.Dispose();}base.Dispose(disposing);
}
/// <summary>
/// The three image keys set here are the ones OnPanelMouseDown looks up. The image list and timer
/// belong to components and are disposed with it.
/// </summary>
private void InitializeComponent()
{
components=new System.ComponentModel.Container();ComponentResourceManager resources=new ComponentResourceManager(typeof(SlidingCirclePanel));phaseImages=new System.Windows.Forms.ImageList(components);animationTimer=new System.Windows.Forms.Timer(components);this.SuspendLayout();phaseImages.ImageStream=((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.Get(-1404627315))));phaseImages.TransparentColor=Color.Transparent;phaseImages.Images.SetKeyName(0,StringTable.Get(-1404618777));phaseImages.Images.SetKeyName(1,StringTable.Get(-1404618992));phaseImages.Images.SetKeyName(2,StringTable.Get(-1404618979));this.ResumeLayout(false);
}
}
