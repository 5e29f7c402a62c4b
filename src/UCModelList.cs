/*
 * A user control listing models, whose buttons, menu items and list events all pass their work to
 * the shared model manager FSStatic.mm. Add opens a context menu offering a blank editor, a model
 * file, built-in -1 and +1 frameshift models, or a shewanella set that replaces the current
 * models. Save and Clear act on the manager's whole set.
 */
namespace FSFinder
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// UCModelList の概要の説明です。
	/// </summary>
	public class UCModelList : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Button btDelete;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btLoad;
		private System.Windows.Forms.Button btSave;
		/// <summary>
		/// Public; this control itself only reads SelectedIndex from it.
		/// </summary>
		public System.Windows.Forms.ListBox lbModelList;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem mnLoadModelFile;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.MenuItem mnAddM1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem mnAddP1Prok;
		private System.Windows.Forms.MenuItem mnAddP1Euka;
		private System.Windows.Forms.MenuItem mnAddNew;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mnShewanella;
		private System.Windows.Forms.Button btClear;
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UCModelList()
		{
			// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
		}

		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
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

		#region コンポーネント デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.lbModelList = new System.Windows.Forms.ListBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btClear = new System.Windows.Forms.Button();
			this.btDelete = new System.Windows.Forms.Button();
			this.btLoad = new System.Windows.Forms.Button();
			this.btSave = new System.Windows.Forms.Button();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.mnAddNew = new System.Windows.Forms.MenuItem();
			this.mnLoadModelFile = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnAddM1 = new System.Windows.Forms.MenuItem();
			this.mnAddP1Prok = new System.Windows.Forms.MenuItem();
			this.mnAddP1Euka = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnShewanella = new System.Windows.Forms.MenuItem();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.groupBox4.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.lbModelList);
			this.groupBox4.Controls.Add(this.panel1);
			this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox4.Location = new System.Drawing.Point(0, 0);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(208, 228);
			this.groupBox4.TabIndex = 8;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Models";
			// 
			// lbModelList
			// 
			this.lbModelList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbModelList.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbModelList.ItemHeight = 14;
			this.lbModelList.Location = new System.Drawing.Point(3, 18);
			this.lbModelList.Name = "lbModelList";
			this.lbModelList.Size = new System.Drawing.Size(202, 186);
			this.lbModelList.TabIndex = 8;
			this.lbModelList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbModelList_KeyDown);
			this.lbModelList.SelectedIndexChanged += new System.EventHandler(this.lbModelList_SelectedIndexChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btClear);
			this.panel1.Controls.Add(this.btDelete);
			this.panel1.Controls.Add(this.btLoad);
			this.panel1.Controls.Add(this.btSave);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(3, 209);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(202, 16);
			this.panel1.TabIndex = 9;
			// 
			// btDelete
			// 
			this.btDelete.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btDelete.Location = new System.Drawing.Point(72, 0);
			this.btDelete.Name = "btDelete";
			this.btDelete.Size = new System.Drawing.Size(32, 16);
			this.btDelete.TabIndex = 8;
			this.btDelete.Text = "Del";
			this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
			// 
			// btLoad
			// 
			this.btLoad.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btLoad.Location = new System.Drawing.Point(0, 0);
			this.btLoad.Name = "btLoad";
			this.btLoad.Size = new System.Drawing.Size(32, 16);
			this.btLoad.TabIndex = 9;
			this.btLoad.Text = "Add";
			this.btLoad.Click += new System.EventHandler(this.btLoad_Click);
			// 
			// btSave
			// 
			this.btSave.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btSave.Location = new System.Drawing.Point(32, 0);
			this.btSave.Name = "btSave";
			this.btSave.Size = new System.Drawing.Size(40, 16);
			this.btSave.TabIndex = 10;
			this.btSave.Text = "Save";
			this.btSave.Click += new System.EventHandler(this.btSave_Click);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.mnAddNew,
																						  this.mnLoadModelFile,
																						  this.menuItem1,
																						  this.mnAddM1,
																						  this.mnAddP1Prok,
																						  this.mnAddP1Euka,
																						  this.menuItem2,
																						  this.mnShewanella});
			// 
			// mnAddNew
			// 
			this.mnAddNew.Index = 0;
			this.mnAddNew.Text = "Add new";
			this.mnAddNew.Click += new System.EventHandler(this.mnAddNew_Click);
			// 
			// mnLoadModelFile
			// 
			this.mnLoadModelFile.Index = 1;
			this.mnLoadModelFile.Text = "Load model file";
			this.mnLoadModelFile.Click += new System.EventHandler(this.mnLoadModelFile_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 2;
			this.menuItem1.Text = "-";
			// 
			// mnAddM1
			// 
			this.mnAddM1.Index = 3;
			this.mnAddM1.Text = "Add  -1 frameshift site";
			this.mnAddM1.Click += new System.EventHandler(this.mnAddM1_Click);
			// 
			// mnAddP1Prok
			// 
			this.mnAddP1Prok.Index = 4;
			this.mnAddP1Prok.Text = "Add +1 frameshift site for prokaryote";
			this.mnAddP1Prok.Click += new System.EventHandler(this.mnAddP1Prok_Click);
			// 
			// mnAddP1Euka
			// 
			this.mnAddP1Euka.Index = 5;
			this.mnAddP1Euka.Text = "Add +1 frameshift site for eukaryote";
			this.mnAddP1Euka.Click += new System.EventHandler(this.mnAddP1Euka_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 6;
			this.menuItem2.Text = "-";
			// 
			// mnShewanella
			// 
			this.mnShewanella.Index = 7;
			this.mnShewanella.Text = "Load models for shewanella";
			this.mnShewanella.Click += new System.EventHandler(this.mnShewanella_Click);
			// 
			// btClear
			// 
			this.btClear.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btClear.Location = new System.Drawing.Point(104, 0);
			this.btClear.Name = "btClear";
			this.btClear.Size = new System.Drawing.Size(40, 16);
			this.btClear.TabIndex = 11;
			this.btClear.Text = "Clear";
			this.btClear.Click += new System.EventHandler(this.btClear_Click);
			// 
			// UCModelList
			// 
			this.Controls.Add(this.groupBox4);
			this.Name = "UCModelList";
			this.Size = new System.Drawing.Size(208, 228);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbModelList_KeyDown);
			this.groupBox4.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// FSStatic.mm must be set before any handler here runs; otherwise the call throws a
		/// NullReferenceException.
		/// </summary>
		private void btDelete_Click(object sender, System.EventArgs e)
		{
			FSStatic.mm.deleteUnivMode();
		}

		private void lbModelList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, and that value is passed on unchanged.
			FSStatic.mm.selectUnivModel(lbModelList.SelectedIndex);
		}

		private void btLoad_Click(object sender, System.EventArgs e)
		{
			// Opens the menu at the button's bottom-left corner, so it drops down just below Add.
			contextMenu1.Show(btLoad, new System.Drawing.Point(0, btLoad.Size.Height));
		}

		private void mnAddM1_Click(object sender, System.EventArgs e)
		{
			FSStatic.mm.addUnivModel(new UnivModel[]{MakeModels.m1FrameShift()});
		}

		private void mnAddP1Prok_Click(object sender, System.EventArgs e)
		{
			FSStatic.mm.addUnivModel(new UnivModel[]{MakeModels.p1ProkFrameShift()});
		}

		private void mnAddP1Euka_Click(object sender, System.EventArgs e)
		{
			FSStatic.mm.addUnivModel(new UnivModel[]{MakeModels.p1EukaFrameShift()});
		}

		private void mnAddNew_Click(object sender, System.EventArgs e)
		{
			FSStatic.mm.addUnivModel(new UnivModelEditor[]{new UnivModelEditor()});
		}

		private void btSave_Click(object sender, System.EventArgs e)
		{
			if(saveFileDialog1.ShowDialog() == DialogResult.OK){
				// Writes the manager's ume whatever is selected. Cancelling the dialog writes
				// nothing.
				ModelXML.saveModelFile(saveFileDialog1.FileName, FSStatic.mm.ume);
			}
		}

		private void mnLoadModelFile_Click(object sender, System.EventArgs e)
		{
			if(openFileDialog1.ShowDialog() == DialogResult.OK){
				// Loaded models are added to those already present, unlike the shewanella item,
				// which clears first.
				FSStatic.mm.addUnivModel(ModelXML.loadModelFile(openFileDialog1.FileName));
			}
		}

		private void mnShewanella_Click(object sender, System.EventArgs e)
		{
			// Clearing first makes the shewanella set replace the current models instead of being
			// appended.
			FSStatic.mm.clearUnivModel();
			FSStatic.mm.addUnivModel(MakeModels.ShewanellaModels());
		}

		/// <summary>
		/// Wired to both the list box and the control's own KeyDown, so Delete works with focus on
		/// either.
		/// </summary>
		private void lbModelList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Delete){
				FSStatic.mm.deleteUnivMode();
			}
		}

		private void btClear_Click(object sender, System.EventArgs e)
		{
			FSStatic.mm.clearUnivModel();	
		}
	}
}
