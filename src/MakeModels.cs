/*
 * Builds ready-made frameshift models. setShiftTerm derives a pattern's shift, codon term and
 * length from where its commas sit, and getDefaultModel supplies one default sub-model per type.
 * The remaining methods assemble UnivModel sets from sub-models, spacer ranges and the frames they
 * overlap.
 */
using System;

namespace FSFinder
{
    public class MakeModels
    {
        public static void setShiftTerm(FSUnivModel fsm, String SignalPattern)
        {
            // Spaces are stripped first, so they affect neither the comma position nor the length.
            String sp = SignalPattern.Replace(" ", "");
            int shiftIndex = sp.IndexOf(',');

            if (shiftIndex >= 0)
            {
                // The first comma sets the shift: X,XXY,YYZ has it at 1, giving shift (3 - 1) % 3
                // = 2, codonTerm 3 and length 7; GG,GGG,CGA gives shift 1 and YTT,TRA gives 0.
                fsm.shift = (3 - shiftIndex) % 3;

                fsm.codonTerm = 3;
            }
            else
            {
                // Without a comma, shift is 0 and codonTerm is 1; in both cases the length counts
                // the pattern with commas removed.
                fsm.shift = 0;
                fsm.codonTerm = 1;
            }
            fsm.length = sp.Replace(",", "").Length;
        }

        public static FSUnivModel getDefaultModel(FSModelType type, FSModelRelated related)
        {
            switch (type)
            {
                case FSModelType.Pattern:
                    return new PatternModel(related, "X,XXY,YYZ", "NWH", "AAA", "TTT");
                case FSModelType.RNA_structure:
                    return new RNAStructureModel(related, RNAStrType.STEM_AND_PSEUDONOT);
                case FSModelType.Signal:
                    return new SignalModel(related, "GGGA", "AGGG", "GGAG", "GGGG", "AGGAGG", "GGGGG", "AGGA");
                case FSModelType.Count:
                    return new CounterModel(related, 5, "G>2");
                default:
                    // Any other type returns null, so callers must check the result.
                    return null;
            }
        }

        public static UnivModel[] ShewanellaModels()
        {
            UnivModel[] ums = new UnivModel[6];
            // A fresh array is allocated for each model below, so filling the next one never
            // writes into an array already handed to a UnivModel.
            FSUnivModel[] fsms = new FSUnivModel[3];

            fsms[0] = new SignalModel(FSModelRelated.PREV_RELATED, "GRRG");
            fsms[1] = new SignalModel(FSModelRelated.SINGLE, "A,AAG", "T,TTK");
            fsms[2] = new RNAStructureModel(FSModelRelated.PREV_RELATED, RNAStrType.STEM_AND_PSEUDONOT);

            // Spacer ranges are given as min~max text on the PREV_RELATED sub-models.
            fsms[0].setSpacers("8~14");
            fsms[2].setSpacers("4~8");

            ums[0] = new UnivModel("Shewanella1", 1, FrameType.MINUS1_FRAME, fsms);

            fsms = new FSUnivModel[3];
            fsms[0] = new SignalModel(FSModelRelated.PREV_RELATED, "GRRG");
            fsms[1] = new PatternModel(FSModelRelated.SINGLE, "X,XXY,YYZ", "NWH", "AAA", "TTT");
            fsms[2] = new RNAStructureModel(FSModelRelated.PREV_RELATED, RNAStrType.STEM_AND_PSEUDONOT);

            fsms[0].setSpacers("8~14");
            fsms[2].setSpacers("4~8");

            ums[1] = new UnivModel("Shewanella2", 1, FrameType.MINUS1_FRAME, fsms);

            fsms = new FSUnivModel[3];
            fsms[0] = new SignalModel(FSModelRelated.PREV_RELATED, "GRRG");
            fsms[1] = new SignalModel(FSModelRelated.SINGLE, "YTT,TRA", "YTT,TAG");
            fsms[2] = new RNAStructureModel(FSModelRelated.PREV_RELATED, RNAStrType.STEM_AND_PSEUDONOT);

            fsms[0].setSpacers("3~4");
            fsms[2].setSpacers("4~8");

            ums[2] = new UnivModel("Shewanella3", 1, FrameType.PLUS1_FRAME, fsms);

            fsms = new FSUnivModel[3];
            fsms[0] = new SignalModel(FSModelRelated.PREV_RELATED, "GRRG");
            fsms[1] = new SignalModel(FSModelRelated.SINGLE, "CCY,TRA", "CCY,TAG");
            fsms[2] = new RNAStructureModel(FSModelRelated.PREV_RELATED, RNAStrType.STEM_AND_PSEUDONOT);

            fsms[0].setSpacers("3~4");
            fsms[2].setSpacers("2~5");

            ums[3] = new UnivModel("Shewanella4", 1, FrameType.PLUS1_FRAME, fsms);

            fsms = new FSUnivModel[3];
            fsms[0] = new SignalModel(FSModelRelated.PREV_RELATED, "GRRG");
            fsms[1] = new SignalModel(FSModelRelated.SINGLE, "GG,GGG,CGA", "GG,GGG,TRR", "GG,GGG,AGR");
            fsms[2] = new RNAStructureModel(FSModelRelated.PREV_RELATED, RNAStrType.STEM_AND_PSEUDONOT);

            fsms[0].setSpacers("8~14");
            fsms[2].setSpacers("2~5");

            ums[4] = new UnivModel("Shewanella5", 1, FrameType.PLUS1_FRAME, fsms);

            fsms = new FSUnivModel[1];
            // The last model has a single sub-model and is searched against both the -1 and +1
            // frames.
            fsms[0] = new PatternModel(FSModelRelated.SINGLE, "XYXYXYXYX", "NW");
            ums[5] = new UnivModel("Shewanella6", 0, FrameType.BOTH, fsms);


            return ums;
        }

        public static UnivModel m1FrameShift()
        {
            FSUnivModel[] fsms = new FSUnivModel[2];
            fsms[0] = getDefaultModel(FSModelType.Pattern, FSModelRelated.SINGLE);
            fsms[1] = getDefaultModel(FSModelType.RNA_structure, FSModelRelated.PREV_RELATED);

            fsms[1].spacerMin = 4;
            fsms[1].spacerMax = 11;

            return new UnivModel("-1 frameshift signal", 0, FrameType.MINUS1_FRAME, fsms);
        }

        public static UnivModel p1ProkFrameShift()
        {
            FSUnivModel[] fsms = new FSUnivModel[2];
            fsms[0] = getDefaultModel(FSModelType.Signal, FSModelRelated.NEXT_RELATED);
            // The chained assignment sets spacerMin to 3 and then spacerMax to the same value,
            // fixing the spacer at exactly three.
            fsms[0].spacerMax = (fsms[0].spacerMin = 3);
            fsms[1] = new SignalModel(FSModelRelated.SINGLE, "CUU,URA,C");
            
            return new UnivModel("+1 prokaryote frameshift signal", 1, FrameType.PLUS1_FRAME, fsms);
        }

        public static UnivModel p1EukaFrameShift()
        {
            FSUnivModel[] fsms = new FSUnivModel[2];
            fsms[0] = new SignalModel(FSModelRelated.SINGLE, "UUU,UGA", "YCC,UGA");
            fsms[1] = getDefaultModel(FSModelType.RNA_structure, FSModelRelated.PREV_RELATED);

            fsms[1].spacerMin = 4;
            fsms[1].spacerMax = 11;

            return new UnivModel("+1 eukaryote frameshift signal", 0, FrameType.PLUS1_FRAME, fsms);
        }
    }
}
