namespace FSFinder
{
	/// <summary>
	/// codon의 위치를 저장하는 객체. 스타트와 스탑 코돈
	/// 둘 다 저장한다.
	/// </summary>
	public class Codon : PVS.IforSort
	{
		//Attributes
		public int index;
		public CODON_STYLE style;

		public Codon(int idx, CODON_STYLE codonStyle)
		{
			this.index = idx;
			this.style = codonStyle;
		}

		/// <summary>
		/// Sorted by position in the base array, so start and stop codons can be ordered together.
		/// </summary>
		public int getSortValue()
		{
			return this.index;
		}
	}
}
