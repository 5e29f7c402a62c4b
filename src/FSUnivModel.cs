/*
 * Implements sequence-search models that scan a base array near a frameshift pivot and report
 * where they match. FSUnivModel turns a pivot and the spacer range into a search region
 * (getOutBoundary), aligns that region to the codon period (getBoundary), and tests each window
 * with the virtual Match (getMatch). PatternModel and OneSignalModel supply Match. SignalModel
 * merges the hits of several OneSignalModel instances. RNAStructureModel and CounterModel replace
 * getMatch with a stem-pairing search and a base-count test. Results come back as MultiMatchs,
 * Pseudoknot or MatchOrNot objects, and each model can be rebuilt through Copy.
 */
using System;
using PVS;

namespace FSFinder
{
	/// <summary>
	/// 複数のマッチがある場合.
	/// </summary>
	public class MultiMatchs : FSUnivMatch
	{
		public FSUnivMatch[] matches;
		public MultiMatchs(PVS.StemLoopBase Bound, FSUnivMatch[] Matches):base(Bound)
		{
			matches = Matches;
		}
		/// <summary>
		/// For upstream relations each match's bound ends are swapped before sorting and swapped
		/// back afterwards, so the matches are sorted by their ends and their bounds are unchanged
		/// when this returns.
		/// </summary>
		public void sortingAsRelation(FSModelRelated related)
		{
			if(related == FSModelRelated.PREV_RELATED)
			{
				for(int i=0;i<matches.Length;i++)
				{
					int t=matches[i].bound.start;
					matches[i].bound.start = matches[i].bound.end;
					matches[i].bound.end = t;
				}
			}
			Sort.sort(matches);
			if(related == FSModelRelated.PREV_RELATED)
			{
				for(int i=0;i<matches.Length;i++)
				{
					int t=matches[i].bound.start;
					matches[i].bound.start = matches[i].bound.end;
					matches[i].bound.end = t;
				}
			}
		}
		public override bool isMatched()
		{
			return matches.Length != 0;
		}
		public override string getSubscription(FSUniv fsu)
		{
			return matches.Length.ToString() + " matches";
		}
	}
	/// <summary>
	/// 偽結び目を構成する場合
	/// </summary>
	public class Pseudoknot : FSUnivMatch
	{
		public FSUnivMatch stem1;
		public FSUnivMatch stem2;
		/// <summary>
		/// The combined bound runs from the start of Stem1 to the end of Stem2 with stem size 0.
		/// findStem passes the stem that comes earlier in sorted order as Stem1.
		/// </summary>
		public Pseudoknot(FSUnivMatch Stem1, FSUnivMatch Stem2)
			:base(new StemLoopBase(Stem1.bound.start,Stem2.bound.end,0))
		{
			stem1 = Stem1;
			stem2 = Stem2;
		}
		public override bool isMatched()
		{
			// findStem creates one of these only after a crossing pair of stems has passed
			// isClassicPseudoknot, so it always counts as a match.
			return true;
		}
		public override string getSubscription(FSUniv fsu)
		{
			return stem1.getSubscription(fsu) + " and " + stem2.getSubscription(fsu);
		}
	}

	//----------------------------------------------------
	//
	//          FSUnivModel
	//             |-RNAStructureModel
	//             |-PatternModel
	//             |-SignalModel
	//             |-CounterModel
	//
	//----------------------------------------------------
	public class FSUnivModel
	{
		
		/// <summary>
		/// 相対関係のとき、スペーサー長の最小値です。
		/// </summary>
		public int spacerMin;

		/// <summary>
		/// 相対関係のとき、スペーサー長の最大値です。
		/// </summary>
		public int spacerMax;

		/// <summary>
		/// リボシフト元に対するモデルの相対関係です。
		/// </summary>
		public FSModelRelated fsRelated;
		
		/// <summary>
		/// CodonTermのもと（Frame Shift Site / 原点）から何文字シフトしてモデルを見るか。
		/// 原点から見てずれている分であれば０であることで好都合である。
		/// </summary>
		public int shift = 0;

		/// <summary>
		/// モデルの繰り返し周期。Default = Frame Shift Site.
		/// </summary>
		public int codonTerm = 1;

		/// <summary>
		/// モデルの長さ
		/// </summary>
		public int length = 0;

	
		public FSUnivModel()
		{
		}

