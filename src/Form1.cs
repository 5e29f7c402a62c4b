/*
 * Runs the main MDI window. It seeds FSStatic with three default frame-shift models, then opens
 * sequences from the Open menu, from drag and drop, as a generated random sequence, or from a
 * whole folder tree. Every open path first shows FormSelectVirus over a ModelManage built from the
 * current models, and only on OK writes the chosen open mode back to FSStatic. Each opened
 * sequence is wrapped in an FSUniv and shown in its own FormUnivModelFinder child. Activating a
 * child records it in FSStatic.Active, which the XML save reads.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace FSFinder
{
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Run, Draw and Analysis are disabled top-level items with MergeType MergeItems and their
		/// own MergeOrder, so an MDI child's menus with the same MergeOrder are merged into them.
		/// </summary>
		private MainMenu mainMenu1;
		private MenuItem mnFile;
		private MenuItem mnOpen;
		private MenuItem mnClose;
		private OpenFileDialog openFileDialog1;
		private MenuItem menuItem1;
		private MenuItem menuItem2;
		private MenuItem menuItem4;
		private MenuItem mnSaveSS;
		private MenuItem mnSaveSNS;
		private MenuItem mnSaveStem;
		private MenuItem mnSavePK;
		private MenuItem mnSaveAll;
		private SaveFileDialog saveFileDialog1;
		private MenuItem mnSelection;
		private MenuItem mnSaveSTPart;
		private MenuItem mnSaveFasta;
		private MenuItem menuItem3;
		private MenuItem menuItem6;
		private MenuItem menuItem5;
		private MenuItem menuItem7;
		private MenuItem menuItem9;
		private MenuItem mnOpenRandom;
		private MenuItem mnSaveRandom;
		private MenuItem menuItem8;
		private MenuItem mnHelp;
		private MenuItem mnOpenAndSaveHTML;
		private FolderBrowserDialog folderBrowserDialog1;
		private MenuItem menuItem10;
		private MenuItem menuItem11;
		private MenuItem menuItem12;
		private MenuItem mnSaveResultXML;
		private MenuItem menuItem13;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Shared state is set up in this order: owner, then the default model set that the first
		/// open dialog starts from, then the info window. The info window is shown because
		/// mnSelection starts out checked.
		/// </summary>
		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			FSStatic.owner = this;
			FSStatic.currentModels = (new UnivModel[]
				{
					MakeModels.m1FrameShift(),
					MakeModels.p1EukaFrameShift(),
					MakeModels.p1ProkFrameShift()
				});
			FSStatic.Info.Show();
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
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnFile = new System.Windows.Forms.MenuItem();
			this.mnOpen = new System.Windows.Forms.MenuItem();
			this.mnOpenRandom = new System.Windows.Forms.MenuItem();
			this.mnOpenAndSaveHTML = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mnSaveRandom = new System.Windows.Forms.MenuItem();
			this.mnSaveFasta = new System.Windows.Forms.MenuItem();
			this.mnSaveResultXML = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mnClose = new System.Windows.Forms.MenuItem();
			this.mnSaveAll = new System.Windows.Forms.MenuItem();
			this.mnSaveSNS = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.mnSaveSS = new System.Windows.Forms.MenuItem();
			this.mnSaveStem = new System.Windows.Forms.MenuItem();
			this.mnSavePK = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.mnSaveSTPart = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnSelection = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.mnHelp = new System.Windows.Forms.MenuItem();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnFile,
																					   this.menuItem10,
																					   this.menuItem11,
																					   this.menuItem12,
																					   this.menuItem1,
																					   this.menuItem8});
			// 
			// mnFile
			// 
			this.mnFile.Index = 0;
			this.mnFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.mnOpen,
																				   this.mnOpenRandom,
																				   this.mnOpenAndSaveHTML,
																				   this.menuItem3,
																				   this.mnSaveRandom,
																				   this.mnSaveFasta,
																				   this.menuItem13,
																				   this.mnSaveResultXML,
																				   this.menuItem4,
																				   this.mnClose,
																				   this.mnSaveAll,
																				   this.mnSaveSNS,
																				   this.menuItem6,
																				   this.menuItem5,
																				   this.mnSaveSTPart});
			this.mnFile.Text = "&File";
			// 
			// mnOpen
			// 
			this.mnOpen.Index = 0;
			this.mnOpen.Text = "&Open";
			this.mnOpen.Click += new System.EventHandler(this.mnOpen_Click);
			// 
			// mnOpenRandom
			// 
			this.mnOpenRandom.Index = 1;
			this.mnOpenRandom.Text = "Open random sequence";
			this.mnOpenRandom.Click += new System.EventHandler(this.mnOpenRandom_Click);
			// 
			// mnOpenAndSaveHTML
			// 
			this.mnOpenAndSaveHTML.Index = 2;
			this.mnOpenAndSaveHTML.Text = "Open and Save results as html";
			this.mnOpenAndSaveHTML.Visible = false;
			this.mnOpenAndSaveHTML.Click += new System.EventHandler(this.mnOpenAndSaveHTML_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 3;
			this.menuItem3.Text = "-";
			this.menuItem3.Visible = false;
			// 
			// mnSaveRandom
			// 
			this.mnSaveRandom.Index = 4;
			this.mnSaveRandom.Text = "Save random sequence";
			this.mnSaveRandom.Visible = false;
			this.mnSaveRandom.Click += new System.EventHandler(this.mnSaveRandom_Click);
			// 
			// mnSaveFasta
			// 
			this.mnSaveFasta.Index = 5;
			this.mnSaveFasta.Text = "Save structure as fasta format";
			this.mnSaveFasta.Visible = false;
			this.mnSaveFasta.Click += new System.EventHandler(this.mnSaveFasta_Click);
			// 
			// mnSaveResultXML
			// 
			this.mnSaveResultXML.Index = 7;
			this.mnSaveResultXML.Text = "Save Result in XML";
			this.mnSaveResultXML.Click += new System.EventHandler(this.mnSaveResultXML_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 8;
			this.menuItem4.Text = "-";
			// 
			// mnClose
			// 
			this.mnClose.Index = 9;
			this.mnClose.Text = "&Close";
			this.mnClose.Click += new System.EventHandler(this.mnClose_Click);
			// 
			// mnSaveAll
			// 
			this.mnSaveAll.Index = 10;
			this.mnSaveAll.Text = "&Save All";
			this.mnSaveAll.Visible = false;
			this.mnSaveAll.Click += new System.EventHandler(this.mnSaveAll_Click);
			// 
			// mnSaveSNS
			// 
			this.mnSaveSNS.Index = 11;
			this.mnSaveSNS.Text = "Save start and stop codons";
			this.mnSaveSNS.Visible = false;
			this.mnSaveSNS.Click += new System.EventHandler(this.mnSaveSNS_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 12;
			this.menuItem6.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnSaveSS,
																					   this.mnSaveStem,
																					   this.mnSavePK});
			this.menuItem6.Text = "Save -1 signals";
			this.menuItem6.Visible = false;
			// 
			// mnSaveSS
			// 
			this.mnSaveSS.Index = 0;
			this.mnSaveSS.Text = "Slippery sites";
			this.mnSaveSS.Click += new System.EventHandler(this.mnSaveSS_Click);
			// 
			// mnSaveStem
			// 
			this.mnSaveStem.Index = 1;
			this.mnSaveStem.Text = "Hairpin-loop stems";
			this.mnSaveStem.Click += new System.EventHandler(this.mnSaveStem_Click);
			// 
			// mnSavePK
			// 
			this.mnSavePK.Index = 2;
			this.mnSavePK.Text = "Pseudoknots";
			this.mnSavePK.Click += new System.EventHandler(this.mnSavePK_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 13;
			this.menuItem5.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem7,
																					   this.menuItem9});
			this.menuItem5.Text = "Save +1 signals";
			this.menuItem5.Visible = false;
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 0;
			this.menuItem7.Text = "Slippery sites";
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 1;
			this.menuItem9.Text = "Pseudoknots";
			// 
			// mnSaveSTPart
			// 
			this.mnSaveSTPart.Index = 14;
			this.mnSaveSTPart.Text = "Save structure parts";
			this.mnSaveSTPart.Visible = false;
			this.mnSaveSTPart.Click += new System.EventHandler(this.mnSaveSTPart_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Enabled = false;
			this.menuItem10.Index = 1;
			this.menuItem10.MergeOrder = 1;
			this.menuItem10.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
			this.menuItem10.Text = "Run";
			// 
			// menuItem11
			// 
			this.menuItem11.Enabled = false;
			this.menuItem11.Index = 2;
			this.menuItem11.MergeOrder = 2;
			this.menuItem11.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
			this.menuItem11.Text = "Draw";
			// 
			// menuItem12
			// 
			this.menuItem12.Enabled = false;
			this.menuItem12.Index = 3;
			this.menuItem12.MergeOrder = 3;
			this.menuItem12.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
			this.menuItem12.Text = "Analysis";
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 4;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnSelection,
																					   this.menuItem2});
			this.menuItem1.MergeOrder = 5;
			this.menuItem1.Text = "&Window";
			// 
			// mnSelection
			// 
			this.mnSelection.Checked = true;
			this.mnSelection.Index = 0;
			this.mnSelection.Text = "Selection details";
			this.mnSelection.Click += new System.EventHandler(this.mnSelection_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.MdiList = true;
			this.menuItem2.Text = "Structures";
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 5;
			this.menuItem8.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnHelp});
			this.menuItem8.MergeOrder = 6;
			this.menuItem8.Text = "&Help";
			// 
			// mnHelp
			// 
			this.mnHelp.Index = 0;
			this.mnHelp.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.mnHelp.Text = "FSFinder help";
			this.mnHelp.Click += new System.EventHandler(this.mnHelp_Click);
			this.openFileDialog1.Multiselect = true;
			this.saveFileDialog1.FileName = "doc1";
			this.menuItem13.Index = 6;
			this.menuItem13.Text = "-";
			// 
			// Form1
			// 
			this.AllowDrop = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(888, 609);
			this.IsMdiContainer = true;
			this.Name = "Form1";
			this.Text = "FSFinder";
			this.Menu = this.mainMenu1;
		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// STAThread on Main is required for Windows Forms dialogs and OLE drag and drop.
			Application.Run(new Form1());
		}

		protected override void OnMdiChildActivate(EventArgs e) 
		{
			base.OnMdiChildActivate(e);
			// Casting null gives null, so FSStatic.Active is cleared when the last child closes
			// and mnSaveResultXML then returns early. Every MDI child must be a
			// FormUnivModelFinder, or this cast throws.
			FormUnivModelFinder child=(FormUnivModelFinder) this.ActiveMdiChild;
			FSStatic.Active=child;	
		}

		#region File Drag & Drop

		protected override void OnDragEnter(DragEventArgs drgevent)
		{
			base.OnDragEnter(drgevent);
			// Only file drops get the Link effect; for anything else the effect is left as it was.
			if(drgevent.Data.GetDataPresent(DataFormats.FileDrop)) 
			{
				drgevent.Effect=DragDropEffects.Link;
			}
		}

		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			base.OnDragDrop(drgevent);
			if(drgevent.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] fileNames=(string[])drgevent.Data.GetData(DataFormats.FileDrop);
				// The model dialog is shown once per drop, not once per file, and cancelling it
				// opens none of the dropped files.
				if(!checkOpenMode())return;
				for(int i=0;i<fileNames.Length;i++)
				{
					fileOpen(fileNames[i]);
				}
			}
		}
		#endregion
		
		private void mnOpen_Click(object sender, System.EventArgs e)
		{
			if(openFileDialog1.ShowDialog()==DialogResult.OK) 
			{
				// Files are picked before the model dialog, and cancelling either dialog opens
				// nothing. The wait cursor is set only after both dialogs have closed.
				if(!checkOpenMode())return;
				this.Cursor=Cursors.WaitCursor;
				foreach(string fileName in openFileDialog1.FileNames) 
				{
					fileOpen(fileName);
				}
				this.Cursor=Cursors.Default;
			}
		}
		
		/// <summary>provide ModelManage object for managing models
		/// </summary>
		private bool checkOpenMode()
		{
			
			// The dialog edits a ModelManage built from the current models, so FSStatic is
			// unchanged on cancel. On OK, both the open mode and the edited model set replace the
			// globals.
			ModelManage mm=new ModelManage(FSStatic.currentModels);
			FormSelectVirus fsv=new FormSelectVirus(this, mm, FSStatic.openMode);
			if(fsv.ShowDialog()==System.Windows.Forms.DialogResult.OK)
			{
				FSStatic.openMode=fsv.getOpenMode();
				FSStatic.currentModels=mm.getModels();
				return true;
			}
			return false;
		}

		private void fileOpen(string fileName)
		{
			// An empty name opens nothing. The wait cursor covers only FSUniv and form
			// construction and is reset before the child is shown.
			if(fileName.Length!=0)
			{
				this.Cursor=Cursors.WaitCursor;
				FSUniv fs=new FSUniv(fileName, FSStatic.openMode, FSStatic.currentModels);
                FormUnivModelFinder child = new FormUnivModelFinder(this, fs, fileName);
                child.filename = fileName;
                
				this.Cursor=Cursors.Default;
				child.Show();
			}
		}

		private void mnOpenRandom_Click(object sender, System.EventArgs e)
		{	
			FormRandomSize frs=new FormRandomSize();
			if(frs.ShowDialog ()==DialogResult.OK)
			{
				this.Cursor=Cursors.WaitCursor;
				// A size that is not a number or too big for an int opens nothing.
				int size;
				if(!int.TryParse(frs.tbSize.Text, out size))
				{
					this.Cursor=Cursors.Default;
					return;
				}

				// Unlike checkOpenMode, this stores the open mode but passes the edited models
				// straight to this FSUniv, leaving FSStatic.currentModels as it was.
				ModelManage mm=new ModelManage(FSStatic.currentModels);
				FormSelectVirus fsv=new FormSelectVirus(this, mm, FSStatic.openMode);
				if(fsv.ShowDialog()==System.Windows.Forms.DialogResult.OK)
				{
					this.Cursor=Cursors.WaitCursor;
				
					FSStatic.openMode=fsv.getOpenMode();
					// The seed is the current millisecond, a value from 0 to 999. A size of 5000
					// titles the child "Random sequence - 5000".
					FSUniv fs=new FSUniv(BaseCss.getRandomSeq(size, new Random(DateTime.Now.Millisecond))
						, FSStatic.openMode, mm.getModels());
					FormUnivModelFinder child=new FormUnivModelFinder(this, fs, "Random sequence - "+ size);
					this.Cursor=Cursors.Default;
					child.Show();
				}
				this.Cursor=Cursors.Default;
			}
		}

		private void mnClose_Click(object sender, System.EventArgs e)
		{
			FormUnivModelFinder child=(FormUnivModelFinder) this.ActiveMdiChild;
			// Does nothing when no child is open.
			if(child!=null)child.Close();
		}

		#region Save files
		private void mnSaveSS_Click(object sender, System.EventArgs e)
		{
		}

		private void mnSaveSNS_Click(object sender, System.EventArgs e)
		{
		}
		
		private void mnSaveStem_Click(object sender, System.EventArgs e)
		{
		}

		private void mnSavePK_Click(object sender, System.EventArgs e)
		{
		}

		private bool checkSaveFile(string add, string filter, FormUnivModelFinder activeChild) 
		{
			// With no active child, no dialog appears and false is returned. The suggested name is
			// the child's bare file name plus add; for example, "seq1" and "_ss" give "seq1_ss".
			// The filter set here stays on the shared dialog for later saves.
			if(activeChild!=null) 
			{
				saveFileDialog1.Filter=filter;
				saveFileDialog1.FileName=activeChild.getFileNameOnly()+add;
				saveFileDialog1.InitialDirectory=activeChild.getDirectory();
				if(saveFileDialog1.ShowDialog()==DialogResult.OK)
				{
					return true;
				} 
			}
			return false;
		}

		private bool checkSaveFile(string add, FormUnivModelFinder activeChild) 
		{
			// Uses the default filter of structure text or sequence files.
			return checkSaveFile(add,"Structure Data(*.txt)|*.txt|Sequence File(*.seq)|*.seq", activeChild);
		}

		#endregion
		private void mnSaveAll_Click(object sender, System.EventArgs e)
		{
			FormUnivModelFinder child=(FormUnivModelFinder) this.ActiveMdiChild;
			string path=child.getDirectory()+child.getFileNameOnly();			
		}

		private void mnSelection_Click(object sender, System.EventArgs e)
		{
			// The check mark is flipped first, so the test below sees the new state: checked shows
			// the info window and unchecked hides it.
			changeInfoChecked();
			if(mnSelection.Checked)
			{
				FSStatic.Info.Show();
			} 
			else 
			{
				FSStatic.Info.Hide();
			}
		}

		public void changeInfoChecked() 
		{
			// Only flips the check mark; showing or hiding FSStatic.Info is left to the caller, as
			// mnSelection_Click does.
			mnSelection.Checked=!mnSelection.Checked;
		}

		private void mnSaveSTPart_Click(object sender, System.EventArgs e)
		{
			FormPartLength pl=new FormPartLength(this);
			if(pl.ShowDialog()==DialogResult.OK)
			{
				this.Cursor=Cursors.WaitCursor;
				int length=int.Parse(pl.tbLength.Text.Replace(",",""));
				int gap=int.Parse(pl.tbGap.Text);
				this.Cursor=Cursors.Default;
			}
		}

		private void mnSaveFasta_Click(object sender, System.EventArgs e)
		{

		}

		private void mnSaveRandom_Click(object sender, System.EventArgs e)
		{
			FormRandomSize frs=new FormRandomSize();
			if(frs.ShowDialog ()==DialogResult.OK)
			{
				if(saveFileDialog1.ShowDialog ()==DialogResult.OK)
				{
					this.Cursor=Cursors.WaitCursor;
					Random r=new Random(DateTime.Now.Millisecond);
					// All ten files draw from one Random, so each continues the same stream rather
					// than reseeding. A chosen name of "doc1" gives doc1_0.fasta through
					// doc1_9.fasta.
					for(int i=0;i<10;i++)
					{
						SaveFiles.saveFastaFile(saveFileDialog1.FileName+"_"+i+".fasta", BaseCss.getRandomSeq(int.Parse(frs.tbSize.Text), r));
						this.Cursor=Cursors.Default;
					}
				}
			}
		}

		private void mnHelp_Click(object sender, System.EventArgs e)
		{
			System.Collections.IDictionary d=System.Environment.GetEnvironmentVariables();

			// The help file is looked for first relative to the working directory, then directly
			// in TEMP, then in each immediate subfolder of TEMP. Internet Explorer is launched on
			// the help page only when none of these exists.
			if(File.Exists("fsfinder.chm"))
			{
				Process.Start("fsfinder.chm");
		
			} 
			else 
			{
				string tempDir=(string) d["TEMP"];
				string fileName=tempDir+@"\fsfinder.chm";
				if(File.Exists(fileName)) 
				{
					Process.Start(fileName);
					return;
				}
				System.IO.DirectoryInfo[] dia=new DirectoryInfo(tempDir).GetDirectories();
				foreach(DirectoryInfo di in dia)
				{
					fileName=di.FullName+@"\fsfinder.chm";
					if(File.Exists(fileName))
					{
						Process.Start(fileName);
						return;
					}
				}
				Process.Start("IExplore", "http://helpsite.example/fsfinder/help.htm");
			}
		}

		private void mnOpenAndSaveHTML_Click(object sender, System.EventArgs e)
		{
			if(folderBrowserDialog1.ShowDialog (this)==DialogResult.OK) 
			{
				ModelManage mm=new ModelManage(FSStatic.currentModels);
				FormSelectVirus fsv=new FormSelectVirus(this, mm, FSStatic.openMode);
				if(fsv.ShowDialog()==System.Windows.Forms.DialogResult.OK)
				{
					FSStatic.openMode=fsv.getOpenMode();
					// As with the random sequence, the edited models go only to this run and
					// FSStatic.currentModels is not updated.
					openDirectory( new DirectoryInfo(folderBrowserDialog1.SelectedPath), mm.getModels());
				}
			}
		}

		private void openDirectory(DirectoryInfo dir, UnivModel[] ums) 
		{
			// Subfolders are walked depth first before the folder's own files, so files in deeper
			// folders are processed before files nearer the top.
			System.IO.DirectoryInfo[] dia=dir.GetDirectories();
			foreach(DirectoryInfo di in dia)
			{
				openDirectory(di, ums);
			}
			{
                FileInfo[] fia = dir.GetFiles();
                foreach (FileInfo fi in fia)
                {
                    // Every file is run through FSUniv with the shared open mode and models,
                    // whatever its extension. Its FormUnivModelFinder is built and then disposed
                    // without being shown.
                    FSUniv fs = new FSUniv(fi.FullName, FSStatic.openMode, ums);
                    FormUnivModelFinder child = new FormUnivModelFinder(this, fs, fi.Name);
                    child.Dispose();
                }
            }
		}

		private void mnSaveResultXML_Click(object sender, System.EventArgs e)
		{
			// An active child is required, and the report is built from that child's fsu. The
			// shared save dialog keeps whatever filter and name its last use left.
			if(FSStatic.Active==null)return;
			if(saveFileDialog1.ShowDialog()==DialogResult.OK)
			{
				FSFinder_XML.FSXMLReport fXML=new FSFinder_XML.FSXMLReport(FSStatic.Active.fsu); 
				ModelXML.saveSearchResult(saveFileDialog1.FileName, fXML);
			}			
		}


	}


}
