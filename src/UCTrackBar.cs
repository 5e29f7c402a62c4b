using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Threading;

namespace FSFinder
{
	/// <summary>
	/// All classes inherited from UCTrackBar must overide following variables and methods.
	/// - protected virtual float smallChange{} (mendantory)
	///
	/// - protected virtual float convertToBarValue(float realValue){} (optional) 
	/// - protected virtual float convertoToRealValue(float barValue){} (optional)
	/// - protected virtual void scrollToSelectedValue(){} (optional)
	/// </summary>
	public class UCTrackBar : System.Windows.Forms.UserControl, IContainerControl
	{
		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion

		/// <summary>
		/// Clean up any resources being used.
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

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// UserControlTrackBar
			// 
			this.Name = "UserControlTrackBar";
			this.Size = new System.Drawing.Size(150, 10);
			this.SizeChanged += new System.EventHandler(this.UserControlTrackBar_SizeChanged);

		}
		//========================  Member Variables  ==================================//

		//Private Control Variables
		/// <summary>
		/// if true, overlap small changing is unavailable
		/// </summary>
		public volatile bool isSmallChageDown = false;

		/// <summary>
		/// if true, move to positive direction, else negative direction
		/// </summary>
		public bool movePositive = false;

		/// <summary>
		/// if ture, scroll up
		/// </summary>
		protected bool isScrollBarDown = false;

		/// <summary>
		///  Left or Right button's area width, height size 
		/// </summary>
		protected int boxSize = 10;

		/// <summary>
		/// small bar's area width 
		/// </summary>
		protected int smallBarSize = 5;
		
		/// <summary>
		///  ÃÖÁ¾ÀÇ ¸¶¿ì½ºÀÇ À§Ä¡°¡ ÀúÀåµÇ´Â º¯¼ö
		/// </summary>
		public int lastXPos = 0;

		/// <summary>
		///  ¹è°æ¿¡ »ç¿ëµÇ´Â ºê·¯½Ã À§»ó
		/// </summary>
		public SolidBrush faceBrush = new System.Drawing.SolidBrush(Color.FromArgb(193, 211, 251));

		/// <summary>
		///  ¹è°æ¼± »ö±òÀ» Á¤ÇÑ ÆæÀ» ÀúÀå
		/// </summary>
		public Pen linePen = new Pen(Color.FromArgb(9, 91, 167), (float)1);

		/// <summary>
		///  ¹è°æ¼±À» µÎ²®°Ô ±×¸®±â À§ÇÑ ÆæÀ» ÀúÀå
		/// </summary>
		public Pen highLightPen = new Pen(Color.White, (float)1);


		/// <summary>
		///  È­¸é »ó¿¡ ±×·ÁÁö´Â ¸¸Å­ÀÇ ÃÖ´ëÄ¡.
		///  getBarAreaSizeÀÌ 0ÀÌ ¾Æ´Ñ ÇÑÀº °¡´ÉÇÏ¸é ¼öÁ¤ ¸»¸ÁÇÔ.
		/// </summary>
		public int barMax = 100;

		/// <summary>
		///  ½ÇÁ¦ ½ºÅ©·Ñ¹Ù°¡ Ãþ¼öÇÒ ¼ö ÀÖ´Â ÃÖ´ëÄ¡.
		/// </summary>
		public int realMax = 100;

		/// <summary>
		///  ¾çÀÌ Ä¿Áú¼öµµ ¼±ÅÃÇÔ¼ö Ä¿Áö´Â °ªÀ» ÀúÀå.
		/// </summary>
		protected float selectedValue = 0;
		
		//========================  Constructor  ==================================//

		/// <summary>
		///  »ý¼ºÀÚ.
		/// </summary>
		public UCTrackBar()
		{
			// Double buffering together with all painting in WM_PAINT stops flicker, because
			// Refresh is called on every value change.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

			InitializeComponent();

			// Sets barMax from the current width, and so depends on InitializeComponent having set
			// the size first.
			setRealMax(200);
		}

		//========================  Inherited static methods  ==================================//

