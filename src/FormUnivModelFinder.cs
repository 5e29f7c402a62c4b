/*
 * An MDI child window that draws one sequence held by an FSUniv into pictureBox1 through
 * PaintFSUniv, with the UCScrollBar csb turning pixels into base indices and the track bar setting
 * the drawing ratio. The selected region lives in the public start and end fields. It is seeded
 * from the selected overlap in initializeSelection, changed by mouse drags, and passed to
 * FSStatic.Info.showRegionResult. Menu handlers change fsu through reset, moveFrame or
 * selectModel, then refresh the shared info view with FSStatic.Info.setInfo, reselect and repaint.
 * Other handlers open new windows built from transformed copies of the bases.
 */
namespace FSFinder
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	
	public class FormUnivModelFinder : System.Windows.Forms.Form
	{
		#region Field

		/// <summary>
		/// Null until set from outside; getDirectory and getFileNameOnly fall back when it is null,
		/// and mnFindOption_Click passes it to fsu.reset.
		/// </summary>
		public string filename;
		/// <summary>
		/// Selected region in base indices; during a drag end may be below start, and
		/// showRegionResult swaps them back.
		/// </summary>
		public int start, end;
		public FSUniv fsu = null;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnRun;
		private System.Windows.Forms.MenuItem mnRunAll;
		private System.Windows.Forms.MenuItem mnReDraw;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mnMoveP1Frame;
		private System.Windows.Forms.MenuItem mnMoveM1Frame;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem cmnFindAll;
		private System.Windows.Forms.MenuItem cmnReDraw;
		private System.Windows.Forms.MenuItem cmnMoveP1Frame;
		private System.Windows.Forms.MenuItem cmnMoveM1Frame;
		private System.Windows.Forms.MenuItem mnRandom;
		private System.Windows.Forms.MenuItem mnReverse;
		private System.Windows.Forms.Label label4;
		public System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.MenuItem mnFindAll;
		private System.Windows.Forms.MenuItem mnLoadGlimmer;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem mnGetReverseComplement;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem mnFindOption;
		/// <summary>
		/// Parallel arrays of equal length, where position i in both means the same choice: 0 is
		/// "Find all" and i is fsu.Ums[i - 1].
		/// </summary>
		private MenuItem[] mnModels, cmnModels;
		private Panel panel1;
		private MenuItem menuItem8;
		private TextBox tbBaseNumber;
		private Button btGo;
		private GroupBox groupBox1;
		public UCScrollBar csb;
		private UCTrackBar ucTBDrawRatio;
		
		/// <summary>
		/// Set only by a left-button press, so MouseMove and MouseUp act only during a left drag.
		/// </summary>
		private bool isMouseDown = false;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion

		#region Constructor
		// constructor1
		public FormUnivModelFinder(Form1 parent, FSUniv FSU, string formName)
		{
			MdiParent = parent;
			this.InitializeComponent();
			this.fsu = FSU;			//FSUniv
			this.Text = formName;		//formname=sequencename
			// Needs fsu, so it must follow the assignment above; setModelMenus below also needs
			// mnFindAll from InitializeComponent.
			csb.setContainer(pictureBox1, fsu.getSeqLength());
			this.setModelMenus();
			this.initializeSelection();	// when it open, is selected sequence of selectedIndex 
			SetStyle(ControlStyles.DoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
			// Inverse of the formula in ucTBDrawRatio_MouseDown: a ratio of 0.3 gives (0.3 - 0.05)
			// * 200 = 50, and 50 / 200 + 0.05 gives 0.3 back.
			ucTBDrawRatio.scrollToRealValue((int)((csb.getComponentRatio() - .05f) * 200));
		}

		/// <summary>
		/// Builds the Find submenus of the main and the context menu from fsu.Ums, with "Find all"
		/// checked.
		/// </summary>
		private void setModelMenus()
		{
			// Fresh arrays on every call; with two models both hold three items: "Find all", model
			// 0, model 1.
			mnModels = new MenuItem[fsu.Ums.Length + 1];
			cmnModels = new MenuItem[fsu.Ums.Length+1];	// +1:find all
			for(int i = 0 ; i < mnModels.Length ; i++) {
				mnModels[i] = new MenuItem();
				cmnModels[i] = new MenuItem();
				if(i != 0) {
					mnModels[i].Text = fsu.Ums[i - 1].name;
					cmnModels[i].Text = fsu.Ums[i - 1].name;
				}else {
					mnModels[i].Text = "Find all";	// find all overlap region
					cmnModels[i].Text = "Find all";
				}
				mnModels[i].Click += new EventHandler(mnModels_Click);
				// Context items are matched by reference in cmnModels_Click and forwarded to the
				// main item at the same position.
				cmnModels[i].Click += new EventHandler(cmnModels_Click);
			}
			mnModels[0].Checked = true;
			// Clearing first drops the items of an earlier call, so the submenus never hold two
			// lists.
			mnFindAll.MenuItems.Clear();
			mnFindAll.MenuItems.AddRange(mnModels);
			cmnModels[0].Checked = true;
			cmnFindAll.MenuItems.Clear();
			cmnFindAll.MenuItems.AddRange(cmnModels);
		}

		/// <summary>
		/// Mono copies this window's menu into the main menu bar once, and its copies follow
		/// neither the check marks nor a new list of models, so the copy of the Find submenu is
		/// filled again from mnModels. On Windows the main menu bar follows mnFindAll by itself.
		/// </summary>
		private void setMergedModelMenu()
		{
			if(this.MergedMenu == null) return;
			foreach(MenuItem top in this.MergedMenu.MenuItems) {
				// The copy is found by the same position and text as mnFindAll, and the original
				// itself is skipped.
				if(top.MenuItems.Count <= mnFindAll.Index) continue;
				MenuItem copy = top.MenuItems[mnFindAll.Index];
				if(copy == mnFindAll || copy.Text != mnFindAll.Text) continue;
				copy.MenuItems.Clear();
				foreach(MenuItem item in mnModels) copy.MenuItems.Add(item.CloneMenu());
			}
		}

		/// <summary>
		/// Mono raises no MdiChildActivate in the parent when the user switches to another child
		/// window or closes the last one, only Activated and Closed in the child, so the child
		/// hands itself on, and takes itself back, from here too.
		/// </summary>
		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			if(FSStatic.Active != this) FSStatic.Active = this;
		}
		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			// Cleared only when this window is the active one, so closing a background window
			// leaves another window's claim in place.
			if(FSStatic.Active == this) FSStatic.Active = null;
		}

		// setting filename to filename: XXXXXXX.fst or XXXXXXX.FSU
		public string getDirectory()
		{
			if(filename == null) return "";
			// The result includes the trailing separator, or is "" when the path has none.
			return filename.Substring(0, filename.LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1);
		}
		public string getFileNameOnly()
		{
			if(filename == null) return this.Text;
			int indexslash = filename.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
			int indexdot = filename.LastIndexOf(".");
			// For "/data/abc.fst", indexslash is 5 and indexdot is 9, so Substring(6, 3) gives
			// "abc".
			return filename.Substring(indexslash+1, indexdot - indexslash - 1);
		}
		#endregion
	
		#region Initialize Component
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// mnFindAll and cmnFindAll start empty here; setModelMenus fills them, and the MergeOrder
		/// values place these menus within the parent's merged menu.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnRun = new System.Windows.Forms.MenuItem();
			this.mnFindAll = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mnFindOption = new System.Windows.Forms.MenuItem();
			this.mnReDraw = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnMoveP1Frame = new System.Windows.Forms.MenuItem();
			this.mnMoveM1Frame = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.mnGetReverseComplement = new System.Windows.Forms.MenuItem();
			this.mnRandom = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mnLoadGlimmer = new System.Windows.Forms.MenuItem();
			this.mnRunAll = new System.Windows.Forms.MenuItem();
			this.mnReverse = new System.Windows.Forms.MenuItem();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.cmnFindAll = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.cmnMoveP1Frame = new System.Windows.Forms.MenuItem();
			this.cmnMoveM1Frame = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.cmnReDraw = new System.Windows.Forms.MenuItem();
			this.label4 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.ucTBDrawRatio = new UCTrackBar();
			this.tbBaseNumber = new System.Windows.Forms.TextBox();
			this.btGo = new System.Windows.Forms.Button();
			this.csb = new UCScrollBar();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnRun,
																					  this.menuItem2,
																					  this.menuItem4});
			// 
			// mnRun
			// 
			this.mnRun.Index = 0;
			this.mnRun.MergeOrder = 1;
			this.mnRun.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				  this.mnFindAll,
																				  this.menuItem3,
																				  this.mnFindOption,
																				  this.mnReDraw});
			this.mnRun.Text = "Run";
			// 
			// mnFindAll
			// 
			this.mnFindAll.Index = 0;
			this.mnFindAll.Text = "Find";
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.Text = "-";
			// 
			// mnFindOption
			// 
			this.mnFindOption.Index = 2;
			this.mnFindOption.Text = "Find Option";
			this.mnFindOption.Click += new System.EventHandler(this.mnFindOption_Click);
			// 
			// mnReDraw
			// 
			this.mnReDraw.Index = 3;
			this.mnReDraw.Text = "reDraw";
			this.mnReDraw.Click += new System.EventHandler(this.mnReDraw_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.MergeOrder = 2;
			this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnMoveP1Frame,
																					  this.mnMoveM1Frame,
																					  this.menuItem7,
																					  this.mnGetReverseComplement,
																					  this.mnRandom,
																					  this.menuItem8,
																					  this.menuItem1});
			this.menuItem2.Text = "Analysis";
			// 
			// mnMoveP1Frame
			// 
			this.mnMoveP1Frame.Index = 0;
			this.mnMoveP1Frame.Text = "Move to frame +1";
			this.mnMoveP1Frame.Click += new System.EventHandler(this.mnMoveFrame_Click);
			// 
			// mnMoveM1Frame
			// 
			this.mnMoveM1Frame.Index = 1;
			this.mnMoveM1Frame.Text = "Move to frame -1";
			this.mnMoveM1Frame.Click += new System.EventHandler(this.mnMoveFrame_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 2;
			this.menuItem7.Text = "-";
			// 
			// mnGetReverseComplement
			// 
			this.mnGetReverseComplement.Index = 3;
			this.mnGetReverseComplement.Text = "Get reverse complement sequence";
			this.mnGetReverseComplement.Click += new System.EventHandler(this.mnGetReverseComplement_Click);
			// 
			// mnRandom
			// 
			this.mnRandom.Index = 4;
			this.mnRandom.Text = "Get random sequence";
			this.mnRandom.Click += new System.EventHandler(this.mnRandom_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 5;
			this.menuItem8.Text = "-";
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 6;
			this.menuItem1.Text = "Show sequence part";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 2;
			this.menuItem4.MergeOrder = 4;
			this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnLoadGlimmer,
																					  this.mnRunAll,
																					  this.mnReverse});
			this.menuItem4.Text = "Tmp";
			this.menuItem4.Visible = false;
			// 
			// mnLoadGlimmer
			// 
			this.mnLoadGlimmer.Index = 0;
			this.mnLoadGlimmer.Text = "show glimmer result";
			this.mnLoadGlimmer.Click += new System.EventHandler(this.mnLoadGlimmer_Click);
			// 
			// mnRunAll
			// 
			this.mnRunAll.Index = 1;
			this.mnRunAll.Text = "Find all and save";
			this.mnRunAll.Visible = false;
			// 
			// mnReverse
			// 
			this.mnReverse.Index = 2;
			this.mnReverse.Text = "Get reverse fsuuence";
			this.mnReverse.Click += new System.EventHandler(this.mnReverse_Click);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.cmnFindAll,
																						 this.menuItem5,
																						 this.cmnMoveP1Frame,
																						 this.cmnMoveM1Frame,
																						 this.menuItem6,
																						 this.cmnReDraw});
			// 
			// cmnFindAll
			// 
			this.cmnFindAll.Index = 0;
			this.cmnFindAll.Text = "Find";
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 1;
			this.menuItem5.Text = "-";
			// 
			// cmnMoveP1Frame
			// 
			this.cmnMoveP1Frame.Index = 2;
			this.cmnMoveP1Frame.Text = "Move to frame +1";
			this.cmnMoveP1Frame.Click += new System.EventHandler(this.mnMoveFrame_Click);
			// 
			// cmnMoveM1Frame
			// 
			this.cmnMoveM1Frame.Index = 3;
			this.cmnMoveM1Frame.Text = "Move to frame -1";
			this.cmnMoveM1Frame.Click += new System.EventHandler(this.mnMoveFrame_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 4;
			this.menuItem6.Text = "-";
			// 
			// cmnReDraw
			// 
			this.cmnReDraw.Index = 5;
			this.cmnReDraw.Text = "reDraw";
			this.cmnReDraw.Click += new System.EventHandler(this.mnReDraw_Click);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(8, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(248, 16);
			this.label4.TabIndex = 1;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.White;
			this.pictureBox1.ContextMenu = this.contextMenu1;
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(696, 241);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
			this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
			this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
			this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(696, 241);
			this.panel1.TabIndex = 3;
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.White;
			this.groupBox1.Controls.Add(this.ucTBDrawRatio);
			this.groupBox1.Controls.Add(this.tbBaseNumber);
			this.groupBox1.Controls.Add(this.btGo);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.csb);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(0, 185);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(696, 56);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Resize += new System.EventHandler(this.groupBox1_Resize);
			this.groupBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBox1_Paint);
			// 
			// ucTBDrawRatio
			// 
			this.ucTBDrawRatio.Location = new System.Drawing.Point(480, 16);
			this.ucTBDrawRatio.Name = "ucTBDrawRatio";
			this.ucTBDrawRatio.Size = new System.Drawing.Size(88, 12);
			this.ucTBDrawRatio.TabIndex = 7;
			this.ucTBDrawRatio.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ucTBDrawRatio_MouseDown);
			this.ucTBDrawRatio.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ucTBDrawRatio_MouseDown);
			// 
			// tbBaseNumber
			// 
			this.tbBaseNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbBaseNumber.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tbBaseNumber.Location = new System.Drawing.Point(576, 8);
			this.tbBaseNumber.Name = "tbBaseNumber";
			this.tbBaseNumber.Size = new System.Drawing.Size(64, 22);
			this.tbBaseNumber.TabIndex = 4;
			this.tbBaseNumber.Text = "";
			this.tbBaseNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbBaseNumber_KeyPress);
			// 
			// btGo
			// 
			this.btGo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btGo.Location = new System.Drawing.Point(648, 8);
			this.btGo.Name = "btGo";
			this.btGo.Size = new System.Drawing.Size(32, 23);
			this.btGo.TabIndex = 5;
			this.btGo.Text = "go";
			this.btGo.Click += new System.EventHandler(this.btGo_Click);
			// 
			// csb
			// 
			this.csb.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.csb.Location = new System.Drawing.Point(3, 36);
			this.csb.Name = "csb";
			this.csb.Size = new System.Drawing.Size(690, 17);
			this.csb.TabIndex = 6;
			// 
			// FormUnivModelFinder
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(696, 241);
			this.Controls.Add(this.panel1);
			this.Menu = this.mainMenu1;
			this.Name = "FormUnivModelFinder";
			this.Text = "FormUnivModelFinder";
			this.Resize += new System.EventHandler(this.FormUnivModelFinder_Resize);
			this.panel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region FSFinder Method
		// boxStart, boxEnd represent startcodon list and stopcodon list for each shift frame
		private void showRegionResultOne(FrameType shift, System.Windows.Forms.RichTextBox boxStart, 
			System.Windows.Forms.RichTextBox boxEnd, DrawCodonLine dcl)
		{
			// Each box gets one "index :codon" line per codon inside dcl; a loop stops at the
			// first index beyond dcl.end, so it relies on the codon lists being in ascending
			// order.
			boxStart.Text = "";
			startStopCodon scodon = this.fsu.getCodons(shift);
			int i, index;
			for(i = 0 ; i < scodon.startCodonsLength; i++) {
				index = scodon.startCodons[i].index;
				if(dcl.isIN(scodon.startCodons[i].index)) {
					boxStart.Text += index.ToString() + " :" + BaseCss.getRealSeq(this.fsu.Bases, index, 3) + "\n";
				} else if(dcl.end < scodon.startCodons[i].index) {
					break;
				}
			}
			boxEnd.Text = "";
			for(i = 0 ; i < scodon.stopCodonsLength; i++) {
				index = scodon.stopCodons[i].index;
				if(dcl.isIN(scodon.stopCodons[i].index)) {
					boxEnd.Text += index.ToString() + " :" + BaseCss.getRealSeq(this.fsu.Bases, index, 3) + "\n";
				} else if(dcl.end < scodon.stopCodons[i].index) {
					break;
				}
			}
		}
		public void showRegionResult()
		{
			// A leftward drag leaves end below start; for example 120 and 40 become start 40, end
			// 120.
			if(this.start > this.end) {
				int tmp = this.end;
				this.end = this.start;
				this.start = tmp;
			}
			// Until fsu has codon results, the info view is not updated for the region.
			if(this.fsu.FsuCodon != null) {	// not first time run
				FSStatic.Info.showRegionResult(start, end);
			}
		}
		private void initializeSelection()
		{
			Form1 owner = FSStatic.owner;
			int selectedIndex = this.fsu.OvRegion.selectedIndex;
			Overlap[] ovs = this.fsu.OvRegion.overlaps;
			// With no overlaps the region is 0..0, and neither the label nor the scroll position
			// changes.
			if(ovs.Length == 0) {
				this.start = 0;
				this.end = 0;
				return;
			}
			// selectedIndex is used as it stands, so it must lie within overlaps.
			Overlap ov = ovs[selectedIndex];
			this.start = ov.overlap.start;
			this.end = ov.overlap.end;
			FSStatic.Info.showRegionResult(start, end);
			this.label4.Text = "start: " + this.start.ToString() + ", end: " + this.end.ToString();
			// Centers the view on the region's first base.
			csb.scrollToIndexFitMiddle(start);
			showRegionResult();
		}

		#endregion
		#region Event Processor
		private void pictureBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			PaintFSUniv.paintAll(e.Graphics, csb, this.fsu, this.start, this.end);
		}
		private void mnReDraw_Click(object sender, System.EventArgs e)
		{
			// Resets the zoom and reselects the overlap, discarding any region picked by dragging.
			csb.setDefaultRatio();
			initializeSelection();
			pictureBox1.Refresh();
		}
		private void mnFindOption_Click(object sender, System.EventArgs e)
		{
			// The dialog edits the models held by mm; only on OK are they handed to fsu.reset with
			// the chosen open mode.
			ModelManage mm = new ModelManage(fsu.Ums);
			FormSelectVirus fsv = new FormSelectVirus(this, mm, fsu.Openmode);
			if(fsv.ShowDialog() == DialogResult.OK) {
				this.Cursor = Cursors.WaitCursor;
				this.fsu.reset(this.filename, fsv.getOpenMode(), mm.getModels());
				// The model list may have changed, so both Find submenus are rebuilt and "Find
				// all" is checked again. The merged copy is refreshed afterwards because it is
				// cloned from mnModels.
				this.setModelMenus();
				this.setMergedModelMenu();
				this.Cursor = Cursors.Default;
				
				FSStatic.Info.setInfo();
				this.showRegionResult();
				pictureBox1.Refresh();
			}
		}
		private void mnRandom_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			Form1 owner = FSStatic.owner;
			// Same length as this sequence; the seed is the current millisecond, so it takes only
			// 1000 values.
			FSUniv nfsu = new FSUniv(BaseCss.getRandomSeq(this.fsu.Bases.Length, new Random(DateTime.Now.Millisecond)), this.fsu.Openmode, ModelManage.getCopy(this.fsu.Ums));
			this.Cursor = Cursors.Default;
			FormUnivModelFinder f = new FormUnivModelFinder(owner, nfsu, "Random sequence - " + nfsu.getSeqLength().ToString());
			f.Show();
		}
		private void mnReverse_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			Base[] bs = BaseCss.getReverseSeq(this.fsu);
			Form1 owner = FSStatic.owner;
			string title = "reverse sequence - " + this.getFileNameOnly();
			FormUnivModelFinder f = new FormUnivModelFinder(owner, new FSUniv(bs, this.fsu.Openmode, ModelManage.getCopy(this.fsu.Ums)), title);
			this.Cursor = Cursors.Default;
			f.Show();
		}
		private void mnGetReverseComplement_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			Base[] bs = BaseCss.getReverseComplementSeq(this.fsu);
			OPEN_MODE oop = this.fsu.Openmode;
			// Swaps the strand for the new window: a minus-strand mode loses 8 and gains
			// PLUS_STRAND, any other mode loses 4 and gains MINUS_STRAND.
			if((oop & OPEN_MODE.MINUS_STRAND) > 0) {
				oop -= 8;
				oop |= OPEN_MODE.PLUS_STRAND;
			}else {
				oop -= 4;
				oop |= OPEN_MODE.MINUS_STRAND;
			}
			Form1 owner = FSStatic.owner;
			string title = "reverse complement sequence - " + this.getFileNameOnly();
			FormUnivModelFinder f = new FormUnivModelFinder(owner, new FSUniv(bs, oop, ModelManage.getCopy(this.fsu.Ums)), title);
			this.Cursor = Cursors.Default;
			f.Show();
		}
		private void mnMoveFrame_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			// Under Mono the main menu bar holds copies of this window's items, so the item is known
			// by its text, which the copy shares.
			this.fsu.moveFrame(((MenuItem)sender).Text == mnMoveP1Frame.Text);
			// The frame shift changes the results, so the info view and the selected overlap are
			// refreshed before the repaint.
			FSStatic.Info.setInfo();
			this.initializeSelection();
			pictureBox1.Refresh();
			this.Cursor = Cursors.Default;
		}
		private void FormUnivModelFinder_Resize(object sender, System.EventArgs e)
		{
			this.pictureBox1.Refresh();
		}
		#region 可視化の操作　Mouse Event
		private void pictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Other buttons start no selection; the right button opens contextMenu1.
			if(e.Button != MouseButtons.Left) return;
			this.isMouseDown = true;
			this.start = this.csb.getIndex(e.X);
			this.label4.Text = "start: " + this.start.ToString();
		}

		private void pictureBox1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(this.isMouseDown) {
				this.Cursor = Cursors.WaitCursor;
				this.isMouseDown = false;
				this.end = this.csb.getIndex(e.X);
				// A click without movement gives a one-base region; for example, start 50 and end
				// 50 becomes end 51. The check runs before showRegionResult swaps the ends.
				if(start == end) end++;
				this.label4.Text = "start: " + this.start.ToString() + ", end: " + this.end.ToString();
				showRegionResult();
				this.Cursor = Cursors.Default;
			}
		}

		private void pictureBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(this.isMouseDown) {
				this.end = this.csb.getIndex(e.X);
				this.label4.Text = "start: " + this.start.ToString() + ", end: " + this.end.ToString();
				// Only the region overlay is drawn straight onto the picture box, with no full
				// repaint; the next Paint redraws everything from start and end.
				PaintFSUniv pfsu = new PaintFSUniv(this.csb, this.fsu, this.start, this.end);
				using(Graphics g = this.pictureBox1.CreateGraphics()) pfsu.paintRegion(g);
			}
		}
		#endregion
		#region Model select MenuItem Click
		private void mnModels_Click(object sender, EventArgs e)
		{
			// Known by its position, which a copy in Mono's merged main menu shares with the item.
			int index = ((MenuItem)sender).Index;
			// Checks the clicked position in both arrays and clears every other one.
			// fsu.selectModel gets index - 1, so "Find all" passes -1 and the first model passes
			// 0.
			for(int i = 0 ; i < mnModels.Length ; i++) {
				if(i == index) {
					mnModels[i].Checked = true;
					cmnModels[i].Checked = true;
					fsu.selectModel(i-1);
					continue;
				}else {
					mnModels[i].Checked = false;
					cmnModels[i].Checked = false;
				}
			}
			// Mono's copy follows no check marks, so it is refilled; then the info view and the
			// selection follow the newly selected model.
			setMergedModelMenu();
			FSStatic.Info.setInfo();
			initializeSelection();
			pictureBox1.Refresh();
		}

		private void cmnModels_Click(object sender, EventArgs e)
		{
			// Forwards the main item at the same position, because mnModels_Click reads the
			// sender's Index; a sender that is not found does nothing.
			for(int i = 0; i < cmnModels.Length; i++) {
				if(sender == cmnModels[i]) {
					mnModels_Click(mnModels[i], e);
					break;
				}
			}
		}
		#endregion
		#region run tmp code
	
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			// Reuses FormPartLength with new labels: tbGap holds the start ("From:") and tbLength
			// holds the length.
			FormPartLength fpl = new FormPartLength(FSStatic.owner);
			fpl.label1.Text = "Length";
			fpl.label2.Text = "From:";
			fpl.tbGap.Text = "";
			fpl.tbLength.Text = "";
			if(fpl.ShowDialog() == DialogResult.OK) {
				// Empty or non-numeric input in the dialog, or a part that runs off the sequence,
				// shows nothing.
				int start, length;
				if(!Int32.TryParse(fpl.tbGap.Text, out start) || !Int32.TryParse(fpl.tbLength.Text, out length)) return;
				// Written as a subtraction so start + length cannot overflow; with 1000 bases and
				// start 990, length 10 passes and 11 is rejected.
				if(start < 0 || length > fsu.Bases.Length - start) return;
				FormErrorMessage fem = new FormErrorMessage();
				fem.richTextBox1.Text = BaseCss.getRealSeq(fsu.Bases, start, length);
				fem.Show();
			}
		}
		#endregion
		private void tbBaseNumber_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter acts like pressing "go".
			if(e.KeyChar == '\r') {
				btGo_Click(btGo, e);
			}
		}
		private void btGo_Click(object sender, System.EventArgs e)
		{
			// Only plain digits are accepted, so signs and spaces are rejected, and so is a number
			// too big for an int or written in digits that Int32.Parse doesn't read.
			if(tbBaseNumber.Text == "") return;
			for(int i = 0 ; i < tbBaseNumber.Text.Length; i++) {
				if(!Char.IsNumber(tbBaseNumber.Text[i])) return;
			}
			int index;
			if(Int32.TryParse(tbBaseNumber.Text, out index)) csb.scrollToIndexFitMiddle(index);
		}
		#endregion

		private void groupBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Draws the legend 400 px left of the panel's right edge: the start line spans y
			// 20..30 and the stop line y 10..30. Every object made here is disposed before
			// returning.
			Graphics g = e.Graphics;
			Pen startPen = new Pen(Color.OrangeRed);
			Pen stopPen = new Pen(Color.Blue);
			Font font = new Font("Tahoma", 8f);
			SolidBrush brush = new SolidBrush(Color.Black);
			int x = this.panel1.Width - 400;
			int y = 15;
			g.DrawLine(startPen, x, y + 5, x, y + 15);
			g.DrawString("Start codon line", font, brush, x + 2, y + 3);
			g.DrawLine(stopPen, x + 85, y - 5, x + 85, y + 15);
			g.DrawString("Stop codon line", font, brush, x + 87, y + 3);
			startPen.Dispose();
			stopPen.Dispose();
			font.Dispose();
			brush.Dispose();
		}
		private void groupBox1_Resize(object sender, EventArgs e)
		{
			// Keeps the three controls at fixed offsets from the group box's right edge: 218, 122
			// and 50 px.
			ucTBDrawRatio.Location = new Point(this.groupBox1.Width - 218, 16);
			tbBaseNumber.Location = new Point(this.groupBox1.Width - 122, 8);
			btGo.Location = new Point(this.groupBox1.Width - 50, 8);
		}

		private void ucTBDrawRatio_MouseDown(object sender, MouseEventArgs e)
		{
			// Bound to both MouseDown and MouseMove, so the ratio follows the thumb while it is
			// dragged.
			if(csb == null) return;
			// A track value of 0 gives a ratio of 0.05, and 100 gives 0.55.
			float ratio = (float)ucTBDrawRatio.getSelectedValue() / (float)200.0 + (float)0.05;
			// The ratio is set only when it changes, so mouse moves that leave the value alone
			// cost nothing.
			if(csb.getComponentRatio() != ratio) this.csb.setRatio(ratio);
		}

		private void mnLoadGlimmer_Click(object sender, EventArgs e)
		{
		}
	}
}
