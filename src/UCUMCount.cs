/*
 * A WinForms control that edits a CounterEditor model's counting range and its list of counter
 * lines. setModel stores the model and loads the range text and the counter lines into two text
 * boxes. After that, every edit writes back to the model and redraws the paint control on the
 * parent FormSelectVirus's ucUModel. The right-hand label shows a hint for whichever box has focus
 * and goes back to the general notice when focus leaves.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FSFinder
{
	/// <summary>
	/// Summary description for UCUMCount.
	/// </summary>
	public class UCUMCount : System.Windows.Forms.UserControl , IModelUC
	{
		#region Data member
		
		public CounterEditor model;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox tbLength;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox tbCountingModel;
		private System.Windows.Forms.TextBox tbMatch;
		private UCCodonTable ucCodonTable1;
		#endregion

		#region Constructor & Destructor
		public UCUMCount()
		{
			InitializeComponent();
			label1.Text="This model represents the count that some necleotides exists in a range.";
		}
		#endregion 

		#region IModelUserControl member
		public void setModel(ModelEditor Model)
		{
			// The model is assigned before the text boxes are filled, because filling them raises
			// tb_TextChanged, which writes into model.
			model = (CounterEditor)Model;
			tbLength.Text = model.Range;
			// Mono's TextBox throws on null Lines, which a new counting component has.
			tbCountingModel.Lines = model.counters == null ? new string[0] : model.counters;
		}
		
		#endregion

		private void tb_TextChanged(object sender, EventArgs e)
		{
			if(sender == tbLength)
			{
				model.Range = tbLength.Text;
			}
			if(sender == tbCountingModel)
			{
				// Each line of the multiline box becomes one entry of the model's counters array.
				model.counters = tbCountingModel.Lines;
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
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.tbLength = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tbCountingModel = new System.Windows.Forms.TextBox();
			this.tbMatch = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ucCodonTable1 = new FSFinder.UCCodonTable();
			this.panel1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.groupBox2);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(224, 256);
			this.panel1.TabIndex = 0;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.tbLength);
			this.groupBox2.Location = new System.Drawing.Point(8, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(208, 48);
			this.groupBox2.TabIndex = 6;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Counting bound";
			// 
			// tbLength
			// 
			this.tbLength.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbLength.Location = new System.Drawing.Point(8, 16);
			this.tbLength.Name = "tbLength";
			this.tbLength.Size = new System.Drawing.Size(192, 21);
			this.tbLength.TabIndex = 0;
			this.tbLength.Text = "";
			this.tbLength.TextChanged += new System.EventHandler(this.tb_TextChanged);
			this.tbLength.Leave += new System.EventHandler(this.tb_Leave);
			this.tbLength.Enter += new System.EventHandler(this.tbLength_Enter);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.tbCountingModel);
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(8, 56);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(208, 184);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Counter models";
			// 
			// tbCountingModel
			// 
			this.tbCountingModel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbCountingModel.Location = new System.Drawing.Point(8, 16);
			this.tbCountingModel.Multiline = true;
			this.tbCountingModel.Name = "tbCountingModel";
			this.tbCountingModel.Size = new System.Drawing.Size(192, 160);
			this.tbCountingModel.TabIndex = 0;
			this.tbCountingModel.Text = "";
			this.tbCountingModel.TextChanged += new System.EventHandler(this.tb_TextChanged);
			this.tbCountingModel.Leave += new System.EventHandler(this.tb_Leave);
			this.tbCountingModel.Enter += new System.EventHandler(this.tbCountingModel_Enter);
			// 
			// tbMatch
			// 
			this.tbMatch.Location = new System.Drawing.Point(0, 0);
			this.tbMatch.Name = "tbMatch";
			this.tbMatch.TabIndex = 0;
			this.tbMatch.Text = "";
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
			// UCUMCount
			// 
			this.Controls.Add(this.ucCodonTable1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.panel1);
			this.Name = "UCUMCount";
			this.Size = new System.Drawing.Size(448, 256);
			this.panel1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void tbLength_Enter(object sender, System.EventArgs e)
		{
			label1.Text = "Input the number of counting range";
		}

		private void tbCountingModel_Enter(object sender, System.EventArgs e)
		{
			// Each hint line is a nucleotide code, a comparison sign and a digit, as the examples
			// show.
			label1.Text = "Input counter string line by line. \n\n [NC][>=<][0-9]\n\nEX)\n G>2\n T<4\n R=1";
		}


		private void tb_Leave(object sender, System.EventArgs e)
		{
			label1.Text="This model represents the count that some necleotides exists in a range.";
		}


	}
}