		/// <summary>
		/// モデルの検索基点からモデルの探索開始位置と探索終了位置を求めます。
		/// </summary>
		/// <param name="fsu">一つの配列</param>
		/// <param name="relatedPivotOutBound">モデルの検索基点位置</param>
		/// <returns></returns>
		protected StemLoopBase getOutBoundary(FSUniv fsu, int relatedPivotOutBound)
		{
			// With no relation the region is the whole sequence less one model length. Framed
			// models (codonTerm other than 1) start at the zero-frame index, and unframed ones
			// start at 1.
			int start = (codonTerm != 1) ? fsu.ZeroFrameIndex : 1;
			int end = fsu.Bases.Length - length;
			if(fsRelated == FSModelRelated.PREV_RELATED)
			{
				// Upstream of the pivot example: pivot 100, spacer 2~5, length 4 gives start 102
				// and end min(limit, 108), so the last window can still begin at the farthest
				// spacer.
				start = relatedPivotOutBound  + spacerMin;
				end = Math.Min(fsu.Bases.Length - length ,  relatedPivotOutBound + spacerMax + length - 1);
			}
			else if(fsRelated == FSModelRelated.NEXT_RELATED)
			{
				// Downstream example with the same numbers: end 98 and start max(zero frame, 92).
				// The window then ends at most spacerMax bases before the pivot.
				end = relatedPivotOutBound - spacerMin;
				start = Math.Max(fsu.ZeroFrameIndex,  relatedPivotOutBound - spacerMax - length + 1);
			}
			return new StemLoopBase(start, end, 0);
		}
		/// <summary>
		/// マッチング作業を行う領域を求める。Global Search である。
		/// </summary>
		/// <param name="fsu"></param>
		/// <param name="modelBound">（記列推定の）モデルを適用する前の、モデルを探索する領域</param>
		/// <returns>モデルリストを適用し始める位置を返す</returns>
		protected StemLoopBase getBoundary(FSUniv fsu, StemLoopBase modelBound)
		{
			StemLoopBase bound = new StemLoopBase(modelBound);
			// Offset of the region start within the codon period, counted from the zero-frame
			// index.
			int codonNotShift = (bound.start - fsu.ZeroFrameIndex) % codonTerm;

			if(codonNotShift != 0)
			{
				// The start is rounded down to the codon boundary. Example: zero frame 10,
				// codonTerm 3, start 15 gives offset 2 and codon 13. With shift 1, 14 < 15, so the
				// start moves to 16. With shift 2 the start stays at 13.
				int codon = bound.start - codonNotShift;
				//もしshift分だけずれたら、モデルの探索領域を逸脱となるなら、次のCSを探索開始とする
				bound.start = (codon + shift) < bound.start || codon < 0 ? codon + codonTerm : codon;
			}
			// Converts the last window end into the last window start, so getMatch's loop reads no
			// base beyond end.
			bound.end -= length - 1;
			return bound;
		}
		/// <summary>
		/// 派生クラスで実装する必要のある、コードです。<br/>
		/// sequence[startIndex + shift] から sequence[startIndex + shift + length - 1] の塩基配列を（記列推定の）モデルと比較する。
		/// </summary>
		/// <param name="index">モデル適用開始位置</param>
		/// <param name="bases">塩基配列にシフト情報を与えたもの</param>
		/// <returns></returns>
		protected virtual bool Match(int index, Base[] bases)
		{
			// The base model matches nothing, so getMatch on a plain FSUnivModel always yields a
			// failed MatchOrNot.
			return false;
		}

		public virtual FSModelType getModelType()
		{
			return FSModelType.NUN;
		}
		/// <summary>
		/// モデルを検索基点から検索出力領域にモデルを適用する。<br/>
		/// まず、探索領域を求める getOutBoundary() 関数を使用する。
		/// そして、探索領域にモデルを適用する getMatch() 関数を使用する。
		/// </summary>
		/// <param name="fsu"></param>
		/// <param name="relatedPivot"></param>
		/// <returns></returns>
		public virtual FSUnivMatch getMatchs(FSUniv fsu, int relatedPivot)
		{
			// The pivot is turned into a region first, so the same getMatch serves every relation
			// type.
			StemLoopBase bound = getOutBoundary(fsu, relatedPivot);
			return getMatch(fsu , bound);
		}
		/// <summary>
		/// モデルを探索領域にマッチングを行います。<br/>
		/// 探索の前に、モデルをマッチングを開始する位置を求める getBoundary() 関数を使用する。
		/// </summary>
		/// <param name="fsu"></param>
		/// <param name="modelBound"></param>
		/// <returns></returns>
		public virtual FSUnivMatch getMatch(FSUniv fsu, StemLoopBase modelBound)
		{
			List matchedStat = new List();
			StemLoopBase bound = getBoundary(fsu, modelBound);
			// Steps by codonTerm, so a framed model is tested only at positions in the same frame
			// as the aligned start.
			for(int i=bound.start;i <= bound.end;i += codonTerm)
			{
				if(Match(i,fsu.Bases))
				{
					// Each hit is stored as the absolute span the model covers, which is shifted
					// by shift and is length bases long.
					matchedStat.add(new FSUnivMatch(new StemLoopBase(i+shift, i+shift+length-1,0)));
				}
			}
			if(matchedStat.count==0)
			{
				// The failure keeps the region that was searched, not the aligned bound.
				return new MatchOrNot(modelBound , false);
			}
			// The hits appear in scan order, which is ascending position.
			return new MultiMatchs(modelBound , (FSUnivMatch[])matchedStat.toArray(typeof(FSUnivMatch)));
		}

