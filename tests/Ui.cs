using System;
using System.Reflection;
using System.Windows.Forms;
using FSFinder;
using Xunit;

// The forms share FSStatic, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the program's forms as a user would: menu handlers, modal dialogs answered when they
/// open, and the sequences of ../shared/seqs.
/// </summary>
static class Ui
{
	public static readonly string Seqs = System.IO.Path.GetFullPath(
		System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../shared/seqs/"));

	/// <summary>Calls a private handler such as mnOpen_Click on a form or control.</summary>
	public static void click(object target, string handler)
	{
		target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
			.Invoke(target, new object[] { null, EventArgs.Empty });
	}

	public static T field<T>(object target, string name)
	{
		return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
	}

	/// <summary>Answers the next dialog of type T once it shows: act on it, then close it with result.</summary>
	public static Timer answer<T>(Action<T> act, DialogResult result) where T : Form
	{
		Timer timer = new Timer();
		timer.Interval = 50;
		timer.Tick += delegate {
			foreach (Form f in Application.OpenForms)
			{
				if (f is T && f.Visible && f.Modal)
				{
					timer.Stop();
					if (act != null) act((T)f);
					if (result != DialogResult.None) f.DialogResult = result;
					return;
				}
			}
		};
		timer.Start();
		return timer;
	}

	/// <summary>The main window as Program.Main makes it, shown.</summary>
	public static Form1 start()
	{
		FSStatic.openMode = OPEN_MODE.Analysis;
		Form1 form = new Form1();
		form.Show();
		return form;
	}

	/// <summary>Drops files on the main window and answers the models-and-options dialog.</summary>
	public static void drop(Form1 form, DialogResult result, params string[] files)
	{
		answer<FormSelectVirus>(null, result);
		typeof(Form1).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form,
			new object[] { new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link) });
		Application.DoEvents();
	}

	public static ListBox list(string name)
	{
		return field<ListBox>(FSStatic.Info, name);
	}

	/// <summary>Clicks the button of a dialog that bears this text, as a file dialog's Save.</summary>
	public static bool press(Control parent, string text)
	{
		foreach (Control c in parent.Controls)
		{
			if (c is Button && c.Text.Replace("&", "") == text) { ((Button)c).PerformClick(); return true; }
			if (press(c, text)) return true;
		}
		return false;
	}

	/// <summary>A mouse event on a control as WinForms raises it.</summary>
	public static void mouse(Control control, string handler, int x)
	{
		control.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
			.Invoke(control, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, x, 5, 0) });
	}
}
