/*
 * A user control that paints a fixed legend of nucleotide ambiguity letters: six two-base codes,
 * four three-base codes with the base they exclude, then N for all four. The constructor fills
 * parallel arrays of letters and meanings. OnPaint draws a header box and then the rows in three
 * groups split by lines, creating and disposing its fonts, brushes and pen on every paint.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace FSFinder
{
	public class UCCodonTable : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// charsTwC pairs with meansTwC by index. charsTFC, meansTFC and meansSub are also
		/// index-parallel, and their last entry, N, is drawn apart from the loop.
		/// </summary>
		char[] charsTwC;
		char[] charsTFC;
		string[] meansTwC;
		string[] meansTFC;
		string[] meansSub;

		public UCCodonTable()
		{
			InitializeComponent();

			charsTwC = new char[6];
			meansTwC = new string[6];
			charsTFC = new char[5];
			meansTFC = new string[5];
			meansSub = new string[5];

			charsTwC[0] = 'R'; meansTwC[0] = "A  G";
			charsTwC[1] = 'Y'; meansTwC[1] = "C  T";
			charsTwC[2] = 'M'; meansTwC[2] = "A  C";
			charsTwC[3] = 'K'; meansTwC[3] = "G  T";
			charsTwC[4] = 'S'; meansTwC[4] = "C  G";
			charsTwC[5] = 'W'; meansTwC[5] = "A  T";
			charsTFC[0] = 'H'; meansTFC[0] = "A  C  T"; meansSub[0] = "    (not G)";
			charsTFC[1] = 'B'; meansTFC[1] = "C  G  T"; meansSub[1] = "    (not A)";
			charsTFC[2] = 'V'; meansTFC[2] = "A  C  G"; meansSub[2] = "    (not T)";
			charsTFC[3] = 'D'; meansTFC[3] = "A  G  T"; meansSub[3] = "    (not C)";
			charsTFC[4] = 'N'; meansTFC[4] = "A  G  C  T"; meansSub[4] = "        (all)";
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
		private void InitializeComponent()
		{
			// 
			// UCCodonTable
			// 
			this.Name = "UCCodonTable";
			this.Size = new System.Drawing.Size(112, 240);
		}
		#endregion

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;

			Font f = new Font("Tahoma", 8f);
			Font ft = new Font("Tahoma", 8f, FontStyle.Bold);

			// The brushes are also kept in this array so one loop can dispose all four at the end.
			SolidBrush[] brushes = new SolidBrush[4];
			SolidBrush black = brushes[0] = new SolidBrush(Color.Black);
			SolidBrush white = brushes[1] = new SolidBrush(Color.White);
			SolidBrush gainsboro = brushes[2] = new SolidBrush(Color.Gainsboro);
			SolidBrush whitesmoke = brushes[3] = new SolidBrush(Color.WhiteSmoke);
			Pen blackpen = new Pen(black, 1f);

			// The names are swapped: y is the horizontal offset and x the vertical one, which is
			// why the calls pass y before x. The header box sits at left 5, top 1.
			int x = 1;
			int y = 5;
			g.FillRectangle(white, y, x, 77, 22);
			g.DrawRectangle(blackpen, y, x, 77, 22);
			g.FillRectangle(whitesmoke, y + 2, x + 2, 15, 10);
			g.DrawString("NC:", ft, black, y, x);
			g.DrawString("Nucleotide", f, black, y + 20, x);
			g.DrawString("Characters", f, black, y + 20, x + 10);
			// The header box is 22 high starting at 1, so the next box begins at 25 and the first
			// row at top 27.
			x += 24;
			g.FillRectangle(white, y, x, 77, 230);
			g.DrawRectangle(blackpen, y, x, 77, 230);
			int left = y + 2;
			int top = x + 2;
			int i;
			// Each two-base row advances 14 pixels, so six rows take top from 27 to 111, where the
			// separator is drawn.
			for(i = 0; i < charsTwC.Length; i++){
				g.FillRectangle(gainsboro, left, top, 18, 12);
				g.FillRectangle(whitesmoke, left + 20, top, 52, 12);
				g.DrawString(charsTwC[i].ToString(), ft, black, left + 2, top);
				g.DrawString(meansTwC[i], f, black, left + 20, top);
				top += 14;
			}
			g.DrawLine(blackpen, left, top, left + 72, top);
			top += 2;
			// Stops one short so N is left for its own group. Each row uses two text lines, 28
			// pixels, so four rows take top from 113 to 225.
			for(i = 0; i < charsTFC.Length - 1; i++){
				g.FillRectangle(gainsboro, left, top, 18, 26);
				g.FillRectangle(whitesmoke, left + 20, top, 52, 26);
				g.DrawString(charsTFC[i].ToString(), ft, black, left + 2, top);
				g.DrawString(meansTFC[i], f, black, left + 20, top);
				top += 14;
				g.DrawString(meansSub[i], f, black, left + 20, top);
				top += 14;
			}
			g.DrawLine(blackpen, left, top, left + 72, top);
			top += 2;
			// N's row starts at 227 after the second separator, and its "(all)" line is drawn at
			// 241.
			g.FillRectangle(gainsboro, left, top, 18, 26);
			g.FillRectangle(whitesmoke, left + 20, top, 52, 26);
			g.DrawString(charsTFC[charsTFC.Length - 1].ToString(), ft, black, left + 2, top);
			g.DrawString(meansTFC[charsTFC.Length - 1], f, black, left + 20, top);
			top += 14;
			g.DrawString(meansSub[charsTFC.Length - 1], f, black, left + 20, top);

			// Dispose
			for(i = 0; i < brushes.Length; i++){
				brushes[i].Dispose();
			}
			blackpen.Dispose();
			f.Dispose();
			ft.Dispose();
		}
	}
}
