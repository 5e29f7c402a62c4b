/*
 * Holds a set of overlaps and picks the one whose longer member, pivot or other, is the longest.
 */
using System;

namespace FSFinder
{
    /// <summary>
    /// Overlap 배열에 정보를 넣고,
    /// 자동으로 가장 긴 리전을 판별한다.
    /// </summary>
    public class OverlapRegions
    {
        public int selectedIndex = 0;	//selected index      
        public Overlap[] overlaps;		//overlaps

        public OverlapRegions(Overlap[] Overlaps)
        {
            this.overlaps = Overlaps;

            this.selectedIndex = 0;
            //overlap index 세팅
            if (this.overlaps.Length == 0) return;
            // Because the test below uses a strict >, a tie keeps the earlier index, and an empty
            // array keeps index 0.
            int max = Math.Max(this.overlaps[0].pivot.length(), this.overlaps[0].other.length());
            for (int i = 1; i < this.overlaps.Length; i++)
            {
                int lenNew = Math.Max(this.overlaps[i].pivot.length(), this.overlaps[i].other.length());
                if (lenNew > max)
                {
                    this.selectedIndex = i;
                    max = lenNew;
                }					
            }
        }
    }
}
