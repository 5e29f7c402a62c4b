/*
 * Holds static sequence helpers. FindArrIndex guesses a position in a sorted IforSort array by
 * linear interpolation, then walks to the first element at or above the target. BaseCss converts
 * between characters and Base flags, and builds strings from Base arrays with optional T-to-U
 * output and codon grouping. It also reverses and complements sequences and makes random ones.
 * Ambiguity codes are bitwise ORs of the four plain bases, which isCanonicalPair and
 * getRandomSeqIn depend on.
 */
using System;
using System.Windows.Forms;
using PVS;

namespace FSFinder
{
	public class FindArrIndex
	{
		public static int getIndexOfArray(int findingValue, PVS.IforSort[] arr)
		{
			// Arrays of fewer than two elements, a constant array, and a target below the first
			// value all give 0.
			if (arr.Length < 2) return 0;
			int minValue = arr[0].getSortValue();
			int maxValue = arr[arr.Length - 1].getSortValue();
			if (minValue == maxValue || findingValue < minValue) return 0;
			// Interpolated guess: for 100 elements with sort values 0 to 99, the target 50 lands
			// on index 50.
			float repr = (float)(arr.Length) / (float)(maxValue - minValue);
			int index = (int)((findingValue - minValue) * repr);
			if (index >= arr.Length) index = arr.Length - 1;
			if (arr[index].getSortValue() < findingValue)
			{
				// The scan runs forward to the first value at or above the target. If no value is
				// that large, it returns the last index rather than one past it.
				for (; index < arr.Length; index++)
					if (arr[index].getSortValue() >= findingValue) return index;
				return arr.Length - 1;
			}
			else
			{
				// The walk goes back while values are at or above the target, then steps forward
				// one. Walking off the front ends the loop and returns 0.
				while (index >= 0)
				{
					if (arr[index].getSortValue() >= findingValue)
					{
						index--;
						continue;
					}
					index++;
					if (index >= arr.Length) return arr.Length - 1;
					return index;
				}
			}
			return 0;
		}
	}


	public class BaseCss
	{
		public static Base getBase(char c)
		{
			// Matching ignores case, U reads as T, and any unlisted character becomes NUN.
			switch (Char.ToUpper(c))
			{
				case 'A'://A = 1
					return Base.A;
				case 'G'://G = 2
					return Base.G;
				case 'C'://C = 4
					return Base.C;
				case 'T'://T = 8
				case 'U':
					return Base.T;
				case 'R'://A or G = 3		
					return Base.R;
				case 'Y'://C or T = 12
					return Base.Y;
				case 'M'://A or C = 5		
					return Base.M;
				case 'K'://G or T = 10		
					return Base.K;
				case 'S'://C or G = 6		
					return Base.S;
				case 'W'://A or T = 9		
					return Base.W;
				case 'H'://A or C or T = 13	
					return Base.H;
				case 'B'://C or G or T = 14	
					return Base.B;
				case 'V'://A or G or C = 7			
					return Base.V;
				case 'D'://A or G or T = 11			
					return Base.D;
				case 'N'://1~15				
					return Base.N;
			}
			return Base.NUN;
		}
		public static char getChar(Base b, bool getU)
		{
			char s = getChar(b);
			if (getU && b == Base.T) return 'U';
			return s;
		}
		public static char getChar(Base b)
		{
			switch (b)
			{
				case Base.A:
					return 'A';
				case Base.G:
					return 'G';
				case Base.C:
					return 'C';
				case Base.T:
					return 'T';
				case Base.R:
					return 'R';
				case Base.Y:
					return 'Y';
				case Base.M:
					return 'M';
				case Base.K:
					return 'K';
				case Base.S:
					return 'S';
				case Base.W:
					return 'W';
				case Base.H:
					return 'H';
				case Base.B:
					return 'B';
				case Base.V:
					return 'V';
				case Base.D:
					return 'D';
				case Base.N:
					return 'N';
			}
			return ' ';
		}
		/// <summary>
		/// True when the OR of the two flags equals W or S, as with A and T or C and G in either
		/// order.
		/// </summary>
		public static bool isCanonicalPair(Base a, Base b)
		{
			if ((a | b) == Base.W)
				return true;
			if ((a | b) == Base.S)
				return true;
			return false;
		}