		public virtual void setSpacers(string spacerString)
		{
			// Unrelated models and an empty spacer box leave the spacers as they are. A value with
			// no "~" is a fixed spacer; otherwise the two ends are parsed and put in order, so
			// "5~2" becomes 2~5. int.Parse throws on text that is not a number.
			if(fsRelated == FSModelRelated.NUN||String.IsNullOrEmpty(spacerString))return;
			
			int index = spacerString.IndexOf("~");
			if(index<0)
			{
				spacerMin = spacerMax = int.Parse(spacerString);
				return;
			}
			spacerMin = int.Parse(spacerString.Substring(0,index));
			spacerMax = int.Parse(spacerString.Substring(index+1));
			if(spacerMin>spacerMax)
			{
				int T=spacerMax; spacerMax = spacerMin; spacerMin = T;
			}
		}
		/// <summary>
		/// Copies the six shared settings into the given instance and returns it. Subclass Copy
		/// methods call it last so that these values override whatever their constructors set.
		/// </summary>
		public FSUnivModel copyFSUnivModel(FSUnivModel model)
		{
			model.shift = shift;
			model.length = length;
			model.codonTerm = codonTerm;
			model.spacerMax = spacerMax;
			model.spacerMin = spacerMin;
			model.fsRelated = fsRelated;
			return model;
		}
		public virtual FSUnivModel Copy()
		{
			return copyFSUnivModel(new FSUnivModel());
		}
		public string getSpacerString()
		{
			// Produces the same text form that setSpacers reads, either a single number or
			// "min~max".
			return (spacerMax == spacerMin)
				? spacerMax.ToString()
				:  spacerMin.ToString() + "~"  + spacerMax.ToString();
		}
	}
	/// <summary>
	/// 二次構造のモデル
	/// </summary>
	public class RNAStructureModel : FSUnivModel
	{
		public RNAStrType sndstrType;
		public override FSModelType getModelType()
		{
			return FSModelType.RNA_structure;
		}
		
