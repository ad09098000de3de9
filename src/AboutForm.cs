/*
 * Shows a topmost dialog whose resource-backed header holds title and version labels and a logo,
 * with the inherited OK button and content view hidden. Whenever the form closes, it starts a
 * process from a string-table target and shows any failure as an error.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
public sealed class AboutForm : DialogBaseForm
{
private System.ComponentModel.IContainer components;private System.Windows.Forms.Panel headerPanel;private System.Windows.Forms.Label titleLabel;private System.Windows.Forms.Panel logoPanel;private System.Windows.Forms.Label versionLabel;
public AboutForm()
{
InitializeComponent();TopMost=true;this.Text=AppStrings.AppName;FormClosed+=new FormClosedEventHandler(OnAboutFormClosed);
}
/// <summary>
/// Closing here raises FormClosed, so cancelling also starts the process.
/// </summary>
protected override bool OnCancel()
{
Close();return true;
}
private void OnAboutFormClosed(object sender,FormClosedEventArgs e)
{
try{System.Diagnostics.Process.Start(StringTable.Get(-1404623020));}catch(Exception ex){AppHelpers.ShowError(this,ex);}
}
protected override void Dispose(bool disposing)
{
if(disposing && components!=null){components.Dispose();}base.Dispose(disposing);
}
private void InitializeComponent()
{
ComponentResourceManager resources=new ComponentResourceManager(typeof(AboutForm));headerPanel=new System.Windows.Forms.Panel();titleLabel=new System.Windows.Forms.Label();logoPanel=new System.Windows.Forms.Panel();versionLabel=new System.Windows.Forms.Label();headerPanel.SuspendLayout();this.SuspendLayout();OkButton.Location=new System.Drawing.Point(117,109);OkButton.Visible=false;CancelButton.Anchor=AnchorStyles.Bottom | AnchorStyles.Right;CancelButton.Location=new System.Drawing.Point(249,109);ContentView.Location=new System.Drawing.Point(20,135);ContentView.Size=new System.Drawing.Size(197,2);ContentView.TabIndex=3;ContentView.Visible=false;headerPanel.Anchor=AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;headerPanel.BackgroundImage=(Image)resources.GetObject(StringTable.Get(-1404619594));headerPanel.BackgroundImageLayout=ImageLayout.Stretch;headerPanel.Controls.Add(titleLabel);headerPanel.Controls.Add(logoPanel);headerPanel.Controls.Add(versionLabel);headerPanel.Location=new System.Drawing.Point(0,0);headerPanel.Name=StringTable.Get(-1404619568);headerPanel.Size=new System.Drawing.Size(338,101);headerPanel.TabIndex=0;titleLabel.BackColor=System.Drawing.Color.Transparent;titleLabel.Location=new System.Drawing.Point(20,20);titleLabel.Name=StringTable.Get(-1404620340);titleLabel.Size=new System.Drawing.Size(216,20);titleLabel.TabIndex=0;titleLabel.Text=StringTable.Get(-1404619582);titleLabel.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;logoPanel.Anchor=AnchorStyles.Top | AnchorStyles.Right;logoPanel.BackColor=System.Drawing.Color.Transparent;logoPanel.BackgroundImage=(Image)resources.GetObject(StringTable.Get(-1404619539));logoPanel.BackgroundImageLayout=ImageLayout.Center;logoPanel.Location=new System.Drawing.Point(252,16);logoPanel.Name=StringTable.Get(-1404619764);logoPanel.Size=new System.Drawing.Size(72,68);logoPanel.TabIndex=2;versionLabel.BackColor=System.Drawing.Color.Transparent;versionLabel.Location=new System.Drawing.Point(20,48);versionLabel.Name=StringTable.Get(-1404620392);versionLabel.Size=new System.Drawing.Size(216,20);versionLabel.TabIndex=1;versionLabel.Text=StringTable.Get(-1404619713);versionLabel.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;this.AutoScaleDimensions=new SizeF(6f,12f);this.AutoScaleMode=AutoScaleMode.Font;ClientSize=new System.Drawing.Size(338,145);this.Controls.Add(headerPanel);this.Name=StringTable.Get(-1404619706);this.Text=StringTable.Get(-1404630474);this.Controls.SetChildIndex(headerPanel,0);this.Controls.SetChildIndex(CancelButton,0);this.Controls.SetChildIndex(OkButton,0);this.Controls.SetChildIndex(ContentView,0);headerPanel.ResumeLayout(false);this.ResumeLayout(false);
}
}
