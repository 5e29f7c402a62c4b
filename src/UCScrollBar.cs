/*
 * A horizontal scroll bar that pans a sequence view drawn in a container control. setContainer
 * records the container and sequence length, picks a zoom ratio and sizes the scroll range. The
 * range (realMax) is the scaled sequence width minus the container's usable width (Width less hGap
 * on each side), or 0 when the sequence fits. Values move between bar units, scaled units and
 * sequence indices through the shared RegionRatio rR. Scrolling refreshes the container so it
 * redraws. The get methods let the container map indices to x positions and back, clamped to the
 * visible range. Resizes and ratio changes recompute the range while keeping the start index or
 * the middle index in view.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace FSFinder
{
	/// <summary>
	/// Box kinds that drawBox takes; only LEFT and RIGHT draw an arrow.
	/// </summary>
	public enum ARROWTYPE { LEFT = 0, RIGHT = 1, BAR = 2 }

	/// <summary>
	/// Summary description for ucScrollBar.
	/// </summary>
	public class UCScrollBar : FSFinder.UCTrackBar
	{
		#region Data member

		/// <summary>
		/// Shared by every conversion below; changing its ratio changes the component width, the
		/// scroll range and all index and position mappings.
		/// </summary>
		protected FSFinder.RegionRatio rR = new RegionRatio();
		public System.Windows.Forms.Control container;
		/// <summary>
		/// Left and right margin inside the container; it is subtracted twice from the usable width
		/// and added to every draw position.
		/// </summary>
		public int hGap = 25;
		public int vGap = 30;
		
		/// <summary>
		/// Upper clamp for the middle and end indices, and the length scaled into the component
		/// width.
		/// </summary>
		protected int seqLength = 0;
        #endregion
	
		#region Constructor & destructor
		public UCScrollBar()
		{
			// Sets the size of the square arrow boxes and the height of the thumb.
			boxSize = 16;
			base.SizeChanged +=new EventHandler(cScrollBar_SizeChanged);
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
		// Required designer variable.
		protected System.ComponentModel.Container components = null;
		
		  
		#region Scroll bar totalmax must be resetted when size of picutrebox changed.
		protected void cScrollBar_SizeChanged(object sender, EventArgs e)
		{
			resetScrollBar(getStartIndex());
			Refresh();
		}
		/// <summary>
		/// The track bar's own size handling puts the position back to 0, before and after the
		/// handler above, so the start index shown before the resize is kept here and shown again.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			int startIndex = getStartIndex();
			base.OnSizeChanged(e);
			resetScrollBar(startIndex);
		}
		#endregion
		


		#region GUI Drawings
		
		/// <summary>
		/// Draws a raised box: an outline, a fill inset by one pixel, and highlight lines on the
		/// left and top edges. The arrow is centred with half the width used for both axes, so it
		/// assumes a square box. For a 16-pixel LEFT box at x 0 the centre is (8,8), and the
		/// strokes are a stub from 7 to 8 and then vertical lines at x 8, 9 and 10 spanning 3, 5
		/// and 7 pixels. The shape widens to the right, so the tip points left; RIGHT mirrors this.
		/// </summary>
		protected override void drawBox(Graphics g,int x,int y,int xWidth,int yWidth,int drawArrowOption)
		{
			g.DrawRectangle(linePen,x,y,xWidth,yWidth);
			g.FillRectangle(faceBrush,x+1,y+1,xWidth-1,yWidth-1);
			g.DrawLine(highLightPen,x+1,y+1,x+1,y+yWidth-2);
			g.DrawLine(highLightPen, x+1, y+1, x+xWidth-2,y+1);
			if(drawArrowOption <= 1)
			{
				int xOffset = xWidth/2;
				int xHalf = x + xOffset;
				int yHalf = y + xOffset;
				switch(drawArrowOption)
				{
					case (int)FSFinder.ARROWTYPE.LEFT:
						g.DrawLine(linePen, xHalf-1, yHalf, xHalf, yHalf);
						// The post-increment in the last argument is evaluated after the first
						// xHalf argument, so each line is vertical and the next line moves one
						// pixel over.
						g.DrawLine(linePen, xHalf, yHalf-1, xHalf++, yHalf+1);
						g.DrawLine(linePen, xHalf, yHalf-2, xHalf++, yHalf+2);
						g.DrawLine(linePen, xHalf, yHalf-3, xHalf, yHalf+3);
						break;
					case (int)FSFinder.ARROWTYPE.RIGHT:
						g.DrawLine(linePen, xHalf+1, yHalf, xHalf, yHalf);
						g.DrawLine(linePen, xHalf, yHalf-1, xHalf--, yHalf+1);
						g.DrawLine(linePen, xHalf, yHalf-2, xHalf--, yHalf+2);
						g.DrawLine(linePen, xHalf, yHalf-3, xHalf, yHalf+3);
						break;
				}
			}
		}
		#endregion

		#region Mouse Events

		/// <summary>
		/// A left press on the thumb starts a drag from the recorded x. A press elsewhere that
		/// isInBarSomeWhere accepts jumps straight there. Any other press starts repeated small
		/// steps on a new thread, backwards when isInLeftMove holds.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			if(e.Button == MouseButtons.Left)
			{
				if(isInBar(e.X))
				{
					isScrollBarDown = true;
					lastXPos = e.X;
					return;
				}
				else if(isInBarSomeWhere(e.X))
				{
					scrollToBarValue(e.X);
					return;
				}
				movePositive = true;
				if(isInLeftMove(e.X))
				{
					movePositive = false;
				}
				isSmallChageDown = true;
				Thread t = new Thread(new ThreadStart(moveSmall));
				t.Start();
			}
		}
		#endregion
		#region Paint events

		/// <summary>
		/// When nothing needs scrolling (realMax is 0), only the background is drawn, with no
		/// arrows or thumb.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			Graphics g = e.Graphics;
			g.Clear(Color.WhiteSmoke);
			if(realMax==0) 
			{
				return;
			}
			int barLength= getBarSize()-1;
			drawBox(g,0,0,boxSize,boxSize,(int)FSFinder.ARROWTYPE.LEFT);
			drawBox(g,getRightBound(),0,boxSize,boxSize,(int)FSFinder.ARROWTYPE.RIGHT);
			drawBox(g,getBarStartValue(),0,barLength,boxSize,(int)FSFinder.ARROWTYPE.BAR);
		}
		#endregion

		/// <summary>
		/// Bar units are first scaled to the 0..realMax range and then turned into an index by rR.
		/// For example, with barMax 100 and realMax 400, bar value 25 becomes 100 before getIndex.
		/// </summary>
		protected override float convertoToRealValue(float barValue)
		{
			return rR.getIndex(barValue*realMax/barMax);
		}
		/// <summary>
		/// Inverse of the method above: the index is scaled by rR first, then the base class maps
		/// it to bar units.
		/// </summary>
		protected override float convertToBarValue(float realValue)
		{
			return base.convertToBarValue(rR.getConvertIndexByRatio((int)realValue));
		}
		protected override float smallChange
		{
			get
			{
				// One interval of indices, converted to scaled units and then to bar units, is the
				// step for arrow clicks.
				return rR.getConvertIndexByRatio(interval()) * (float)barMax/realMax;
			}
		}
		protected override void scrollToSelectedValue()
		{
			base.scrollToSelectedValue ();
			if(container==null) return;
			container.Refresh();
		}

		public void scrollToIndexFitMiddle(int index)
		{
			// The half width is converted with the base method because it is already in scaled
			// units, not indices. Subtracting it places the index at mid-view, and the result is
			// clamped to 0 near the start.
			float newValue = convertToBarValue(index) - base.convertToBarValue(getContainerWidth()/2f);
			if(newValue<0) 
			{
				newValue=0;
			}
			selectedValue = newValue;
			scrollToSelectedValue();
		}

        #region Initial ScrollBar to fit window.

		public void setContainer(Control Conatiner,int SeqLength)
		{
			container = Conatiner;
			seqLength = SeqLength; 
			// Container and length must be set first because getDefaultRatio reads both.
			setDefaultRatio();
			resetScrollBar(1);
		}
		/// <summary>
		/// For example, a container 550 wide gives 500 usable pixels. A component 1200 wide gives
		/// realMax 700, while one 400 wide gives 0 and disables scrolling.
		/// </summary>
		protected void resetScrollBar(int startIndex)
		{	
			int componentWidth = getComponentWidth();
			int containerWidth = getContainerWidth();
			if(componentWidth<=containerWidth)
			{
				setRealMax(0);
			}
			else
			{
				setRealMax(componentWidth-containerWidth);
			}
			scrollToRealValue(startIndex);
			Refresh();
		}

		/// <summary>
		/// Same range computation without moving the position; setRatio repositions itself
		/// afterwards.
		/// </summary>
		protected  void resetScrollBar()
		{	
			int componentWidth = getComponentWidth();
			int containerWidth = getContainerWidth();
			if(componentWidth<=containerWidth)
			{
				setRealMax(0);
			}
			else
			{
				setRealMax(componentWidth-containerWidth);
			}
			Refresh();
		}

		public int getContainerWidth()
		{
			if(container==null) return 0;
			return container.Width - hGap - hGap;
		}
		public int getComponentWidth()
		{
			if(container==null) return 0;
			return round(rR.getConvertIndexByRatio(seqLength)); 
		}
		
		public void setRatio(float newRatio)
		{
			// Captured before the ratio changes because getMiddleIndex converts through rR.
			int middleIndex = getMiddleIndex();
			rR.ratio = newRatio;
			resetScrollBar();
			scrollToIndexFitMiddle(middleIndex);
			container.Refresh();
		}

		public void setBoundary(int start,int end)
		{
			if(container==null) return;
			// The ratio is fitted to the span and the container's full Width, which is not reduced
			// by hGap.
			rR.setRatio(end - start, container.Width);
			resetScrollBar(start);
		}
		public void setDefaultRatio()
		{
			rR.ratio = getDefaultRatio();
			resetScrollBar(1);
		}
		/// <summary>
		/// The ratio depends on the component width, so it is computed with whatever ratio rR holds
		/// when this runs.
		/// </summary>
		public float getDefaultRatio()
		{
			int componentWidth = getComponentWidth();
			int containerWidth = getContainerWidth();
			if(container == null) 
			{
				return 0.1f;
			}
			if(componentWidth <= containerWidth)
			{
				// The cast applies before the integer division by 5. For a usable width of 500 and
				// a length of 1000: 50 + 1 = 51, and 51/5 = 10, giving 0.5. For a length of 4000:
				// 13.5 becomes 13, and 13/5 = 2, giving 0.1.
				int i = (int)(100.0f*containerWidth/seqLength +1)/5; 
				float result = i*0.05f;
				// The result is clamped to the range 0.05 to 0.5.
				if(result < 0.05f)
				{
					return 0.05f;
				}
				else if(result > 0.5f)
				{
					return 0.5f;
				}
				return result;
			}
			return 0.1f;

		}
		#endregion

		#region get value methods
		
		private int getMiddleIndex()
		{
			// The index at the centre of the view, clamped to the range 1 to seqLength.
			int result = round(getSelectedValue() + rR.getIndex(getContainerWidth()/2));
			if(container !=null && seqLength < result)
			{
				return seqLength;
			}
			else if(result>0) return result;
			else return 1;
		}
		public int getStartIndex()
		{
			// Indices start at 1, so a position at or near 0 maps to 1.
			int result = round(getSelectedValue());
			if(result>0) return result;
			else return 1;
		}
		
		public int getEndIndex()
		{
			int result = round(getSelectedValue() + rR.getIndex(getContainerWidth()));
			if(container!=null && seqLength < result)
			{
				return seqLength;
			}
			else if(result>0) return result;
			else return 1;
		}

		public float getComponentRatio()
		{
			return rR.ratio;
		}
		public int getDrawPosition(int index)
		{
			// Inverse of getIndex. An index equal to the rounded scroll position is drawn at x =
			// hGap.
			return round(hGap + rR.getConvertIndexByRatio(index-round(getSelectedValue())));
		}
		public int getIndex(int position)
		{
				// Clicks inside the gaps are clamped to the first or last visible index.
				int index = round(getSelectedValue()+rR.getIndex(position - hGap));
				int startIndex = getStartIndex();
				int endIndex = getEndIndex();
				if(index<startIndex)
					return startIndex;
				else if(index>endIndex)
					return endIndex;
				return index;

		}
		
		public int interval()
		{
			return rR.interval();
		}
		public int getIntervalStart()
		{
			int startIndex = getStartIndex();
			// Rounds the start index up to a multiple of the interval. With interval 10, start 23
			// gives 30 and start 20 stays 20.
			int index = startIndex/interval();
			if(startIndex%interval()!=0)
				index++;
			return index * interval();
		}
		#endregion		
    
	}
}
