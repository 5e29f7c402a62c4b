/*
 * Reads a nucleotide sequence file into one Base array whose slot 0 holds Base.NUN, so sequence
 * positions start at 1. A name ending ".fasta" (any case) takes every non-blank line not starting
 * with ">". Any other file is scanned to the "ORIGIN" line, and each later line is stripped to its
 * letters. Each kept line goes through BaseCss.getBases into a list, and the pieces are then
 * copied in order into the result.
 */
using System;
using System.IO;
using PVS;

namespace FSFinder
{

	/// <summary>
	/// file에서 Base[] 를 출력
	/// </summary>
	public class FSUnivCalculator
	{
		//file에서 Base를 읽어들인다.
		//Fasta 형만 지원한다.
		public static Base[] readFile(string fileName, ref bool uSignal)
		{
			StreamReader sr = new StreamReader(fileName);
			fileName = fileName.ToLower();
			PVS.List tempBaseList = new List();
			// Starts at 1 to reserve slot 0, then adds each kept line's length; for example, two
			// 60-letter lines give 121.
			int resultBaseSize = 1;

            // Receives getBases's second ref flag, which this method does not use.
            bool dummy = false;

			if (fileName.EndsWith(".fasta"))
			{
				string tempStr = sr.ReadLine();
				while (tempStr != null)
				{
					tempStr = tempStr.Replace(" ", "");
					if (!(tempStr=="") && !(tempStr.StartsWith(">")))
					{
						tempBaseList.add(BaseCss.getBases(ref uSignal,ref dummy,tempStr));
						resultBaseSize += tempStr.Length;
					}
					tempStr = sr.ReadLine();
				}
			}
			else
			{
				string tempStr = sr.ReadLine();
				while (tempStr != null)
				{
					tempStr.Replace(" ", "");
					if (tempStr.StartsWith("ORIGIN"))
						break;
					tempStr = sr.ReadLine();
				}
				tempStr = sr.ReadLine();
				while (tempStr != null)
				{
					if (tempStr.Length >= 10)
					{
						tempStr = tempStr.Replace(" ", "");
						// Trims to the span from the first to the last letter, dropping the
						// position number; for example, "1 gatcc" becomes "1gatcc" and then
						// "gatcc".
						int from = 0, to = tempStr.Length - 1;
						for (; from < tempStr.Length; from++)
						{
							if (Char.IsLetter(tempStr, from)) break;
						}
						for (; to >= 0; to--)
						{
							if (Char.IsLetter(tempStr, to)) break;
						}
						tempStr = tempStr.Substring(from, (to - from + 1));
						if (!(tempStr==""))
						{
							tempBaseList.add(BaseCss.getBases(ref uSignal,ref dummy,tempStr));
							resultBaseSize += tempStr.Length;
						}
					}
					tempStr = sr.ReadLine();
				}
			}		

			sr.Close();

			Base[] resultBases = new Base[resultBaseSize];	
			// Slot 0 is filled so the copy below starts at index 1.
			resultBases[0] = Base.NUN;			
			int tempIndex = 1;
			ListBase tempNode = tempBaseList.head;
			while (tempBaseList.foreachListItem(ref tempNode))
			{
				Base[] tempBases = (Base[])((ListItem)tempNode).obj;
				for (int i = 0; i < tempBases.Length; i++)
				{
					resultBases[tempIndex++] = tempBases[i];
				}
			}
			return resultBases;
		}
	}
}