		/// <summary>
		/// paint left(up), right(down) buttons
		/// </summary>
		protected virtual void drawBox(Graphics g, int x, int y, int xWidth, int yWidth, int drawArrowOption)
		{
			g.DrawRectangle(this.linePen, x, y, xWidth, yWidth);
			g.FillRectangle(this.faceBrush, x+1, y+1, xWidth-1, yWidth-1);
			g.DrawLine(this.highLightPen, x+1, y+1, x+1, y+yWidth-2);
			g.DrawLine(this.highLightPen, x+1, y+1, x+xWidth-2, y+1);
			// Option 2 draws the thumb with no glyph. Only options 0 and 1 draw a mark.
			if(drawArrowOption > 1)
				return;
			
			int middle = xWidth/2;

			int mX = x+middle;
			int mY = y+middle;

			switch(drawArrowOption)
			{
				case 0:
					//À§,¾Æ·¡ Ä­ÃÖ´ëÈ­½ÃÀÇ ¸ð¾ç
					g.DrawLine(this.linePen, mX-2, mY, mX+2, mY);
					g.DrawLine(this.linePen, mX-2, mY+1, mX+2, mY+1);
					break;

				case 1:
					//¿Þ,¿À¸¥ÂÊ Ä­ÃÖ´ëÈ­½ÃÀÇ ¸ð¾ç
					g.DrawLine(this.linePen, mX-2, mY, mX+3, mY);
					g.DrawLine(this.linePen, mX-2, mY+1, mX+3, mY+1);
					
					g.DrawLine(this.linePen, mX, mY+3, mX, mY-2);
					g.DrawLine(this.linePen, mX+1, mY+3, mX+1, mY-2);
					break;
			}
		}

		/// <summary>
		/// Event occured in OnPaint
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			//¸ÕÀú ¹è°æ
			System.Drawing.Graphics g = e.Graphics;
			g.Clear(Color.White);

			// When realMax is 0 there is nothing to scroll, so only the blank background is drawn.
			if(realMax == 0)
				return;

			//ÇÏ´ÃÀÇ °¡·Î¼± ±×¸®±â 
			SolidBrush solidBrush = new SolidBrush(Color.FromArgb(193, 211, 251));
			g.FillRectangle(solidBrush, 0, 4, Width, 3);
			solidBrush.Dispose();

			//ºñ¾î ÀÖ´Â µÎ°³ÀÇ ¹Ú½º¿Í ¹Ú½º»çÀÌ °£°Ý¿¡ µé¾î°¥ ¹Ù ±æÀÌ
			int barSize = getBarSize() - 1;//°£°Ý¶§¹®¿¡ 1À» ºü ¸ù .. this bug.. 

			//½ºÅ©·ÑÀ» ³»¸®´Â ¹öÆ° ÁÂÃø»ó´Ü
			this.drawBox(g, 0, 0, this.boxSize, this.boxSize,  0);

			//½ºÅ©·ÑÀ» ¿Ã¸®´Â ¹öÆ° ¿ì·¡ÇÏ´Ü
			this.drawBox(g, getRightBound(), 0, this.boxSize, this.boxSize,  1);

