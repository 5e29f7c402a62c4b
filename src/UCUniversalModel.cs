/*
 * User control with a paint area on top and, below it, a bar where a combo box picks a model type.
 * Add prev and Add next pass that type to FSStatic.mm.addModel with true and false, and Delete
 * calls deleteModel. The four model editors and an empty panel are all placed at the origin inside
 * pnModels. getSelectedPanel maps a type to its editor.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FSFinder
{
	/// <summary>
	/// Summary description for UCUniversalModel.
	/// </summary>
	public class UCUniversalModel : System.Windows.Forms.UserControl
	{
        public System.Windows.Forms.Panel pnModels;
        private System.Windows.Forms.Button btAddNext;
        private System.Windows.Forms.Button btAddPrev;
        private System.Windows.Forms.Button btDelete;		
        public UCRNAStructure ucRNA;
        public UCUMPattern ucPattern;
        public UCUMSignal ucSignal;
        public UCUMCount ucCount;
        public UCPaintModels ucPaint;
        public Panel ucPanel;
        private GroupBox groupBox1;
		private ComboBox comboBox1;
		private Panel pnButtons;
		private Panel pnLeft;
		private Panel pnLeftBottom;
		private Panel pnLeftTop;
        private GroupBox groupBox2;
        public CheckBox cbMinusFrame;
		public CheckBox cbPlusFrame;
		/// <summary> 
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run first, because pnModels is created there and is used below.
		/// </summary>
		public UCUniversalModel()
		{
			// 이 호출은 Windows.Forms 폼 디자이너에 필요합니다.
			InitializeComponent();

            ucRNA = new UCRNAStructure();
            ucPattern = new UCUMPattern();
            ucSignal = new UCUMSignal();
            ucCount = new UCUMCount();

            ucRNA.Location = new System.Drawing.Point(0,0);
            ucPattern.Location = new System.Drawing.Point(0,0);
            ucSignal.Location = new System.Drawing.Point(0,0);
            ucCount.Location = new System.Drawing.Point(0,0);

            ucPanel = new Panel();
            // Sized once from pnModels at construction (446x264 gives 445x263); this code does not
            // resize it later.
            ucPanel.Size = new System.Drawing.Size(pnModels.Width - 1, pnModels.Height - 1);
            ucPanel.Location = new System.Drawing.Point(0,0);
            pnModels.Controls.Add(ucPanel);   
         
            pnModels.Controls.Add(ucRNA);
            pnModels.Controls.Add(ucPattern);
            pnModels.Controls.Add(ucSignal);
            pnModels.Controls.Add(ucCount);
        }

		/// <summary> 
		/// 사용중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is released only on an explicit dispose.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private FSModelType getSelectedType()
		{
			// The cases follow the order of the combo items; with no selection (-1), NUN is
			// returned.
			switch( this.comboBox1.SelectedIndex )
			{
				case 0 : return FSModelType.Pattern;
				case 1 : return FSModelType.RNA_structure;
				case 2 : return FSModelType.Signal;
				case 3 : return FSModelType.Count;
				default : return FSModelType.NUN;
			}
		}

        public UserControl getSelectedPanel(FSModelType type)
        {
            switch (type)
            {
                case FSModelType.Pattern : return ucPattern;
                case FSModelType.RNA_structure : return ucRNA;
                case FSModelType.Signal : return ucSignal;
                case FSModelType.Count : return ucCount;
                // Returns null for NUN or for any type not listed.
                default : return null;
            }
        }

		
		
		#region Component Designer generated code
		/// <summary> 
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnLeft = new System.Windows.Forms.Panel();
			this.pnLeftTop = new System.Windows.Forms.Panel();
			this.ucPaint = new UCPaintModels();
			this.pnLeftBottom = new System.Windows.Forms.Panel();
			this.pnModels = new System.Windows.Forms.Panel();
			this.pnButtons = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.cbMinusFrame = new System.Windows.Forms.CheckBox();
			this.cbPlusFrame = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.btAddPrev = new System.Windows.Forms.Button();
			this.btAddNext = new System.Windows.Forms.Button();
			this.btDelete = new System.Windows.Forms.Button();
			this.pnLeft.SuspendLayout();
			this.pnLeftTop.SuspendLayout();
			this.pnLeftBottom.SuspendLayout();
			this.pnButtons.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnLeft
			// 
			this.pnLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.pnLeftTop,
																				 this.pnLeftBottom});
			this.pnLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnLeft.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.pnLeft.Location = new System.Drawing.Point(0, 0);
			this.pnLeft.Name = "pnLeft";
			this.pnLeft.Size = new System.Drawing.Size(448, 470);
			this.pnLeft.TabIndex = 2;
			// 
			// pnLeftTop
			// 
			this.pnLeftTop.BackColor = System.Drawing.Color.White;
			this.pnLeftTop.Controls.Add(this.ucPaint);
			this.pnLeftTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnLeftTop.Location = new System.Drawing.Point(0, 0);
			this.pnLeftTop.Name = "pnLeftTop";
			this.pnLeftTop.Size = new System.Drawing.Size(446, 148);
			this.pnLeftTop.TabIndex = 2;
			// 
			// ucPaint
			// 
			this.ucPaint.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucPaint.Location = new System.Drawing.Point(0, 0);
			this.ucPaint.Name = "ucPaint";
			this.ucPaint.Size = new System.Drawing.Size(446, 148);
			this.ucPaint.TabIndex = 0;
			// 
			// pnLeftBottom
			// 
			this.pnLeftBottom.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.pnModels,
																						  this.pnButtons});
			this.pnLeftBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnLeftBottom.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.pnLeftBottom.Location = new System.Drawing.Point(0, 148);
			this.pnLeftBottom.Name = "pnLeftBottom";
			this.pnLeftBottom.Size = new System.Drawing.Size(446, 320);
			this.pnLeftBottom.TabIndex = 1;
			// 
			// pnModels
			// 
			this.pnModels.AutoScroll = true;
			this.pnModels.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnModels.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.pnModels.Location = new System.Drawing.Point(0, 56);
			this.pnModels.Name = "pnModels";
			this.pnModels.Size = new System.Drawing.Size(446, 264);
			this.pnModels.TabIndex = 1;
			// 
			// pnButtons
			// 
			this.pnButtons.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnButtons.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.groupBox2,
																					this.groupBox1});
			this.pnButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnButtons.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.pnButtons.Location = new System.Drawing.Point(0, 0);
			this.pnButtons.Name = "pnButtons";
			this.pnButtons.Size = new System.Drawing.Size(446, 56);
			this.pnButtons.TabIndex = 0;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.cbMinusFrame,
																					this.cbPlusFrame});
			this.groupBox2.Location = new System.Drawing.Point(8, -2);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(432, 24);
			this.groupBox2.TabIndex = 5;
			this.groupBox2.TabStop = false;
			// 
			// cbMinusFrame
			// 
			this.cbMinusFrame.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cbMinusFrame.Location = new System.Drawing.Point(8, 8);
			this.cbMinusFrame.Name = "cbMinusFrame";
			this.cbMinusFrame.Size = new System.Drawing.Size(80, 14);
			this.cbMinusFrame.TabIndex = 20;
			this.cbMinusFrame.Text = "-1 frame";
			// 
			// cbPlusFrame
			// 
			this.cbPlusFrame.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cbPlusFrame.Location = new System.Drawing.Point(112, 8);
			this.cbPlusFrame.Name = "cbPlusFrame";
			this.cbPlusFrame.Size = new System.Drawing.Size(104, 14);
			this.cbPlusFrame.TabIndex = 21;
			this.cbPlusFrame.Text = "+1 frame";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.comboBox1,
																					this.btAddPrev,
																					this.btAddNext,
																					this.btDelete});
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(8, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(432, 32);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			// 
			// comboBox1
			// 
			this.comboBox1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBox1.Items.AddRange(new object[] {
														   "Pattern model",
														   "Secondary structure",
														   "Signal model",
														   "Counting model"});
			this.comboBox1.Location = new System.Drawing.Point(8, 8);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(160, 22);
			this.comboBox1.TabIndex = 2;
			this.comboBox1.Text = "Select model";
			// 
			// btAddPrev
			// 
			this.btAddPrev.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btAddPrev.Location = new System.Drawing.Point(176, 8);
			this.btAddPrev.Name = "btAddPrev";
			this.btAddPrev.Size = new System.Drawing.Size(64, 23);
			this.btAddPrev.TabIndex = 0;
			this.btAddPrev.Text = "Add prev";
			this.btAddPrev.Click += new System.EventHandler(this.btAddPrev_Click);
			// 
			// btAddNext
			// 
			this.btAddNext.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btAddNext.Location = new System.Drawing.Point(248, 8);
			this.btAddNext.Name = "btAddNext";
			this.btAddNext.Size = new System.Drawing.Size(64, 23);
			this.btAddNext.TabIndex = 1;
			this.btAddNext.Text = "Add next";
			this.btAddNext.Click += new System.EventHandler(this.btAddNext_Click);
			// 
			// btDelete
			// 
			this.btDelete.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btDelete.Location = new System.Drawing.Point(376, 8);
			this.btDelete.Name = "btDelete";
			this.btDelete.Size = new System.Drawing.Size(48, 23);
			this.btDelete.TabIndex = 2;
			this.btDelete.Text = "Delete";
			this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
			// 
			// UserControlUniversalModel
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnLeft});
			this.Name = "UserControlUniversalModel";
			this.Size = new System.Drawing.Size(448, 470);
			this.pnLeft.ResumeLayout(false);
			this.pnLeftTop.ResumeLayout(false);
			this.pnLeftBottom.ResumeLayout(false);
			this.pnButtons.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region OnClick Event

		private void btAddPrev_Click(object sender, System.EventArgs e)
		{
			FSModelType type = getSelectedType();
			// With no model chosen in the combo, nothing is added.
			if( type == FSModelType.NUN ) return;
			FSStatic.mm.addModel( type, true );
		}

		private void btAddNext_Click(object sender, System.EventArgs e)
		{
			FSModelType type = getSelectedType();
			if( type == FSModelType.NUN ) return;
			FSStatic.mm.addModel( type, false );
		}

		private void btDelete_Click(object sender, System.EventArgs e)
		{
			// Acts without reading the combo, so the selected type plays no part in deletion.
			FSStatic.mm.deleteModel();
		}

		#endregion
	}
}
