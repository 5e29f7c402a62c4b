/*
 * A WinForms control that edits the stem and pseudoknot settings of an RNAStructureEditor model.
 * setModel stores the model and copies its two flags and seven limit strings into two check boxes
 * and seven text boxes. From then on, each edit writes straight back to the matching model field,
 * and a check box change also enables or disables its group of text boxes. After every change the
 * paint control on the parent FormSelectVirus's ucUModel is redrawn. A click on the picture box
 * toggles one of the check boxes, chosen by where the click lands.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FSFinder
{
	/// <summary>
	/// Summary description for UCRNAStructure.
	/// </summary>
	public partial class UCRNAStructure : System.Windows.Forms.UserControl , IModelUC
	{
		#region Data member

		/// <summary>
		/// Set only by setModel; every event handler below reads it, so it must be set before any
		/// edit event arrives.
		/// </summary>
		public RNAStructureEditor model;
		private System.Windows.Forms.CheckBox cbStem;
		private System.Windows.Forms.CheckBox cbPseudoknot;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.TextBox tbSLL;
		private System.Windows.Forms.TextBox tbSLS;
		private System.Windows.Forms.TextBox tbPKS2;
		private System.Windows.Forms.TextBox tbPKL1;
		private System.Windows.Forms.TextBox tbPKL2;
		private System.Windows.Forms.TextBox tbPKL3;
		private System.Windows.Forms.TextBox tbPKS1;
        #endregion

		#region Constructor & Destructor
		public UCRNAStructure()
		{
			InitializeComponent();
		}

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
		#endregion
		
		private System.ComponentModel.Container components = null;
		
		#region Proper codes
		private void InitializeComponent()
		{
			this.cbStem = new System.Windows.Forms.CheckBox();
			this.cbPseudoknot = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.tbSLL = new System.Windows.Forms.TextBox();
			this.tbSLS = new System.Windows.Forms.TextBox();
			this.tbPKS2 = new System.Windows.Forms.TextBox();
			this.tbPKL1 = new System.Windows.Forms.TextBox();
			this.tbPKL2 = new System.Windows.Forms.TextBox();
			this.tbPKL3 = new System.Windows.Forms.TextBox();
			this.tbPKS1 = new System.Windows.Forms.TextBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cbStem
			// 
			this.cbStem.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cbStem.Location = new System.Drawing.Point(8, 8);
			this.cbStem.Name = "cbStem";
			this.cbStem.TabIndex = 1;
			this.cbStem.Text = "Stem";
			this.cbStem.CheckedChanged += new System.EventHandler(this.cb_CheckedChanged);
			// 
			// cbPseudoknot
			// 
			this.cbPseudoknot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cbPseudoknot.Location = new System.Drawing.Point(200, 8);
			this.cbPseudoknot.Name = "cbPseudoknot";
			this.cbPseudoknot.TabIndex = 2;
			this.cbPseudoknot.Text = "Pseudoknot";
			this.cbPseudoknot.CheckedChanged += new System.EventHandler(this.cb_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.cbStem);
			this.panel1.Controls.Add(this.cbPseudoknot);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(448, 32);
			this.panel1.TabIndex = 3;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Location = new System.Drawing.Point(0, 32);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(448, 224);
			this.pictureBox1.TabIndex = 4;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
			this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
			// 
			// tbSLL
			// 
			this.tbSLL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbSLL.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tbSLL.Location = new System.Drawing.Point(124, 48);
			this.tbSLL.Name = "tbSLL";
			this.tbSLL.Size = new System.Drawing.Size(32, 22);
			this.tbSLL.TabIndex = 5;
			this.tbSLL.Text = "";
			this.tbSLL.TextChanged += new System.EventHandler(this.tb_TextChanged);
			// 
			// tbSLS
			// 
			this.tbSLS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbSLS.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tbSLS.Location = new System.Drawing.Point(116, 76);
			this.tbSLS.Name = "tbSLS";
			this.tbSLS.Size = new System.Drawing.Size(32, 22);
			this.tbSLS.TabIndex = 7;
			this.tbSLS.Text = "";
			this.tbSLS.TextChanged += new System.EventHandler(this.tb_TextChanged);
			// 
			// tbPKS2
			// 
			this.tbPKS2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbPKS2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tbPKS2.Location = new System.Drawing.Point(344, 44);
			this.tbPKS2.Name = "tbPKS2";
			this.tbPKS2.Size = new System.Drawing.Size(32, 22);
			this.tbPKS2.TabIndex = 9;
			this.tbPKS2.Text = "";
			this.tbPKS2.TextChanged += new System.EventHandler(this.tb_TextChanged);
			// 
			// tbPKL1
			// 
			this.tbPKL1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbPKL1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tbPKL1.Location = new System.Drawing.Point(360, 72);
			this.tbPKL1.Name = "tbPKL1";
			this.tbPKL1.Size = new System.Drawing.Size(32, 22);
			this.tbPKL1.TabIndex = 11;
			this.tbPKL1.Text = "";
			this.tbPKL1.TextChanged += new System.EventHandler(this.tb_TextChanged);
			// 
			// tbPKL2
			// 
			this.tbPKL2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbPKL2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tbPKL2.Location = new System.Drawing.Point(360, 100);
			this.tbPKL2.Name = "tbPKL2";
			this.tbPKL2.Size = new System.Drawing.Size(32, 22);
			this.tbPKL2.TabIndex = 13;
			this.tbPKL2.Text = "";
			this.tbPKL2.TextChanged += new System.EventHandler(this.tb_TextChanged);
			// 
			// tbPKL3
			// 
			this.tbPKL3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbPKL3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tbPKL3.Location = new System.Drawing.Point(360, 128);
			this.tbPKL3.Name = "tbPKL3";
			this.tbPKL3.Size = new System.Drawing.Size(32, 22);
			this.tbPKL3.TabIndex = 15;
			this.tbPKL3.Text = "";
			this.tbPKL3.TextChanged += new System.EventHandler(this.tb_TextChanged);
			// 
			// tbPKS1
			// 
			this.tbPKS1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbPKS1.Location = new System.Drawing.Point(304, 168);
			this.tbPKS1.Name = "tbPKS1";
			this.tbPKS1.Size = new System.Drawing.Size(32, 21);
			this.tbPKS1.TabIndex = 17;
			this.tbPKS1.Text = "";
			this.tbPKS1.TextChanged += new System.EventHandler(this.tb_TextChanged);
			// 
			// UCSecondaryStructure
			// 
			this.Controls.Add(this.tbPKS1);
			this.Controls.Add(this.tbPKL3);
			this.Controls.Add(this.tbPKL2);
			this.Controls.Add(this.tbPKL1);
			this.Controls.Add(this.tbPKS2);
			this.Controls.Add(this.tbSLS);
			this.Controls.Add(this.tbSLL);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.panel1);
			this.Name = "UCSecondaryStructure";
			this.Size = new System.Drawing.Size(448, 256);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region IModelUserControl member
		public void setModel(ModelEditor Model)
		{
			// The model is assigned first because setting the check boxes and text boxes below can
			// raise their change handlers, which write into model.
			model = (RNAStructureEditor) Model;
			cbStem.Checked = model.stem;
			cbPseudoknot.Checked = model.pseudoknot;
			tbSLL.Text = model.loopMax;
			tbSLS.Text = model.stemMax;
			tbPKL1.Text = model.pkLoop1Max;
			tbPKL2.Text = model.pkLoop2Max;
			tbPKL3.Text = model.pkLoop3Max;
			tbPKS1.Text = model.stem1Max;
			tbPKS2.Text = model.stem2Max;
		}
		
		#endregion

		/// <summary>
		/// Any sender other than cbPseudoknot is treated as the stem check box, which is how both
		/// check boxes share this handler.
		/// </summary>
		private void tbEnableChange(object sender)
		{

			if(sender == cbPseudoknot)
			{
				model.pseudoknot = cbPseudoknot.Checked;
				tbPKL1.Enabled = cbPseudoknot.Checked;
				tbPKL2.Enabled = cbPseudoknot.Checked;
				tbPKL3.Enabled = cbPseudoknot.Checked;
				tbPKS1.Enabled = cbPseudoknot.Checked;
				tbPKS2.Enabled = cbPseudoknot.Checked;
			}
			else
			{
				model.stem = cbStem.Checked;
				tbSLL.Enabled = cbStem.Checked;
				tbSLS.Enabled = cbStem.Checked;
			}
			((FormSelectVirus)ParentForm).ucUModel.ucPaint.Refresh();
		}

		/// <summary>
		/// Stores the raw text without parsing, so an empty or non-numeric entry reaches the model
		/// unchanged.
		/// </summary>
		private void tb_TextChanged(object sender, EventArgs e)
		{
			if(sender == tbSLL)
			{
				model.loopMax = tbSLL.Text;
			}
			if(sender == tbSLS)
			{
				model.stemMax = tbSLS.Text;
			}
			if(sender == tbPKL1)
			{
				model.pkLoop1Max = tbPKL1.Text;
			}
			if(sender == tbPKL2)
			{
				model.pkLoop2Max = tbPKL2.Text;
			}
			if(sender == tbPKL3)
			{
				model.pkLoop3Max = tbPKL3.Text;
			}
			if(sender == tbPKS1)
			{
				model.stem1Max = tbPKS1.Text;
			}
			if(sender == tbPKS2)
			{
				model.stem2Max = tbPKS2.Text;
			}
			((FormSelectVirus)ParentForm).ucUModel.ucPaint.Refresh();
		}

		private void cb_CheckedChanged(object sender, EventArgs e)
		{
			pictureBox1.Refresh();
			// sender is passed through so tbEnableChange can tell which check box changed.
			tbEnableChange(sender);
		}

		/// <summary>
		/// Coordinates are relative to the picture box. With cbStem at x 8, x from 8 to 208 with y
		/// from 2 to 77 toggles Stem. Otherwise x from 202 to 452 with y from 2 to 162 toggles
		/// Pseudoknot. For x from 202 to 208 the first branch wins.
		/// </summary>
		private void pictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.X >= cbStem.Location.X && e.X <= cbStem.Location.X+ 200)
			{
				if(e.Y >= 2 && e.Y <= 77)
					cbStem.Checked = !cbStem.Checked;
			}
			else if(e.X >= cbPseudoknot.Location.X+2 && e.X <= cbPseudoknot.Location.X+252)
			{
				if(e.Y >= 2 && e.Y <= 162)
				{
					cbPseudoknot.Checked = !cbPseudoknot.Checked;
				}
			}
		}

	
	}
}
