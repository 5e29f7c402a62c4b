/*
 * Checks gene prediction and the overlap it yields on d1 with only the -1 frameshift model: from
 * FASTA and GenBank in the predicted mode, and from a saved reverse-complement file opened on the
 * other strand. Each case must give d1's single overlap of 1-250 with 99-450 and the site at 153
 * inside it.
 */
using System;
using System.IO;
using FSFinder;
using Xunit;

public class GeneFinderTests
{
	static readonly OPEN_MODE predicted = OPEN_MODE.LINEAR | OPEN_MODE.CIRCLE;

	static FSUniv open(string file, OPEN_MODE mode)
	{
		// The model passes through ModelManage, as the Open dialog hands models on.
		return new FSUniv(file, mode, new ModelManage(new UnivModel[] { MakeModels.m1FrameShift() }).getModels());
	}

	static void hasD1Overlap(FSUniv fsu)
	{
		Overlap ov = Assert.Single(fsu.OvRegion.overlaps);
		Assert.Equal(new[] { 1, 250, 99, 450 }, new[] { ov.pivot.start, ov.pivot.end, ov.other.start, ov.other.end });
		Assert.Equal(153, fsu.Finded[0].getSortValue());
		Assert.True(fsu.Finded[0].match.mInfo[0].inOverlap);
	}

	[Fact]
	public void PredictedGenesOfD1OverlapAroundTheSite()
	{
		// The folder listing is taken before and after, so opening must leave no new files beside
		// the sequences.
		string[] before = Directory.GetFiles(Ui.Seqs);
		hasD1Overlap(open(Ui.Seqs + "d1.fasta", predicted));
		hasD1Overlap(open(Ui.Seqs + "d1.gbk", predicted));
		Assert.Equal(before, Directory.GetFiles(Ui.Seqs));
	}

	[Fact]
	public void ReverseComplementGetsTheGenesOfTheStrandShown()
	{
		// A file holding d1's reverse complement, opened on the other strand, shows d1 itself.
		FSUniv d1 = open(Ui.Seqs + "d1.fasta", OPEN_MODE.Analysis);
		string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(dir);
		string file = SaveFiles.saveFastaFile(Path.Combine(dir, "rc.fasta"), BaseCss.getReverseComplementSeq(d1));
		// Opening with REVER_COMPLE flips the saved reverse complement back to d1's own bases.
		FSUniv fsu = open(file, OPEN_MODE.REVER_COMPLE | OPEN_MODE.CIRCLE);
		Assert.Equal(d1.Bases, fsu.Bases);
		hasD1Overlap(fsu);
		// Only the saved file is in the folder, so opening wrote nothing beside it.
		Assert.Equal(new[] { file }, Directory.GetFiles(dir));
		Directory.Delete(dir, true);
	}
}
