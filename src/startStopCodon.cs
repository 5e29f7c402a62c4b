using PVS;

namespace FSFinder
{
	/// <summary>
	/// 스타트와 스탑코돈 저장, 생성 객체.
	/// </summary>
	public class startStopCodon
	{
		//variables
		public int startCodonsLength;
		public int stopCodonsLength;
		public Codon[] startCodons;
		public Codon[] stopCodons;		

		//Constructor
		public startStopCodon(Base[] bases, int startIndex)
		{
			//bases의 시작 코돈 위치를 찾아 놓는다.
			List startList = new List();
			List stopList = new List();
			// Steps in codons from startIndex, so only one reading frame is scanned. The bound j =
			// Length-3 keeps i+2 inside the array.
			for (int i = startIndex, j = bases.Length-3; i <= j; i += 3)
			{
				// Stop is checked only when the position is not a start codon. A position can't be
				// both, because ATG starts with A and stops start with T.
				if (isStartCodon(bases, i))
				{
					startList.add(new Codon(i, CODON_STYLE.Met));
				}
				else if (isStopCodon(bases, i))
				{
					stopList.add(new Codon(i, CODON_STYLE.Stop));
				}
			}
		
			//in-frame start codon이 하나라도 있으면 객체 생성
			//위치 배열에 등록한다.
			if (startList.count != 0)
			{
				// With no codons the array stays null and only the length field is 0. Callers
				// should check the length before using the array.
				this.startCodons = (Codon[])startList.toArray(typeof(Codon));
				this.startCodonsLength = startList.count;
			}
			else
			{
				this.startCodonsLength = 0;
			}

			if (stopList.count != 0)
			{
				this.stopCodons = (Codon[])stopList.toArray(typeof(Codon));
				this.stopCodonsLength = stopList.count;
			}
			else
			{
				this.stopCodonsLength = 0;
			}

		}

		/// <summary>
		/// startIndex부터 bases의 끝 부분까지(3개 이상) 에서 스타트 코돈 (ATG)이 있으면 true.
		/// 아니면 false
		/// </summary>
		public static bool isStartCodon(Base[] bases, int startIndex)
		{
			//stIdx = -1, ie.) bases[startIndex-1]이 존재 하지 않는 경우
			if(startIndex<1)return false;
	
			if (bases[startIndex] != Base.A) return false;
			if (bases[startIndex + 1] != Base.T) return false;
			if (bases[startIndex + 2] != Base.G) return false;			

			return true;
		}

		/// <summary>
		/// startIndex부터 bases의 끝 부분까지(3개 이상) 에서 스탑코돈
		/// (TAA,TAG,TGA)이 있으면 true
		/// </summary>
		public static bool isStopCodon(Base[] bases, int startIndex)
		{
			//startIndex = 0, ie.) bases[startIndex-1]이 존재 하지 않는 경우
			if( startIndex < 1 ) return false;

			if (bases[startIndex] != Base.T) return false;
			if (bases[startIndex + 1] == Base.A)
			{				
				// After TA, the third base is tested by its low two bits of the Base value instead
				// of comparing it by name.
				if( ((byte)bases[startIndex+2] & 3) > 0)
					return true;
				else
					return false;
			}
			else if (bases[startIndex + 1] == Base.G)
			{
				if( bases[startIndex+2] == Base.A) return true;
				else return false;
			}
			else return false;
		}
	}
}
