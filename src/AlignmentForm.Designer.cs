using System.Drawing;
using System.Windows.Forms;

public sealed partial class AlignmentForm
{
	/// <summary>
	/// The sample's alignment for each vertical (row) and horizontal (left, centre, right) choice.
	/// </summary>
	private static readonly ContentAlignment[,] sampleAlignments =
	{
		{ ContentAlignment.TopLeft, ContentAlignment.TopCenter, ContentAlignment.TopRight },
		{ ContentAlignment.MiddleLeft, ContentAlignment.MiddleCenter, ContentAlignment.MiddleRight },
		{ ContentAlignment.BottomLeft, ContentAlignment.BottomCenter, ContentAlignment.BottomRight }
	};

	private void InitializeComponent()
	{
		this.groupBox1 = new System.Windows.Forms.GroupBox();
		this.radioButton1 = new System.Windows.Forms.RadioButton();
		this.radioButton2 = new System.Windows.Forms.RadioButton();
		this.radioButton3 = new System.Windows.Forms.RadioButton();
		this.groupBox2 = new System.Windows.Forms.GroupBox();
		this.radioButton4 = new System.Windows.Forms.RadioButton();
		this.radioButton5 = new System.Windows.Forms.RadioButton();
		this.radioButton6 = new System.Windows.Forms.RadioButton();
		this.groupBox3 = new System.Windows.Forms.GroupBox();
		this.panelSample = new System.Windows.Forms.Panel();
		this.labelSample = new System.Windows.Forms.Label();
		this.groupBox1.SuspendLayout();
		this.groupBox2.SuspendLayout();
		this.groupBox3.SuspendLayout();
		this.panelSample.SuspendLayout();
		this.SuspendLayout();
		// 
		// OkButton
		// 
		this.OkButton.Location = new System.Drawing.Point( 204, 228 );
		this.OkButton.TabIndex = 5;
		// 
		// CancelButton
		// 
		this.CancelButton.Location = new System.Drawing.Point( 8, 228 );
		this.CancelButton.TabIndex = 4;
		// 
		// ContentView
		// 
		this.ContentView.Location = new System.Drawing.Point( 4, 220 );
		this.ContentView.TabIndex = 3;
		// 
		// groupBox1: horizontal left, centre, right
		// 
		this.groupBox1.Controls.Add( this.radioButton1 );
		this.groupBox1.Controls.Add( this.radioButton2 );
		this.groupBox1.Controls.Add( this.radioButton3 );
		this.groupBox1.Location = new System.Drawing.Point( 8, 8 );
		this.groupBox1.Name = "groupBox1";
		this.groupBox1.Text = "横";
		this.groupBox1.Size = new System.Drawing.Size( 136, 96 );
		this.groupBox1.TabIndex = 0;
		this.groupBox1.TabStop = false;
		this.radioButton1.Checked = true;
		this.radioButton1.Location = new System.Drawing.Point( 12, 20 );
		this.radioButton1.Name = "radioButton1";
		this.radioButton1.Text = "左";
		this.radioButton1.Size = new System.Drawing.Size( 112, 20 );
		this.radioButton1.TabIndex = 0;
		this.radioButton1.TabStop = true;
		this.radioButton1.CheckedChanged += new System.EventHandler( this.RadioButton_CheckedChanged );
		this.radioButton2.Location = new System.Drawing.Point( 12, 44 );
		this.radioButton2.Name = "radioButton2";
		this.radioButton2.Text = "中央";
		this.radioButton2.Size = new System.Drawing.Size( 112, 20 );
		this.radioButton2.TabIndex = 1;
		this.radioButton2.CheckedChanged += new System.EventHandler( this.RadioButton_CheckedChanged );
		this.radioButton3.Location = new System.Drawing.Point( 12, 68 );
		this.radioButton3.Name = "radioButton3";
		this.radioButton3.Text = "右";
		this.radioButton3.Size = new System.Drawing.Size( 112, 20 );
		this.radioButton3.TabIndex = 2;
		this.radioButton3.CheckedChanged += new System.EventHandler( this.RadioButton_CheckedChanged );
		// 
		// groupBox2: vertical top, middle, bottom
		// 
		this.groupBox2.Controls.Add( this.radioButton4 );
		this.groupBox2.Controls.Add( this.radioButton5 );
		this.groupBox2.Controls.Add( this.radioButton6 );
		this.groupBox2.Location = new System.Drawing.Point( 148, 8 );
		this.groupBox2.Name = "groupBox2";
		this.groupBox2.Text = "縦";
		this.groupBox2.Size = new System.Drawing.Size( 136, 96 );
		this.groupBox2.TabIndex = 1;
		this.groupBox2.TabStop = false;
		this.radioButton4.Checked = true;
		this.radioButton4.Location = new System.Drawing.Point( 12, 20 );
		this.radioButton4.Name = "radioButton4";
		this.radioButton4.Text = "上";
		this.radioButton4.Size = new System.Drawing.Size( 112, 20 );
		this.radioButton4.TabIndex = 0;
		this.radioButton4.TabStop = true;
		this.radioButton4.CheckedChanged += new System.EventHandler( this.RadioButton_CheckedChanged );
		this.radioButton5.Location = new System.Drawing.Point( 12, 44 );
		this.radioButton5.Name = "radioButton5";
		this.radioButton5.Text = "中";
		this.radioButton5.Size = new System.Drawing.Size( 112, 20 );
		this.radioButton5.TabIndex = 1;
		this.radioButton5.CheckedChanged += new System.EventHandler( this.RadioButton_CheckedChanged );
		this.radioButton6.Location = new System.Drawing.Point( 12, 68 );
		this.radioButton6.Name = "radioButton6";
		this.radioButton6.Text = "下";
		this.radioButton6.Size = new System.Drawing.Size( 112, 20 );
		this.radioButton6.TabIndex = 2;
		this.radioButton6.CheckedChanged += new System.EventHandler( this.RadioButton_CheckedChanged );
		// 
		// groupBox3: the sample
		// 
		this.groupBox3.Controls.Add( this.panelSample );
		this.groupBox3.Location = new System.Drawing.Point( 8, 108 );
		this.groupBox3.Name = "groupBox3";
		this.groupBox3.Text = "サンプル";
		this.groupBox3.Size = new System.Drawing.Size( 276, 104 );
		this.groupBox3.TabIndex = 2;
		this.groupBox3.TabStop = false;
		this.panelSample.BackColor = System.Drawing.Color.White;
		this.panelSample.Controls.Add( this.labelSample );
		this.panelSample.Location = new System.Drawing.Point( 12, 20 );
		this.panelSample.Name = "panelSample";
		this.panelSample.Size = new System.Drawing.Size( 252, 72 );
		this.panelSample.TabIndex = 0;
		this.labelSample.Location = new System.Drawing.Point( 0, 0 );
		this.labelSample.Name = "labelSample";
		this.labelSample.Size = new System.Drawing.Size( 252, 72 );
		this.labelSample.TabIndex = 0;
		this.labelSample.TextAlign = System.Drawing.ContentAlignment.TopLeft;
		// 
		// AlignmentForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size( 292, 264 );
		this.Controls.Add( this.groupBox3 );
		this.Controls.Add( this.groupBox2 );
		this.Controls.Add( this.groupBox1 );
		this.Name = "AlignmentForm";
		this.Controls.SetChildIndex( this.CancelButton, 0 );
		this.Controls.SetChildIndex( this.OkButton, 0 );
		this.Controls.SetChildIndex( this.ContentView, 0 );
		this.groupBox1.ResumeLayout( false );
		this.groupBox2.ResumeLayout( false );
		this.groupBox3.ResumeLayout( false );
		this.panelSample.ResumeLayout( false );
		this.ResumeLayout( false );
	}

