/*
 * Holds a model list, the editor of the selected model, and the strand, gene and overlap options.
 * The constructor stores the given ModelManage in the static FSStatic.mm and binds the list,
 * editor and painter to it. It then sets the radio buttons and check box from an OPEN_MODE flag
 * set, and getOpenMode packs them back into flags after the dialog closes. The frame check boxes
 * and the name box write their changes straight into the selected model.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FSFinder
{
	/// <summary>
	/// The models-and-options dialog: the model list, the editor of the selected model and the
	/// open options. The models are edited in place through the ModelManage it is given, which
	/// it hands to FSStatic.mm for every control of the dialog.
	/// </summary>
	public class FormSelectVirus : System.Windows.Forms.Form
	{
		public UCUniversalModel ucUModel;
		public UCModelList ucModelList;
		private System.Windows.Forms.GroupBox gbStrand;
		private System.Windows.Forms.RadioButton rbLinear;
		private System.Windows.Forms.RadioButton rbReverse;
		private System.Windows.Forms.GroupBox gbGene;
		private System.Windows.Forms.RadioButton rbSSCodon;
		private System.Windows.Forms.RadioButton rbCircle;
		private System.Windows.Forms.CheckBox cbCompletOverlap;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormSelectVirus(Form owner, ModelManage mm, OPEN_MODE mode)
		{
			this.Owner = owner;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The manager goes into a static, so the handlers below and the child controls reach
			// it through FSStatic.mm, and a later dialog replaces it.
			FSStatic.mm = mm;
			mm.setUserControl(ucUModel, ucModelList, ucUModel.ucPaint);

			// Only the REVER_COMPLE, CIRCLE and COMPLET_OVERLAP bits are tested; for example
			// REVER_COMPLE|COMPLET_OVERLAP checks Reverse, Between stop codons and Complete
			// overlap.
			rbLinear.Checked = (mode & OPEN_MODE.REVER_COMPLE) == 0;
			rbReverse.Checked = !rbLinear.Checked;
			rbSSCodon.Checked = (mode & OPEN_MODE.CIRCLE) == 0;
			rbCircle.Checked = !rbSSCodon.Checked;
			cbCompletOverlap.Checked = (mode & OPEN_MODE.COMPLET_OVERLAP) > 0;

			// The frame boxes and the name box are shown by ModelManage but written back here.
			ucUModel.cbMinusFrame.CheckedChanged += new EventHandler(cbFrame_CheckedChanged);
			// These handlers are attached after setUserControl, so any box changes made during
			// that call do not reach them.
			ucUModel.cbPlusFrame.CheckedChanged += new EventHandler(cbFrame_CheckedChanged);
			ucUModel.ucPaint.tbName.TextChanged += new EventHandler(tbName_TextChanged);

			// With at least one model the first list entry is selected; with none, index -1 goes
			// to the manager so that no model is selected.
			if(mm.ume.Length > 0)
				ucModelList.lbModelList.SelectedIndex = 0;
			else
				mm.selectUnivModel(-1);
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

		/// <summary>
		/// The strand, gene and overlap choices as one open mode.
		/// </summary>
		public OPEN_MODE getOpenMode()
		{
			// For example, Reverse plus By the gene finder plus the overlap box gives
			// REVER_COMPLE|CIRCLE|COMPLET_OVERLAP, and the constructor reads these same bits back.
			OPEN_MODE mode = rbReverse.Checked ? OPEN_MODE.REVER_COMPLE : OPEN_MODE.LINEAR;
			mode |= rbCircle.Checked ? OPEN_MODE.CIRCLE : OPEN_MODE.SSCODON;
			if(cbCompletOverlap.Checked)
				mode |= OPEN_MODE.COMPLET_OVERLAP;
			return mode;
		}

		/// <summary>
		/// Only the flag of the box that changed is written, because selecting a model sets the
		/// two boxes one after the other.
		/// </summary>
		private void cbFrame_CheckedChanged(object sender, EventArgs e)
		{
			UnivModelEditor me = FSStatic.mm.getSelectedUnivModel();
			if(me == null)
				return;
			// The flag comes from the manager's combined frame type, not from the sender's Checked
			// state.
			FrameType type = FSStatic.mm.getOverlapFrameType();
			if(sender == ucUModel.cbMinusFrame)
				me.minusShift = (type & FrameType.MINUS1_FRAME) != 0;
			else
				me.plusShift = (type & FrameType.PLUS1_FRAME) != 0;
		}

		private void tbName_TextChanged(object sender, EventArgs e)
		{
			UnivModelEditor me = FSStatic.mm.getSelectedUnivModel();
			// Returning when the name is unchanged avoids resetting the list item when the box is
			// filled with the model's current name.
			if(me == null || me.name == ucUModel.ucPaint.tbName.Text)
				return;
			me.name = ucUModel.ucPaint.tbName.Text;
			// Setting the item again makes the list show the new name.
			ucModelList.lbModelList.Items[FSStatic.mm.selectedUnivModelIndex] = me;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ucModelList = new FSFinder.UCModelList();
			this.ucUModel = new FSFinder.UCUniversalModel();
			this.gbStrand = new System.Windows.Forms.GroupBox();
			this.rbLinear = new System.Windows.Forms.RadioButton();
			this.rbReverse = new System.Windows.Forms.RadioButton();
			this.gbGene = new System.Windows.Forms.GroupBox();
			this.rbSSCodon = new System.Windows.Forms.RadioButton();
			this.rbCircle = new System.Windows.Forms.RadioButton();
			this.cbCompletOverlap = new System.Windows.Forms.CheckBox();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.gbStrand.SuspendLayout();
			this.gbGene.SuspendLayout();
			this.SuspendLayout();
			// 
			// ucModelList
			// 
			this.ucModelList.Location = new System.Drawing.Point(8, 8);
			this.ucModelList.Name = "ucModelList";
			this.ucModelList.Size = new System.Drawing.Size(208, 228);
			this.ucModelList.TabIndex = 0;
			// 
			// ucUModel
			// 
			this.ucUModel.Location = new System.Drawing.Point(224, 8);
			this.ucUModel.Name = "ucUModel";
			this.ucUModel.Size = new System.Drawing.Size(448, 470);
			this.ucUModel.TabIndex = 1;
			// 
			// gbStrand
			// 
			this.gbStrand.Controls.Add(this.rbLinear);
			this.gbStrand.Controls.Add(this.rbReverse);
			this.gbStrand.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.gbStrand.Location = new System.Drawing.Point(8, 244);
			this.gbStrand.Name = "gbStrand";
			this.gbStrand.Size = new System.Drawing.Size(208, 68);
			this.gbStrand.TabIndex = 2;
			this.gbStrand.TabStop = false;
			this.gbStrand.Text = "Strand";
			// 
			// rbLinear
			// 
			this.rbLinear.Location = new System.Drawing.Point(8, 18);
			this.rbLinear.Name = "rbLinear";
			this.rbLinear.Size = new System.Drawing.Size(192, 20);
			this.rbLinear.TabIndex = 0;
			this.rbLinear.Text = "Forward";
			// 
			// rbReverse
			// 
			this.rbReverse.Location = new System.Drawing.Point(8, 40);
			this.rbReverse.Name = "rbReverse";
			this.rbReverse.Size = new System.Drawing.Size(192, 20);
			this.rbReverse.TabIndex = 1;
			this.rbReverse.Text = "Reverse complement";
			// 
			// gbGene
			// 
			this.gbGene.Controls.Add(this.rbSSCodon);
			this.gbGene.Controls.Add(this.rbCircle);
			this.gbGene.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.gbGene.Location = new System.Drawing.Point(8, 320);
			this.gbGene.Name = "gbGene";
			this.gbGene.Size = new System.Drawing.Size(208, 68);
			this.gbGene.TabIndex = 3;
			this.gbGene.TabStop = false;
			this.gbGene.Text = "Genes";
			// 
			// rbSSCodon
			// 
			this.rbSSCodon.Location = new System.Drawing.Point(8, 18);
			this.rbSSCodon.Name = "rbSSCodon";
			this.rbSSCodon.Size = new System.Drawing.Size(192, 20);
			this.rbSSCodon.TabIndex = 0;
			this.rbSSCodon.Text = "Between stop codons";
			// 
			// rbCircle
			// 
			this.rbCircle.Location = new System.Drawing.Point(8, 40);
			this.rbCircle.Name = "rbCircle";
			this.rbCircle.Size = new System.Drawing.Size(192, 20);
			this.rbCircle.TabIndex = 1;
			this.rbCircle.Text = "By the gene finder";
			// 
			// cbCompletOverlap
			// 
			this.cbCompletOverlap.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cbCompletOverlap.Location = new System.Drawing.Point(16, 396);
			this.cbCompletOverlap.Name = "cbCompletOverlap";
			this.cbCompletOverlap.Size = new System.Drawing.Size(192, 20);
			this.cbCompletOverlap.TabIndex = 4;
			this.cbCompletOverlap.Text = "Complete overlap";
			// 
			// btOK
			// 
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Location = new System.Drawing.Point(512, 486);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(72, 23);
			this.btOK.TabIndex = 5;
			this.btOK.Text = "OK";
			// 
			// btCancel
			// 
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(592, 486);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(72, 23);
			this.btCancel.TabIndex = 6;
			this.btCancel.Text = "Cancel";
			// 
			// FormSelectVirus
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(680, 518);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.cbCompletOverlap);
			this.Controls.Add(this.gbGene);
			this.Controls.Add(this.gbStrand);
			this.Controls.Add(this.ucUModel);
			this.Controls.Add(this.ucModelList);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSelectVirus";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Models and options";
			this.gbStrand.ResumeLayout(false);
			this.gbGene.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