		/// <summary>
		/// Maximum sizes for the two stems and three loops. They set how far findStem widens its
		/// region and how large the gaps in isClassicPseudoknot may be.
		/// </summary>
		public int stem1Max = 13;
		public int stem2Max = 6;
		public int pkLoop1Max = 6;
		public int pkLoop2Max = 6;
		public int pkLoop3Max = 30;
		public RNAStructureModel(FSModelRelated related, RNAStrType sndstrType)
		{
			// The length stays 0, so the window arithmetic that uses length adds nothing for this
			// model.
			this.length = 0;
			fsRelated = related;
			this.sndstrType = sndstrType;
		}
		/// <summary>
		/// リボフレーム・シフト部位から.NET_STEMLOOPBOUND上流付近のmodelあるいはダウンストリーム付近model領域にmodelを適用し、ステム構造を探索する
		/// </summary>
		/// <param name="fsu">対象となるnucleotide</param>
		/// <param name="modelBound">model構造を求めるため定める上限下限const_Bound_Stem_Loop共通</param>
		/// <returns>model適用する探索領域</returns>
		public FSUnivMatch findStem(FSUniv fsu, StemLoopBase modelBound)
		{
			// beforeBound keeps the caller's region unchanged for the failure result. modelBound
			// itself is widened in place below, so the caller's object changes.
			StemLoopBase beforeBound = new StemLoopBase(modelBound);
			StemLoopBase afterBound = new StemLoopBase(modelBound);
			// With the defaults this is 13+13+6+6+6+6+30 = 80 bases, room for a full pseudoknot.
			int segMax = stem1Max + stem1Max + stem2Max + stem2Max + pkLoop1Max + pkLoop2Max + pkLoop3Max;

			if(fsRelated == FSModelRelated.PREV_RELATED)
			{
				// Example: start 102, spacer 2~5 gives afterBound.end = 105 and modelBound.end =
				// min(limit, 184). Stems must begin near the spacer but may extend up to 80 bases
				// past it.
				modelBound.end = Math.Min(fsu.Bases.Length - length , modelBound.start - spacerMin + spacerMax + segMax - 1);
				afterBound.end = modelBound.start - spacerMin + spacerMax;
			}
			else if(fsRelated == FSModelRelated.NEXT_RELATED)
			{
				// This mirrors the upstream case. The search reaches back segMax bases before the
				// spacer range, bounded by the zero frame.
				modelBound.start = Math.Max(fsu.ZeroFrameIndex,  modelBound.end + spacerMin - spacerMax - segMax + 1);
				afterBound.start = modelBound.end + spacerMin - spacerMax;
			}

			StemLoopBase fromBound = new StemLoopBase(modelBound);
			List stemLoopList = new List();
			// For a plain STEM search, every stem span must touch afterBound. Otherwise it only
			// has to touch the widened region.
			StemLoopBase bound = new StemLoopBase(sndstrType == RNAStrType.STEM ? afterBound : fromBound);

			// Every position is tried as an axis twice, once with an unpaired centre base and once
			// with the axis between two bases, so stems with odd and even loop lengths are both
			// found.
			for(int i=fromBound.start ; i <= fromBound.end ; i++)
			{
				checkCanonicalPair(fsu.Bases , false , i , fromBound , bound ,stemLoopList);
				checkCanonicalPair(fsu.Bases , true , i , fromBound , bound , stemLoopList);
			}

			if(stemLoopList.count != 0)
			{
				// The list is shared across all axes and holds only stems that have passed
				// isClassicStem.
				StemLoopBase[] sloops = (StemLoopBase[])stemLoopList.toArray();
				FSUnivMatch[] stems = new FSUnivMatch[sloops.Length];
				bool[] isPsknotStem = new bool[sloops.Length];

				Sort.sort(sloops);
				int p;
				for(p = 0 ; p < sloops.Length ; p++)
				{
					stems[p] = new FSUnivMatch(sloops[p]);
				}

				List tmpPseudoknot = new List();
				// PSEUDONOT is tested as a flag, so a combined type also returns free stems, while
				// a pure PSEUDONOT type fails when no knot is found.
				if((sndstrType & RNAStrType.PSEUDONOT) > 0)
				{
					int w;
					for(w = 0 ; w < sloops.Length ; w++)
					{
						// The outer scan ends at the first stem that lies inside afterBound. Stems
						// from that index on are paired with no later stem and are never returned
						// as free stems.
						if(((sloops[w].getPosRelation(afterBound)) & PosRelation.IN) > 0)break;
					
						for(int i=w+1;i<sloops.Length;i++)
						{
							if(sloops[w].isCrushTo(sloops[i]))continue;
						
							PosRelation pr = sloops[w].getPosRelation(sloops[i]);
							// A RIGHT_OUT partner ends the inner scan for this w, and the next w
							// is tried.
							if(pr == PosRelation.RIGHT_OUT)break;
						
							if( pr == PosRelation.RIGHT_CROSS && isClassicPseudoknot(sloops[w] , sloops[i]) )
							{
								isPsknotStem[w] = true;
								isPsknotStem[i] = true;
								// These StemLoopBase objects hold the two stem array indices in
								// start and end, not base positions.
								tmpPseudoknot.add(new StemLoopBase(w,i,0));
							}
						}
					}
				
					if(tmpPseudoknot.count == 0 && sndstrType == RNAStrType.PSEUDONOT)
						return new MatchOrNot(modelBound , false);
				
					// Counts the stems before w that belong to no knot. A stem can sit in several
					// knots, but it is flagged only once.
					int rest = 0;
					int iMax = w;
					for(p = 0 ; p < iMax ; p++)rest += isPsknotStem[p] ? 0 : 1;
					// Fails only when neither a pseudoknot nor a free stem before w is left.
					if(rest == 0 && tmpPseudoknot.count == 0)return new MatchOrNot(modelBound , false);
					StemLoopBase[] ps = (StemLoopBase[])tmpPseudoknot.toArray();
					// Knots come first, then the free stems in sorted order.
					FSUnivMatch[] matches = new FSUnivMatch[rest + tmpPseudoknot.count];

					for(p = 0 ; p < tmpPseudoknot.count ; p++)
						matches[p] = new Pseudoknot(stems[ps[p].start] , stems[ps[p].end]);
					rest = tmpPseudoknot.count;
				
					for(p = 0 ; p < iMax ; p++)
						if(!isPsknotStem[p])
							matches[rest++] = stems[p];
				
					return new MultiMatchs(modelBound , matches);
				}

				// Without the pseudoknot flag, every stem found is returned as a separate match.
				return new MultiMatchs(modelBound, stems );
			}

			return new MatchOrNot(beforeBound , false);
		}