		public static Base[] getBases(string seq)
		{
			Base[] bases = new Base[seq.Length];
			for (int i = 0; i < seq.Length; i++)
			{
				bases[i] = getBase(seq[i]);
			}
			return bases;
		}
		/// <summary>
		/// If checkUorT is already true, this only converts. Otherwise, after the call hasU
		/// reflects the last U or T in seq, and checkUorT stays true only if every character is U
		/// or T.
		/// </summary>
		public static Base[] getBases(ref bool hasU,ref bool checkUorT, string seq)
		{
			Base[] bases = new Base[seq.Length];
			if(checkUorT)
			{
				for (int i = 0; i < seq.Length; i++)
					bases[i] = getBase(seq[i]);
				return bases;
			}
			checkUorT = true;
			for (int i = 0; i < seq.Length; i++)
			{
				char c = Char.ToUpper(seq[i]);
				if(c == 'U')
				{
					hasU = true;
				}
				else if( c == 'T')
				{
					hasU = false;
				}
				else
				{
					checkUorT = false;
				}
				bases[i] = getBase(seq[i]);
			}
			return bases;
		}

		/// <summary>
		/// Reads getSeqLength bases from index 1; getReverseSeq and getReverseComplementSeq also
		/// skip index 0.
		/// </summary>
		public static string getRealSeq(FSUniv fsu)
		{
			return getRealSeq(fsu.Bases, 1, fsu.getSeqLength(), fsu.USignal);
		}
		public static string getRealSeq(Base[] seq)
		{
			return getRealSeq(seq, 0, seq.Length);
		}
		public static string getRealSeq(FSUniv fsu, StemLoopBase bound)
		{
			return getRealSeq(fsu.Bases, bound, fsu.USignal);
		}
		public static string getRealSeq(Base[] seq, StemLoopBase bound)
		{
			return getRealSeq(seq, bound, true);
		}
		/// <summary>
		/// The bound is inclusive at both ends.
		/// </summary>
		public static string getRealSeq(Base[] seq, StemLoopBase bound,bool getU)
		{
			string rs = "";
			for (int i = bound.start; i <= bound.end; i++)
				 rs += getChar(seq[i],getU);
			return rs;
		}
		public static string getRealSeq(FSUniv fsu, int startIndex, int size)
		{
			return getRealSeq(fsu.Bases, startIndex, size, fsu.USignal);
		}
		public static string getRealSeq(Base[] seq, int startIndex, int size)
		{
			return getRealSeq(seq, startIndex, size, true);
		}
		public static string getRealSeq(Base[] seq, int startIndex, int size, bool getU)
		{
			string rs = "";
			for (int i = 0; i < size; i++)
				rs += getChar(seq[i + startIndex], getU);
			return rs;
		}
		public static string getRealSeq(FSUniv fsu, int shift, int codonTerm, StemLoopBase bound)
		{
			return getRealSeq(fsu.Bases, shift, codonTerm, bound, fsu.USignal);
		}
		public static string getRealSeq(Base[] seq, int shift, int codonTerm, StemLoopBase bound)
		{
			return getRealSeq(seq, shift, codonTerm, bound,true);
		}
		public static string getRealSeq(FSUniv fsu, FSUnivModel model, StemLoopBase bound)
		{
			return getRealSeq(fsu.Bases, model.shift, model.codonTerm, bound, fsu.USignal);
		}
		public static string getRealSeq(Base[] seq, FSUnivModel model, StemLoopBase bound, bool getU)
		{
			return getRealSeq(seq, model.shift, model.codonTerm, bound, getU);
		}

		

