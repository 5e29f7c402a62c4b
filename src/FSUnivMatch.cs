/*
 * Base match type for frameshift searches: it keeps its own copy of a bound, sorts by the bound's
 * start and reports a hit by default, while MatchOrNot turns the result into a plain yes or no
 * with matching text.
 */
using System;
using PVS;

namespace FSFinder
{
    public class FSUnivMatch : IforSort
    {
        public StemLoopBase bound;
        public StemLoopBase left;
        public StemLoopBase right;

        public FSUnivMatch(StemLoopBase Bound)
        {
            bound = new StemLoopBase(Bound);
        }

        public virtual bool isMatched()
        {
            return true;
        }

        public virtual void fitBound()
        {
        }

        public virtual String getSubscription(FSUniv fsu)
        {
            if (bound.stemSize == 0)
            {
                return bound.start + ": " + BaseCss.getRealSeq(fsu, 3, bound);
            }
            else
            {
                // With a stem, both arms are shown: for start 10, end 30 and stemSize 5, the arms
                // begin at 10 and 26.
                return bound.start + " - " + bound.end + ": " + BaseCss.getRealSeq(fsu, bound.start, bound.stemSize) + " - " + BaseCss.getRealSeq(fsu, bound.end - bound.stemSize + 1, bound.stemSize);
            }
        }

        public static StemLoopBase getCommonBound(FSUnivMatch[] matches)
        {
            if (matches.Length == 0)
            {
                // An empty array yields an all-zero bound.
                return new StemLoopBase(0, 0, 0);
            }

            // Copying the first bound keeps its other fields and only widens start and end: bounds
            // 5 to 20 and 3 to 15 give 3 to 20.
            StemLoopBase bound = new StemLoopBase(matches[0].bound);

            for (int a = 1; a < matches.Length; a++)
            {
                if (bound.start > matches[a].bound.start)
                {
                    bound.start = matches[a].bound.start;
                }

                if (bound.end < matches[a].bound.end)
                {
                    bound.end = matches[a].bound.end;
                }
            }

            return bound;
        }

        public virtual int getSortValue()
        {
            return bound.start;
        }
    }

    public class MatchOrNot : FSUnivMatch
    {
        public bool match = false;

        public MatchOrNot(StemLoopBase Bound, bool Match) : base(Bound)
        {
            match = Match;
        }

        public override bool isMatched()
        {
            return match;
        }

        public override String getSubscription(FSUniv fsu)
        {
            if (match)
            {
                return "match";
            }
            else
            {
                return "no match";
            }
        }
    }
}