		/// <summary>
		/// 中心点の前後で標準塩基対を探し、ステム候補をリストに加えます。
		/// </summary>
		/// <param name="bases"></param>
		/// <param name="checkMiddle">中心点より左側探索：true,中心点より右側探索：false</param>
		/// <param name="middleIndex">中心点</param>
		/// <param name="bound"></param>
		/// <param name="stems"></param>
		private void checkCanonicalPair(Base[] bases, bool checkMiddle, int middleIndex , StemLoopBase bound , List stems)
		{
			// This form uses the search region itself as the area each stem must touch.
			checkCanonicalPair(bases , checkMiddle , middleIndex , bound ,bound, stems);
		}
		private void checkCanonicalPair(Base[] bases, bool checkMiddle, int middleIndex , StemLoopBase bound, StemLoopBase mustExist, List stems)
		{
			int cpStart=bound.start;
			int cpEnd=bound.end;
			// An axis at the very start of the region has no bases to its left, so it is skipped.
			if(cpStart == middleIndex)return;
			// Left and pair always sum to right. Example: middle 50 with checkMiddle true gives
			// right 101, so 50 pairs with 51. With false, middle becomes 49 and right 100, so 49
			// pairs with 51 around an unpaired base 50.
			int right = middleIndex + middleIndex + 1;
			if(!checkMiddle){ --middleIndex; --right;}
			
			// Stops any pair from reaching cpEnd or beyond. Example: right 101, cpEnd 80 gives
			// rleft 22, so left ≥ 22 and pair ≤ 79.
			int rleft = right - (cpEnd - 1); //right の右端の位置から左端の座標
			if(rleft > cpStart) cpStart = rleft;
			
			//middleIndexからleftへ,rightからright_endへ
			// A centre is skipped only when its whole span lies outside mustExist.
			if((mustExist.getPosRelation( cpStart ,  right - cpStart) & (PosRelation.LEFT_OUT | PosRelation.RIGHT_OUT)) > 0)return;

			bool isTarget = false;
			// Walks from the outermost candidate pair inward toward the axis. A run of consecutive
			// canonical pairs forms one stem, recorded at its outer pair.
			for(int left=cpStart;left<= middleIndex;left++)
			{
				int pair = right - left; //right の座標
				if(BaseCss.isCanonicalPair( bases[left] , bases[pair])) //Standard Pair基準の生成関数
				{ 
					if(isTarget)
					{
						((StemLoopBase)stems.last()).stemSize++;
					}
					else
					{
						// Before a new run begins, the previous stem is dropped if it fails
						// isClassicStem. This way only the newest entry can be unchecked.
						if(stems.count != 0 && !isClassicStem(bases , (StemLoopBase)stems.last()))
						{
							stems.remove(stems.last());
						}
						StemLoopBase sLoopBound = new StemLoopBase(left , pair , 1);
						stems.add(sLoopBound);
					}
					isTarget = true;
				}
				else
				{
					isTarget = false;
				}
			}
			// Checks the last run of this axis, so every stem left in the list has passed
			// isClassicStem.
			if(stems.count != 0 && !isClassicStem(bases , (StemLoopBase)stems.last()))
			{
				stems.remove(stems.last());
			}
		}
		public bool isClassicStem(Base[] bases, StemLoopBase sloop)
		{
			// A stem needs at least four pairs, and at least two of its first four bases from
			// start must include A or U (Base values are tested as bit flags). Example: G,A,U,C
			// counts 2 and passes.
			if(sloop.stemSize<4)return false;
			
			int atCount = 0;
			if((bases[sloop.start] & (Base.A | Base.U)) > 0)atCount++;
			if((bases[sloop.start+1] & (Base.A | Base.U)) > 0)atCount++;
			if((bases[sloop.start+2] & (Base.A | Base.U)) > 0)atCount++;
			if((bases[sloop.start+3] & (Base.A | Base.U)) > 0)atCount++;

			if(atCount<2)return false;
			return true;
		}
		
		/// <summary>
		/// left、rightがpsknotの形を持っている場合は右側のstem構造が左側のステム構造における支配領域L1とL2の間に存在しなければいけない
		/// </summary>
		/// <param name="left"></param>
		/// <param name="right"></param>
		/// <returns></returns>
		public bool isClassicPseudoknot(StemLoopBase left , StemLoopBase right)
		{
			// Each of the three gaps between the two stems' edges must stay within its loop limit.
			// Any one gap that is too long rejects the pair.
			if(right.start - left.opOut() > pkLoop1Max)return false;
			if(left.clEnd() - right.opOut() > pkLoop2Max)return false;
			if(right.clOut() - left.end > pkLoop3Max)return false;
			return true;
		}
		public override FSUnivMatch getMatch(FSUniv fsu, StemLoopBase bound)
		{
			return findStem(fsu,bound);
		}

		public override FSUnivModel Copy()
		{
			// The limits are copied by hand, and copyFSUnivModel then copies the shared settings,
			// including length.
			RNAStructureModel r = new RNAStructureModel(fsRelated , sndstrType);
			r.stem1Max = stem1Max;
			r.stem2Max = stem2Max;
			r.pkLoop1Max = pkLoop1Max;
			r.pkLoop2Max = pkLoop2Max;
			r.pkLoop3Max = pkLoop3Max;
			return copyFSUnivModel(r);
		}

	
	}

