/*
 * Draws a two-pixel rule as a gray line above a white line, each a one-pixel panel docked to the
 * top. The resize handler sets the height back to 2 after every resize.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
public sealed class TwoToneDivider : UserControl
{
private System.ComponentModel.IContainer components;private System.Windows.Forms.Panel darkLinePanel;private System.Windows.Forms.Panel lightLinePanel;
public TwoToneDivider()
{
InitializeComponent();darkLinePanel.Height=1;lightLinePanel.Height=1;darkLinePanel.BackColor=Color.Gray;lightLinePanel.BackColor=Color.White;this.Height=2;
}
private void OnDividerResize(object sender,System.EventArgs e)
{
this.Height=2;
}
protected override void Dispose(bool disposing)
{
if(disposing && components!=null){components.Dispose();}base.Dispose(disposing);
}
private void InitializeComponent()
{
darkLinePanel=new System.Windows.Forms.Panel();lightLinePanel=new System.Windows.Forms.Panel();this.SuspendLayout();darkLinePanel.Dock=DockStyle.Top;darkLinePanel.Location=new System.Drawing.Point(0,0);darkLinePanel.Name=StringTable.Get(-1404620599);darkLinePanel.Size=new System.Drawing.Size(150,8);darkLinePanel.TabIndex=0;lightLinePanel.Dock=DockStyle.Top;lightLinePanel.Location=new System.Drawing.Point(0,8);lightLinePanel.Name=StringTable.Get(-1404619678);lightLinePanel.Size=new System.Drawing.Size(150,8);lightLinePanel.TabIndex=1;this.AutoScaleDimensions=new SizeF(6f,12f);this.AutoScaleMode=AutoScaleMode.Font;this.Controls.Add(lightLinePanel);this.Controls.Add(darkLinePanel);this.Name=StringTable.Get(-1404619665);this.Resize+=new System.EventHandler(OnDividerResize);this.ResumeLayout(false);
}
}
