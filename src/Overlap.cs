namespace FSFinder
{
	/// <summary>
	/// 겹쳐 진 리전의 객체.
	/// </summary>
	public class Overlap : PVS.IforSort
	{
		public PVS.StemLoopBase pivot;
		public PVS.StemLoopBase other;

		//stem 모델끼리 겹쳐져 있으면 하나가 다른 하나를 포함하는 형태로
		//겹쳐진 위치를 표현할 수 없다. 이럴 때 이 리전이 필요함.
		public PVS.StemLoopBase overlap;

		public int modelIndex = 0;

		public FrameType overlapFrame = FrameType.ZERO_FRAME;

		public Overlap(PVS.StemLoopBase Pivot, PVS.StemLoopBase Other, FrameType OverlapFrame, int ModelIndex)
		{
			this.overlapFrame = OverlapFrame;
			this.pivot = Pivot;
			this.other = Other;
			// If other lies inside pivot, the overlap spans other alone; otherwise it runs from
			// other.start to pivot.end. Both ends are widened by 2 bases.
			if (this.pivot.getPosRelation(this.other) == PosRelation.INNER)
				this.overlap = new PVS.StemLoopBase(other.start, other.end + 2, 0);				
			else				
				this.overlap = new PVS.StemLoopBase(other.start, pivot.end + 2, 0);
			this.modelIndex = ModelIndex;
		}

		/// <summary>
		/// Overlaps sort by the start of the pivot region, not the start of the overlap.
		/// </summary>
		public int getSortValue()
		{
			return this.pivot.start;
		}
	}
}