	public class PatternModel : FSUnivModel
	{
		/// <summary>
		/// Text with the commas removed and in upper case. Each distinct character stands for one
		/// position class.
		/// </summary>
		private string patternString;
		/// <summary>
		/// One entry for each distinct character, holding its first offset and the base set allowed
		/// there.
		/// </summary>
		private Pattern[] patterns;
		/// <summary>
		/// Each exception lists one base set for each distinct character, in order of first
		/// appearance.
		/// </summary>
		private Base[][] excepts;
		/// <summary>
		/// Later occurrences of a character, each of which must repeat the base found at its first
		/// occurrence.
		/// </summary>
		private RelatedPattern[] signals;

		/// <summary>
		/// Scratch storage that Match overwrites on every call with the bases found at the pattern
		/// positions.
		/// </summary>
		private Base[] patternBases;

		public override FSModelType getModelType()
		{
			return FSModelType.Pattern;
		}
		public PatternModel(FSModelRelated related , string PatternString ,
			string patternBaseChars , params string[] exceptString)
		{
			fsRelated = related;
			setModel(PatternString , patternBaseChars , exceptString);
		}
		protected void setModel(string PatternString , string patternBaseChars,
				string[] exceptString)
		{
			// Called before shift is read below, so the offsets include whatever shift it sets.
			MakeModels.setShiftTerm(this , PatternString);
			patternString = PatternString.Replace("," , "").ToUpper();
			length = patternString.Length;
			int res = 0;
			int j=0;
			char[] unikeChars = new char[patternBaseChars.Length];
			// patternBaseChars must have one character for each distinct pattern character.
			// Otherwise the arrays are mis-sized and the loop runs past their ends.
			signals = new RelatedPattern[patternString.Length-patternBaseChars.Length];
			patterns = new Pattern[patternBaseChars.Length];

			patternBases = new Base[patternBaseChars.Length];

			excepts = new Base[exceptString.Length][];
			// Example: "ABBA" with two base characters. A at 0 and B at 1 become patterns 0 and 1.
			// B at 2 becomes a RelatedPattern to pattern 1, and A at 3 becomes one to pattern 0.
			for(int i=0;i< patternString.Length;i++)
			{
				bool isNotUniq = false;
				for(int k=0;k<res;k++)
					if(patternString[i]==unikeChars[k])
					{
						signals[j++] = new RelatedPattern(shift+i,k);
						isNotUniq = true;
						break;
					}
				if(!isNotUniq)
				{
					patterns[res] = new Pattern(shift+i , 
						BaseCss.getBase(patternBaseChars[res]));
					unikeChars[res++] = patternString[i];
				}
			}
			for(int i=0 ; i < exceptString.Length ; i++)
				excepts[i] = BaseCss.getBases(exceptString[i]);
		}

		protected override bool Match(int startIndex, Base[] sequence)
		{
			for(int i = 0 ;i < patterns.Length ; i++)
			{
				// The first occurrence of each character must share a flag with its allowed set,
				// and the base found there is captured.
				if((sequence[startIndex + patterns[i].firstIndex] & patterns[i].val) == (Base)0)return false;

				patternBases[i] = sequence[startIndex + patterns[i].firstIndex];
			}
			for(int i=0;i < excepts.Length;i++)
			{
				
				int j;
				// The j-th set of an exception is tested against the j-th distinct character's
				// position. A window is rejected only when every listed position falls in its set.
				for(j=0;j < excepts[i].Length;j++)
				{
					if((sequence[startIndex + patterns[j].firstIndex] & excepts[i][j])
						== Base.NODATA)
						break;
				}
				if(j == excepts[i].Length)return false;
			}

			for(int i=0;i < signals.Length ; i++)
			{
				// Repeats must match the captured base exactly, not just overlap it.
				if(patternBases[signals[i].patternIndex] != sequence[startIndex + signals[i].index])
					return false;
			}



			return true;
		}
		public string getPatternString()
		{
			// Spaces in the term string become commas, which gives the comma form the constructor
			// accepts.
			return BaseCss.getTermString(patternString ,shift , codonTerm).Replace(" " , ",");
		}
		public string getPatternMatch()
		{
			// Rebuilds patternBaseChars from the allowed sets, one character per distinct pattern
			// character.
			string str = "";
			for(int i=0;i < patterns.Length;i++)
			{
				str += BaseCss.getChar(patterns[i].val);
			}
			return str;
		}
		public string[] getPatternException()
		{
			string[] str = new string[excepts.Length];
			for(int i=0;i < excepts.Length;i++)
			{
				str[i] = BaseCss.getRealSeq(excepts[i]);
			}
			return str;
		}

		public override FSUnivModel Copy()
		{
			string[] exceptStr = new string[excepts.Length];
			for(int i=0;i < excepts.Length;i++)
			{
				exceptStr[i] = BaseCss.getRealSeq(excepts[i]);
			}
			// The copy is rebuilt from the model's own text forms rather than from its arrays.
			PatternModel p = new PatternModel(fsRelated , getPatternString() 
				, getPatternMatch() , exceptStr);
			p.spacerMax = spacerMax;
			p.spacerMin = spacerMin;
			return p;
		}
	}

