/*
 * Ties one found match to the model that produced it. Only the FSUniv, the indexes and the
 * UnivMatch are stored, and the model and main match are looked up again on each access. Later
 * changes to fsu.Ums or to the match list therefore show through. Both the sort key and the
 * display text come from the main match's bound.
 */
namespace FSFinder
{
    public class ModelNMatch : PVS.IforSort
    {
        private FSUniv fsu;
        public UnivMatch match;
        public int matchindex, modelIndex;
        public UnivModel model { get { return this.fsu.Ums[this.modelIndex]; } }
        public FSUnivMatch mainMatch { get { return match.mainMatch()[matchindex]; } }
        public ModelNMatch(FSUniv FSU, int ModelIndex, UnivMatch Match, int Matchindex)
        {
            this.fsu = FSU;
            this.modelIndex = ModelIndex;
            this.matchindex = Matchindex;
            this.match = Match;
        }
        public override string ToString()
        {
            FSUnivMatch Match = mainMatch;
            // Prints the index that fsu.getIndex gives for the start, then the sequence text from
            // BaseCss.getRealSeq for the bound.
            return fsu.getIndex(Match.bound.start) + " - " + BaseCss.getRealSeq(fsu, 3, Match.bound);
        }


        public int getSortValue()
        {
            return mainMatch.bound.start;
        }
    }
}
