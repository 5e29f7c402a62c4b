/*
 * Tests the model dialog built over the -1 frameshift and +1 prokaryote models: its model list,
 * its component editors and its open-mode options. The tests act through the dialog's controls and
 * read the model set back through FSStatic.mm, so edits must reach the shared models and not only
 * the editor. Each test disposes its dialog at the end.
 */
using System.Windows.Forms;
using FSFinder;
using Xunit;

public class ModelDialogTests
{
	static FormSelectVirus dialog(OPEN_MODE mode)
	{
		// The owner is cleared before every dialog is built.
		FSStatic.owner = null;
		return new FormSelectVirus(null, new ModelManage(new UnivModel[] { MakeModels.m1FrameShift(), MakeModels.p1ProkFrameShift() }), mode);
	}

	[Fact]
	public void ModelListAddsDeletesClearsAndSavesModels()
	{
		FormSelectVirus fsv = dialog(OPEN_MODE.Analysis);
		UCModelList list = fsv.ucModelList;
		Assert.Equal(0, list.lbModelList.SelectedIndex);
		Assert.Equal("-1 frameshift signal", fsv.ucUModel.ucPaint.tbName.Text);

		// Adding a eukaryote model and a new one brings the count to 4. The new model is the
		// selected one, so Delete removes it.
		Ui.click(list, "mnAddP1Euka_Click");
		Ui.click(list, "mnAddNew_Click");
		Assert.Equal(4, FSStatic.mm.ume.Length);
		Assert.Equal("new model", fsv.ucUModel.ucPaint.tbName.Text);
		Ui.click(list, "btDelete_Click");
		Assert.Equal(new[] { "-1 frameshift signal", "+1 prokaryote frameshift signal", "+1 eukaryote frameshift signal" },
			System.Array.ConvertAll(FSStatic.mm.getModels(), m => m.name));

		// Models saved to a temp file survive Clear and load back with name, frame and two
		// components.
		string file = System.IO.Path.GetTempFileName();
		ModelXML.saveModelFile(file, FSStatic.mm.ume);
		Ui.click(list, "btClear_Click");
		Assert.Empty(FSStatic.mm.getModels());
		FSStatic.mm.addUnivModel(ModelXML.loadModelFile(file));
		System.IO.File.Delete(file);
		UnivModel loaded = FSStatic.mm.getModels()[2];
		Assert.Equal("+1 eukaryote frameshift signal", loaded.name);
		Assert.Equal(FrameType.PLUS1_FRAME, loaded.overlapFrame);
		Assert.Equal(2, loaded.models.Length);
		fsv.Dispose();
	}

	[Fact]
	public void ClearEmptiesTheEditorAsDeletingTheLastModelDoes()
	{
		FormSelectVirus fsv = dialog(OPEN_MODE.Analysis);
		UCPaintModels paint = fsv.ucUModel.ucPaint;
		// The x is 10 pixels left of the first spacer box, on the picture.
		int onFirstBox = ((TextBox)paint.spacerTextBox[0]).Left - 10;
		Ui.click(fsv.ucModelList, "btClear_Click");
		Assert.Empty(paint.models);
		Assert.Equal("", paint.tbName.Text);
		// After Clear, a click on the picture selects no component.
		Ui.mouse(paint, "pictureBox1_MouseUp", onFirstBox);
		Assert.Null(FSStatic.mm.getSelectedModel());
		fsv.Dispose();
	}

