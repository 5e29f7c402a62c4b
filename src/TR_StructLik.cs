/*
 * Builds a layered table of matches for one model set. The main level is matched over the whole
 * sequence first. Each level below it is then matched just before the starts of the level above,
 * working outward, and each level above it just after the ends of the level below. Every match
 * keeps left and right index ranges into its neighbouring levels' arrays, so any main match can be
 * followed level by level to all matches connected to it. MInfo then records, for each main match,
 * whether every other level has a matched partner.
 */
using PVS;

namespace FSFinder
{
	public class MInfo
	{
		public bool correctMatch = false;
		public bool inOverlap = false;
		/// <summary>
		/// Scores 3 for correct and in overlap, 2 for overlap alone, 1 for correct alone, and 0
		/// otherwise.
		/// </summary>
		public int getPoint()
		{
			if (correctMatch && inOverlap) return 3;
			if (inOverlap) return 2;
			if (correctMatch) return 1;
			return 0;
		}
	}

	public class UnivModel
	{
		public string name = "";
		public FSUnivModel[] models;
		public int mainLevel;
		public FrameType overlapFrame = FrameType.ZERO_FRAME;
		public UnivModel(string Name, int MainLevel, FrameType OverlapFrame, FSUnivModel[] Models)
		{
			name = Name;
			mainLevel = MainLevel;
			models = Models;
			overlapFrame = OverlapFrame;
		}
		public override string ToString()
		{
			return name;
		}
		public UnivModel Copy()
		{
			// Each model is copied through its own Copy, so the new UnivModel shares no model
			// objects with this one.
			FSUnivModel[] newModels = new FSUnivModel[models.Length];
			for (int i = 0; i < newModels.Length; i++) newModels[i] = models[i].Copy();
			return new UnivModel(name.Substring(0), mainLevel, overlapFrame, newModels);
		}
	}

	public class UnivMatch
	{
		public int mainLevel;
		public FSUnivMatch[][] matches;
		public MInfo[] mInfo;
		/// <summary>
		/// With no models, matches stays null and hasMatch reports false. If the main level has no
		/// match, only its slot gets an empty array, the other levels stay null, and mInfo is
		/// empty. The levels below are built downward and those above upward, because setPrevLevel
		/// reads level+1 and setNextLevel reads level-1.
		/// </summary>
		public UnivMatch(FSUniv fsu, UnivModel um)
		{
			mainLevel = um.mainLevel;
			if (um.models.Length == 0) return;
			FSUnivMatch mrs = um.models[um.mainLevel].getMatchs(fsu, 1);
			matches = new FSUnivMatch[um.models.Length][];
			if (mrs.isMatched() == false)
			{
				matches[mainLevel] = new FSUnivMatch[0];
				mInfo = new MInfo[0];
				return;
			}
			matches[mainLevel] = ((MultiMatchs)mrs).matches;
			mInfo = new MInfo[matches[mainLevel].Length];
			for(int i= um.mainLevel-1;i >= 0;i--)setPrevLevel(fsu, um, i);
			for (int i = um.mainLevel + 1; i < um.models.Length; i++) setNextLevel(fsu, um, i);
			
			for (int mI = 0; mI < matches[mainLevel].Length; mI++)
			{
				mInfo[mI] = new MInfo();
				mInfo[mI].correctMatch = isAllMatch(mI);
			}
		}

		/// <summary>
		/// Only the first connected match on each level is checked.
		/// </summary>
		bool isAllMatch(int mainIndex)
		{
			for (int i = mainLevel - 1; i >= 0; i--)
			{
				if (getMathcesConnectedWithMainMatch(i, mainIndex)[0].isMatched() == false)
					return false;
			}
			for (int i = mainLevel + 1; i < matches.Length; i++)
			{
				if (getMathcesConnectedWithMainMatch(i, mainIndex)[0].isMatched() == false)
					return false;
			}
			return true;
		}
		/// <summary>
		/// Takes the lowest start among level-0 matches connected to the main match and the highest
		/// end among those on the last level.
		/// </summary>
		public StemLoopBase getWholeCommonSignals(int mainIndex)
		{
			FSUnivMatch[] mr = getMathcesConnectedWithMainMatch(0, mainIndex);
			StemLoopBase sb = new StemLoopBase(mr[0].bound);
			for (int i = 1; i < mr.Length; i++)
				if(mr[i].bound.start < sb.start)
					sb.start = mr[i].bound.start;

			mr = getMathcesConnectedWithMainMatch(matches.Length - 1, mainIndex);
			sb.end = mr[0].bound.end;
			for (int i = 1; i < mr.Length; i++)
				if(mr[i].bound.end > sb.end)
					sb.end = mr[i].bound.end;
			return sb;
		}
		public FSUnivMatch[] getMathces(int level, StemLoopBase bound)
		{
			return getMathces(level, bound.start, bound.end);
		}
		/// <summary>
		/// Copies the inclusive range from to to of one level.
		/// </summary>
		public FSUnivMatch[] getMathces(int level, int from, int to)
		{
			FSUnivMatch[] mr = new FSUnivMatch[to - from + 1];
			for (int i = from; i <= to; i++) mr[i - from] = matches[level][i];
			return mr;
		}

