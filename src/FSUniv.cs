/*
 * Holds a base sequence with its three reading frames and runs frameshift models over it.
 * Construction loads or takes the bases and may reverse-complement them. It then finds start and
 * stop codons per frame and gets gene regions, either from those stop codons or from a gene search
 * on a FASTA file, before evaluating every model. Each frame's FSUnivByCodon caches one match and
 * one overlap set per model: find fills a slot only while it is null, and reset clears the slots.
 * Frames rotate around zeroFrameIndex, and selectModel(-1) merges the results of all models for
 * the current zero frame.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PVS;

namespace FSFinder
{
    public class FSUniv
    {
        protected OPEN_MODE openmode;
        /// <summary>
        /// One entry per reading frame, indexed 0 to 2; each entry's matches and selectedRegion
        /// arrays are indexed by model and their slots start out null.
        /// </summary>
        protected FSUnivByCodon[] fsuCodon;
        protected UnivModel[] ums;
        protected Base[] bases;
        /// <summary>
        /// Matches from the latest selectModel call: those of one model in the current frame, or
        /// after findAll those of all models merged and sorted.
        /// </summary>
        protected ModelNMatch[] finded = null;
        protected OverlapRegions ovRegion;

        /// <summary>
        /// -1 means no single model is selected and the merged results of findAll are current.
        /// </summary>
        protected int selectedModelIndex = 0;
        /// <summary>
        /// Filled by the file reader through a ref argument; when false, findGene switches the gene
        /// search to the fallback file name.
        /// </summary>
        protected bool uSignal = true;
        /// <summary>
        /// Which of the three frames counts as the zero frame; the -1 and +1 frames are its
        /// neighbours with wrap-around.
        /// </summary>
        protected int zeroFrameIndex = 1;

        public ModelNMatch[] Finded
        {
            get
            {
                return finded;
            }
        }

        public bool USignal
        {
            get
            {
                return uSignal;
            }
        }

        public Base[] Bases
        {
            get
            {
                return bases;
            }
        }

        public OPEN_MODE Openmode
        {
            get
            {
                return openmode;
            }
        }

        public UnivModel[] Ums
        {
            get
            {
                return ums;
            }
        }

        public int ZeroFrameIndex
        {
            get
            {
                return zeroFrameIndex;
            }
        }

        public FSUnivByCodon[] FsuCodon
        {
            get
            {
                return fsuCodon;
            }
        }

        public OverlapRegions OvRegion
        {
            get
            {
                // After findAll the merged overlaps of all models are returned; otherwise the
                // cached overlaps of the selected model in the current frame.
                if (selectedModelIndex < 0)
                {
                    return ovRegion;
                }
                else
                {
                    return curruntOverlaps();
                }
            }
        }

        public FSUniv(String fileName, OPEN_MODE Openmode, params UnivModel[] Models)
        {
            this.openmode = Openmode;
            bases = FSUnivCalculator.readFile(fileName, ref uSignal);

            this.ums = Models;

            // The reverse complement is taken before codons are searched, so all frames and genes
            // refer to the complemented strand.
            if ((Openmode & OPEN_MODE.REVER_COMPLE) > 0)
            {
                bases = BaseCss.getReverseComplementSeq(this);
            }

            // Per-frame slots must exist before findeSSCodon, and codons before findGene, which in
            // SSCODON mode builds genes from each frame's stop codons.
            fsuCodon = new FSUnivByCodon[3];

            for (int a = 0; a < 3; a++)
            {
                fsuCodon[a] = new FSUnivByCodon();
                fsuCodon[a].matches = new UnivMatch[ums.Length];
                fsuCodon[a].selectedRegion = new OverlapRegions[ums.Length];
            }

            findeSSCodon();

            findGene(fileName);

            selectModel(-1);
        }

        public FSUniv(Base[] Bases, OPEN_MODE Openmode, params UnivModel[] Models)
        {
            this.openmode = Openmode;
            bases = Bases;

            this.ums = Models;

            fsuCodon = new FSUnivByCodon[3];

            for (int a = 0; a < 3; a++)
            {
                fsuCodon[a] = new FSUnivByCodon();
                fsuCodon[a].matches = new UnivMatch[ums.Length];
                fsuCodon[a].selectedRegion = new OverlapRegions[ums.Length];
            }

            findeSSCodon();

            // No file backs these bases, so outside SSCODON mode findGene falls back to a
            // temporary name and the bases are written to a FASTA file for the gene search.
            findGene("");

            selectModel(-1);
        }


        public void reset(String fileName, OPEN_MODE Openmode, params UnivModel[] Models)
        {
            this.ums = Models;
            // The old method flags and strand flags are taken before openmode is overwritten, so
            // the tests below compare the new mode with the old one.
            OPEN_MODE mMode = openmode & (OPEN_MODE.SSCODON | OPEN_MODE.CIRCLE);
            OPEN_MODE rMode = openmode & (OPEN_MODE.LINEAR | OPEN_MODE.REVER_COMPLE);

            if (openmode != Openmode)
            {
                // The new mode is set first, so the genes are found in it.
                openmode = Openmode;
                // When the new mode shares no strand flag with the old one, the sequence is
                // reverse-complemented in place, as the file constructor does, and its codons
                // are found again.
                if ((rMode & Openmode) == 0)
                {
                    bases = BaseCss.getReverseComplementSeq(this);
                    findeSSCodon();
                }

                if ((rMode & Openmode) == 0 || (mMode & Openmode) == 0)
                {
                    findGene(fileName);
                }
            }

            // The model list may have changed, so every frame's cached matches and overlaps are
            // dropped and rebuilt through selectModel(-1).
            for (int a = 0; a < 3; a++)
            {
                fsuCodon[a].matches = new UnivMatch[ums.Length];
                fsuCodon[a].selectedRegion = new OverlapRegions[ums.Length];
            }

            selectModel(-1);
        }

        public int getFrame(FrameType frametype)
        {
            // With zeroFrameIndex 0 the -1 frame is 2 and the +1 frame is 1; with the default of 1
            // they are 0 and 2.
            switch (frametype)
            {
                case FrameType.MINUS1_FRAME:
                    return shiftLeft(zeroFrameIndex);
                case FrameType.PLUS1_FRAME:
                    return shiftRight(zeroFrameIndex);
                default:
                    return zeroFrameIndex;
            }
        }

        public startStopCodon getCodons(FrameType frametype)
        {
            return fsuCodon[getFrame(frametype)].SSCodons;
        }


        public void moveFrame(bool plus)
        {
            if (plus)
            {
                zeroFrameIndex = shiftRight(zeroFrameIndex);
            }
            else
            {
                zeroFrameIndex = shiftLeft(zeroFrameIndex);
            }
            // Results are cached per frame, so reselecting the same index, or -1 for all models,
            // rebuilds finded and the overlaps for the new zero frame.
            selectModel(selectedModelIndex);
        }

        public int getIndex(int idx)
        {
            // Outside LINEAR mode a position is mirrored against the array length; with 101 bases,
            // index 1 maps to 100.
            if ((openmode & OPEN_MODE.LINEAR) > 0)
            {
                return idx;
            }
            else
            {
                return bases.Length - idx;
            }
        }

        public int getSeqLength()
        {
            return bases.Length - 1;
        }

        public void selectModel(int index)
        {
            selectedModelIndex = index;

            if (selectedModelIndex < 0)
            {
                findAll();
                return;
            }

            find();
        }

        protected UnivModel curruntModel()
        {
            return ums[selectedModelIndex];
        }

        protected UnivMatch curruntMatch()
        {
            return fsuCodon[zeroFrameIndex].matches[selectedModelIndex];
        }

        protected FSUnivModel curruntMainModel()
        {
            return ums[selectedModelIndex].models[ums[selectedModelIndex].mainLevel];
        }

        protected OverlapRegions curruntOverlaps()
        {
            return fsuCodon[zeroFrameIndex].selectedRegion[selectedModelIndex];
        }

        public FSUnivByCodon curruntCodons()
        {
            return fsuCodon[zeroFrameIndex];
        }

        protected int M1Frame()
        {
            return shiftLeft(zeroFrameIndex);
        }
        
        protected int P1Frame()
        {
            return shiftRight(zeroFrameIndex);
        }

        protected int shiftLeft(int frameNumber)
        {
            frameNumber--;

            return frameNumber >= 0 ? frameNumber : 2;
        }

        protected int shiftRight(int frameNumber)
        {
            frameNumber++;

            return frameNumber <= 2 ? frameNumber : 0;
        }

        public void findAll()
        {
            // Each call runs find with selectedModelIndex set to a, filling that model's cached
            // match and overlaps for the current frame; finded is overwritten each time and
            // rebuilt below.
            for (int a = 0; a < ums.Length; a++)
            {
                this.selectModel(a);
            }
            FSUnivByCodon fsuc = this.curruntCodons();

            // the code below result of searching.

            int length = 0;
            int overLen = 0;
            // This first pass only sizes the combined arrays, so finded and oo are each allocated
            // once.
            for (int a = 0; a < ums.Length; a++)
            {
                length += fsuc.matches[a].mainMatch().Length;
                overLen += fsuc.selectedRegion[a].overlaps.Length;
            }
            finded = new ModelNMatch[length];
            Overlap[] oo = new Overlap[overLen];
            length = 0;
            overLen = 0;
            
            for (int a = 0; a < ums.Length; a++)
            {
                UnivMatch um = fsuc.matches[a];
                int Length = um.mainMatch().Length;

                for (int m = 0; m < Length; m++)
                {
                    finded[length++] = new ModelNMatch(this, a, um, m);
                }
                Length = fsuc.selectedRegion[a].overlaps.Length;
                for (int o = 0; o < Length; o++)
                {
                    oo[overLen++] = fsuc.selectedRegion[a].overlaps[o];
                }
            }

            // Sorting puts overlaps found by different models side by side, so the loop below only
            // has to compare neighbours.
            Sort.sort(finded);
            Sort.sort(oo);

            if (oo.Length != 0)
            {
                List ll = new List();
                ll.add(oo[0]);
                for (int a = 1; a < oo.Length; a++)
                {
                    // An entry is kept only when != says it differs from the one before it; the
                    // array is replaced only if something was dropped.
                    if (oo[a] != oo[a - 1])
                    {
                        ll.add(oo[a]);
                    }
                }
                if (ll.count != oo.Length)
                {
                    oo = (Overlap[])ll.toArray(typeof(Overlap));
                }
            }

            this.ovRegion = new OverlapRegions(oo);

            // The loop above left the last model selected; going back to -1 makes OvRegion return
            // the merged set.
            selectedModelIndex = -1;
        }

        protected void find()
        {
            // Computed once per frame and model; setSelectedOverlapRegion reads curruntMatch, so
            // the new match must be stored first.
            if (this.curruntMatch() == null)
            {
                fsuCodon[zeroFrameIndex].matches[selectedModelIndex] = new UnivMatch(this, curruntModel());

                this.setSelectedOverlapRegion();
            }

            UnivModel um = this.curruntModel();
            UnivMatch match = this.curruntMatch();

            this.finded = new ModelNMatch[match.mainMatch().Length];

            // finded[a] is built from main match a, so index b in finded lines up with
            // match.mInfo[b] below.
            for (int a = 0; a < finded.Length; a++)
            {
                finded[a] = new ModelNMatch(this, selectedModelIndex, match, a);
            }

            Overlap[] oo = this.curruntOverlaps().overlaps;

            for (int a = 0; a < oo.Length; a++)
            {
                // Starting at the index found for the overlap start, matches are flagged until
                // one's sort value passes the overlap end; the early break relies on finded being
                // in ascending sort-value order.
                int index = FindArrIndex.getIndexOfArray(oo[a].overlap.start, finded);

                for (int b = index; b < finded.Length; b++)
                {
                    if (finded[b].getSortValue() > oo[a].overlap.end)
                    {
                        break;
                    }
                    match.mInfo[b].inOverlap = true;
                }
            }
        }

        /// <summary>
        /// Walks a codon list in ascending index with a cursor the caller keeps across regions.
        /// Codons before region.start are skipped for good, and the cursor stops on a codon inside
        /// the region (true) or past its end (false). For region 10 to 40 with codons at 5 and 12,
        /// it moves past 5 and returns true at 12, leaving the cursor on 12.
        /// </summary>
        protected bool hasCodon(StemLoopBase region, Codon[] codon, ref int sscIndex)
        {
            // A frame without such codons has a null array.
            while (codon != null && sscIndex < codon.Length)
            {
                if (region.start <= codon[sscIndex].index)// start
                {
                    if (region.end < codon[sscIndex].index)
                    {
                        break;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    sscIndex++;
                }
            }
            return false;
        }

        protected void setSelectedOverlapRegion()
        {
            // overlapFrame is a flag set, so one model may collect overlaps against the -1 frame,
            // the +1 frame or both.
            FrameType target = curruntModel().overlapFrame;
            List sll = new List();

            if ((target & FrameType.MINUS1_FRAME) > 0)
            {
                this.setSelectedOverlapRegions(FrameType.MINUS1_FRAME, sll);
            }

            if ((target & FrameType.PLUS1_FRAME) > 0)
            {
                this.setSelectedOverlapRegions(FrameType.PLUS1_FRAME, sll);
            }
            
            Overlap[] oo = (Overlap[])sll.toArray(typeof(Overlap));
            // Each pass appends its own ordered list, so the combined list can only be out of
            // order when both frames were searched.
            if (target == FrameType.BOTH)
            {
                Sort.sort(oo);
            }
            curruntCodons().selectedRegion[selectedModelIndex] = new OverlapRegions(oo);
        }

        protected void setSelectedOverlapRegions(FrameType overlapFrame, List sll)
        {
            Gene gene = this.curruntCodons().gene;
            Gene revGene = overlapFrame == FrameType.MINUS1_FRAME ? this.fsuCodon[M1Frame()].gene : this.fsuCodon[P1Frame()].gene;
            // A frame without a stop codon has no gene regions, so no overlap.
            if (gene.regions == null || revGene.regions == null) return;

            // gstart, sstart, idx and revIndex only move forward across all loops, so regions,
            // codons and matches are each expected in ascending position order.
            int gstart = 0;
            int sstart = 0;
            
            Codon[] gsscr = this.curruntCodons().SSCodons.startCodons;
            Codon[] sssc2 = overlapFrame == FrameType.MINUS1_FRAME ? this.fsuCodon[M1Frame()].SSCodons.startCodons : this.fsuCodon[P1Frame()].SSCodons.startCodons;
            int idx = 0;
            int revIndex = 0;
            int selectedOverFrame = 0;

            FSUnivMatch[] matches = ((UnivMatch)this.curruntMatch()).mainMatch();
            // With COMPLET_OVERLAP, regions must stand in the OVERED relation and the
            // shifted-frame region must also hold a start codon; otherwise OVERLAPED is enough.
            PosRelation flag = (openmode & OPEN_MODE.COMPLET_OVERLAP) > 0 ? PosRelation.OVERED : PosRelation.OVERLAPED;
            
            for (int a = 0; a < gene.regions.Length; a++)
            {
                // revIndex is not reset for each gene region, so the scan resumes where the
                // previous region stopped at a RIGHT_OUT relation.
                for (; revIndex < revGene.regions.Length; revIndex++)
                {
                    PosRelation position = gene.regions[a].getPosRelation(revGene.regions[revIndex]);
                    if (position == PosRelation.RIGHT_OUT)
                    {
                        break;
                    }
                    if (position == flag && this.hasCodon(gene.regions[a], gsscr, ref gstart))
                    {
                        if ((openmode & OPEN_MODE.COMPLET_OVERLAP) == 0 || this.hasCodon(revGene.regions[revIndex], sssc2, ref sstart))
                        {
                            Overlap overlap = new Overlap(gene.regions[a], revGene.regions[revIndex], overlapFrame, selectedModelIndex);


                            // An overlap is recorded only if a main match's sort value falls
                            // inside it; that match is then consumed (idx++), so it cannot select
                            // a second overlap.
                            for (; idx < matches.Length; idx++)
                            {
                                PosRelation relation = overlap.overlap.getPosRelation(matches[idx].getSortValue(), matches[idx].getSortValue());

                                if ((relation & (PosRelation.IN | PosRelation.EQUAL)) > 0)
                                {
                                    sll.add(overlap);
                                    int nextLen = Math.Max(overlap.pivot.length(), overlap.other.length());
                                    if (selectedOverFrame < nextLen)
                                    {   //find longest overlap, but it don't need yet.
                                        selectedOverFrame = nextLen;
                                    }
                                    idx++;
                                    break;
                                }
                                else if ((relation & PosRelation.RIGHT_OUT) > 0)
                                {
                                    // A match before the overlap is passed over; one after it
                                    // ends the scan for this overlap.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        protected void findeSSCodon()
        {
            for (int a = 0; a < 3; a++)
            {
                fsuCodon[a].SSCodons = new startStopCodon(bases, a);
            }
        }

        protected void findGene(String fileName)
        {
            // In SSCODON mode each frame's gene regions come from its own stop codons, bounded by
            // the last base index, and no file is used.
            if ((openmode & OPEN_MODE.SSCODON) > 0)
            {
                for (int a = 0; a < 3; a++)
                {
                    fsuCodon[a].gene = new Gene(fsuCodon[a].SSCodons.stopCodons, bases.Length - 1);
                }
                return;
            }

            // An empty name or a false uSignal from the reader sends the gene search through a
            // FASTA file derived from tmp.gbk.
            if(String.IsNullOrEmpty(fileName) || !uSignal) {
                fileName = "tmp.gbk";
            }

            findOtherGene(fileName);
        }

        protected void findOtherGene(String filename)
        {
            String fastaFile = filename;
            // The last four characters are replaced, so seq.gbk becomes seq.fasta and tmp.gbk
            // becomes tmp.fasta.
            if (!fastaFile.EndsWith("fasta"))
            {
                fastaFile = fastaFile.Substring(0, fastaFile.Length - 4) + ".fasta";
            }

            // A temporary FASTA file is written when the name changed or the bases shown are the
            // file's reverse complement, and then deleted after the gene search.
            bool saved = !fastaFile.Equals(filename) || (openmode & OPEN_MODE.REVER_COMPLE) > 0;
            if (saved)
            {
                // The path returned by saveFastaFile is the one searched and later deleted.
                fastaFile = SaveFiles.saveFastaFile(fastaFile, bases);
            }

            GeneFromDLL.getGeneList(fastaFile, this);

            if (saved)
            {
                File.Delete(fastaFile);
            }
        }

        public int getStopCodon(int startIndex, FrameType frametype, bool downStream)
        {
            int targetFrame = getFrame(frametype);
            // Rounds the position down onto the target frame's codon grid: start 10 in frame 2
            // gives (8 / 3) * 3 + 2 = 8. Below the frame offset the division truncates toward
            // zero, so start 1 in frame 2 gives 2.
            int arrangedStartIndex = (startIndex - targetFrame) / 3;
            arrangedStartIndex = (arrangedStartIndex) * 3 + targetFrame;

            // A downStream search looks backward from the aligned codon itself; otherwise the
            // forward search starts one codon after it.
            if(downStream) {
                return getPrevStopCodon(arrangedStartIndex);
            }
            return getNextStopCodon(arrangedStartIndex + 3);
        }

        protected int getNextStopCodon(int startIndex) {
            // The last full codon starts at bases.Length - 3; if no stop codon is found, that
            // index is returned instead.
            int maxIndex = bases.Length - 3;
            for (int a = startIndex; a <= maxIndex; a += 3) {
                if (startStopCodon.isStopCodon(bases, a)) {
                    return a;
                }
            }
            return maxIndex;
        }

        protected int getPrevStopCodon(int endIndex) {
            // Steps back one codon at a time while the index is at least 3; if no stop codon is
            // found, 1 is returned.
            for (int a = endIndex; a >= 3; a -= 3) {
                if (startStopCodon.isStopCodon(bases, a)) {
                    return a;
                }
            }
            return 1;
        }
    }
}
