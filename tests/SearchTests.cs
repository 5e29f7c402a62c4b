/*
 * Tests the search in FSUniv on d1 and p2 with the three default models: the sites it finds, the
 * pseudoknot, the overlaps and the XML report. Smaller tests cover stem crushing, match sorting,
 * the linked List, random sequences and reset. The helpers open files from Ui.Seqs and pick a
 * result by its sort value.
 */
using System;
using FSFinder;
using PVS;
using Xunit;

public class SearchTests
{
	/// <summary>Form1's default models, through the dialog's editors as File > Open hands them on.</summary>
	static UnivModel[] models()
	{
		return new ModelManage(new UnivModel[] { MakeModels.m1FrameShift(), MakeModels.p1EukaFrameShift(), MakeModels.p1ProkFrameShift() }).getModels();
	}

	static FSUniv open(string file, OPEN_MODE mode)
	{
		return new FSUniv(Ui.Seqs + file, mode, models());
	}

	static ModelNMatch at(FSUniv fsu, int start)
	{
		// Gives the first result whose sort value is start, or null if none is found.
		return Array.Find(fsu.Finded, m => m.getSortValue() == start);
	}

	static string subscriptions(FSUniv fsu, ModelNMatch m, int level)
	{
		// Joins with " | " the subscriptions of the matches tied to the main match at the given
		// level.
		return string.Join(" | ", Array.ConvertAll(m.match.getMathcesConnectedWithMainMatch(level, m.matchindex), x => x.getSubscription(fsu)));
	}

	[Fact]
	public void D1FindsTheSiteItsPseudoknotAndTheOverlap()
	{
		FSUniv fasta = open("d1.fasta", OPEN_MODE.Analysis);
		FSUniv gbk = open("d1.gbk", OPEN_MODE.Analysis);
		// FASTA and GenBank copies of d1 give the same bases.
		Assert.Equal(fasta.Bases, gbk.Bases);

		ModelNMatch site = at(fasta, 153);
		Assert.Equal("-1 frameshift signal", site.model.name);
		Assert.True(site.match.mInfo[site.matchindex].correctMatch);
		Assert.True(site.match.mInfo[site.matchindex].inOverlap);
		FSUnivMatch[] rna = site.match.getMathcesConnectedWithMainMatch(1, site.matchindex);
		Pseudoknot pk = (Pseudoknot)Array.Find(rna, x => x is Pseudoknot);
		// The pseudoknot's stems lie at 165-189 and 175-204.
		Assert.Equal(new[] { 165, 189, 175, 204 }, new[] { pk.stem1.bound.start, pk.stem1.bound.end, pk.stem2.bound.start, pk.stem2.bound.end });

		Overlap ov = Assert.Single(fasta.OvRegion.overlaps);
		Assert.Equal(new[] { 1, 250, 99, 450, 99, 252 }, new[] { ov.pivot.start, ov.pivot.end, ov.other.start, ov.other.end, ov.overlap.start, ov.overlap.end });
		Assert.Equal(FrameType.MINUS1_FRAME, ov.overlapFrame);
	}

	[Fact]
	public void P2FindsThePlusOneSitesAndTheOverlap()
	{
		FSUniv fsu = open("p2.fasta", OPEN_MODE.Analysis);
		ModelNMatch prok = at(fsu, 301);
		Assert.Equal("+1 prokaryote frameshift signal", prok.model.name);
		// The +1 site at 301 reads its level-0 match back at 294.
		Assert.Equal("294: G GGA ", subscriptions(fsu, prok, 0));
		Assert.True(prok.match.mInfo[prok.matchindex].inOverlap);
		Assert.Equal("+1 eukaryote frameshift signal", at(fsu, 400).model.name);

		Overlap ov = Assert.Single(fsu.OvRegion.overlaps);
		Assert.Equal(new[] { 1, 304, 200, 560 }, new[] { ov.pivot.start, ov.pivot.end, ov.other.start, ov.other.end });
		Assert.Equal(FrameType.PLUS1_FRAME, ov.overlapFrame);
	}