		/// <summary>
		/// Connected matches always form one contiguous range, because each level appends children
		/// in the order of their parents. For a target two levels below main, the main match's left
		/// range [s,e] is replaced by matches[main-1][s].left.start to matches[main-1][e].left.end.
		/// </summary>
		public FSUnivMatch[] getMathcesConnectedWithMainMatch(int level, int mainIndex)
		{
			if(level == mainLevel)
			{
				FSUnivMatch[] _matches = new FSUnivMatch[1];
				_matches[0] = matches[level][mainIndex];
				return _matches;
			}
			StemLoopBase sb;


			if (level < mainLevel)//왼쪽으로
			{
				sb = new StemLoopBase(matches[mainLevel][mainIndex].left);
				for (int i = mainLevel - 1; i > level; i--)
				{
					sb.start = matches[i][sb.start].left.start;
					sb.end = matches[i][sb.end].left.end;
				}
			}
			else // 오른쪽으로
			{
				sb = new StemLoopBase(matches[mainLevel][mainIndex].right);
				for (int i = mainLevel + 1; i < level; i++)
				{
					sb.start = matches[i][sb.start].right.start;
					sb.end = matches[i][sb.end].right.end;
				}
			}
			return getMathces(level, sb);
		}

		public FSUnivMatch[] mainMatch()
		{
			return matches[mainLevel];
		}
		/// <summary>
		/// Parents on level+1 that share a start with the one before reuse its left range object
		/// instead of searching again. Each new search appends its results, records them in the
		/// parent's left range, and points back through a right range that begins at the parent's
		/// index. The pass after the loop finds runs of parents sharing one left object. At the
		/// last parent of each run, it extends the children's right.end to that parent. For parents
		/// 4, 5 and 6 sharing a start, the children's right range becomes 4 to 6.
		/// </summary>
		public void setPrevLevel(FSUniv fsu, UnivModel um, int level)
		{
			PVS.List matchList = new PVS.List();
			int nextIndex = level + 1;
			for (int mI = 0; mI < matches[nextIndex].Length; mI++)
			{
				if (mI != 0 && matches[nextIndex][mI-1].bound.start == matches[nextIndex][mI].bound.start)
				{
					matches[nextIndex][mI].left = matches[nextIndex][mI - 1].left;
					continue;
				}
				StemLoopBase right = new StemLoopBase(mI, mI, 0);
				StemLoopBase left = new StemLoopBase(matchList.count, matchList.count, 0);
				FSUnivMatch fum = um.models[level].getMatchs(fsu, matches[nextIndex][mI].bound.start - 1);
				fum.right = right;
				if(fum.GetType() == typeof(MultiMatchs))
				{
					((MultiMatchs)fum).sortingAsRelation(FSModelRelated.NEXT_RELATED);
					for (int j = 0; j < ((MultiMatchs)fum).matches.Length; j++)
					{
						matchList.add(((MultiMatchs)fum).matches[j]);
						((MultiMatchs)fum).matches[j].right = right;
					}
				}
				else matchList.add(fum);
				left.end = matchList.count - 1;
				
				matches[nextIndex][mI].left = left;
			}
			
			matches[level] = (FSUnivMatch[])matchList.toArray(typeof(FSUnivMatch));
			for (int i = matches[nextIndex].Length - 1; i > 0; i--)
			{
				StemLoopBase sb = matches[nextIndex][i].left;
				if (sb == matches[nextIndex][i - 1].left)
				{
					if (i == matches[nextIndex].Length - 1 || matches[nextIndex][i + 1].left != sb)
					{
						for (int j = sb.start; j <= sb.end; j++)
						{
							matches[level][j].right.end = i;
						}
					}
				}
			}
		}
		/// <summary>
		/// Mirror of setPrevLevel: parents are grouped by equal bound.end, searched from bound.end
		/// + 1, and linked through right ranges.
		/// </summary>
		public void setNextLevel(FSUniv fsu, UnivModel um, int level)
		{
			PVS.List matchList = new PVS.List();
			int nextIndex = level - 1;
			for (int mI = 0; mI < matches[nextIndex].Length; mI++)
			{
				if (mI != 0 && matches[nextIndex][mI - 1].bound.end == matches[nextIndex][mI].bound.end)
				{
					matches[nextIndex][mI].right = matches[nextIndex][mI - 1].right;
					continue;
				}
				StemLoopBase left = new StemLoopBase(mI, mI, 0);
				StemLoopBase right = new StemLoopBase(matchList.count, matchList.count, 0);
				FSUnivMatch fum = um.models[level].getMatchs(fsu, matches[nextIndex][mI].bound.end + 1);
				fum.left = left;
				if (fum.GetType() == typeof(MultiMatchs))
				{
					((MultiMatchs)fum).sortingAsRelation(FSModelRelated.PREV_RELATED);
					for (int j = 0; j < ((MultiMatchs)fum).matches.Length; j++)
					{
						matchList.add(((MultiMatchs)fum).matches[j]);
						((MultiMatchs)fum).matches[j].left = left;
					}
				}
				else matchList.add(fum);
				right.end = matchList.count - 1;
				matches[nextIndex][mI].right = right;
			}
			matches[level] = (FSUnivMatch[])matchList.toArray(typeof(FSUnivMatch));
			for (int i = matches[nextIndex].Length - 1; i > 0; i--)
			{
				StemLoopBase sb = matches[nextIndex][i].right;
				if (sb == matches[nextIndex][i - 1].right)
				{
					if (i == matches[nextIndex].Length - 1 || matches[nextIndex][i + 1].right != sb)
					{
						for (int j = sb.start; j <= sb.end; j++)
						{
							matches[level][j].left.end = i;
						}
					}
				}
			}
		}
		/// <summary>
		/// False only when the constructor returned before allocating matches, which happens with
		/// an empty model list.
		/// </summary>
		public bool hasMatch()
		{
			if (matches == null) return false;
			return true;
		}
	}
}
