/*
 * A fixed-size modal dialog with two bordered text boxes under captions and OK and Cancel buttons.
 * Enter and Esc press OK and Cancel through AcceptButton and CancelButton, and each button's
 * DialogResult closes the dialog with that result. The captions and boxes are public, so a caller
 * can rename them before showing the dialog and read the raw text afterwards.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FSFinder
{
	/// <summary>
	/// Asks for two numbers, a length and a gap (or start); callers may relabel both and read
	/// tbLength and tbGap after OK.
	/// </summary>
	public class FormPartLength : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Label label1;
		/// <summary>
		/// The text is handed back exactly as typed and may be empty; nothing here parses or checks
		/// it.
		/// </summary>
		public System.Windows.Forms.TextBox tbLength;
		public System.Windows.Forms.Label label2;
		public System.Windows.Forms.TextBox tbGap;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Setting Owner before the controls are built keeps the dialog above the calling Form1.
		/// </summary>
		public FormPartLength(Form1 owner)
		{
			this.Owner = owner;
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
			this.tbLength = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tbGap = new System.Windows.Forms.TextBox();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Length:";
			// 
			// tbLength
			// 
			this.tbLength.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbLength.Location = new System.Drawing.Point(72, 8);
			this.tbLength.Name = "tbLength";
			this.tbLength.Size = new System.Drawing.Size(112, 22);
			this.tbLength.TabIndex = 1;
			this.tbLength.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 44);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Gap:";
			// 
			// tbGap
			// 
			this.tbGap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbGap.Location = new System.Drawing.Point(72, 40);
			this.tbGap.Name = "tbGap";
			this.tbGap.Size = new System.Drawing.Size(112, 22);
			this.tbGap.TabIndex = 3;
			this.tbGap.Text = "";
			// 
			// btOK
			// 
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Location = new System.Drawing.Point(32, 72);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(72, 23);
			this.btOK.TabIndex = 4;
			this.btOK.Text = "OK";
			// 
			// btCancel
			// 
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(112, 72);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(72, 23);
			this.btCancel.TabIndex = 5;
			this.btCancel.Text = "Cancel";
			// 
			// FormPartLength
			// 
			this.AcceptButton = this.btOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(194, 104);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.tbGap);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.tbLength);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPartLength";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Sequence part";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