		public static string getRealSeq(Base[] seq, int shift, int codonTerm, StemLoopBase bound, bool getU)
		{
			return getTermString(getRealSeq(seq, bound, getU), shift, codonTerm);
		}

		/// <summary>
		/// For any codonTerm other than 1, the first space goes after 3 - shift characters, then
		/// every codonTerm + 1 characters, where the +1 steps over the inserted space. For
		/// "AUGGCCUAA" with shift 0 and term 3, this gives "AUG GCC UAA " with a trailing space,
		/// because i may equal the length.
		/// </summary>
		public static string getTermString(string seq, int shift, int codonTerm)
		{
			string rs = seq;
			if (codonTerm != 1)
			{
				for (int i = 3 - shift; i <= rs.Length; i += codonTerm + 1)
					rs = rs.Insert(i, " ");
			}
			return rs;
		}


		public static string getRealSeq(FSUniv fsu, int codonTerm, StemLoopBase bound)
		{
			// The reading-frame phase of the bound counts from the zero-frame index, from 0 to
			// codonTerm-1 also for a bound that starts before it.
			int shift = ((bound.start - fsu.ZeroFrameIndex) % codonTerm + codonTerm) % codonTerm;
			// Zero frame at 10, a bound starting at 8 and codonTerm 3 give shift 1, so the first
			// space follows two bases.
			return getTermString(getRealSeq(fsu, bound), shift, codonTerm);
		}

		/// <summary>
		/// Input index i lands at end - i, so index 1 goes last and slot 0 keeps the default value.
		/// </summary>
		public static Base[] getReverseSeq(FSUniv fsu)
		{
			Base[] ret=new Base[fsu.Bases.Length];
			int end = fsu.Bases.Length;
			for (int i = 1; i < end; i++)
			{
				ret[end - i] = fsu.Bases[i];
			}
			return ret;
		}
		public static Base[] getReverseComplementSeq(FSUniv fsu)
		{
			Base[] ret = new Base[fsu.Bases.Length];
			int end = fsu.Bases.Length;
			for (int i = 1; i < end; i++)
			{
				ret[end - i] = getComplement(fsu.Bases[i]);
			}
			return ret;
		}
		/// <summary>
		/// Swaps C with G and maps A to T; T and every other value, ambiguity codes included, map
		/// to A.
		/// </summary>
		public static Base getComplement(Base b)
		{
			if (b == Base.C) return Base.G;
			if (b == Base.G) return Base.C;
			if (b == Base.A) return Base.T;
			return Base.A;
		}

		public static Base[] getRandomSeq(int size, Random random)
		{
			Base[] seq = new Base[size];
			Base[] items = new Base[4] {Base.A,Base.T, Base.G, Base.C };
			for (int i = 0; i < seq.Length; i++)
				seq[i] = items[random.Next(4)];
			return seq;
		}
		public static string getRandomSeq(int size)
		{
			// The seed is the current millisecond, so calls within the same millisecond return the
			// same string. Output may include U and ambiguity letters.
			Random r = new Random(System.DateTime.Now.Millisecond);
			string items = "AGCURYMKSWHBVDN";
			string res = "";
			for (int i = 0; i < size; i++)
				res += items[r.Next(items.Length)];
			return res;
		}


		/// <summary>
		/// Each code becomes the first of A, G and C present in its flags, otherwise T: R gives A,
		/// Y gives C, and K gives G.
		/// </summary>
		public static string getRandomSeqIn(string seq)
		{
			Base[] bases = getBases(seq);
			string res = "";

			for(int i =0 ;i < seq.Length;i++)
				if ((bases[i] & Base.A) > 0)
					res += "A";
				else if ((bases[i] & Base.G) > 0)
					res += "G";
				else if ((bases[i] & Base.C) > 0)
					res += "C";
				else res += "T";
			return res;
		}

	}
}
