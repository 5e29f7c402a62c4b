/*
 * A fixed-size modal dialog that asks for one value in a bordered text box. Enter and Esc map to
 * OK and Cancel, whose DialogResult values close the dialog. Only the box is public, and its text
 * is never parsed or checked here.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FSFinder
{
	/// <summary>
	/// Asks for the length of a random sequence; the caller reads tbSize after OK.
	/// </summary>
	public class FormRandomSize : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// This is the one public control, so it is the caller's only way to read what was typed,
		/// possibly empty text.
		/// </summary>
		public System.Windows.Forms.TextBox tbSize;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormRandomSize()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing) {

				if (components != null) {

					components.Dispose();

				}

			}

			base.Dispose(disposing);

		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.tbSize = new System.Windows.Forms.TextBox();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Sequence size:";
			// 
			// tbSize
			// 
			this.tbSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbSize.Location = new System.Drawing.Point(104, 8);
			this.tbSize.Name = "tbSize";
			this.tbSize.Size = new System.Drawing.Size(96, 22);
			this.tbSize.TabIndex = 1;
			this.tbSize.Text = "";
			// 
			// btOK
			// 
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Location = new System.Drawing.Point(40, 40);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(72, 23);
			this.btOK.TabIndex = 2;
			this.btOK.Text = "OK";
			// 
			// btCancel
			// 
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(120, 40);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(72, 23);
			this.btCancel.TabIndex = 3;
			this.btCancel.Text = "Cancel";
			// 
			// FormRandomSize
			// 
			this.AcceptButton = this.btOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(210, 72);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.tbSize);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormRandomSize";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Random sequence";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
