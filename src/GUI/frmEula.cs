/*
 * Shows the license text from resources in a rich text box. Accept records acceptance in the saved
 * user settings and closes the form, and Decline exits the application. showOkButton switches the
 * form to a view-only mode with only an OK button.
 */
using RG_Password_Safe.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace RG_Password_Safe.GUI
{
	/// <summary>
	/// Description of frmEula.
	/// </summary>
	public class frmEula : Form
	{
		private Button cmdAccept;
		private Button cmdDecline;
		private RichTextBox rchEula;
		private Button cmdOk;
		/// <summary>
		/// Read from resources when the form is built, and applied only in the Load handler.
		/// </summary>
		private string richText = Resources.RGPS_eula;

		private IContainer components = null;

		public frmEula()
		{
			InitializeComponent();
		}
		
		
		/// <summary>
		/// Load Eula from resource
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmEula_Load(object sender, EventArgs e)
		{
			rchEula.Rtf = this.richText;
			
		}
		/// <summary>
		/// User accept the licence
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void cmdAccept_Click(object sender, EventArgs e)
		{
			// Saved before Close, so acceptance persists across runs.
			Settings.Default.eulaAccepted = true;
			Settings.Default.Save();
			this.Close();
		}
		/// <summary>
		/// User decline the licence
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void cmdDecline_Click(object sender, EventArgs e)
		{
			// Exits the whole application, not just this dialog.
			Application.Exit();
		}
		
		/// <summary>
		/// Must be called before the form is shown to get view-only mode, since InitializeComponent
		/// hides cmdOk.
		/// </summary>
		public void showOkButton()
		{
			this.cmdAccept.Visible = false;
			this.cmdDecline.Visible = false;
			this.cmdOk.Visible = true;
		}
		/// <summary>
		/// User view the licence and want to close
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void cmdOk_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so only the base disposal runs here.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Initialize the component
		/// </summary>
		private void InitializeComponent()
		{
			this.cmdAccept = new System.Windows.Forms.Button();
			this.cmdDecline = new System.Windows.Forms.Button();
			this.rchEula = new System.Windows.Forms.RichTextBox();
			this.cmdOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
//
// cmdAccept
//
			this.cmdAccept.Location = new System.Drawing.Point(344, 303);
			this.cmdAccept.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.cmdAccept.Name = "cmdAccept";
			this.cmdAccept.Size = new System.Drawing.Size(64, 26);
			this.cmdAccept.TabIndex = 1;
			this.cmdAccept.Text = "Accept";
			this.cmdAccept.UseVisualStyleBackColor = true;
			this.cmdAccept.Click += new System.EventHandler(this.cmdAccept_Click);
//
// cmdDecline
//
			this.cmdDecline.Location = new System.Drawing.Point(12, 303);
			this.cmdDecline.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.cmdDecline.Name = "cmdDecline";
			this.cmdDecline.Size = new System.Drawing.Size(64, 26);
			this.cmdDecline.TabIndex = 2;
			this.cmdDecline.Text = "Decline";
			this.cmdDecline.UseVisualStyleBackColor = true;
			this.cmdDecline.Click += new System.EventHandler(this.cmdDecline_Click);
//
// rchEula
//
			this.rchEula.Location = new System.Drawing.Point(12, 12);
			this.rchEula.Name = "rchEula";
			this.rchEula.Size = new System.Drawing.Size(396, 269);
			this.rchEula.TabIndex = 3;
			this.rchEula.Text = "";
//
// cmdOk
//
			this.cmdOk.Location = new System.Drawing.Point(181, 303);
			this.cmdOk.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(64, 26);
			this.cmdOk.TabIndex = 4;
			this.cmdOk.Text = "OK";
			this.cmdOk.UseVisualStyleBackColor = true;
			this.cmdOk.Visible = false;
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
//
// frmEula
//
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(420, 340);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.rchEula);
			this.Controls.Add(this.cmdDecline);
			this.Controls.Add(this.cmdAccept);
			this.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEula";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "RG PASSWORD SAFE - EULA";
			this.Load += new System.EventHandler(this.frmEula_Load);
			this.ResumeLayout(false);
		}
	}
}
