/*
 * Drives the main window and its analysis child windows through menu handlers, mouse handlers and
 * dialogs using the Ui helpers, and checks the matches, overlaps, views and details lists that
 * result. Each test gets a fresh main window with d1.fasta opened through the Open dialog, and
 * keeps the child window that opening leaves active. Dialog answers are set up with Ui.answer
 * before the action that opens the dialog. Many assertions read FSStatic.Active and FSStatic.Info,
 * shared static state that follows the window last opened or activated, so the order of opening
 * and activating windows decides what they see.
 */
using System;
using System.Windows.Forms;
using FSFinder;
using Xunit;

/// <summary>The jobs of the analysis window and the details window, on d1.fasta as File > Open gives it.</summary>
public class AnalysisWindowTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance of the class for every test, so each test starts its own main
	/// window.
	/// </summary>
	readonly Form1 form = Ui.start();
	readonly FormUnivModelFinder child;

	public AnalysisWindowTests()
	{
		// The child is read from FSStatic.Active right after the drop, which relies on the new
		// window being the active one.
		Ui.drop(form, DialogResult.OK, Ui.Seqs + "d1.fasta");
		child = FSStatic.Active;
	}

	public void Dispose()
	{
		// xUnit calls this after every test, so the main window one test made is released before
		// the next test starts.
		form.Dispose();
	}

	/// <summary>
	/// label4 holds the selection as "start: x, end: y", the form the selection tests compare
	/// against.
	/// </summary>
	static string label(FormUnivModelFinder f)
	{
		return Ui.field<Label>(f, "label4").Text;
	}

	/// <summary>An item of the main menu bar as Mono shows it for f: a copy of f's own.</summary>
	static MenuItem bar(FormUnivModelFinder f, string text)
	{
		// Only the top-level entries and their direct items are searched, so deeper submenus are
		// not reached; with no caption matching, null is returned and a caller's PerformClick
		// would throw.
		foreach (MenuItem top in f.MergedMenu.MenuItems)
			foreach (MenuItem item in top.MenuItems)
				if (item.Text == text) return item;
		return null;
	}

	static string[] texts(Menu menu)
	{
		// The captions are copied in menu order so that a whole menu can be compared with one
		// expected array.
		string[] result = new string[menu.MenuItems.Count];
		for (int i = 0; i < result.Length; i++) result[i] = menu.MenuItems[i].Text;
		return result;
	}

	[Fact]
	public void SaveResultInXmlWritesTheModelsAndTheSiteAndKeepsTheFrame()
	{
		// A random temp folder keeps report.xml apart from other runs; it is deleted before the
		// assertions, so a failing assertion does not leave it behind.
		string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
		string file = System.IO.Path.Combine(System.IO.Directory.CreateDirectory(dir).FullName, "report.xml");
		// The main window's save dialog is given its path before the click, so pressing Save in
		// the answered dialog writes to this file.
		Ui.field<SaveFileDialog>(form, "saveFileDialog1").FileName = file;
		Ui.answer<Form>(f => Ui.press(f, "Save"), DialogResult.None);
		Ui.click(form, "mnSaveResultXML_Click");
		string xml = System.IO.File.ReadAllText(file);
		System.IO.Directory.Delete(dir, true);
		Assert.Contains("<Model_name>-1 frameshift signal</Model_name>", xml);
		Assert.Contains("<startIndex>153</startIndex>", xml);
		// The two genes of d1's overlap appear in the report with their frames, pivot 1-250 in
		// frame 0 and the other gene 99-450 in frame -1.
		Assert.Matches("<frame>0</frame>\\s*<start>1</start>\\s*<end>250</end>", xml);
		Assert.Matches("<frame>-1</frame>\\s*<start>99</start>\\s*<end>450</end>", xml);
		// The first stem is reported at 165-189, the same bounds SearchTests reads from the
		// pseudoknot.
		Assert.Matches("<stem1>\\s*<prevSpacer>0</prevSpacer>\\s*<start>165</start>\\s*<end>189</end>", xml);
		// Saving leaves the view alone: the zero frame is still 1 and the first match is still the
		// one at 153.
		Assert.Equal(1, child.fsu.ZeroFrameIndex);
		Assert.Equal(153, child.fsu.Finded[0].getSortValue());

		// With no window open nothing is asked or saved.
		Ui.click(form, "mnClose_Click");
		Assert.Empty(form.MdiChildren);
		Assert.Null(FSStatic.Active);
		bool asked = false;
		// The answer's timer would set asked if any dialog appeared. DoEvents lets pending ticks
		// run, and the timer is stopped so it cannot answer a dialog shown later.
		Timer timer = Ui.answer<Form>(f => asked = true, DialogResult.Cancel);
		Ui.click(form, "mnSaveResultXML_Click");
		Application.DoEvents();
		timer.Stop();
		Assert.False(asked);
	}

	[Fact]
	public void SelectionDetailsHidesAndShowsTheDetailsWindowEvenAfterItWasClosed()
	{
		// The details window is showing after the open, so the first click hides it and the second
		// shows it again.
		Ui.click(form, "mnSelection_Click");
		Assert.False(FSStatic.Info.Visible);
		Ui.click(form, "mnSelection_Click");
		Assert.True(FSStatic.Info.Visible);
		FormInfo closed = FSStatic.Info;
		closed.Close();
		// After the window is closed, the click builds a new FormInfo rather than reusing the
		// disposed one.
		Ui.click(form, "mnSelection_Click");
		Assert.NotSame(closed, FSStatic.Info);
		Assert.True(FSStatic.Info.Visible);
		Assert.Equal("153 - G GGA AAC ", Ui.list("lbMainMatches").Items[0].ToString());
	}

	[Fact]
	public void FindOneModelShowsItsMatchesAndFindAllComesBack()
	{
		MenuItem[] models = Ui.field<MenuItem[]>(child, "mnModels");
		// Index 2 finds nothing in d1 and also clears the overlaps; index 0 brings back the single
		// match and overlap.
		models[2].PerformClick();
		Assert.Empty(child.fsu.Finded);
		Assert.Empty(child.fsu.OvRegion.overlaps);
		Assert.Empty(Ui.list("lbMainMatches").Items);
		models[0].PerformClick();
		Assert.Single(Ui.list("lbMainMatches").Items);
		Assert.Single(child.fsu.OvRegion.overlaps);
		// The context menu's item at the same index becomes checked, so the two menus stay in
		// step.
		Assert.True(Ui.field<MenuItem[]>(child, "cmnModels")[0].Checked);
	}

	[Fact]
	public void FindAndMoveToFrameWorkFromTheMainMenuBar()
	{
		// The bar holds a copy of the child's item, not the object itself, yet a click on the copy
		// still searches the child and checks its context-menu twin.
		Assert.NotSame(Ui.field<MenuItem>(child, "mnFindAll"), bar(child, "Find"));
		bar(child, "Find").MenuItems[2].PerformClick();
		Assert.Empty(child.fsu.Finded);
		Assert.True(bar(child, "Find").MenuItems[2].Checked);
		Assert.True(Ui.field<MenuItem[]>(child, "cmnModels")[2].Checked);
		bar(child, "Find").MenuItems[0].PerformClick();
		Assert.Single(child.fsu.Finded);
		// Frame moves change the zero frame by one each way: 1 goes to 2, then back to 1.
		bar(child, "Move to frame +1").PerformClick();
		Assert.Equal(2, child.fsu.ZeroFrameIndex);
		bar(child, "Move to frame -1").PerformClick();
		Assert.Equal(1, child.fsu.ZeroFrameIndex);
	}

	[Fact]
	public void FindOptionBuildsBothFindMenusFromTheNewModels()
	{
		// A second window on p2 becomes the active one and is the window these menus act on.
		Ui.drop(form, DialogResult.OK, Ui.Seqs + "p2.fasta");
		FormUnivModelFinder p2 = FSStatic.Active;
		// Item 3 is checked before the edit. After one model is deleted in the dialog, Find Option
		// rebuilds both menus as "Find all" plus the two models left and checks "Find all" again.
		bar(p2, "Find").MenuItems[3].PerformClick();
		Ui.answer<FormSelectVirus>(d => {
			d.ucModelList.lbModelList.SelectedIndex = 1;
			Ui.click(d.ucModelList, "btDelete_Click");
		}, DialogResult.OK);
		Ui.click(p2, "mnFindOption_Click");
		string[] expected = { "Find all", "-1 frameshift signal", "+1 prokaryote frameshift signal" };
		Assert.Equal(expected, texts(bar(p2, "Find")));
		Assert.Equal(expected, texts(Ui.field<MenuItem>(p2, "cmnFindAll")));
		Assert.True(bar(p2, "Find").MenuItems[0].Checked);
		bar(p2, "Find").MenuItems[2].PerformClick();
		// Item 2 is now the prokaryote model, which finds only the site at 301.
		Assert.Equal(301, Assert.Single(p2.fsu.Finded).getSortValue());
	}

	[Fact]
	public void FindOptionSearchesAgainWithTheEditedModels()
	{
		// A spacer edited in the picture, and a slippery site GGG CCC G, which d1 lacks.
		Ui.answer<FormSelectVirus>(d => {
			((TextBox)d.ucUModel.ucPaint.spacerTextBox[0]).Text = "30~40";
			// The site is written as the pattern's match letters, which d1 does not contain.
			Ui.field<TextBox>(d.ucUModel.ucPattern, "tbMatch").Text = "GCG";
		}, DialogResult.OK);
		Ui.click(child, "mnFindOption_Click");
		// The edit reached the model: the first model's second component carries the new spacer.
		Assert.Equal("30~40", child.fsu.Ums[0].models[1].getSpacerString());
		Assert.Empty(child.fsu.Finded);
		Assert.Empty(Ui.list("lbMainMatches").Items);
	}

	[Fact]
	public void MovingTheFrameThreeTimesComesBackAndReDrawSelectsTheOverlap()
	{
		// Moving the frame forward to 2 leaves no match in the list.
		Ui.field<MenuItem>(child, "mnMoveP1Frame").PerformClick();
		Assert.Equal(2, child.fsu.ZeroFrameIndex);
		Assert.Empty(Ui.list("lbMainMatches").Items);
		Ui.field<MenuItem>(child, "cmnMoveM1Frame").PerformClick();
		Ui.field<MenuItem>(child, "mnMoveM1Frame").PerformClick();
		// Net zero across the four moves: 2, then 1, then 0, then back to 1, where the single
		// match shows again.
		Ui.field<MenuItem>(child, "mnMoveP1Frame").PerformClick();
		Assert.Equal(1, child.fsu.ZeroFrameIndex);
		Assert.Single(Ui.list("lbMainMatches").Items);

		// A single-base selection at 400 is replaced by ReDraw with the overlap's bounds 99-252.
		child.start = child.end = 400;
		Ui.field<MenuItem>(child, "cmnReDraw").PerformClick();
		Assert.Equal(new[] { 99, 252 }, new[] { child.start, child.end });
		Assert.Equal("start: 99, end: 252", label(child));
	}

	[Fact]
	public void ReverseComplementAndRandomOpenNewWindows()
	{
		// The reverse complement opens in its own window, where base 1 is shown as position 600,
		// d1's last base, and the mode takes REVER_COMPLE and SSCODON.
		Ui.click(child, "mnGetReverseComplement_Click");
		FormUnivModelFinder rc = FSStatic.Active;
		Assert.Equal("reverse complement sequence - d1", rc.Text);
		Assert.Equal(600, rc.fsu.getIndex(1));
		Assert.Equal(OPEN_MODE.REVER_COMPLE | OPEN_MODE.SSCODON, rc.fsu.Openmode);
		// A second reverse complement restores d1's bases, and base 1 maps back to 1.
		Ui.click(rc, "mnGetReverseComplement_Click");
		Assert.Equal(child.fsu.Bases, FSStatic.Active.fsu.Bases);
		Assert.Equal(1, FSStatic.Active.fsu.getIndex(1));

		// The random window takes the child's length of 600 and its own copies of the models: the
		// same number, but distinct objects.
		Ui.click(child, "mnRandom_Click");
		Assert.Equal("Random sequence - 600", FSStatic.Active.Text);
		Assert.Equal(child.fsu.Ums.Length, FSStatic.Active.fsu.Ums.Length);
		Assert.NotSame(child.fsu.Ums[0], FSStatic.Active.fsu.Ums[0]);
		// Four windows are now open: d1, its reverse complement, that one's reverse complement,
		// and the random one.
		Assert.Equal(4, form.MdiChildren.Length);

		// A window with no file of its own takes predicted genes through Find Option too.
		Ui.answer<FormSelectVirus>(d => Ui.field<RadioButton>(d, "rbCircle").Checked = true, DialogResult.OK);
		// The mode that results is the one GeneFinderTests uses for predicted genes.
		Ui.click(FSStatic.Active, "mnFindOption_Click");
		Assert.Equal(OPEN_MODE.LINEAR | OPEN_MODE.CIRCLE, FSStatic.Active.fsu.Openmode);
	}

	[Fact]
	public void ADragSelectsARegionAndTheDetailsListItsCodons()
	{
		UCScrollBar csb = child.csb;
		// Bases are turned into screen x by getDrawPosition. Turning the pixels back may be off by
		// one base, hence the ranges of ±1 below.
		Ui.mouse(child, "pictureBox1_MouseDown", csb.getDrawPosition(175));
		Ui.mouse(child, "pictureBox1_MouseMove", csb.getDrawPosition(300));
		Ui.mouse(child, "pictureBox1_MouseUp", csb.getDrawPosition(355));
		Assert.InRange(child.start, 174, 176);
		Assert.InRange(child.end, 354, 356);
		Assert.Equal("start: " + child.start + ", end: " + child.end, label(child));
		// The details list the stops of frame 0 and the starts of frame -1 that fall inside the
		// selection of about 175-355.
		Assert.Equal(new[] { "250: TAA", "286: TAA", "346: TAA" }, Ui.field<TextBox>(FSStatic.Info, "tbF0Stop").Lines);
		Assert.Equal(new[] { "231: ATG", "288: ATG" }, Ui.field<TextBox>(FSStatic.Info, "tbFM1Start").Lines);
	}

	[Fact]
	public void ZoomScrollAndGoMoveTheView()
	{
		UCScrollBar csb = child.csb;
		Assert.Equal(1, csb.getStartIndex());
		// Zooming in 20 times leaves fewer than 300 of the 600 bases in view.
		csb.setRatio(csb.getComponentRatio() * 20);
		int shown = csb.getEndIndex() - csb.getStartIndex();
		Assert.InRange(shown, 1, 300);

		TextBox box = Ui.field<TextBox>(child, "tbBaseNumber");
		box.Text = "500";
		// Go scrolls the view so that base 500 is in it; the non-number "12a" leaves the view
		// where it was.
		Ui.click(child, "btGo_Click");
		Assert.InRange(500, csb.getStartIndex(), csb.getEndIndex());
		int start = csb.getStartIndex();
		box.Text = "12a";
		Ui.click(child, "btGo_Click");
		Assert.Equal(start, csb.getStartIndex());

		// A wider window keeps the view where it was.
		child.Width += 100;
		Assert.InRange(csb.getStartIndex(), start - 1, start + 1);
	}

	[Fact]
	public void ZoomedInTheMatchesInViewAreDrawnWithTheRowsOfTheirModelsOnly()
	{
		// The first model matches at 30, the second at 153, past the view.
		FSUniv fsu = new FSUniv(Ui.Seqs + "d1.fasta", OPEN_MODE.Analysis,
			new UnivModel("at 30", 0, FrameType.MINUS1_FRAME, new FSUnivModel[] { new SignalModel(FSModelRelated.SINGLE, "TCGAACT") }),
			new UnivModel("at 153", 0, FrameType.MINUS1_FRAME, new FSUnivModel[] { new SignalModel(FSModelRelated.SINGLE, "GGGAAAC") }));
		// The window is built directly on this two-model FSUniv rather than through the Open
		// dialog.
		FormUnivModelFinder f = new FormUnivModelFinder(form, fsu, "two models");
		f.Show();
		// The zoom, with Go to base 1, ends the view somewhere between 31 and 152, so 30 is in
		// view and 153 is not.
		f.csb.setRatio(5);
		Ui.field<TextBox>(f, "tbBaseNumber").Text = "1";
		Ui.click(f, "btGo_Click");
		Assert.InRange(f.csb.getEndIndex(), 31, 152);
		using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(f.csb.container.Width, 200))
		{
			using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(b))
				PaintFSUniv.paintAll(g, f.csb, fsu, 0, 0);
			int row = f.csb.hGap + f.csb.vGap * 3 + 15;
			// The pixel at base 30 on the computed row is coloured, while one 15 pixels lower near
			// the left edge stays white, so no row is drawn for the model whose match is out of
			// view.
			Assert.NotEqual(System.Drawing.Color.White.ToArgb(), b.GetPixel(f.csb.getDrawPosition(30), row).ToArgb());
			Assert.Equal(System.Drawing.Color.White.ToArgb(), b.GetPixel(f.csb.hGap + 5, row + 15).ToArgb());
		}
	}

	/// <summary>A left click on a control, as the window system sends it.</summary>
	static void click(Control control, int x, int y)
	{
		// WndProc is protected, so it is reached by reflection to deliver the messages as the
		// window system would. Down carries wParam 1 and up carries 0; lParam packs y in the high
		// word and x in the low word, so x 10, y 5 gives 0x5000A.
		System.Reflection.MethodInfo wndProc = typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
		foreach (int msg in new[] { 0x201, 0x202 })	// WM_LBUTTONDOWN, WM_LBUTTONUP
			wndProc.Invoke(control, new object[] { Message.Create(control.Handle, msg, (IntPtr)(msg == 0x201 ? 1 : 0), (IntPtr)((y << 16) | x)) });
	}

	[Fact]
	public void AClickOnAMatchScrollsTheWindowThereAndASelectionFromADragDoesNot()
	{
		UCScrollBar csb = child.csb;
		csb.setRatio(csb.getComponentRatio() * 20);
		// Go to 580 at this zoom puts the view's start past the match at 153.
		Ui.field<TextBox>(child, "tbBaseNumber").Text = "580";
		Ui.click(child, "btGo_Click");
		int start = csb.getStartIndex();
		Assert.True(start > 153);
		ListBox list = Ui.list("lbMainMatches");
		// Clearing first makes the next assignment a real change that raises the selection events.
		list.SelectedIndex = -1;
		list.SelectedIndex = 0;	// as showMatchRegion selects it
		// A selection made in code leaves the view where it is; only the clicked selection below
		// scrolls it to 153.
		Assert.Equal(start, csb.getStartIndex());
		list.SelectedIndex = -1;
		click(list, 10, 5);
		Assert.Equal(0, list.SelectedIndex);
		Assert.InRange(153, csb.getStartIndex(), csb.getEndIndex());
	}

	[Fact]
	public void DetailsFollowTheActiveWindowAndTheSelectedMatch()
	{
		// The p2 window is built with FSStatic's current mode and models, and showing it fills the
		// lists with p2's two matches.
		FormUnivModelFinder p2 = new FormUnivModelFinder(form, new FSUniv(Ui.Seqs + "p2.fasta", FSStatic.openMode, FSStatic.currentModels), "p2");
		p2.Show();
		Assert.Equal(new[] { "301 - CTT TGA C", "400 - TTT TGA " }, new[] { Ui.list("lbMainMatches").Items[0].ToString(), Ui.list("lbMainMatches").Items[1].ToString() });
		// Selecting in lbSelected selects the same row in lbMainMatches, and a main-list selection
		// sets PaintFSUniv.selectedFindedIndex.
		Ui.list("lbSelected").SelectedIndex = 0;
		Assert.Equal(0, Ui.list("lbMainMatches").SelectedIndex);
		Ui.list("lbMainMatches").SelectedIndex = 1;
		Assert.Equal(1, PaintFSUniv.selectedFindedIndex);

		// Activating the d1 window switches the details back to its single match.
		child.Activate();
		Assert.Same(child, FSStatic.Active);
		Assert.Equal("153 - G GGA AAC ", Assert.Single(Ui.list("lbSelected").Items).ToString());
	}
}