	[Fact]
	public void StemsCrushOnlyWhenTheirArmsShareBases()
	{
		// Reading a stem as start, end and arm length, stem1 has arms 165-171 and 183-189. The
		// stem at 175-204 with arms 175-180 and 199-204 shares no base with them, while 169-204
		// shares 169-171 and 150-187 shares 184-187.
		StemLoopBase stem1 = new StemLoopBase(165, 189, 7);
		Assert.False(stem1.isCrushTo(new StemLoopBase(175, 204, 6)));
		Assert.False(stem1.isCrushTo(new StemLoopBase(200, 230, 4)));
		Assert.True(stem1.isCrushTo(new StemLoopBase(169, 204, 6)));
		Assert.True(stem1.isCrushTo(new StemLoopBase(150, 187, 4)));
		Assert.True(stem1.isCrushTo(new StemLoopBase(165, 189, 7)));
	}

	[Fact]
	public void APseudoknotAloneIsAMatch()
	{
		// d1 up to the pseudoknot's end: the slippery site and the pseudoknot, no free stem.
		Base[] d1 = open("d1.fasta", OPEN_MODE.Analysis).Bases;
		// 207 bases reach past the pseudoknot's end at 204.
		Base[] part = new Base[207];
		Array.Copy(d1, part, part.Length);
		FSUniv fsu = new FSUniv(part, OPEN_MODE.Analysis, models());
		ModelNMatch site = at(fsu, 153);
		Assert.True(site.match.mInfo[site.matchindex].correctMatch);
		Assert.Equal("165 - 189: GAUAUGC - GCAUAUC and 175 - 204: AAUUCG - CGAAUU", subscriptions(fsu, site, 1));
	}

	[Fact]
	public void AMatchBeforeTheOverlapDoesNotDropIt()
	{
		// One signal matches at 30, in no overlap; the other at 153, inside the only overlap.
		UnivModel um = new UnivModel("two signals", 0, FrameType.MINUS1_FRAME,
			new FSUnivModel[] { new SignalModel(FSModelRelated.SINGLE, "TCGAACT", "GGGAAAC") });
		FSUniv fsu = new FSUniv(Ui.Seqs + "d1.fasta", OPEN_MODE.Analysis, um);
		// Results are listed in order of position: 30, then 153.
		Assert.Equal(new[] { 30, 153 }, Array.ConvertAll(fsu.Finded, m => m.getSortValue()));
		Assert.Equal(99, Assert.Single(fsu.OvRegion.overlaps).overlap.start);
		// Only the match at 153 lies in the 99-252 overlap and is flagged inOverlap.
		Assert.False(fsu.Finded[0].match.mInfo[0].inOverlap);
		Assert.True(fsu.Finded[1].match.mInfo[1].inOverlap);
	}

	[Fact]
	public void EveryResultInTheOverlapGetsItsGenesInTheReport()
	{
		// Two signals in d1's only overlap (99-252), at 109 and 153.
		UnivModel um = new UnivModel("two signals", 0, FrameType.MINUS1_FRAME,
			new FSUnivModel[] { new SignalModel(FSModelRelated.SINGLE, "CAGTGGG", "GGGAAAC") });
		FSUniv fsu = new FSUniv(Ui.Seqs + "d1.fasta", OPEN_MODE.Analysis, um);
		// Only the frame-0 results are kept, one for each signal.
		FSFinder_XML.FSXMLResult[] results = Array.FindAll(new FSFinder_XML.FSXMLReport(fsu).results, r => r.frame == 0);
		Assert.Equal(new[] { 109, 153 }, Array.ConvertAll(results, r => r.commonSignal.startIndex));
		foreach (FSFinder_XML.FSXMLResult r in results)
			Assert.Equal(new[] { 0, 1, 250, -1, 99, 450 }, new[] { r.Overlap[0].frame, r.Overlap[0].start, r.Overlap[0].end, r.Overlap[1].frame, r.Overlap[1].start, r.Overlap[1].end });
	}

