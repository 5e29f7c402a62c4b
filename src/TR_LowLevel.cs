/*
 * Paints a sequence view with GDI+ and converts between sequence indices and pixel positions.
 * paintAll builds a painter for one index range, clears the surface, then draws its layers in a
 * fixed order: overlap fills first so later layers sit on top, then codon ticks per frame, the
 * three frame boxes with the ruler, found matches per model row, and the region bracket. Every x
 * position comes from the UCScrollBar, and FindArrIndex skips each sorted array forward to the
 * first visible element. RegionRatio and DrawCodonLine hold scale factors for index-to-pixel
 * conversion in both directions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PVS;

namespace FSFinder
{
	public class PaintFSUniv
	{
		/// <summary>
		/// Shared by every painter; the found match whose array position equals this value gets a
		/// red underline, and -1 matches no position.
		/// </summary>
		public static int selectedFindedIndex = -1;
		/// <summary>
		/// Sequence indices of the bracket that paintRegion draws.
		/// </summary>
		public int start, end;
		public UCScrollBar csb;
		public FSUniv fsu;
		public PaintFSUniv(UCScrollBar CSB, FSUniv FSU, int Start, int End)
		{
			csb = CSB;
			fsu = FSU;
			start = Start;
			end = End;
		}
		/// <summary>
		/// Layer order matters: the filled overlap rectangles go first so the codon ticks, ruler,
		/// boxes and match bars drawn after them stay visible.
		/// </summary>
		public static void paintAll(Graphics g, UCScrollBar CSB, FSUniv FSU, int Start, int End)
		{
			PaintFSUniv pfsu = new PaintFSUniv(CSB, FSU, Start, End);
			Pen penOrange = new Pen(Color.OrangeRed);
			Pen penBlue = new Pen(Color.Blue);

			g.Clear(Color.White);

			Font stringFont = new Font("Tahoma", 8);
			Pen outLine = new Pen(Color.Black);
			SolidBrush brush = new SolidBrush(Color.Black);

			pfsu.paintSelectedRegion(g);
			pfsu.paintSNSCodons(g, stringFont, outLine, brush);
			pfsu.paintInterval(g, stringFont, outLine, brush);
			pfsu.paintFinded(g);
			pfsu.paintRegion(g);
			pfsu.paintDiscription(g, stringFont, outLine, brush);

			stringFont.Dispose();
			outLine.Dispose();
			brush.Dispose();
			penOrange.Dispose();
			penBlue.Dispose();
		}
		/// <summary>
		/// Each pass draws one frame row and moves top down by vGap. With hGap 20 and vGap 20, the
		/// first pass gives bottom 40, middle 30 and startTop 20. Stop codons then span the full
		/// row from 20 to 40, which is the first box paintInterval draws. Start codons span only
		/// the lower half, from 30 to 40.
		/// </summary>
		void paintSNSCodons(Graphics g, Font stringFont, Pen outLine, SolidBrush brush)
		{
			Pen penOrange = new Pen(Color.OrangeRed);
			Pen penBlue = new Pen(Color.Blue);

			int hGap = csb.hGap;
			int vGap = csb.vGap;
			int top = vGap;
			for (FrameType ft = FrameType.MINUS1_FRAME; ft <= FrameType.PLUS1_FRAME; ft = (FrameType)((byte)ft << 1))
			{
				int bottom = hGap + top;
				int middle = bottom - vGap / 2;
				int startTop = bottom - vGap;

				startStopCodon ssCodon = fsu.getCodons(ft);

				drawCodonLine(g, ssCodon.stopCodons, penBlue, startTop, bottom);
				drawCodonLine(g, ssCodon.startCodons, penOrange, middle, bottom);
				top += vGap;
			}
			penOrange.Dispose();
			penBlue.Dispose();
		}
		/// <summary>
		/// Begins at the first codon at or past the view's start index and returns at the first
		/// codon past the end index, so the array has to be sorted by index.
		/// </summary>
		void drawCodonLine(Graphics g, Codon[] codon, Pen pen, int top, int bottom)
		{
			if (codon == null) return;
			int startIndex = FindArrIndex.getIndexOfArray(csb.getStartIndex(), codon);
			int end = csb.getEndIndex();

			for (int i = startIndex; i < codon.Length; i++)
			{
				if (codon[i].index > end) return;
				int drawPos = csb.getDrawPosition(codon[i].index);
				g.DrawLine(pen, drawPos, top, drawPos, bottom);
			}
		}
		void paintInterval(Graphics g, Font stringFont, Pen outLine, SolidBrush brush)
		{
			Pen penOrange = new Pen(Color.OrangeRed);
			Pen penBlue = new Pen(Color.Blue);
			int hGap = csb.hGap;
			int vGap = csb.vGap;
			int cWidth = csb.getContainerWidth();
			// With realMax at 0 the component width replaces the container width, the same rule
			// paintFinded uses.
			if (csb.realMax == 0) cWidth = csb.getComponentWidth();

			g.DrawRectangle(outLine, hGap - 1, hGap, cWidth + 2, vGap);

			g.DrawRectangle(outLine, hGap - 1, hGap + vGap, cWidth + 2, vGap);

			g.DrawRectangle(outLine, hGap - 1, hGap + vGap + vGap, cWidth + 2, vGap);

			// set -1, 0, 1
			g.DrawString("－1", stringFont, brush, hGap - 25, hGap + vGap - (vGap / 2));
			g.DrawString("0", stringFont, brush, hGap - 14, hGap + vGap + (vGap / 2));
			g.DrawString("＋1", stringFont, brush, hGap - 25, hGap + vGap + (vGap / 2) + vGap);

			// A tick is drawn every interval indices. An index that is a multiple of ten intervals
			// gets a 2-px tick and a label from fsu.getIndex. With interval 100, labels appear at
			// indices divisible by 1000.
			int i = csb.getIntervalStart();
			int interval = csb.interval();
			int intervalString = interval * 10;
			Pen p = new Pen(Color.Black, 2);
			int end = csb.getEndIndex();
			while (i < end)
			{
				if (i % intervalString == 0)
				{
					int drawPos = csb.getDrawPosition(i);
					g.DrawLine(p, drawPos, hGap - 5, drawPos, hGap);
					g.DrawString(fsu.getIndex(i).ToString(), stringFont, brush, drawPos - 4, hGap - 18);
				}
				else
				{
					int drawPos = csb.getDrawPosition(i);
					g.DrawLine(outLine, drawPos, hGap - 5, drawPos, hGap);
				}
				i += interval;
			}
            p.Dispose();
            penOrange.Dispose();
            penBlue.Dispose();
		}
		/// <summary>
		/// Clamps an x position to the drawable band from hGap to the container width minus hGap.
		/// </summary>
		void setPosToBound(ref int pos)
		{
			int hGap = csb.hGap;
			int vGap = csb.vGap;

			int end = csb.container.Width - hGap;

			if (pos < hGap)
			{
				pos = hGap;
				return;
			}
			if (pos > end) pos = end;
		}
		/// <summary>
		/// Draws one highlight per overlap: the other region in a full frame row, the pivot region
		/// in half of the middle row, and the overlap itself as a 10-px bar in the row of its
		/// model.
		/// </summary>
		void paintSelectedRegion(Graphics g)
		{
			OverlapRegions ovRegion = fsu.OvRegion;
			Overlap[] ovlaps = ovRegion.overlaps;
			if (ovlaps.Length == 0) return;

			SolidBrush brush = new SolidBrush(Color.LemonChiffon);
			SolidBrush brush2 = new SolidBrush(Color.LightBlue);
			int hGap = csb.hGap;
			int vGap = csb.vGap;
			int vOffset = hGap + vGap * 3 + 11;

			// FindArrIndex gives the first overlap at or past the view start. Stepping back one
			// keeps an overlap that starts just left of the view but reaches into it.
			int sIndex = FindArrIndex.getIndexOfArray(csb.getStartIndex(), ovlaps);
			sIndex--;
			if (sIndex < 0) sIndex++;
			while (sIndex < ovlaps.Length)
			{
				// Overlaps not in the +1 frame put the other region in the first box and the pivot
				// in the upper half of the middle box. PLUS1_FRAME puts them in the third box and
				// the lower half of the middle box.
				int topStart = hGap;
				int topEnd = hGap + vGap;
				if (ovlaps[sIndex].overlapFrame == FrameType.PLUS1_FRAME)
				{
					topStart = hGap + vGap + vGap;
					topEnd = hGap + vGap + vGap / 2;
				}
				SolidBrush b = brush2;
				if (sIndex == ovRegion.selectedIndex) b = brush;
				int topLeftStart = csb.getDrawPosition(ovlaps[sIndex].pivot.start);
				int topLeftEnd = csb.getDrawPosition(ovlaps[sIndex].pivot.end);

				int topRightStart = csb.getDrawPosition(ovlaps[sIndex].other.start);
				int topRightEnd = csb.getDrawPosition(ovlaps[sIndex].other.end);

				int bottomStart = csb.getDrawPosition(ovlaps[sIndex].overlap.start);
				int bottomEnd = csb.getDrawPosition(ovlaps[sIndex].overlap.end);

				// Skipped when both regions end left of the surface.
				if (0 > Math.Max(topRightEnd, topLeftEnd))
				{
					sIndex++;
					continue;
				}
				// Stops at the first overlap whose leftmost start is past the container width,
				// taking later overlaps as starting further right.
				if (Math.Min(topLeftStart, topRightStart) > csb.container.Width) break;

				setPosToBound(ref topLeftStart);
				setPosToBound(ref topLeftEnd);

				setPosToBound(ref topRightStart);
				setPosToBound(ref topRightEnd);

				setPosToBound(ref bottomStart);
				setPosToBound(ref bottomEnd);

				// Width is end minus start plus one, so a span clamped to a single x still fills
				// one pixel.
				g.FillRectangle(b, topRightStart, topStart, topRightEnd - topRightStart + 1, csb.vGap);
				g.FillRectangle(b, topLeftStart, topEnd, topLeftEnd - topLeftStart + 1, csb.vGap / 2);
				g.FillRectangle(b, bottomStart, vOffset + ovlaps[sIndex].modelIndex * 10, bottomEnd - bottomStart + 1, 10);
				sIndex++;
			}
            brush.Dispose();
            brush2.Dispose();
		}
		public void paintRegion(Graphics g)
		{
			int hGap = csb.hGap;
			int vGap = csb.vGap;
			// This is the bracket line, 6 px above the baseline of model row 0 in paintFinded.
			int vOffset = hGap + vGap * 3 + 5;


			int drawStart = csb.getDrawPosition(start);
			int drawEnd = csb.getDrawPosition(end);

			// Nothing is drawn when the bracket lies wholly outside the visible band.
			if (drawEnd < hGap) return;
			if (drawStart > csb.container.Width - hGap) return;

			Pen outLine = new Pen(Color.Black, 1);
			Pen eraser = new Pen(Color.White, 5);
            
			// A 5-px white line erases the band across the full width before the bracket is drawn
			// on it.
			g.DrawLine(eraser, 0, vOffset, csb.container.Width, vOffset);
			g.DrawLine(outLine, drawStart, vOffset, drawEnd, vOffset);
			g.DrawLine(outLine, drawStart, vOffset - 2, drawStart, vOffset + 2);
			g.DrawLine(outLine, drawEnd, vOffset - 2, drawEnd, vOffset + 2);
			outLine.Dispose();
			eraser.Dispose();
		}
		/// <summary>
		/// Each visible match becomes a thick 10-px bar in the row of its model. Matches whose
		/// mInfo marks a correct match are deep pink, and the others are black.
		/// </summary>
		void paintFinded(Graphics g)
		{
			int hGap = csb.hGap;
			int vGap = csb.vGap;
			ModelNMatch[] finded = fsu.Finded;
			if (finded == null) return;
			if (finded.Length == 0) return;
			Pen[] pens = new Pen[4];
			pens[0] = new Pen(Color.Black, 10);
			pens[1] = new Pen(Color.DeepPink, 10);
			pens[2] = new Pen(Color.Red, 3);
			pens[3] = new Pen(Color.DarkGray, 1);
			int model = hGap + vGap * 3 + 15; // ruler - match ( gap 5) - line (gap 10) 
			SolidBrush brush = new SolidBrush(Color.Black);

			int end = csb.getEndIndex();
			int containerWidth = csb.getContainerWidth();
			if (csb.realMax == 0) containerWidth = csb.getComponentWidth();

			int findedSIndex = FindArrIndex.getIndexOfArray(csb.getStartIndex(), finded);
			// Tracks the highest model index among the visible matches, so row frames and labels
			// are drawn for rows 0 to max. Visible model indices 0 and 2 produce rows M1, M2 and
			// M3; with no visible match, only M1 is drawn.
			int max = 0;
			for (int i = findedSIndex; i < finded.Length; i++)
			{
				int findedModel = finded[i].modelIndex;
				// Stops at the first match past the view's end index; matches are taken as sorted
				// by sort value.
				if (finded[i].getSortValue() > end) break;
				max = max < findedModel ? findedModel : max;
				int findedStart = csb.getDrawPosition(finded[i].getSortValue());

				// Start and end come from the same sort value, so a bar is widened to at least 1
				// px.
				int findedEnd = csb.getDrawPosition(finded[i].getSortValue());
				if (findedStart == findedEnd) findedEnd = findedStart + 1;
				
				Pen p = pens[0];

				if (finded[i].match.mInfo[finded[i].matchindex].correctMatch) p = pens[1];
				if(selectedFindedIndex == i)
					g.DrawLine(pens[2],findedStart - 2,model + findedModel * 10 + 3, findedEnd + 2,model + findedModel * 10 + 3);
				g.DrawLine(p, findedStart, model + findedModel * 10, findedEnd, model + findedModel * 10);
			}



			Font font = new Font("Tahoma", 8);
			for (int i = 0; i <= max; i++)
			{
				g.DrawRectangle(pens[3], hGap, model + i * 10 - 5, containerWidth, 10);
				g.DrawString("M" + (i + 1), font, brush, 4, model + i * 10 - 6);
			}
			brush.Dispose();

			for (int i = 0; i < pens.Length; i++) pens[i].Dispose();
			font.Dispose();
		}

		void paintDiscription(Graphics g, Font stringFont, Pen outLine, SolidBrush brush)
		{

		}
	}
	/// <summary>
	/// Pixels per sequence index, kept between 0.05 and 0.5.
	/// </summary>
	public class RegionRatio
	{
		public float minRatio = 0.05F;
		public float maxRatio = 0.5F;
		public float ratio = 0.1F;
		/// <summary>
		/// Index spacing that spans 10 px at the current ratio: ratio 0.1 gives 100, 0.5 gives 20,
		/// and 0.05 gives 200.
		/// </summary>
		public int interval()
		{
			float inter = 10.0F / ratio;
			return (int)inter;
		}

		/// <summary>
		/// Fits structureSize indices into drawSize pixels, then clamps the result. For example,
		/// 1000 into 200 gives 0.2, while 100000 into 200 is raised to 0.05.
		/// </summary>
		public void setRatio(int structureSize, int drawSize)
		{
			ratio = drawSize / (float)structureSize;
			if (ratio < minRatio)
			{
				ratio = minRatio;
				return;
			}
			if (ratio > maxRatio) ratio = maxRatio;
		}

		public float getConvertIndexByRatio(int index)
		{
			return index * ratio;
		}
		/// <summary>
		/// Inverse of getConvertIndexByRatio.
		/// </summary>
		public float getIndex(float convertedValue)
		{
			return convertedValue / ratio;
		}
	}
	/// <summary>
	/// Maps indices start to end onto width pixels, with a gap margin on each side.
	/// </summary>
	public class DrawCodonLine
	{
		public int gap = 25;
		public int height = 30;
		public float ratio;
		public int start;
		public int end;
		public int interval;
		public int width;

		public DrawCodonLine()
		{

		}
		public DrawCodonLine(int startIndex, int endIndex, int newWidth)
		{
			start = startIndex;
			end = endIndex;
			width = newWidth;
			this.setBoundery(width);
		}
		/// <summary>
		/// Inverse of getCoordinates, rounded and clamped to start and end. With start 100, gap 25
		/// and ratio 0.5, coordinate 35 gives 10 / 0.5 + 0.5 = 20.5, which becomes 20, so the index
		/// is 120.
		/// </summary>
		public int getIndex(int coordinate)
		{
			int index = (int)(((coordinate - gap) / ratio) + 0.5);
			index += start;
			if (index < start) return start;
			if (index > end) return end;
			return index;
		}
		/// <summary>
		/// Index 120 with start 100, ratio 0.5 and gap 25 gives 10.5, which becomes 10, plus 25 =
		/// 35.
		/// </summary>
		public int getCoordinates(int index)
		{
			float cood = (index - start) * ratio;
			cood += 0.5F;
			return ((int)cood) + gap;
		}

		public void setRatio(int w, int length)
		{
			ratio = w / (float)length;
		}
		/// <summary>
		/// Derives width from ratio and the inclusive index count, the reverse of setRatio.
		/// </summary>
		public void setWidth()
		{
			width = (int)(ratio * (end - start + 1) + 0.5);
		}

		/// <summary>
		/// Starts at 0.01 px per index. If the width comes out under 640, the range is refitted to
		/// 640 px, which also recomputes ratio and interval. For 10000 indices the width is 100, so
		/// ratio becomes 640 / 10000 = 0.064.
		/// </summary>
		public void resetBasicSize()
		{
			ratio = 0.01F;
			this.setWidth();
			interval = 10000;

			gap = 25;
			height = 30;
			if (width < 640)
				setBoundery(start,end, 640);
		}

		public void resetBasicSize(int startIndex, int endIndex)
		{
			start = startIndex;
			end = endIndex;
			this.resetBasicSize();
		}

		public void setBoundery(int newWidth)
		{
			width = newWidth;
			setRatio(width, end - start + 1);
			setInterval();
		}

		public void setBoundery(int startValue, int endValue)
		{
			start = startValue;
			end = endValue;
			setRatio(width, end - start + 1);
			setInterval();
		}
		public void setBoundery(int startValue, int endValue, int newWidth)
		{
			width = newWidth;
			this.setBoundery(startValue, endValue);
		}

		/// <summary>
		/// Indices per 100 px are reduced to one rounded leading digit times a power of ten. Ratio
		/// 0.064 gives f 1562.5, then 156.25, 15.625 and 1.5625 with p 1000; it rounds to 2, so the
		/// interval is 2000.
		/// </summary>
		public void setInterval()
		{
			float f = 100 / ratio;
			int p = 1;
			while (f > 10)
			{
				f = f / 10;
				p *= 10;
			}
			int i = (int)(f + 0.5);
			// f rounds to 0 when ratio is over 200; the interval then stays p, so it is never zero.
			if (i != 0) p *= i;
			interval = p;
		}



		/// <summary>
		/// Drawable width plus both margins; getRealWidth undoes it.
		/// </summary>
		public int getImageWidth()
		{
			return width + gap + gap;
		}

		public int getRealWidth(int imageWidth)
		{
			return imageWidth - gap - gap;
		}
		/// <summary>
		/// Inclusive at both ends.
		/// </summary>
		public bool isIN(int index)
		{
			if (index < start) return false;
			if (index > end) return false;
			return true;
		}
	}

}