			//°¡¿îµ¥ Ç¥½ÃµÇ´Â ½ºÅ©·Ñ¹Ù¿Í
			this.drawBox(g, getBarStartValue(), 0, barSize, this.boxSize, 2);
		}

		/// <summary>
		///  per sceen's left bound.
		/// </summary>
		protected int getLeftBound(){
			return this.boxSize+1;
		}

		protected int getRightBound(){
			return this.Width-this.boxSize-1;
		}

		/// <summary>
		///  per sceen's ScrollArea width
		/// </summary>
		protected int getScrollAreaWidth(){
			return this.Width - this.boxSize - this.boxSize - 1;
		}

		/// <summary>
		/// real Y pos of Scroll Bar
		/// </summary>
		protected int getBarSize(){
			// The thumb fills whatever width the range leaves over. With width 150, area 129 and
			// barMax 100, the thumb is 28 pixels wide.
			return getScrollAreaWidth()-barMax-1;
		}

		/// <summary>
		///  bar's start Y pos
		/// </summary>
		protected int getBarStartValue(){
		
			int barSize = getBarSize();

			// The offset is rounded half up by round and clamped so the thumb stays between the
			// buttons.
			int a = round(getLeftBound()+selectedValue);

			if(a < getLeftBound())
				return getLeftBound();
			else if(a > getRightBound())
				return getRightBound()-barSize;
			else
				return a;
		}

		/// <summary>
		/// Rounds half up. This only holds for non-negative values, because the cast truncates
		/// towards zero.
		/// </summary>
		protected int round(float val){

			val += 0.5f;
			return (int)val;
		}

		/// <summary>
		/// Event occured in OnMouseDown
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			// A left press inside the thumb starts a drag. Elsewhere in the track the thumb jumps
			// to the click. On a button it steps once.
			if(e.Button == MouseButtons.Left){

				if(isInBar(e.X)){
					//¸¸¾à ÇöÀçÀÇ ½ºÅ©·Ñ¹ÙÀ§ Ä¿¼­¿¡¼­ ½ÃÀÛÇß´Ü°Å¸é ½ºÅ©·ÑÀ» ÄÑÁØ´Ù.
					this.isScrollBarDown = true;
					this.lastXPos = e.X;
				}else if(isInBarSomeWhere(e.X)){
					//¸¸¾à ÇöÀçÀÇ °æ°è¿¡¼­ ½ÃÀÛÇß´Ù¸é »õ·Î ½ÃÀÛÇѴ°ÍÀ¸·Î º¯°æÇÑ´Ù.
					this.scrollToBarValue(e.X);
				}else{
					//left move
					movePositive = true;
					if(isInLeftMove(e.X))
						movePositive = false;

					//¸¸¾à ¾Æ¹«µ¥µµ ¾È ÇØ´çÇÏ¸é ÀÛÀº roll 
					this.isSmallChageDown = true;
					this.scrollSmall(movePositive);
				}
			}
		}

		/// <summary>
		/// Event occured in OnMouseUp
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);

			// Ends any drag and stops the repeated stepping in moveSmall.
			this.isScrollBarDown = false;
			this.isSmallChageDown = false;
		}

		/// <summary>
		/// Event occured in OnMouseMove
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);

			//¸¶¿ì½º ³»¸®°í Roll ÀÌ Down »óÅÂ¶ó¸é
			if(this.isScrollBarDown){

				//½ºÅ©·Ñ¹Ù ³Ö¾îÁÖ±â
				this.scroll(e.X-this.lastXPos);
				this.lastXPos = e.X;
			}
		}

		/// <summary>
		/// isSmallChageDown is true, recursive smallRoll. It runs on its own thread, so each step
		/// is made on the control's thread.
		/// </summary>
		protected void moveSmall(){

			//¿øÈÞ¿ë Äڵ嵵 ±»ÀÌ MouseDown, MouseUp¿¡¼­ Ã³¸®ÇÒ ÇÊ¿ä¾ø´Ù.
			while(this.isSmallChageDown){
				Thread.Sleep(20);
				this.Invoke(new MethodInvoker(delegate { this.scrollSmall(this.movePositive); }));
			}
		}

		/// <summary>
		///  µµ¾ÈÇÏ±â ! ½ºÅ©·Ñ¹Ù ÁÖÀ§ÀÇ ¹Ú½º¼ö¸¸Å­ ¾çÅæ¿ìÃø¿¡¼­ ½ºÅ©·ÑÀ» ¹Þ¾Æ¿ÍÁà¾ß ÇÏ´Âµ¥
		/// ÇÒÀÏÀÌ ¾ø´Ù. 
		/// </summary>
		protected void scrollSmall(bool positive){

			float amount = this.smallChange;

			if(!positive)
				amount = -amount;

			this.selectedValue += amount;
			this.scrollToSelectedValue();
		}

		/// <summary>
		/// Check on x is in ScrollArea
		/// </summary>
		protected bool isInBarSomeWhere(int x){
			if(x < this.boxSize)
				return false;

			if(x > this.Width-this.boxSize)
				return false;

			return true;
		}

		/// <summary>
		/// check on lastXPos is overlapped on left or roght Box.
		/// </summary>
		protected bool isInLeftMove(int x){
			if(x < 0)
				return false;

			if(x > this.boxSize)
				return false;

			return true;
		}

		protected bool isInRightMove(int x){
			if(x < this.Width-this.boxSize)
				return false;

			if(x > this.Width)
				return false;

			return true;
		}

		/// <summary>
		/// given x is in scroll bar
		/// </summary>
		protected bool isInBar(int x){
			int barStart = getBarStartValue();
			int barEnd = barStart + getBarSize()-1;

			if(x < barStart)
				return false;

			if(x > barEnd)
				return false;
				
			return true;
		}

		/// <summary>
		///  Ä¿¼­°¡ À§Ä¡ÇÑ leftbound¿Í xÀÇ Â÷¸¸Å­ ÀÌµ¿½ÃÅ²´Ù.
		/// </summary>
		protected void scroll(int scrollValue){
			selectedValue += scrollValue;
			scrollToSelectedValue();
		}
		
		/// <summary>
		///  clicked leftBound, this value is regarded as start point of bar.
		/// </summary>
		protected void scrollToBarValue(int xValue){
			// Clicking the track puts the thumb's left edge at the click.
			selectedValue = xValue-this.getLeftBound();
			scrollToSelectedValue();
		}

		/// <summary>
		///  º¯È¯½ÃÅ²´Ù.
		/// </summary>
		protected virtual float convertoToRealValue(float barValue){
			// Converts a thumb offset into a range value. The two maxima are equal unless
			// setRealMax had to shrink barMax for a small control.
			return (barValue*this.realMax)/this.barMax;
		}

		/// <summary>
		///  º¯È¯½ÃÅ²´Ù.
		/// </summary>
		protected virtual float convertToBarValue(float realValue){
			return (realValue*this.barMax)/this.realMax;
		}

		/// <summary>
		///  gets realValue, scroll to converted barValue.
		/// </summary>
		public void scrollToRealValue(int realValue){
			float selectValue = this.convertToBarValue(realValue);

			// Negative results are raised to 0, and scrollToSelectedValue caps the top at barMax.
			if(selectValue < 0)
				selectValue = 0;

			this.selectedValue = selectValue;
			this.scrollToSelectedValue();
		}

		/// <summary>
		/// Keeps selectedValue in 0..barMax and redraws. Every change of position goes through
		/// here.
		/// </summary>
		protected virtual void scrollToSelectedValue(){

			if(this.selectedValue > barMax)
				this.selectedValue = this.barMax;

			if(this.selectedValue < 0)
				this.selectedValue = 0;

			this.Refresh();
		}

		/// <summary>
		///  set new realMax value.
		///  RealMaxÀÌ ÇöÀç ScrollÀ¸·Î ÁøÂ¥ ÁöÁ¤ÇÒ ¼ö ÀÖ´Â AreaÀÇ ÃÖ´ë°ªº¸´Ù ÀÛ¾ÆÁ®¾ß ÇÑ´Ù(º¯È¯Å´ÀÌ ºÒ°¡´ÉÇÏ±â ¶§¹®¿¡)
		/// Á¤¸» ÀÛµ¿À» ½ÃÅ°±â À§Çؼ­´Â scrollRancge, realRangeÀÇ Ç¥½ÃÇü½ÄÀ» À¯µµÇÒ ÇÊ¿ä¾ø. 
		/// </summary>
		public void setRealMax(int RealMax)
		{
			if(RealMax < 0)
				RealMax = 0;

			this.selectedValue = 0;
			this.realMax = RealMax;
			this.barMax = RealMax;
			if(getBarSize() < smallBarSize)
				this.barMax = getScrollAreaWidth() - smallBarSize;

			this.Refresh();
		}

		/// <summary>
		/// get selected real value at start point of scroll roll.
		/// </summary>
		public float getSelectedValue(){
			// Guards against division by zero in the conversion.
			if(this.barMax == 0)
				return 0;
			return this.convertoToRealValue(selectedValue);
		}

		//========================  Event  ==================================//

		protected override void OnSizeChanged(EventArgs e)
		{
			// A resize changes the scroll area, so barMax is worked out again. Doing this also
			// resets the position to 0.
			base.OnSizeChanged (e);
			this.setRealMax(realMax);
		}

		private void UserControlTrackBar_SizeChanged(object sender, System.EventArgs e)
		{
			this.setRealMax(realMax);
		}

		#region IContainerControl Members

		/// <summary>
		/// The step size in bar pixels used by the buttons. Subclasses scale it to their own units.
		/// </summary>
		protected virtual float smallChange
		{
			//¾çÀÌ°áÁ¤µÇ´Â ÆÄ¶ó¸ÞÅÍµé°£ÀÇ Scale Â÷ÀÌ¿Í °ü·ÃÀÖÀ½¿¡ ÁÖÀÇ¿äÇÔ.
			get{
				return (float)1;
			}
		}

		#endregion
	}
}