	[Fact]
	public void MatchesAfterTheirModelSortByTheirEndsAndListsStayWhole()
	{
		FSUnivMatch longer = new FSUnivMatch(new StemLoopBase(10, 50, 4));
		FSUnivMatch shorter = new FSUnivMatch(new StemLoopBase(20, 30, 4));
		MultiMatchs mm = new MultiMatchs(new StemLoopBase(1, 60, 0), new[] { longer, shorter });
		// PREV_RELATED sorting orders matches by their ends, so 20-30 goes before 10-50. Their
		// bounds are left unchanged.
		mm.sortingAsRelation(FSModelRelated.PREV_RELATED);
		Assert.Equal(new[] { shorter, longer }, mm.matches);
		Assert.Equal(new[] { 10, 50, 20, 30 }, new[] { longer.bound.start, longer.bound.end, shorter.bound.start, shorter.bound.end });

		List list = new List();
		// Two nodes are added; toArray and walking with foreachListItem must each reach both.
		list.add(new StemLoopBase(1, 60, 0), new StemLoopBase(70, 90, 0));
		Assert.Equal(2, list.toArray().Length);
		int count = 0;
		ListBase node = list.head;
		while (list.foreachListItem(ref node)) count++;
		Assert.Equal(2, count);
	}

	[Fact]
	public void ShortAndLongRandomSequencesOpen()
	{
		// The fixed seed makes the random sequences the same on every run. The short sizes must
		// open without throwing.
		Random random = new Random(7);
		foreach (int size in new[] { 10, 50, 100 })
			for (int i = 0; i < 20; i++)
				new FSUniv(BaseCss.getRandomSeq(size, random), OPEN_MODE.Analysis, models());
		// A sequence of 20001 generated bases reports a length of 20000.
		Assert.Equal(20000, new FSUniv(BaseCss.getRandomSeq(20001, random), OPEN_MODE.Analysis, models()).getSeqLength());
	}

	[Fact]
	public void FindOptionOnTheOtherStrandGivesWhatOpeningItGives()
	{
		OPEN_MODE reverse = OPEN_MODE.REVER_COMPLE | OPEN_MODE.SSCODON;
		FSUniv forward = open("d1.fasta", OPEN_MODE.Analysis);
		FSUniv direct = open("d1.fasta", reverse);
		FSUniv reset = open("d1.fasta", OPEN_MODE.Analysis);
		// reset to the reverse strand must equal a window opened on that strand directly, and
		// resetting back must equal the forward one.
		reset.reset(Ui.Seqs + "d1.fasta", reverse, models());
		same(direct, reset);
		reset.reset(Ui.Seqs + "d1.fasta", OPEN_MODE.Analysis, models());
		same(forward, reset);
	}

	/// <summary>
	/// Compares mode, bases, stop codons and gene ends in each of the three frames, the results as
	/// text and the overlaps' starts.
	/// </summary>
	static void same(FSUniv expected, FSUniv actual)
	{
		Assert.Equal(expected.Openmode, actual.Openmode);
		Assert.Equal(expected.Bases, actual.Bases);
		for (int f = 0; f < 3; f++)
		{
			Assert.Equal(Array.ConvertAll(expected.FsuCodon[f].SSCodons.stopCodons, c => c.index), Array.ConvertAll(actual.FsuCodon[f].SSCodons.stopCodons, c => c.index));
			Assert.Equal(Array.ConvertAll(expected.FsuCodon[f].gene.regions, r => r.end), Array.ConvertAll(actual.FsuCodon[f].gene.regions, r => r.end));
		}
		Assert.Equal(Array.ConvertAll(expected.Finded, m => m.ToString()), Array.ConvertAll(actual.Finded, m => m.ToString()));
		Assert.Equal(Array.ConvertAll(expected.OvRegion.overlaps, o => o.overlap.start), Array.ConvertAll(actual.OvRegion.overlaps, o => o.overlap.start));
	}
}
