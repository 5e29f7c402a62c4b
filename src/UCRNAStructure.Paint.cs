using System;
using System.Drawing;
using System.Windows.Forms;

namespace FSFinder
{
	/// <summary>
	/// Paints the two structure sketches under the check boxes: a stem-loop in the area that
	/// pictureBox1_MouseDown treats as the stem, and a pseudoknot in the pseudoknot area, each
	/// labelled beside its size boxes and drawn grey while its check box is off.
	/// </summary>
	public partial class UCRNAStructure
	{
		private void pictureBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(Color.White);
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			Font font = new Font("Tahoma", 8);
			// The size boxes lie on the control, the sketches on pictureBox1 below panel1.
			int top = pictureBox1.Top;

			Color color = cbStem.Checked ? Color.Black : Color.Gray;
			Pen pen = new Pen(color, 2);
			SolidBrush brush = new SolidBrush(color);
			int x = cbStem.Location.X + 24;
			// Stem-loop: two strands paired by rungs, closed by the loop on top.
			g.DrawEllipse(pen, x, 6, 28, 28);
			drawStem(g, pen, x + 4, x + 24, 32, 74);
			g.DrawString("loop  <=", font, brush, tbSLL.Left - 54, tbSLL.Top - top + 3);
			g.DrawString("nt", font, brush, tbSLL.Right + 2, tbSLL.Top - top + 3);
			g.DrawString("stem  <=", font, brush, tbSLS.Left - 54, tbSLS.Top - top + 3);
			g.DrawString("bp", font, brush, tbSLS.Right + 2, tbSLS.Top - top + 3);
			pen.Dispose();
			brush.Dispose();

			color = cbPseudoknot.Checked ? Color.Black : Color.Gray;
			pen = new Pen(color, 2);
			brush = new SolidBrush(color);
			x = cbPseudoknot.Location.X + 4;
			// Pseudoknot: stem 1 low and stem 2 high, the loop of each stem holding an arm of the
			// other; loop 1 and loop 3 run between the stems, loop 2 crosses over.
			drawStem(g, pen, x, x + 14, 100, 150);
			drawStem(g, pen, x + 30, x + 44, 30, 80);
			g.DrawBezier(pen, x, 100, x, 84, x + 30, 96, x + 30, 80);
			g.DrawBezier(pen, x + 30, 30, x + 30, 6, x + 14, 70, x + 14, 100);
			g.DrawBezier(pen, x + 14, 150, x + 14, 160, x + 44, 130, x + 44, 80);
			g.DrawString("stem 2  <=", font, brush, tbPKS2.Left - 62, tbPKS2.Top - top + 3);
			g.DrawString("loop 1  <=", font, brush, tbPKL1.Left - 62, tbPKL1.Top - top + 3);
			g.DrawString("loop 2  <=", font, brush, tbPKL2.Left - 62, tbPKL2.Top - top + 3);
			g.DrawString("loop 3  <=", font, brush, tbPKL3.Left - 62, tbPKL3.Top - top + 3);
			g.DrawString("stem 1  <=", font, brush, tbPKS1.Left - 62, tbPKS1.Top - top + 3);
			pen.Dispose();
			brush.Dispose();
			font.Dispose();
		}

		/// <summary>
		/// Two vertical strands from y1 to y2 with a base pair every 8 pixels.
		/// </summary>
		private void drawStem(Graphics g, Pen pen, int left, int right, int y1, int y2)
		{
			g.DrawLine(pen, left, y1, left, y2);
			g.DrawLine(pen, right, y1, right, y2);
			for(int y = y1 + 4; y < y2; y += 8)
				g.DrawLine(Pens.Gray, left, y, right, y);
		}
	}
}
