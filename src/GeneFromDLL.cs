/*
 * Calls a native library to find genes in a sequence file, copies its three result lists into the
 * codon slots of an FSUniv as sorted regions, then frees the native data. getGeneList fixes the
 * order: native search, deletion of the error file, copying, then freeing. The copy must finish
 * before deleteGeneData, because it reads fGene. resultLength and fGene are static and shared by
 * these steps, so one sequence must complete before another begins.
 */
using System;
using System.IO;
namespace FSFinder
{
	public class GeneFromDLL
	{
		public static int[] resultLength = new int[3];

		/// <summary>
		/// Holds three native lists; setfsFinderORFs reads resultLength[k] entries from fGene[k].
		/// </summary>
		public static unsafe Fsfinder_Gene** fGene;

        [System.Runtime.InteropServices.DllImport("FSFinderFG.dll", EntryPoint = "findgene")]
        private static unsafe extern Fsfinder_Gene** findgene(string fileName, string errorName, int[] resultLength);

        [System.Runtime.InteropServices.DllImport("FSFinderFG.dll", EntryPoint = "deleteGeneData")]
        private static unsafe extern void deleteGeneData(Fsfinder_Gene** fg);

		public static void getGeneList(string fileName, FSUniv fsu)
		{
			// Drops five characters and appends "error": "seq.fasta" becomes "seq.error", or
			// "seq(1).error" if that file already exists.
			string text = SaveFiles.checkFileName(fileName.Substring(0, fileName.Length - 5) + "error", "error");
			findGene(fileName, text);
			File.Delete(text);
            setfsFinderORFs(fsu);

            unsafe
            {
                deleteGeneData(fGene);
            }
		}


        public static unsafe void findGene(string fileName, string errorName)
        {
            fGene = findgene(fileName, errorName, resultLength);
        }

		public static void setfsFinderORFs(FSUniv fsu)
		{
            // Native list 2 fills slot 0 as ORF_1, list 0 fills slot 1 as ORF_2, and list 1 fills
            // slot 2 as ORF_3.
            fsu.FsuCodon[0].gene = setfsFinderORFs(2, fsu, FrameType.ORF_1);
            fsu.FsuCodon[1].gene = setfsFinderORFs(0, fsu, FrameType.ORF_2);
            fsu.FsuCodon[2].gene = setfsFinderORFs(1, fsu, FrameType.ORF_3);
		}

        public static unsafe Gene setfsFinderORFs(int index, FSUniv fsu, FrameType frametype)
        {
            Gene result = new Gene();
            Int32 tlength = resultLength[index];
            result.regions = new PVS.StemLoopBase[tlength];
            Fsfinder_Gene* gene = fGene[index];
            for (int i = 0; i < tlength; i ++ )
            {
                // Each native start and end is passed through getStopCodon, with true for the
                // start and false for the end; stemSize is 0.
                result.regions[i] = new PVS.StemLoopBase(fsu.getStopCodon(gene[i].start, frametype, true), fsu.getStopCodon(gene[i].end, frametype, false), 0);
            }
            // Sorted ascending by start.
            PVS.Sort.sort(result.regions);
            return result;
        }
	}
}
