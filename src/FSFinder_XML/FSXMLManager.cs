/*
 * Builds an XML-serializable report from an FSUniv search. FSXMLReport's constructor drives the
 * work: over three passes it calls moveFrame, converts each Finded entry into an FSXMLResult, and
 * attaches overlapping genes from OvRegion. It matches those genes by walking the overlap list in
 * step with the results. Each FSXMLResult holds its common signal, one MultiMatches per model
 * component with spacer lengths, and those overlaps. MultiMatches and the FSUnivMatch subclasses
 * are flat copies of the search objects, keeping only positions and stem sizes, and their
 * attributes set the element names that XmlSerializer writes.
 */
using System;

using System.Collections.Generic;
using PVS;
using FSFinder;
using System.Xml.Serialization;
namespace FSFinder_XML
{
    [XmlRoot("FSFinder_Report")]
    public class FSXMLReport
    {
        [XmlElement("FSFinder_Model_List")]
        public FSUnivModelForXML model;

        [XmlArray(ElementName="FSFinder_Search_Result_List")]

        [XmlArrayItem(ElementName = "FSFinder_Search_Result")]
        public FSXMLResult[] results;

        public FSXMLReport() { }

        public FSXMLReport(FSUniv fsu)
        {
            model = new FSUnivModelForXML(fsu.Ums);
            List plist = new List();
            // Each of the three passes calls moveFrame(true) before reading Finded and OvRegion,
            // so every read comes after a move.
            for (int i = 0; i < 3; i++)
            {
                fsu.moveFrame(true);
                FSXMLResult[] _results = new FSXMLResult[fsu.Finded.Length];
                for (int j = 0; j < fsu.Finded.Length; j++)
                {
                    _results[j] = new FSXMLResult(fsu, fsu.Finded[j]);
                    plist.add(_results[j]);
                }
                // The overlap cursor is shared by all results of this pass, so each result resumes
                // the scan where the previous one stopped; this relies on results and overlaps
                // both running left to right.
                int overlapindex = 0;
                Overlap[] overlaps = fsu.OvRegion.overlaps;
                for (int j = 0; j < _results.Length; j++)
                {
                    List overlapList = new List();
                    for (; overlapindex < overlaps.Length; overlapindex++)
                    {
                        StemLoopBase Frame0Bound = fsu.Finded[j].mainMatch.bound;
                        // An overlap counts when the result's bound starts at or before the
                        // overlap's end. Overlaps ending earlier are skipped for good, because the
                        // cursor moves past them.
                        if (Frame0Bound.start <= overlaps[overlapindex].overlap.end)
                        {
                            // An overlap starting after the result ends stops the scan. For
                            // example, a bound of 100-150 takes an overlap at 140-200 and stops at
                            // one at 160-200.
                            if (Frame0Bound.end < overlaps[overlapindex].overlap.start)
                                break;
                            // The first overlap found for a result also contributes its pivot
                            // gene, stored as frame 0, so a non-empty list always starts with the
                            // pivot.
                            if (overlapList.count == 0)
                                overlapList.add(new FSExtendedGene(0, overlaps[overlapindex].pivot));

                            // Overlaps carrying the MINUS1 bit are stored as frame -1, and all
                            // others as +1.
                            if ((overlaps[overlapindex].overlapFrame & FrameType.MINUS1_FRAME) > 0)
                            {
                                overlapList.add(new FSExtendedGene(-1, overlaps[overlapindex].other));
                            }
                            else
                                overlapList.add(new FSExtendedGene(+1, overlaps[overlapindex].other));
                        }
                    }
                    if (overlapList.count != 0)
                    {
                        // Steps the scan back so overlaps found for this result are rescanned for
                        // the next one. With count 3 (the pivot and two overlaps) it moves back 2.
                        overlapindex -= (overlapList.count - 1);
                        _results[j].Overlap = (FSExtendedGene[])overlapList.toArray(typeof(FSExtendedGene));
                    }
                }
            }
            // All passes are pooled into one array and handed to Sort.sort, which gets each
            // result's common-signal start through IforSort.
            results = (FSXMLResult[])plist.toArray(typeof(FSXMLResult));
            Sort.sort(results);
        }
    }