	//
	// Algorithm comparing model, with multi signals
	//
	public class SignalModel : FSUnivModel
	{
		/// <summary>
		/// Sub-models, one for each signal string. They share this model's relation and spacers.
		/// </summary>
		private OneSignalModel[] signals;

		public SignalModel(FSModelRelated related)
		{
			fsRelated = related;
		}

		public SignalModel(FSModelRelated related, params string[] SignalStrings)
		{
			fsRelated = related;

			this.signals = new OneSignalModel[SignalStrings.Length];
			for(int i=0;i<signals.Length;i++)
			{
				// length becomes the longest raw signal string, commas included.
				if(SignalStrings[i].Length>this.length)
				{
					this.length = SignalStrings[i].Length;
				}
				signals[i] = new OneSignalModel(related , SignalStrings[i]);
			}
		}
		

		/// <summary>
		/// スペーサーの長さ
		/// </summary>
		/// <param name="spacerString"></param>
		public override void setSpacers(string spacerString)
		{
			// The parsed spacers are pushed into every sub-model, because each sub-model computes
			// its own region.
			base.setSpacers(spacerString);

			for(int i=0;i<signals.Length;i++)
			{
				signals[i].spacerMax = spacerMax;
				signals[i].spacerMin = spacerMin;
			}
		}
		public override FSUnivMatch getMatchs(FSUniv fsu, int relatedPivot)
		{
			List matches = new List();

			for (int j = 0; j < signals.Length; j++)
			{
				// Each signal searches the pivot on its own. A matched result from the base
				// getMatch is a MultiMatchs, so the cast holds.
				FSUnivMatch umatch = signals[j].getMatchs(fsu, relatedPivot);
				if (umatch.isMatched())
				{
					MultiMatchs multi = (MultiMatchs)umatch;
					if (multi.isMatched())
					{
						for (int i = 0; i < multi.matches.Length; i++)
						{
							matches.add(multi.matches[i]);
						}
					}
				}
			}

			if (matches.count == 0)
			{
				// The failure reports the region this model would have searched.
				return new MatchOrNot(getOutBoundary(fsu, relatedPivot), false);
			}
			FSUnivMatch[] matchArray = (FSUnivMatch[])matches.toArray(typeof(FSUnivMatch));
			Sort.sort(matchArray);
			// The hits from all signals are merged into one sorted set, tied to the pivot
			// position.
			return new MultiMatchs(new StemLoopBase(relatedPivot, relatedPivot, 0), matchArray);
		}
		public override FSModelType getModelType()
		{
			return FSModelType.Signal;
		}
		public string[] getSubscription()
		{
			string[] strs = new string[signals.Length];
			for (int i = 0; i < signals.Length; i++)
			{
				strs[i] = signals[i].getSubscription();
			}
			return strs;
		}
		public override FSUnivModel Copy()
		{
			// Each sub-model is deep-copied through its own Copy.
			SignalModel s = new SignalModel(fsRelated);
			s.spacerMin = spacerMin;
			s.spacerMax = spacerMax;
			s.signals = new OneSignalModel[signals.Length];
			for (int i = 0; i < s.signals.Length; i++)
			{
				s.signals[i] = (OneSignalModel)signals[i].Copy();
			}
			return s;
		}
	}
	public class OneSignalModel : FSUnivModel
	{
		private Base[] signals;
		public OneSignalModel(FSModelRelated related , string signalString)
		{
			fsRelated = related;
			MakeModels.setShiftTerm(this , signalString);
			// Commas only mark codon groups. They are removed before the string becomes base sets.
			signals = BaseCss.getBases(signalString.Replace( "," , "" ));
		}
		protected override bool Match(int startIndex , Base[] sequence)
		{
			for(int i=0;i<signals.Length;i++)
			{
				// Each window base must share at least one flag with the signal's set at that
				// offset.
				if((sequence[startIndex + shift + i] & signals[i]) == Base.NODATA)return false;
			}
			return true;
		}

		public override FSModelType getModelType()
		{
			return FSModelType.Signal;
		}
		public string getSubscription()
		{
			string str = BaseCss.getRealSeq(signals);
			if(codonTerm != 1)
			{
				// The first comma goes after 3 − shift bases, then one goes after every further
				// group of codonTerm bases. Example: six bases with codonTerm 3 and shift 1 give
				// "xx,xxx,x".
				int idex = 3 - shift;
				while(idex <= str.Length)
				{
					str = str.Insert(idex , ",");
					idex += codonTerm + 1;
				}
			}
			return str;
		}

		public override FSUnivModel Copy()
		{
			// The copy is rebuilt from the comma-grouped text, which its constructor parses again.
			OneSignalModel s = new OneSignalModel(fsRelated , getSubscription());
			s.spacerMax = spacerMax;
			s.spacerMin = spacerMin;
			return s;
		}
	}

