using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
[assembly: CollectionBehavior(DisableTestParallelization = true)]
/// <summary>
/// Answers the modal dialogs that a call opens: from a WinForms timer, which their modal loops
/// run, each step gets the newest modal form until it returns true.
/// </summary>
public class Driver : IDisposable
	{
	private Timer timer = new Timer();
	private Queue<Func<Form,bool>> steps;
	private DateTime start = DateTime.Now;
	public Driver(params Func<Form,bool>[] steps)
		{
		this.steps = new Queue<Func<Form,bool>>(steps);
		timer.Interval = 100;
		timer.Tick += Tick;
		timer.Start();
		}
	public bool Done
		{
		get { return steps.Count == 0; }
		}
	private void Tick(object sender, EventArgs e)
		{
		Form top = null;
		foreach (Form f in Application.OpenForms)
			{
			if (f.Modal && f.Visible)
				{ top = f; }
			}
		if (steps.Count > 0 && top != null && steps.Peek()(top))
			{ steps.Dequeue(); }
		if (steps.Count > 0 && DateTime.Now - start > TimeSpan.FromSeconds(30))
			{
			timer.Stop();
			throw new TimeoutException(steps.Count + " dialog steps left, newest modal form: " + top);
			}
		}
	public void Dispose()
		{
		timer.Dispose();
		}
	public static T Get<T>(Control c, string name) where T : Control
		{
		return (T)c.Controls.Find(name,true)[0];
		}
	public static bool Push(Form f, string name)
		{
		Get<Button>(f,name).PerformClick();
		return true;
		}
	/// <summary>
	/// Answers the file dialog with path, or cancels it when path is null.
	/// </summary>
	public static bool Open(Form f, string path)
		{
		if (f.Text != "Open")
			{ return false; }
		foreach (Control c in All(f))
			{
			if (path != null && c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
				{ c.Text = path; }
			}
		foreach (Control c in All(f))
			{
			if (c is Button && c.Text == (path != null ? "Open" : "Cancel"))
				{
				((Button)c).PerformClick();
				return true;
				}
			}
		return false;
		}
	private static IEnumerable<Control> All(Control c)
		{
		foreach (Control x in c.Controls)
			{
			yield return x;
			foreach (Control y in All(x))
				{ yield return y; }
			}
		}
	/// <summary>
	/// The text of the message box f, or null when f is none.
	/// </summary>
	public static string Message(Form f)
		{
		return f is Library.FormMessageBox ? Get<Label>(f,"LabelText").Text : null;
		}
	public static string Picture(string dir, string name, int w, int h)
		{
		Directory.CreateDirectory(dir);
		string path = Path.Combine(dir,name);
		using (Bitmap B = new Bitmap(w,h))
			{ B.Save(path,System.Drawing.Imaging.ImageFormat.Png); }
		return path;
		}
	/// <summary>
	/// The size of the BMP file at path.
	/// </summary>
	public static Size Bmp(string path)
		{
		byte[] data = File.ReadAllBytes(path);
		Assert.Equal("BM",System.Text.Encoding.ASCII.GetString(data,0,2));
		using (Bitmap B = new Bitmap(new MemoryStream(data)))
			{ return B.Size; }
		}
	}