    /// <summary>
    /// One gene in an overlap group: frame 0 is the pivot, and -1 or +1 marks the gene in the
    /// shifted frame. Start and end are copied from a StemLoopBase bound.
    /// </summary>
    public class FSExtendedGene
    {
        public int frame = 0;
        public int start = 0;
        public int end = 0;
        public int[] startCodons = null;
        public int[] stopCodons = null;
        public FSExtendedGene() { }
        public FSExtendedGene(int Frame, StemLoopBase bound)
        {
            frame = Frame;
            start = bound.start;
            end = bound.end;
        }
    }

    /// <summary>
    /// Sequence text and start position of the region spanned by a result's common signals.
    /// </summary>
    public class CommonSignal
    {
        public string signal;
        public int startIndex;
        public CommonSignal() { }
    }
    public class FSXMLResult : IforSort
    {
        [XmlAttribute("Model_index")]
        public int modelIndex = 0;
        [XmlAttribute("Frame")]
        public int frame = 0;
        [XmlElement("Common_Signal")]
        public CommonSignal commonSignal;
        public FSExtendedGene[] Overlap;
        [XmlArray(ElementName="Result")]
        [XmlArrayItem(ElementName="Matches")]            
        public MultiMatches[] matches;
        public FSXMLResult() { }
        public FSXMLResult(FSUniv fsu, ModelNMatch mnm)
        {
            commonSignal = new CommonSignal();

            
            // The common-signal region for this match index supplies both the start position and
            // the sequence text via BaseCss.getRealSeq.
            StemLoopBase Match = mnm.match.getWholeCommonSignals(mnm.matchindex);
            commonSignal.startIndex = Match.start;
            commonSignal.signal = BaseCss.getRealSeq(fsu, Match);

            // Stored one-based, so the first model is written as 1. The frame is stored as
            // ZeroFrameIndex minus one.
            modelIndex = mnm.modelIndex + 1;
            frame = fsu.ZeroFrameIndex - 1;

            // One MultiMatches per model component, filled with the component matches linked to
            // this result's main match.
            matches = new MultiMatches[mnm.model.models.Length];
            for (int i = 0; i < matches.Length; i++)
            {
                FSFinder.FSUnivMatch[] m = mnm.match.getMathcesConnectedWithMainMatch(i, mnm.matchindex);

                FSModelType modeltype = mnm.model.models[i].getModelType();
                switch (modeltype)
                {

                    case FSModelType.Pattern:
                        matches[i] = new MultiMatches(FSModelType.Pattern, m);
                        break;
                    case FSModelType.RNA_structure:
                        matches[i] = new MultiMatches(FSModelType.RNA_structure, m);
                        break;
                    case FSModelType.Count:
                        matches[i] = new MultiMatches(FSModelType.Count, m);
                        break;
                    case FSModelType.Signal:
                        matches[i] = new MultiMatches(FSModelType.Signal, m);
                        break;
                }

                // For later components, prevSpacer is the gap after the linked match of the
                // previous component, found through m[j].left.start. The -1 makes adjacent matches
                // read 0: if the previous match ends at 120 and this one starts at 121, the gap is
                // 0.
                if (i != 0)
                {
                    for (int j = 0; j < matches[i].matches.Length; j++)
                    {
                        matches[i].matches[j].prevSpacer = (matches[i].matches[j].start - mnm.match.matches[i - 1][m[j].left.start].bound.end)-1;

                    }
                }
                else
                {
                    // The first component is measured from the common-signal start without the -1,
                    // so a match starting exactly there gets 0.
                    for (int j = 0; j < matches[i].matches.Length; j++)
                    {
                        matches[i].matches[j].prevSpacer = matches[i].matches[j].start - Match.start;
                    }
                }
            }
        }
        /// <summary>
        /// Sort key: the common-signal start.
        /// </summary>
        public int getSortValue()
        {
            return commonSignal.startIndex;
        }
    }