	/// <summary>
	/// Sets the horizontal choice and ticks its button.
	/// </summary>
	internal void SetHorizontalAlignment( HorizontalAlignment value )
	{
		switch( value )
		{
			case HorizontalAlignment.Center:
				radioButton2.Checked = true;
				break;
			case HorizontalAlignment.Right:
				radioButton3.Checked = true;
				break;
			default:
				radioButton1.Checked = true;
				break;
		}
	}

	/// <summary>
	/// Sets the vertical choice and ticks its button.
	/// </summary>
	internal void SetVerticalAlignment( NoteFrame value )
	{
		switch( value )
		{
			case NoteFrame.Middle:
				radioButton5.Checked = true;
				break;
			case NoteFrame.Bottom:
				radioButton6.Checked = true;
				break;
			default:
				radioButton4.Checked = true;
				break;
		}
	}

	internal HorizontalAlignment GetHorizontalAlignment()
	{
		return horizontalAlignment;
	}

	internal NoteFrame GetVerticalAlignment()
	{
		return frame;
	}

	/// <summary>
	/// Reads both groups into the choices and aligns the sample to them.
	/// </summary>
	private void RadioButton_CheckedChanged( object sender, System.EventArgs e )
	{
		int column = radioButton2.Checked ? 1 : radioButton3.Checked ? 2 : 0;
		int row = radioButton5.Checked ? 1 : radioButton6.Checked ? 2 : 0;
		horizontalAlignment = column == 1 ? HorizontalAlignment.Center : column == 2 ? HorizontalAlignment.Right : HorizontalAlignment.Left;
		frame = (NoteFrame)row;
		labelSample.TextAlign = sampleAlignments[ row, column ];
	}
}