	[Fact]
	public void EditorShowsEachComponentInItsPanelAndTakesEdits()
	{
		FormSelectVirus fsv = dialog(OPEN_MODE.Analysis);
		UCUniversalModel ucum = fsv.ucUModel;

		FSStatic.mm.selectModel(0);
		// Component 0 is the pattern; typing in the match box updates the selected model at once.
		Assert.Equal("X,XXY,YYZ,", Ui.field<TextBox>(ucum.ucPattern, "tbPattern").Text);
		Assert.Equal("NWH", Ui.field<TextBox>(ucum.ucPattern, "tbMatch").Text);
		Ui.field<TextBox>(ucum.ucPattern, "tbMatch").Text = "NWA";
		Assert.Equal("NWA", ((PatternEditor)FSStatic.mm.getSelectedModel()).match);

		FSStatic.mm.selectModel(1);
		Assert.Same(FSStatic.mm.getSelectedModel(), ucum.ucRNA.model);
		// Component 1 is the RNA structure, whose editor model holds the typed text.
		Ui.field<TextBox>(ucum.ucRNA, "tbPKS1").Text = "12";
		Assert.Equal("12", ucum.ucRNA.model.stem1Max);
		Ui.field<TextBox>(ucum.ucRNA, "tbSLL").Text = "20";
		Ui.field<TextBox>(ucum.ucRNA, "tbSLS").Text = "9";
		Assert.Equal(new[] { "20", "9" }, new[] { ucum.ucRNA.model.loopMax, ucum.ucRNA.model.stemMax });

		// A signal component added after the structure, edited, then given a spacer.
		Ui.field<ComboBox>(ucum, "comboBox1").SelectedIndex = 2;
		Ui.click(ucum, "btAddNext_Click");
		Assert.Equal(2, FSStatic.mm.selectedModelIndex);
		Ui.field<TextBox>(ucum.ucSignal, "tbSignals").Lines = new[] { "GGAG", "AGGA" };
		((TextBox)ucum.ucPaint.spacerTextBox[1]).Text = "2~6";
		// A counting component before the pivot moves the pivot along.
		Ui.field<ComboBox>(ucum, "comboBox1").SelectedIndex = 3;
		FSStatic.mm.selectModel(0);
		Ui.click(ucum, "btAddPrev_Click");
		Ui.field<TextBox>(ucum.ucCount, "tbLength").Text = "6";
		Ui.field<TextBox>(ucum.ucCount, "tbCountingModel").Text = "G>3";

		ucum.ucPaint.tbName.Text = "edited";
		// Ticking the plus frame on a -1 model gives FrameType.BOTH.
		ucum.cbPlusFrame.Checked = true;
		UnivModel model = FSStatic.mm.getModels()[0];
		Assert.Equal("edited", model.name);
		Assert.Equal(FrameType.BOTH, model.overlapFrame);
		// The counter inserted before the pattern moves the main level from 0 to 1.
		Assert.Equal(1, model.mainLevel);
		Assert.Equal(new[] { FSModelType.Count, FSModelType.Pattern, FSModelType.RNA_structure, FSModelType.Signal },
			System.Array.ConvertAll(model.models, m => m.getModelType()));
		Assert.Equal(6, model.models[0].length);
		Assert.Equal(12, ((RNAStructureModel)model.models[2]).stem1Max);
		Assert.Equal(new[] { "GGAG", "AGGA" }, ((SignalModel)model.models[3]).getSubscription());
		Assert.Equal("2~6", model.models[3].getSpacerString());
		Assert.Equal("edited", fsv.ucModelList.lbModelList.Items[0].ToString());

		// The counter keeps its spacer when an empty pattern, left out of the search, goes
		// before it.
		((TextBox)ucum.ucPaint.spacerTextBox[0]).Text = "1~3";
		Ui.field<ComboBox>(ucum, "comboBox1").SelectedIndex = 0;
		FSStatic.mm.selectModel(0);
		Ui.click(ucum, "btAddPrev_Click");
		model = FSStatic.mm.getModels()[0];
		// The empty pattern is left out, so there are still 4 components; the main one stays a
		// SINGLE pattern, and the counter keeps its spacer.
		Assert.Equal(4, model.models.Length);
		Assert.Equal(FSModelRelated.SINGLE, model.models[model.mainLevel].fsRelated);
		Assert.Equal(FSModelType.Pattern, model.models[model.mainLevel].getModelType());
		Assert.Equal("1~3", model.models[0].getSpacerString());
		fsv.Dispose();
	}

	[Fact]
	public void ComponentsWhoseSizesAreNotNumbersAreLeftOut()
	{
		FormSelectVirus fsv = dialog(OPEN_MODE.Analysis);
		UCUniversalModel ucum = fsv.ucUModel;
		FSStatic.mm.selectModel(1);
		// A new structure with Stem checked and its sizes left empty.
		Ui.field<ComboBox>(ucum, "comboBox1").SelectedIndex = 1;
		Ui.click(ucum, "btAddNext_Click");
		Ui.field<CheckBox>(ucum.ucRNA, "cbStem").Checked = true;
		// A counter whose range is not a number.
		Ui.field<ComboBox>(ucum, "comboBox1").SelectedIndex = 3;
		Ui.click(ucum, "btAddNext_Click");
		Ui.field<TextBox>(ucum.ucCount, "tbLength").Text = "six";
		Ui.field<TextBox>(ucum.ucCount, "tbCountingModel").Text = "G>3";
		// The editor holds four components, but the stored model keeps only the two valid ones.
		Assert.Equal(4, FSStatic.mm.getSelectedUnivModel().models.Length);
		Assert.Equal(new[] { FSModelType.Pattern, FSModelType.RNA_structure },
			System.Array.ConvertAll(FSStatic.mm.getModels()[0].models, m => m.getModelType()));
		fsv.Dispose();
	}

	[Fact]
	public void OptionsStartFromTheModeAndComeBackAsOne()
	{
		// The dialog starts from the given mode and getOpenMode gives it back unchanged.
		FormSelectVirus fsv = dialog(OPEN_MODE.REVER_COMPLE | OPEN_MODE.CIRCLE | OPEN_MODE.COMPLET_OVERLAP);
		Assert.Equal(OPEN_MODE.REVER_COMPLE | OPEN_MODE.CIRCLE | OPEN_MODE.COMPLET_OVERLAP, fsv.getOpenMode());
		Ui.field<RadioButton>(fsv, "rbLinear").Checked = true;
		Ui.field<RadioButton>(fsv, "rbSSCodon").Checked = true;
		Ui.field<CheckBox>(fsv, "cbCompletOverlap").Checked = false;
		// Linear, SSCodon and no complete overlap together give OPEN_MODE.Analysis.
		Assert.Equal(OPEN_MODE.Analysis, fsv.getOpenMode());
		fsv.Dispose();
	}
}
