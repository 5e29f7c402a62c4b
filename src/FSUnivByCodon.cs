using PVS;

namespace FSFinder
{
	/// <summary>
	/// 구조체 : stop codon을 검색한다.
	/// start codon 이후부터 stop codon이 나타나기 전까지 하나의 리전을 형성.
	/// </summary>
	public class FSUnivByCodon
	{
		//Attributes
		public startStopCodon SSCodons = null;
		public Gene gene;
		public UnivMatch[] matches;
		public OverlapRegions[] selectedRegion;

		public FSUnivByCodon()
		{
		}
	}
}
