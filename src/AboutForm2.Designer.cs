using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

internal sealed partial class AboutForm2
{
	private void InitializeComponent()
	{
		this.pictureBox1 = new System.Windows.Forms.PictureBox();
		this.panel1 = new System.Windows.Forms.Panel();
		this.labelName = new System.Windows.Forms.Label();
		this.labelCopyright = new System.Windows.Forms.Label();
		this.labelNotice = new System.Windows.Forms.Label();
		this.label1 = new System.Windows.Forms.Label();
		this.linkUser_Website = new System.Windows.Forms.LinkLabel();
		this.linkDev_Website = new System.Windows.Forms.LinkLabel();
		( (System.ComponentModel.ISupportInitialize)( this.pictureBox1 ) ).BeginInit();
		this.panel1.SuspendLayout();
		this.SuspendLayout();
		// 
		// OkButton
		// 
		this.OkButton.Location = new System.Drawing.Point( 244, 180 );
		// 
		// CancelButton
		// 
		this.CancelButton.Location = new System.Drawing.Point( 8, 180 );
		// 
		// ContentView
		// 
		this.ContentView.Location = new System.Drawing.Point( 4, 172 );
		this.ContentView.Size = new System.Drawing.Size( 324, 2 );
		// 
		// pictureBox1
		// 
		this.pictureBox1.Location = new System.Drawing.Point( 12, 12 );
		this.pictureBox1.Name = "pictureBox1";
		this.pictureBox1.Size = new System.Drawing.Size( 48, 48 );
		this.pictureBox1.TabIndex = 3;
		this.pictureBox1.TabStop = false;
		// 
		// panel1
		// 
		this.panel1.Controls.Add( this.labelName );
		this.panel1.Controls.Add( this.labelCopyright );
		this.panel1.Controls.Add( this.labelNotice );
		this.panel1.Controls.Add( this.label1 );
		this.panel1.Controls.Add( this.linkUser_Website );
		this.panel1.Controls.Add( this.linkDev_Website );
		this.panel1.Location = new System.Drawing.Point( 72, 12 );
		this.panel1.Name = "panel1";
		this.panel1.Size = new System.Drawing.Size( 256, 152 );
		this.panel1.TabIndex = 4;
		// 
		// labelName
		// 
		this.labelName.Location = new System.Drawing.Point( 0, 0 );
		this.labelName.Name = "labelName";
		this.labelName.Size = new System.Drawing.Size( 256, 20 );
		this.labelName.TabIndex = 0;
		// 
		// labelCopyright
		// 
		this.labelCopyright.Location = new System.Drawing.Point( 0, 24 );
		this.labelCopyright.Name = "labelCopyright";
		this.labelCopyright.Size = new System.Drawing.Size( 256, 20 );
		this.labelCopyright.TabIndex = 1;
		// 
		// labelNotice
		// 
		this.labelNotice.Location = new System.Drawing.Point( 0, 48 );
		this.labelNotice.Name = "labelNotice";
		this.labelNotice.Size = new System.Drawing.Size( 256, 40 );
		this.labelNotice.TabIndex = 2;
		// 
		// label1
		// 
		this.label1.Location = new System.Drawing.Point( 0, 92 );
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size( 256, 20 );
		this.label1.TabIndex = 3;
		// 
		// linkUser_Website
		// 
		this.linkUser_Website.Location = new System.Drawing.Point( 0, 112 );
		this.linkUser_Website.Name = "linkUser_Website";
		this.linkUser_Website.Size = new System.Drawing.Size( 256, 20 );
		this.linkUser_Website.TabIndex = 4;
		this.linkUser_Website.TabStop = true;
		this.linkUser_Website.Text = StringTable.amo( -1404623020 );
		// 
		// linkDev_Website
		// 
		this.linkDev_Website.Location = new System.Drawing.Point( 0, 132 );
		this.linkDev_Website.Name = "linkDev_Website";
		this.linkDev_Website.Size = new System.Drawing.Size( 256, 20 );
		this.linkDev_Website.TabIndex = 5;
		this.linkDev_Website.TabStop = true;
		this.linkDev_Website.Text = StringTable.amo( -1404623020 );
		// 
		// AboutForm2
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size( 332, 216 );
		this.Controls.Add( this.panel1 );
		this.Controls.Add( this.pictureBox1 );
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "AboutForm2";
		( (System.ComponentModel.ISupportInitialize)( this.pictureBox1 ) ).EndInit();
		this.panel1.ResumeLayout( false );
		this.ResumeLayout( false );
	}

	private static T getAttribute<T>() where T : Attribute
	{
		object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes( typeof( T ), false );
		return attributes.Length == 0 ? null : (T)attributes[0];
	}

	internal static string getAssemblyVersion()
	{
		return Assembly.GetExecutingAssembly().GetName().Version.ToString();
	}

	internal static string getProductName()
	{
		AssemblyProductAttribute attribute = getAttribute<AssemblyProductAttribute>();
		return attribute == null ? string.Empty : attribute.Product;
	}

	internal static string getCopyright()
	{
		AssemblyCopyrightAttribute attribute = getAttribute<AssemblyCopyrightAttribute>();
		return attribute == null ? string.Empty : attribute.Copyright;
	}

	internal static string getCompanyNotice()
	{
		AssemblyTrademarkAttribute attribute = getAttribute<AssemblyTrademarkAttribute>();
		return attribute == null ? string.Empty : attribute.Trademark;
	}

	internal static string getCompanyName()
	{
		AssemblyCompanyAttribute attribute = getAttribute<AssemblyCompanyAttribute>();
		return attribute == null ? string.Empty : attribute.Company;
	}

	private void linkUser_Website_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
	{
		OpenWebsite();
	}

	private void linkDev_Website_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
	{
		OpenWebsite();
	}

	private void OpenWebsite()
	{
		try
		{
			Process.Start( StringTable.amo( -1404623020 ) );
		}
		catch( Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
	}
}
