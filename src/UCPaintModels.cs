/*
 * Draws a row of model boxes on a scrollable picture, with a spacer gap between neighbours. It
 * also places pooled text boxes over the gaps and radio buttons under the boxes, so spacer lengths
 * can be edited and a pivot chosen. The static paintModels draws onto any Graphics; the Paint
 * handler calls it with this control's models list and the left margin from getXShift. setTextBox
 * has to run after models changes so the pooled controls line up with what is painted. Spacer
 * edits, clicks and pivot choices are passed to FSStatic.mm.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace FSFinder
{
	/// <summary>
	/// ModelEditor¸¦ ±×¸®±â À§ÇÑ CustomControl
	/// </summary>
	public class UCPaintModels : System.Windows.Forms.UserControl
	{

		/// <summary>
		/// Finds which pooled text box raised the event; its index is the gap it edits.
		/// </summary>
		private void tb_TextChanged(object sender, System.EventArgs e)
		{
			int i = 0;
			for(; i < spacerTextBox.Count; i++)
				if(sender == spacerTextBox[i])
					break;

			// The sender is not one of the spacer boxes, so there is nothing to update.
			if(i == spacerTextBox.Count)
				return;

			UnivModelEditor modelEditor = FSStatic.mm.getSelectedUnivModel();

			if(modelEditor == null)
				return;

			// Gap i lies between boxes i and i+1. Left of the pivot the spacer belongs to the
			// model before the gap; from the pivot on, it belongs to the model after it. With
			// mainLevel 1 and three models, text box 0 writes models[0] and text box 1 writes
			// models[2].
			if(i < modelEditor.mainLevel)
				modelEditor.models[i].Spacer = ((TextBox)spacerTextBox[i]).Text;
			else
				modelEditor.models[i+1].Spacer = ((TextBox)spacerTextBox[i]).Text;
		}

		/// <summary>
		/// Adds one spacer box to panel2 and to the pool. Boxes are never removed; setTextBox parks
		/// the ones it does not use.
		/// </summary>
		private void addTextBox()
		{
			TextBox tb = new TextBox();
			tb.BorderStyle = BorderStyle.FixedSingle;
			tb.Size = new Size(45, 21);
			tb.TextAlign = HorizontalAlignment.Center;
			tb.Font = new Font("Tahoma", 9, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			
			tb.TextChanged += new EventHandler(tb_TextChanged);
			this.panel2.Controls.Add(tb);
			tb.BringToFront();
			this.spacerTextBox.Add(tb);
		}

		/// <summary>
		/// Adds one pooled pivot button. Its index in mainRadioButton is the model it selects as
		/// pivot.
		/// </summary>
		private void addRadioButton()
		{

			RadioButton btn = new RadioButton();
			btn.Size = new Size(50, 18);
			btn.Font = new Font("Tahoma", 9, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			btn.BackColor = Color.WhiteSmoke;
			btn.Text = "Pivot";
			btn.FlatStyle = FlatStyle.Flat;
			btn.CheckedChanged += new EventHandler(mainRadioButton_CheckedChanged);
			
			this.panel2.Controls.Add(btn);
			btn.BringToFront();
			this.mainRadioButton.Add(btn);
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.tbName = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbName
			// 
			this.tbName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tbName.Location = new System.Drawing.Point(48, 8);
			this.tbName.Name = "tbName";
			this.tbName.Size = new System.Drawing.Size(344, 22);
			this.tbName.TabIndex = 1;
			this.tbName.Text = "";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.tbName,
																				 this.label1});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(496, 32);
			this.panel1.TabIndex = 2;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.White;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(424, 104);
			this.pictureBox1.TabIndex = 3;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
			this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
			// 
			// panel2
			// 
			this.panel2.AutoScroll = true;
			this.panel2.BackColor = System.Drawing.Color.White;
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.pictureBox1});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 32);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(496, 128);
			this.panel2.TabIndex = 4;
			// 
			// UserControlPaintModels
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel2,
																		  this.panel1});
			this.Name = "UserControlPaintModels";
			this.Size = new System.Drawing.Size(496, 160);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		//========================  Member Variables  ==================================//

		public TextBox tbName;
		
		/// <summary>
		///  ¸ðµ¨ ºÎ¸ðµé À» ¹ß°ßÇϱâ À§ÇØ¼­ ÀÌ¸§À» Á¢±Ù°¡´ÉÇϵµ·Ï ¸¸µì
		/// </summary>
		public ArrayList models = new ArrayList(10);
		/// <summary>
		/// Both pools are indexed by model: radio i sits under box i, and text box i sits over the
		/// gap after box i. The pools only grow.
		/// </summary>
		public ArrayList mainRadioButton = new ArrayList(10);
		public ArrayList spacerTextBox = new ArrayList(10);

		/// <summary>
		/// Painting, hit testing in getModelIndex and control placement in setTextBox all read
		/// these two sizes, so they stay aligned only while all of them use the same values.
		/// </summary>
		private int boxSize = 70;//Æ÷ÅõµÈ ¸ðµ¨ÀÇ ÀüÃ¼ ¹Ú½º
		private int spacerBoxSize = 52; //¸ðµ¨°£ÀÇ ¿©¹é

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel1;
		public System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panel2;

		//========================  Constructor  ==================================//

		public UCPaintModels()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		//========================  Inherited static methods  ==================================//

		private void mainRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// Radio button i stands for model i, so the index found here is the new pivot. The
			// button that is unchecked raises this too, and is passed over.
			for(int i = 0; i < models.Count; i++)
				if(sender == mainRadioButton[i] && ((RadioButton)sender).Checked){
					FSStatic.mm.changePivot(i);
				}
		}

		/// <summary>
		/// Returns the left margin before the first box and resizes pictureBox1 as a side effect.
		/// Content narrower than panel2 is centred by adding half the slack to the margin.
		/// </summary>
		private int getXShift(){
			int spacerBoxSize = this.spacerBoxSize;

			// Width of n boxes, n-1 gaps and a spacer-sized margin on each side. For 3 models, 210
			// + 104 + 104 = 418; in a 496 wide panel the margin becomes 52 + 39 = 91.
			int w0 = (this.models.Count)*this.boxSize + (this.models.Count-1)*this.spacerBoxSize + this.spacerBoxSize*2;
			int w1 = w0;

			if(w0 < this.panel2.Width){
				w1 = this.panel2.Width;
				spacerBoxSize += (w1-w0)/2;
			}

			if(this.pictureBox1.Width != w1)
				this.pictureBox1.Width = w1;

			return spacerBoxSize;
		}

		/// <summary>
		/// Maps a point on the picture to a model index, or -1 when it falls outside the box band
		/// or in a gap.
		/// </summary>
		private int getModelIndex(int x, int y){
			x +=  -getXShift();

			if(y < 5 || y > this.boxSize + 5)
				return -1;

			if(x < 0 || x > this.models.Count*this.boxSize+(this.models.Count-1)*this.spacerBoxSize)
				return -1;

			// Each box plus its following gap spans 122 units. An x of 130 after the shift gives
			// quo 1, remainder 8, so model 1; an x of 100 leaves remainder 100, which is in a gap
			// and gives -1.
			int quo = x/(this.boxSize + this.spacerBoxSize);
			x -= quo*(this.boxSize + this.spacerBoxSize);

			if(x > this.boxSize)
				return -1;

			return quo;
		}

		/// <summary>
		/// Grows the pools to one text box and one radio button per model, parks the unused ones,
		/// and then places the rest relative to the current scroll offset.
		/// </summary>
		public void setTextBox()
		{
			int modelCount = this.models.Count;
			int mainLevel = FSStatic.mm.getSelectedMainLevel();

			if(modelCount > this.mainRadioButton.Count)
			{
				int m = modelCount - this.mainRadioButton.Count;
				for(int i=0; i<m; i++)
				{
					this.addTextBox();
					this.addRadioButton();
				}
			}

			// Starts at the last model, because n models have only n-1 gaps, so text box n-1 is
			// unused while radio n-1 is still used. The i >= 0 check covers an empty models list,
			// where the loop starts at -1.
			for(int i=this.models.Count-1; i<this.mainRadioButton.Count; i++)
				if(i >= 0)
				{
					Point autoScrollPosition = new Point(this.panel2.AutoScrollPosition.X, this.panel2.AutoScrollPosition.Y);
					((TextBox)this.spacerTextBox[i]).SendToBack();
					((TextBox)this.spacerTextBox[i]).Location = autoScrollPosition;
					if(i >= this.models.Count)
					{
						((RadioButton)this.mainRadioButton[i]).SendToBack();
						((RadioButton)this.mainRadioButton[i]).Location = autoScrollPosition;
					}
				}

			// Text boxes start 4 units past the first box's right edge. Adding
			// AutoScrollPosition.X, which is zero or negative, turns picture coordinates into
			// panel2 client coordinates.
			int x = this.getXShift() + this.boxSize + 4;
			int y = 5;
			for(int i=0; i<this.models.Count-1; i++)
			{
				// Uses the same index mapping as tb_TextChanged, so each box shows the spacer it
				// will write.
				ModelEditor modelEditor = (ModelEditor)this.models[(i<mainLevel) ? i : (i+1)];

				TextBox tb = (TextBox)this.spacerTextBox[i];
				tb.Location = new Point(x+this.panel2.AutoScrollPosition.X, y+28);
				tb.Text = modelEditor.Spacer;
				tb.BringToFront();

				x += this.boxSize + this.spacerBoxSize;
			}

			// Shifting left by 25, half the 50-wide button, centres each radio under its box.
			x = this.getXShift() + this.boxSize/2 - 25;
			for(int i=0; i<this.models.Count; i++)
			{
				RadioButton rb = (RadioButton)mainRadioButton[i];
				rb.Location = new Point(x+this.panel2.AutoScrollPosition.X, y+this.boxSize+6);
				rb.Checked = (i == mainLevel);
				rb.BringToFront();

				x += this.boxSize + this.spacerBoxSize;
			}
		}

		private void pictureBox1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int selectedModelIndex = this.getModelIndex(e.X, e.Y);

			if(selectedModelIndex == -1)
				return;
			
			FSStatic.mm.selectModel(selectedModelIndex);
		}

		/// <summary>
		///  ÁÖ¾îÁø UnivModelÀ» Æòµµ¶ó¶óÇü ±×¸²·Î ±×¸°´Ù.
		/// </summary>
		public static void paintModels(Graphics g, UnivModel md, int selectedModelIndex, int boxSize, int spacerBoxSize, float fontSize, int x, int y)
		{
			ModelEditor[] models = new ModelEditor[md.models.Length];
			for(int i = 0; i < md.models.Length; i++)
				models[i] = ModelManage.getModelEditor(md.models[i]);
			paintModels(g, md.mainLevel, models, selectedModelIndex, boxSize, spacerBoxSize, fontSize, x, y);
		}

		/// <summary>
		///  ÁÖ¾îÁø ModelEditorÀ» Æòµµ¶ó¶óÇü ±×¸²·Î ±×¸°´Ù.
		/// </summary>
		public static void paintModels(Graphics g, int mainLevel, ModelEditor[] models, int selectedModelIndex, int boxSize, int spacerBoxSize, float fontSize, int x, int y){

			// The background is cleared even when there are no models, so an empty list paints a
			// blank picture.
			g.Clear(Color.White);

			if(models == null)
				return;

			if(models.Length==0)	
				return;

			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			Pen pen = new Pen(Color.Black);
			SolidBrush solidbrush = new SolidBrush(Color.Black);

			Font font = new Font("Tahoma", 8);
			Font fontBold = new Font("Tahoma", 8, FontStyle.Bold);

			// The header fill is picked by the model type's byte value and the body fill four
			// slots further on. Slot 0 fills spacers and slot 9 marks the selected model.
			SolidBrush[] solidBrushes = new SolidBrush[10];
			solidBrushes[0] = new SolidBrush(Color.WhiteSmoke);
			solidBrushes[9] = new SolidBrush(Color.Gainsboro);
			solidBrushes[1] = new SolidBrush(Color.FromArgb(255, 204, 0));
			solidBrushes[2] = new SolidBrush(Color.FromArgb(140, 197, 105));
			solidBrushes[3] = new SolidBrush(Color.FromArgb(105, 176, 219));
			solidBrushes[4] = new SolidBrush(Color.FromArgb(251, 115, 115));

			solidBrushes[5] = new SolidBrush(Color.FromArgb(255, 255, 204));
			solidBrushes[6] = new SolidBrush(Color.FromArgb(230, 253, 213));
			solidBrushes[7] = new SolidBrush(Color.FromArgb(204, 236, 255));
			solidBrushes[8] = new SolidBrush(Color.FromArgb(250, 222, 222));


			for(int i=0; i<models.Length; i++)
			{
				ModelEditor modelEditor = (ModelEditor)models[i];

				FSModelType fsModelType = modelEditor.getModelType();

				int index = (byte)fsModelType;

				// The highlight is drawn first and reaches 3 above and 5 below the box, so it
				// shows as a grey frame behind the selected model.
				if(i == selectedModelIndex){
					g.FillRectangle(solidBrushes[9], x+2, y-3, boxSize-2, boxSize+8);
				}
				
				g.FillRectangle(solidBrushes[index], x, y, boxSize, boxSize);

				// Type byte 2 gets a 27-unit header band; every other type gets 14. The body fill
				// starts below the band.
				int upDownLine = (index == 2) ? y + 27 : y + 14;

				g.FillRectangle(solidBrushes[index + 4], x+2, upDownLine, boxSize-4, boxSize -upDownLine + y-2);

				string name = modelEditor.getSubscription();

				RectangleF re = new RectangleF(x+2, upDownLine+2, boxSize-8, boxSize -upDownLine + y );
				SizeF s = g.MeasureString(name, font);

				// A name that overflows the text area gets ".." on the right, or two stacked dots
				// when too tall, before the clipped, unwrapped text is drawn.
				if(s.Width > re.Width)
					g.DrawString("..", font, solidbrush, x + re.Width - 2, y + re.Height/2 );
				if(s.Height > re.Height){
					g.DrawString(".", font, solidbrush, x + re.Width/2, y + re.Height - 1);
					g.DrawString(".", font, solidbrush, x + re.Width/2, y + re.Height + 2);
				}

				using(StringFormat sf = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.LineLimit))
					g.DrawString(modelEditor.getSubscription(), font, solidbrush, re, sf);
			
				if(fsModelType == FSModelType.Pattern)
				{
					g.DrawString("Pattern", fontBold, solidbrush, x+2, y+1);

				}
				else if(fsModelType == FSModelType.RNA_structure)
				{
					g.DrawString("Secondary\nStructure", fontBold, solidbrush, x+2, y+1);

				}
				else if(fsModelType == FSModelType.Signal)
				{
					g.DrawString("Signals", fontBold, solidbrush, x+2, y+1);

				}
				else if(fsModelType == FSModelType.Count)
				{
					g.DrawString("Counting", fontBold, solidbrush, x+2, y+1);
				}
				
				// Spacers sit left of the pivot for earlier models and right of it for later ones.
				// With boxSize 70, spacer 52, pivot 1 and x 91: box 0 at 91 with spacer at 161,
				// box 1 at 213, then box 2 at 335 with its spacer drawn back at 283.
				if(i == mainLevel)
				{
					g.DrawRectangle(pen, x, y, boxSize, boxSize);
					x += boxSize + spacerBoxSize;
				}
				else
				{
					int spX = spacerBoxSize;
					int ii = i;

					if(i < mainLevel)
					{
						g.DrawRectangle(pen, x, y, boxSize, boxSize);
						x += boxSize;
					}
					else if(i > mainLevel)
					{
						g.DrawRectangle(pen, x, y, boxSize, boxSize);
						x -= spacerBoxSize;
						spX += boxSize + spacerBoxSize;
						ii--;
					}

					g.FillRectangle(solidBrushes[0], x, y, spacerBoxSize, boxSize);
					g.DrawRectangle(pen, x, y, spacerBoxSize, boxSize);
					g.DrawString("spacer", font, solidbrush, x+10, y+10 );
					g.DrawString(modelEditor.Spacer, font, solidbrush, x+10, y+30 );
					g.DrawString("nt", font, solidbrush, x+20, y+50 );
					x += spX;
				}
			}

			pen.Dispose();
			solidbrush.Dispose();
			font.Dispose();
			fontBold.Dispose();
			for(int i=0; i<solidBrushes.Length; i++)
				solidBrushes[i].Dispose();
		}

		/// <summary>
		/// Mono's Refresh repaints only the direct children, so the picture, inside panel2, is
		/// refreshed here for the panels that refresh this control after an edit.
		/// </summary>
		public override void Refresh()
		{
			base.Refresh();
			pictureBox1.Refresh();
		}

		//========================  Event  ==================================//

		private void pictureBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// ¸ðµ¨ÀÌ ÇÑ °³ÀÌ»ó ¼±ÅÃµÇ¾î ÀÖÀ»¶© ³ªÅ¸³»Áö ¾Ê´Â´Ù.
			if(this.models.Count == 0)
				return;

			// Passes the selected univ model's pivot and the current margin, which also keeps the
			// picture width in step with the panel.
			paintModels(e.Graphics, FSStatic.mm.getSelectedUnivModel().mainLevel, (ModelEditor[])this.models.ToArray(typeof(ModelEditor)), FSStatic.mm.selectedModelIndex, boxSize, spacerBoxSize, 8, this.getXShift(), 5);
		}
	}
}
