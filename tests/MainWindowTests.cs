/*
 * Runs the main window's File menu jobs: Open by dropped files, a random sequence, showing a part
 * of a sequence, and Help. Each test starts its own main window and disposes it in finally, so a
 * failed assertion still closes it. Dialogs are answered with Ui.answer before the click that
 * opens them, in the order they appear.
 */
using System;
using System.Windows.Forms;
using FSFinder;
using Xunit;

public class MainWindowTests
{
	[Fact]
	public void OpenDropsFilesThroughTheDialogAndListsTheMatch()
	{
		Form1 form = Ui.start();
		try
		{
			// Cancelling the dialog opens no window, even with a file dropped.
			Ui.drop(form, DialogResult.Cancel, Ui.Seqs + "d1.fasta");
			Assert.Empty(form.MdiChildren);

			// Both files open, each as a 600-base window whose file name starts with d1.
			Ui.drop(form, DialogResult.OK, Ui.Seqs + "d1.fasta", Ui.Seqs + "d1.gbk");
			Assert.Equal(2, form.MdiChildren.Length);
			foreach (FormUnivModelFinder child in form.MdiChildren)
			{
				Assert.Equal(600, child.fsu.getSeqLength());
				Assert.StartsWith(Ui.Seqs + "d1.", child.filename);
			}
			// The active window's bare file name ends in "d1".
			Assert.Equal("d1", FSStatic.Active.getFileNameOnly().Substring(FSStatic.Active.getFileNameOnly().Length - 2));
			Assert.StartsWith("153 - G GGA AAC", Ui.list("lbMainMatches").Items[0].ToString());
			Assert.StartsWith("153 - ", Ui.list("lbSelected").Items[0].ToString());
		}
		finally { form.Dispose(); }
	}

	[Fact]
	public void OpenRandomSequenceAsksItsSizeThenTheModels()
	{
		Form1 form = Ui.start();
		try
		{
			// Two answers are queued in the order the dialogs come: the size first, then the
			// models.
			Ui.answer<FormRandomSize>(d => d.tbSize.Text = "300", DialogResult.OK);
			Ui.answer<FormSelectVirus>(null, DialogResult.OK);
			Ui.click(form, "mnOpenRandom_Click");
			Assert.Equal("Random sequence - 300", FSStatic.Active.Text);
			Assert.Equal(300, FSStatic.Active.fsu.Bases.Length);

			// A size that is not a number opens nothing and leaves the cursor as it was.
			Ui.answer<FormRandomSize>(d => d.tbSize.Text = "3OO", DialogResult.OK);
			Ui.click(form, "mnOpenRandom_Click");
			Assert.Single(form.MdiChildren);
			Assert.Equal(Cursors.Default, form.Cursor);
		}
		finally { form.Dispose(); }
	}

	[Fact]
	public void ShowSequencePartShowsTheBasesFromTheGivenStart()
	{
		Form1 form = Ui.start();
		try
		{
			Ui.drop(form, DialogResult.OK, Ui.Seqs + "d1.fasta");
			// A start of 153 and a length of 7 give the site the searches find there. Spaces are
			// removed before comparing because the shown text has spaces between bases.
			Ui.answer<FormPartLength>(d => { d.tbGap.Text = "153"; d.tbLength.Text = "7"; }, DialogResult.OK);
			Ui.click(FSStatic.Active, "menuItem1_Click");
			FormErrorMessage shown = null;
			// The part is shown in a FormErrorMessage, found among the open forms.
			foreach (Form f in Application.OpenForms)
				if (f is FormErrorMessage) shown = (FormErrorMessage)f;
			Assert.Equal("GGGAAAC", shown.richTextBox1.Text.Replace(" ", ""));
			shown.Dispose();

			// An empty field, or a part past the end, shows nothing.
			foreach (string[] part in new[] { new[] { "", "7" }, new[] { "590", "20" } })
			{
				Ui.answer<FormPartLength>(d => { d.tbGap.Text = part[0]; d.tbLength.Text = part[1]; }, DialogResult.OK);
				Ui.click(FSStatic.Active, "menuItem1_Click");
				foreach (Form f in Application.OpenForms)
					Assert.False(f is FormErrorMessage);
			}
		}
		finally { form.Dispose(); }
	}
}

public class HelpTests
{
	[Fact]
	public void HelpWithoutItsFileOpensThePageInTheBrowser()
	{
		// The README's browser stand-in, alone on PATH's front, and a TEMP without the help file.
		string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
		System.IO.Directory.CreateDirectory(System.IO.Path.Combine(dir, "sub"));
		System.IO.File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/IExplore"), System.IO.Path.Combine(dir, "IExplore"));
		string path = Environment.GetEnvironmentVariable("PATH"), temp = Environment.GetEnvironmentVariable("TEMP");
		// PATH entries are joined with ':', the separator used on Unix-like systems.
		Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
		Environment.SetEnvironmentVariable("TEMP", dir);
		Form1 form = Ui.start();
		try
		{
			Ui.click(form, "mnHelp_Click");
			string log = System.IO.Path.Combine(dir, "IExplore.log");
			// The log is polled up to 100 times, 50 ms apart, so the program gets about 5 seconds
			// to write it.
			for (int i = 0; i < 100 && !System.IO.File.Exists(log); i++) System.Threading.Thread.Sleep(50);
			Assert.Equal("http://helpsite.example/fsfinder/help.htm", System.IO.File.ReadAllText(log).Trim());
		}
		finally
		{
			// PATH and TEMP are restored and the folder removed, even when an assertion fails.
			form.Dispose();
			Environment.SetEnvironmentVariable("PATH", path);
			Environment.SetEnvironmentVariable("TEMP", temp);
			System.IO.Directory.Delete(dir, true);
		}
	}
}
