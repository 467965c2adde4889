/*
 * Runs FormScan.Scan over a shown owner for each source: disk file, scanner, video device, the
 * source picker, and translated texts. The environment variables SCAN_STANDIN_IMAGE and
 * VIDEO_STANDIN_DIR decide what the scanner and video paths find. Each Driver gets one step per
 * form the test expects and must be Done when Scan returns. The tests expect Scan to return false
 * when it wrote the output and true when it wrote nothing.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Library;
using Xunit;
/// <summary>
/// The jobs of FormScan.Scan, called as the example calls it, over a shown owner.
/// </summary>
public class ScanTests : IDisposable
	{
	/// <summary>
	/// xUnit builds one object per test, so the Guid gives each test its own folder.
	/// </summary>
	private string dir = Path.Combine(Path.GetTempPath(),"scantests-" + Guid.NewGuid().ToString("N"));
	private string output;
	private Form owner = new Form();
	public ScanTests()
		{
		output = Path.Combine(dir,"out.bmp");
		Directory.CreateDirectory(dir);
		// Clears the remembered source and both variables so that no earlier run decides what Scan
		// does.
		File.Delete(new AssemblyInfo().RPath + "LibFormScan.Init");
		Environment.SetEnvironmentVariable("SCAN_STANDIN_IMAGE",null);
		Environment.SetEnvironmentVariable("VIDEO_STANDIN_DIR",null);
		owner.Show();
		}
	public void Dispose()
		{
		owner.Dispose();
		Directory.Delete(dir,true);
		}
	/// <summary>
	/// Runs one Scan with the given steps. It then checks that the Driver is Done and that the
	/// owner has been enabled again.
	/// </summary>
	private bool Scan(ScanSource mask, params Func<Form,bool>[] steps)
		{
		using (Driver D = new Driver(steps))
			{
			bool rc = new FormScan(output).Scan(owner,mask);
			Assert.True(D.Done);
			Assert.True(owner.Enabled);
			return rc;
			}
		}
	[Fact]
	public void DiskFile_WritesTheChosenImageAsBmp()
		{
		string image = Driver.Picture(dir,"in.png",40,30);
		// The step also checks that the owner is disabled while the dialog is open.
		Assert.False(Scan(ScanSource.File, f => !owner.Enabled && Driver.Open(f,image)));
		Assert.Equal(new Size(40,30),Driver.Bmp(output));
		}
	[Fact]
	public void DiskFile_NoImageShowsErrLoadAndOpensAgain_CancelWritesNothing()
		{
		string bad = Path.Combine(dir,"bad.txt");
		File.WriteAllText(bad,"no image");
		// An unreadable file shows the load error, OK brings the file dialog back, and a null
		// choice cancels it.
		Assert.True(Scan(ScanSource.File,
			f => Driver.Open(f,bad),
			f => Driver.Message(f) == "The file could not be loaded as an image." && Driver.Push(f,"PushOK"),
			f => Driver.Open(f,null)));
		Assert.False(File.Exists(output));
		}
	[Fact]
	public void Scanner_WritesTheScannedPageAsBmp()
		{
		Environment.SetEnvironmentVariable("SCAN_STANDIN_IMAGE",Driver.Picture(dir,"page.png",50,70));
		// No step is given, so the scanner path opens no form when it gets an image.
		Assert.False(Scan(ScanSource.Scan));
		Assert.Equal(new Size(50,70),Driver.Bmp(output));
		}
	[Fact]
	public void Scanner_FailedScanShowsErrScan_OkTriesAgain_CancelOrNoImageWritesNothing()
		{
		string bad = Path.Combine(dir,"bad.png");
		File.WriteAllText(bad,"no image");
		Environment.SetEnvironmentVariable("SCAN_STANDIN_IMAGE",bad);
		Func<Form,bool> error = f =>
			{
			string m = Driver.Message(f);
			return m != null && m.StartsWith("The scanner did not deliver an image. (") && m.Contains(bad);
			};
		// OK on the scan error scans again and fails again, and Cancel then ends the call.
		Assert.True(Scan(ScanSource.Scan,
			f => error(f) && Driver.Push(f,"PushOK"),
			f => error(f) && Driver.Push(f,"PushCancel")));
		Environment.SetEnvironmentVariable("SCAN_STANDIN_IMAGE",null);
		// With the variable cleared the scanner gives no image, and Scan returns true without
		// opening a form.
		Assert.True(Scan(ScanSource.Scan));
		Assert.False(File.Exists(output));
		}
	[Fact]
	public void Video_OkWritesTheFrameOfTheChosenDevice()
		{
		Driver.Picture(dir,"cam1.png",10,10);
		Driver.Picture(dir,"cam2.png",30,20);
		Environment.SetEnvironmentVariable("VIDEO_STANDIN_DIR",dir);
		Assert.False(Scan(ScanSource.Video, f =>
			{
			Assert.IsType<FormCapture>(f);
			// Index 1 picks the second device, whose frame is the 30 x 20 picture.
			Driver.Get<ListBox>(f,"ListDevices").SelectedIndex = 1;
			return Driver.Push(f,"PushOK");
			}));
		Assert.Equal(new Size(30,20),Driver.Bmp(output));
		}
	[Fact]
	public void Video_NoDeviceShowsErrNoDevice()
		{
		// VIDEO_STANDIN_DIR is unset, so no device is found.
		Assert.True(Scan(ScanSource.Video,
			f => Driver.Message(f) == "No video capture device was found." && Driver.Push(f,"PushOK")));
		}
	/// <summary>
	/// Default shows File and Scan; a cancelled source brings the picker back, and the choice
	/// is preselected next time.
	/// </summary>
	[Fact]
	public void Picker_RunsTheChosenSourceAndRemembersIt()
		{
		Environment.SetEnvironmentVariable("SCAN_STANDIN_IMAGE",Driver.Picture(dir,"page.png",20,10));
		// The picker starts on File, whose dialog is cancelled. The picker then returns, and
		// choosing Scan writes the 20 x 10 page.
		Assert.False(Scan(ScanSource.Default,
			f =>
				{
				Assert.IsType<FormScanSource>(f);
				Assert.Equal(92,f.ClientSize.Height);
				Assert.False(Driver.Get<RadioButton>(f,"RadioVideo").Visible);
				return Driver.Push(f,"PushOK");
				},
			f => Driver.Open(f,null),
			f =>
				{
				Driver.Get<RadioButton>(f,"RadioScan").Checked = true;
				return Driver.Push(f,"PushOK");
				}));
		Assert.Equal(new Size(20,10),Driver.Bmp(output));
		// RadioScan is stored as ImageSource=1.
		Assert.Contains("ImageSource=1",File.ReadAllLines(new AssemblyInfo().RPath + "LibFormScan.Init"));
		Assert.True(Scan(ScanSource.Default,
			f => Driver.Get<RadioButton>(f,"RadioScan").Checked && Driver.Push(f,"PushCancel")));
		}
	/// <summary>
	/// A template from FormScan, changed and pulled into a new FormScan, shows in the picker
	/// and in the message boxes that Scan opens.
	/// </summary>
	[Fact]
	public void Translation_ReachesThePickerAndTheMessages()
		{
		XmlDocument D = new XmlDocument();
		D.AppendChild(D.CreateElement("Lang"));
		// A FormScan built on an element writes its language template under it. The three lines
		// below change one picker text, one button text and one message.
		new FormScan(D.DocumentElement).Dispose();
		D.SelectSingleNode("//LangDocument/FormScanSource/RadioVideo/@Text").Value = "Kamera";
		D.SelectSingleNode("//LangDocument/FormMessageBox//PushOK/@Text").Value = "Gut";
		D.SelectSingleNode("/Lang/FormScan/TableMess/ErrNoDevice").InnerText = "Keine Kamera";
		FormScan S = new FormScan(output);
		LangManager.PullControl(D.DocumentElement,S);
		using (Driver T = new Driver(
			f =>
				{
				RadioButton R = Driver.Get<RadioButton>(f,"RadioVideo");
				Assert.Equal("Kamera",R.Text);
				R.Checked = true;
				return Driver.Push(f,"PushOK");
				},
			f => Driver.Message(f) == "Keine Kamera" && Driver.Get<Button>(f,"PushOK").Text == "Gut" && Driver.Push(f,"PushOK"),
			f => Driver.Push(f,"PushCancel")))
			{
			// Video is picked from the translated picker and no device is found. The translated
			// message is acknowledged, and the form that follows is cancelled.
			Assert.True(S.Scan(owner,ScanSource.File | ScanSource.Video));
			Assert.True(T.Done);
			}
		}
	}