	/// <summary>
	/// CounterModel
	/// </summary>
	public class CounterModel : FSUnivModel
	{
		BasesCounter[] counter;
		public CounterModel(FSModelRelated related , int Length , params string[] CounterString)
		{
			this.fsRelated = related;
			this.length = Length;
			counter = new BasesCounter[CounterString.Length];
			for(int i=0;i<counter.Length ; i++)
			{
				counter[i] = new BasesCounter(CounterString[i]);
			}
		}

		public override FSUnivMatch getMatch(FSUniv fsu, StemLoopBase modelBound)
		{
			// Both outcomes are a MatchOrNot. Only a success gets a separate copy of the bound.
			bool match = hasMatch(fsu , modelBound);
			if(match)
			{
				return new MatchOrNot(new StemLoopBase(modelBound) , match);
			}
			return new MatchOrNot(modelBound , match);
		}

		public bool hasMatch(FSUniv fsu, StemLoopBase modelBound)
		{
			for(int i=0;i<counter.Length ; i++)
			{
				// The window start runs from modelBound.start up to but not including end. Each
				// window reads length bases, so end + length − 1 must be a valid index.
				for(int j=modelBound.start;j < modelBound.end ; j++)
				{
					int c = 0;
					for(int k=0;k<length;k++)
					{
						// Counts the window bases that share a flag with the counter's base. The
						// model matches as soon as any counter is satisfied in any window.
						// Example: "G>3" with four G's in the window gives 4 > 3, so it matches.
						if((fsu.Bases[k+j] & counter[i].B) != 0)c++;
					}
					if(counter[i].isMatch(c))return true;
				}
			}
			return false;
		}
		public string[] getSubscription()
		{
			string[] ret = new string[counter.Length];
			for(int i=0;i<counter.Length;i++)
			{
				ret[i] = counter[i].getSubscription();
			}
			return ret;
		}
		public static bool isCorrectCountingString(string s)
		{
			// Needs at least two non-space characters, because indices 0 and 1 are read without a
			// length check.
			string nonePattern=s.Replace(" " , "");
			// Expected form is base, comparator, number, e.g. "G > 3"; spaces are left out.
			if(BaseCss.getBase(char.ToUpper(nonePattern[0]))== Base.NODATA)
				return false;
			if(nonePattern[1] != '<' && nonePattern[1] != '>' && nonePattern[1] != '=')
				return false;
			for(int i=2;i <nonePattern.Length;i++)
			{
				if(!char.IsDigit(nonePattern[i]))
					return false;
			}
			return true;
		}
		public override FSModelType getModelType()
		{
			return FSModelType.Count;
		}

		public override FSUnivModel Copy()
		{
			string[] s = new string[counter.Length];
			for(int i=0;i < s.Length;i++)
			{
				s[i] = counter[i].getSubscription();
			}
			CounterModel c = new CounterModel(fsRelated , length , s);
			c.spacerMax = spacerMax;
			c.spacerMin = spacerMin;
			return c;
		}
	}

	//
	// Utility classes for Models
	//
	/// <summary>
	/// BasesCounter
	/// </summary>
	public class BasesCounter
	{
		private Base b;
		private int count;
		private char sizeCompare;

		public Base B{get{ return this.b;}}

		public BasesCounter(string counterSeq)
		{
			// Spaces are removed first, so the spaced text from getSubscription parses back the
			// same way.
			string nonePattern = counterSeq.Replace(" " , "");
			b = BaseCss.getBase(nonePattern[0]);
			sizeCompare = nonePattern[1];
			count = int.Parse(nonePattern.Substring(2));
		}
		public bool isMatch(int Count)
		{
			// The comparisons are strict. An unknown comparator never matches.
			switch (sizeCompare) {
				case '=' :
					return Count == count ;
				case '<' :
					return Count < count ;
				case '>' :
					return Count > count ;
			}
			return false;
		}
		public string getSubscription()
		{
			// Writes the spaced form "G > 3", which the constructor and isCorrectCountingString
			// both accept.
			return BaseCss.getChar(b).ToString() + " " + sizeCompare + " " + count.ToString();
		}
	}
	public class Pattern
	{
			/// <summary>
			/// Absolute offset in the window, shift included, of a character's first occurrence.
			/// </summary>
			public int firstIndex;
			public Base val;
			public Pattern(int FirstIndex , Base Val)
			{
				firstIndex = FirstIndex;
				val = Val;
			}
	}
	public class RelatedPattern
	{
		/// <summary>
		/// Window offset of a repeated character, and the index of the Pattern whose captured base
		/// it must equal.
		/// </summary>
		public int index;
		public int patternIndex;
		public RelatedPattern(int Index,int PatternIndex)
		{
			index = Index;
			patternIndex = PatternIndex;
		}
	}
}
