/*
 * Edits a SignalEditor whose signals are the lines of one multiline box. setModel shows the
 * model's lines, each edit writes all lines back, and the preview on the parent FormSelectVirus is
 * repainted. Entering the box shows an input example in the side label, and leaving it restores
 * the notice.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FSFinder
{
	/// <summary>
	/// Summary description for UCUMSignal.
	/// </summary>
	public class UCUMSignal : System.Windows.Forms.UserControl , IModelUC
	{
		#region Data member
		
		public SignalEditor model;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox tbSignals;
		private UCCodonTable ucCodonTable1;
		#endregion

		#region Constructor & Destructor
		public UCUMSignal()
		{
			InitializeComponent();
			label1.Text="This model represents signals, any one of which may match.";
		}
		#endregion 

		#region IModelUserControl member
		public void setModel(ModelEditor Model)
		{
			model = (SignalEditor)Model;
			// The cast throws for any other editor type, and a null signal list appears as an
			// empty box.
			tbSignals.Lines = model.match == null ? new string[0] : model.match;
		}
		
		#endregion

		private void tb_TextChanged(object sender, EventArgs e)
		{
			if(sender == tbSignals)
			{
				// Every line is stored as typed, blank lines included.
				model.match = tbSignals.Lines;
			}
			((FormSelectVirus)ParentForm).ucUModel.ucPaint.Refresh();
		}
		private System.ComponentModel.Container components = null;
	
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Codes
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tbSignals = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ucCodonTable1 = new FSFinder.UCCodonTable();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(224, 256);
			this.panel1.TabIndex = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.tbSignals);
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(208, 232);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Signals";
			// 
			// tbSignals
			// 
			this.tbSignals.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbSignals.Location = new System.Drawing.Point(8, 16);
			this.tbSignals.Multiline = true;
			this.tbSignals.Name = "tbSignals";
			this.tbSignals.Size = new System.Drawing.Size(192, 208);
			this.tbSignals.TabIndex = 0;
			this.tbSignals.Text = "";
			this.tbSignals.TextChanged += new System.EventHandler(this.tb_TextChanged);
			this.tbSignals.Leave += new System.EventHandler(this.tb_Leave);
			this.tbSignals.Enter += new System.EventHandler(this.tbSignals_Enter);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.SystemColors.Info;
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.Dock = System.Windows.Forms.DockStyle.Right;
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(312, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(136, 256);
			this.label1.TabIndex = 1;
			this.label1.Text = "Notice:";
			// 
			// ucCodonTable1
			// 
			this.ucCodonTable1.Location = new System.Drawing.Point(224, 0);
			this.ucCodonTable1.Name = "ucCodonTable1";
			this.ucCodonTable1.Size = new System.Drawing.Size(88, 256);
			this.ucCodonTable1.TabIndex = 2;
			// 
			// UCUMSignal
			// 
			this.Controls.Add(this.ucCodonTable1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.panel1);
			this.Name = "UCUMSignal";
			this.Size = new System.Drawing.Size(448, 256);
			this.panel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void tbSignals_Enter(object sender, System.EventArgs e)
		{
			label1.Text = "Input signal string line by line; a comma marks a codon break.\n\nEX)\n GGGA\n UUU,UGA";
		}

		/// <summary>
		/// This text must match the constructor's idle notice.
		/// </summary>
		private void tb_Leave(object sender, System.EventArgs e)
		{
			label1.Text="This model represents signals, any one of which may match.";
		}
	}
}
