/*
 * Edits a PatternEditor through three text boxes: the pattern, the bases allowed for each letter,
 * and exception lines. setModel copies the model into the boxes, and every change in a box is
 * written straight back to the model. Each change then repaints the preview on the parent
 * FormSelectVirus, so the control works only inside that dialog. Entering a box shows input help
 * in the side label, and leaving it restores the default notice.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FSFinder
{
	/// <summary>
	/// Summary description for UCUMPattern.
	/// </summary>
	public class UCUMPattern : System.Windows.Forms.UserControl , IModelUC
	{
		#region Data member
		
		/// <summary>
		/// Null until setModel runs, and tb_TextChanged uses it without a check.
		/// </summary>
		public PatternEditor model;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox tbPattern;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox tbMatch;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TextBox tbExceptions;
		private UCCodonTable ucCodonTable1;
		#endregion

		#region Constructor & Destructor
		public UCUMPattern()
		{
			InitializeComponent();
			label1.Text="This model represents a pattern of nucleotides, each letter standing for one base.";
		}
		#endregion 

		#region IModelUserControl member
		public void setModel(ModelEditor Model)
		{
			// The cast throws if the editor is not a PatternEditor. Filling the boxes raises
			// tb_TextChanged, which writes the same values back and repaints.
			model = (PatternEditor)Model;
			tbPattern.Text = model.pattern;
			tbMatch.Text = model.match;
			// A null exception list is shown as an empty box.
			tbExceptions.Lines = model.exceptions == null ? new string[0] : model.exceptions;
		}
		
		#endregion

		/// <summary>
		/// One handler serves all three boxes, and sender picks which model field is written. An
		/// empty exceptions box stores its Lines array, not null.
		/// </summary>
		private void tb_TextChanged(object sender, EventArgs e)
		{
			if(sender == tbPattern)
			{
				model.pattern = tbPattern.Text;
			}
			if(sender == tbMatch)
			{
				model.match = tbMatch.Text;
			}
			if(sender == tbExceptions)
			{
				model.exceptions = tbExceptions.Lines;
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
			this.tbPattern = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.tbMatch = new System.Windows.Forms.TextBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.tbExceptions = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ucCodonTable1 = new FSFinder.UCCodonTable();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.groupBox3);
			this.panel1.Controls.Add(this.groupBox2);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(224, 256);
			this.panel1.TabIndex = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.tbPattern);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(208, 48);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Pattern";
			// 
			// tbPattern
			// 
			this.tbPattern.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbPattern.Location = new System.Drawing.Point(8, 16);
			this.tbPattern.Name = "tbPattern";
			this.tbPattern.Size = new System.Drawing.Size(192, 21);
			this.tbPattern.TabIndex = 0;
			this.tbPattern.Text = "";
			this.tbPattern.TextChanged += new System.EventHandler(this.tb_TextChanged);
			this.tbPattern.Leave += new System.EventHandler(this.tb_Leave);
			this.tbPattern.Enter += new System.EventHandler(this.tbPattern_Enter);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.tbMatch);
			this.groupBox2.Location = new System.Drawing.Point(8, 56);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(208, 48);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Pattern match";
			// 
			// tbMatch
			// 
			this.tbMatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbMatch.Location = new System.Drawing.Point(8, 16);
			this.tbMatch.Name = "tbMatch";
			this.tbMatch.Size = new System.Drawing.Size(192, 21);
			this.tbMatch.TabIndex = 0;
			this.tbMatch.Text = "";
			this.tbMatch.TextChanged += new System.EventHandler(this.tb_TextChanged);
			this.tbMatch.Leave += new System.EventHandler(this.tb_Leave);
			this.tbMatch.Enter += new System.EventHandler(this.tbMatch_Enter);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.tbExceptions);
			this.groupBox3.Location = new System.Drawing.Point(8, 104);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(208, 136);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Exceptions";
			// 
			// tbExceptions
			// 
			this.tbExceptions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbExceptions.Location = new System.Drawing.Point(8, 16);
			this.tbExceptions.Multiline = true;
			this.tbExceptions.Name = "tbExceptions";
			this.tbExceptions.Size = new System.Drawing.Size(192, 112);
			this.tbExceptions.TabIndex = 0;
			this.tbExceptions.Text = "";
			this.tbExceptions.TextChanged += new System.EventHandler(this.tb_TextChanged);
			this.tbExceptions.Leave += new System.EventHandler(this.tb_Leave);
			this.tbExceptions.Enter += new System.EventHandler(this.tbExceptions_Enter);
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
			// UCUMPattern
			// 
			this.Controls.Add(this.ucCodonTable1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.panel1);
			this.Name = "UCUMPattern";
			this.Size = new System.Drawing.Size(448, 256);
			this.panel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void tbPattern_Enter(object sender, System.EventArgs e)
		{
			label1.Text = "Input the pattern, one letter a base; a comma marks a codon break.\n\nEX)\n X,XXY,YYZ";
		}

		private void tbMatch_Enter(object sender, System.EventArgs e)
		{
			label1.Text = "Input the bases each distinct letter of the pattern may be, in order.\n\nEX)\n NWH";
		}

		private void tbExceptions_Enter(object sender, System.EventArgs e)
		{
			label1.Text = "Input the exceptions line by line, one base a distinct letter.\n\nEX)\n AAA\n TTT";
		}

		/// <summary>
		/// Keep this text equal to the one set in the constructor, since both show the idle notice.
		/// </summary>
		private void tb_Leave(object sender, System.EventArgs e)
		{
			label1.Text="This model represents a pattern of nucleotides, each letter standing for one base.";
		}
	}
}
