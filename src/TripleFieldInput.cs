/*
 * Lays out a caption above three text boxes split by two identical string-table labels.
 * GetCombinedValue returns the three texts joined by another string-table delimiter.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
public sealed class TripleFieldInput : System.Windows.Forms.UserControl
{
private System.ComponentModel.IContainer components;private System.Windows.Forms.TextBox firstTextBox;private System.Windows.Forms.Label firstSeparatorLabel;private System.Windows.Forms.Label secondSeparatorLabel;private System.Windows.Forms.TextBox secondTextBox;private System.Windows.Forms.TextBox thirdTextBox;private System.Windows.Forms.Label captionLabel;
public TripleFieldInput()
{
InitializeComponent();if(!this.DesignMode){firstTextBox.Focus();}
}
protected override void Dispose(bool disposing)
{
if(disposing && components!=null){components.Dispose();}base.Dispose(disposing);
}
private void InitializeComponent()
{
firstTextBox=new System.Windows.Forms.TextBox();firstSeparatorLabel=new System.Windows.Forms.Label();secondSeparatorLabel=new System.Windows.Forms.Label();secondTextBox=new System.Windows.Forms.TextBox();thirdTextBox=new System.Windows.Forms.TextBox();captionLabel=new System.Windows.Forms.Label();this.SuspendLayout();firstTextBox.Location=new System.Drawing.Point(4,28);firstTextBox.Name=StringTable.Get(-1404618995);firstTextBox.Size=new System.Drawing.Size(80,19);firstTextBox.TabIndex=1;firstSeparatorLabel.Location=new System.Drawing.Point(88,28);firstSeparatorLabel.Name=StringTable.Get(-1404620392);firstSeparatorLabel.Size=new System.Drawing.Size(24,19);firstSeparatorLabel.TabIndex=2;firstSeparatorLabel.Text=StringTable.Get(-1404618973);firstSeparatorLabel.TextAlign=System.Drawing.ContentAlignment.MiddleCenter;secondSeparatorLabel.Location=new System.Drawing.Point(200,28);secondSeparatorLabel.Name=StringTable.Get(-1404619881);secondSeparatorLabel.Size=new System.Drawing.Size(24,19);secondSeparatorLabel.TabIndex=4;secondSeparatorLabel.Text=StringTable.Get(-1404618973);secondSeparatorLabel.TextAlign=System.Drawing.ContentAlignment.MiddleCenter;secondTextBox.Location=new System.Drawing.Point(116,28);secondTextBox.Name=StringTable.Get(-1404618965);secondTextBox.Size=new System.Drawing.Size(80,19);secondTextBox.TabIndex=3;thirdTextBox.Location=new System.Drawing.Point(228,28);thirdTextBox.Name=StringTable.Get(-1404618919);thirdTextBox.Size=new System.Drawing.Size(80,19);thirdTextBox.TabIndex=5;captionLabel.Location=new System.Drawing.Point(4,4);captionLabel.Name=StringTable.Get(-1404619862);captionLabel.Size=new System.Drawing.Size(300,20);captionLabel.TabIndex=0;captionLabel.Text=StringTable.Get(-1404618929);captionLabel.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;this.AutoScaleDimensions=new SizeF(6f,12f);this.AutoScaleMode=AutoScaleMode.Font;this.Controls.Add(captionLabel);this.Controls.Add(thirdTextBox);this.Controls.Add(secondSeparatorLabel);this.Controls.Add(secondTextBox);this.Controls.Add(firstSeparatorLabel);this.Controls.Add(firstTextBox);this.Name=StringTable.Get(-1404619628);this.Size=new System.Drawing.Size(312,52);this.ResumeLayout(false);this.PerformLayout();
}
internal string GetCombinedValue()
{
// Both delimiters are always inserted, so empty boxes still give two delimiters with nothing
// between them.
string combined;string[] parts=new string[5];parts[0]=firstTextBox.Text;parts[1]=StringTable.Get(-1404619634);parts[2]=secondTextBox.Text;parts[3]=StringTable.Get(-1404619634);parts[4]=thirdTextBox.Text;combined=string.Concat(parts);return combined;
}
}
