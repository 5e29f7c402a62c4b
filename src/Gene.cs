using PVS;

namespace FSFinder
{
	/// <summary>
	/// Codon 현황을 바탕으로 리전을 잡아낸다.
	/// 각각의 codon 사이를 리전으로 잡아낸다.
	/// </summary>
	public class Gene
	{
		//Attributes
		public StemLoopBase[] regions;

		public Gene()
		{
		}

		//생성자
		public Gene(Codon[] codons, int seqLength)
		{
			// A null codon array leaves regions null.
			if (codons == null) return;
			// N codons split the sequence into N+1 regions. For example, codons at 10 and 40 with
			// length 100 give 1-10, 10-40 and 40-100. Neighbouring regions share the codon index
			// as a boundary.
			this.regions = new StemLoopBase[codons.Length + 1];
			// An empty (non-null) codon array makes setArray read codons[0], so callers need at
			// least one codon.
			setArray(codons, seqLength);
		}

		//배열 정보 세팅
		public void setArray(Codon[] codons, int seqLength)
		{
			//첫 리전과 마지막 리전 처리
			this.regions[0] = new StemLoopBase(1, codons[0].index, 0);
			this.regions[codons.Length] = new StemLoopBase(codons[codons.Length - 1].index, seqLength, 0);
			//가운데 리전 처리
			for (int i = 1; i < codons.Length; i++)
				this.regions[i] = new StemLoopBase(codons[i - 1].index, codons[i].index, 0);
		}

		//start codon이 나타나는 위치가 아니면
		//해당 리전을 삭제한다.
		public void removeNonStartCodonRegion(Codon[] startCodons)
		{
			List list = new List();
			int startCodonPointer = 0;
			if (startCodons == null) return;
			for (int i = 0; i < this.regions.Length && startCodonPointer < startCodons.Length; i++)
			{
				// Regions and start codons both have to be in ascending order. When the region
				// lies past the current start codon, the loop moves to the next codon and i--
				// checks the same region again. A region holding several start codons can be added
				// more than once.
				if (this.regions[i].start > startCodons[startCodonPointer].index)
				{
					//start codon에 대한 리전 확인이 끝났으면 다음 start codon으로 넘어간다.
					//더 이상의 start codon 이 없으면 반복문 탈출
					startCodonPointer++;
					if (startCodonPointer >= startCodons.Length) break;
					i--;
				}
				else if (this.regions[i].end < startCodons[startCodonPointer].index)
					continue;
				else
					list.add(this.regions[i]);					
			}
			// A region is kept only if a start codon falls within its start and end, both
			// inclusive.
			this.regions = (StemLoopBase[])list.toArray();
		}

		//리전의 길이를 반환
		public int getRegionLength(int index)
		{
			// This is end minus start, so the shared boundary base is not counted twice.
			return this.regions[index].end - this.regions[index].start;
		}
	}
}