    public class MultiMatches
    {
        [XmlAttribute]
        public FSModelType type;

        /// <summary>
        /// XmlSerializer picks the element name from each entry's runtime type. NoMatch is written
        /// as No_Match and a plain SingleMatch as Signal.
        /// </summary>
        [XmlElement(typeof(NoMatch), ElementName = "No_Match")]
        [XmlElement(typeof(Stem), ElementName = "Stem")]
        [XmlElement(typeof(Pseudoknot), ElementName = "Pseudoknot")]
        [XmlElement(typeof(SingleMatch), ElementName = "Signal")]
        public FSUnivMatch[] matches;
        public MultiMatches() { }
        public MultiMatches(FSModelType Type, FSFinder.FSUnivMatch[] Match)
        {
            type = Type;
            // Empty input leaves matches null, so no match elements are written.
            if (Match.Length == 0) return;
            matches = new FSUnivMatch[Match.Length];

            // If the first match is unmatched, only slot 0 is filled, with a NoMatch, and the
            // remaining slots stay null.
            if (!Match[0].isMatched())
            {
                matches[0] = new NoMatch(Match[0]);
                return;
            }
            if (Type == FSModelType.RNA_structure)
            {

                // The exact runtime type is compared, so only FSFinder.Pseudoknot itself becomes a
                // Pseudoknot; every other structure match becomes a Stem.
                for (int i = 0; i < matches.Length; i++)
                    if (Match[i].GetType() == typeof(FSFinder.Pseudoknot))
                        matches[i] = new Pseudoknot(Match[i]);
                    else
                        matches[i] = new Stem(Match[i]);
            }
            else
            {
                for (int i = 0; i < matches.Length; i++)
                    matches[i] = new SingleMatch(Match[i]);
            }
        }
    }
    /// <summary>
    /// Serializable position of one match, copied from the search match's bound. FSXMLResult fills
    /// prevSpacer after construction.
    /// </summary>
    public class FSUnivMatch
    {

        public int prevSpacer;
        public int start, end;
        public FSUnivMatch() { }
        public FSUnivMatch(FSFinder.FSUnivMatch Match)
        {
            start = Match.bound.start;
            end = Match.bound.end;
        }

    }
    public class SingleMatch : FSUnivMatch
    {
        public SingleMatch() { }
        public SingleMatch(FSFinder.FSUnivMatch Match) : base(Match) { }
    }
    public class NoMatch : SingleMatch
    {
        public NoMatch() { }
        public NoMatch(FSFinder.FSUnivMatch Match) : base(Match) { }
    }

    public class Stem : FSUnivMatch
    {
        public int stemSize;
        public Stem()
        {
        }
        /// <summary>
        /// Copies start, end and stemSize from a stem bound.
        /// </summary>
        public Stem(StemLoopBase slb)
        {
            this.start = slb.start;
            this.end = slb.end;
            this.stemSize = slb.stemSize;
        }
        public Stem(FSFinder.FSUnivMatch Match) : this(Match.bound) { }
    }
    public class Pseudoknot : FSUnivMatch
    {
        public Stem stem1;
        public Stem stem2;
        public Pseudoknot()
        {
        }
        /// <summary>
        /// Casts to FSFinder.Pseudoknot, which throws InvalidCastException for other match types.
        /// The span covers both stems: stems at 10-40 and 25-60 give 10-60.
        /// </summary>
        public Pseudoknot(FSFinder.FSUnivMatch Match)
        {
            stem1 = new Stem(((FSFinder.Pseudoknot)Match).stem1.bound);
            stem2 = new Stem(((FSFinder.Pseudoknot)Match).stem2.bound);
            this.start = Math.Min(stem1.start, stem2.start);
            this.end = Math.Max(stem1.end, stem2.end);
        }
    }
}
