/*
 * Checks FormScanPreview in both modes. As a dialog it sizes itself from its owner and scales the
 * image to the preview's pixel width. As a window it has no OK or Cancel button and leaves a
 * narrow image at its own size.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Library;
using Xunit;
public class PreviewTests
	{
	public PreviewTests()
		{
		// Removes the preview's stored settings so that nothing saved before changes the sizes
		// asserted below.
		File.Delete(new AssemblyInfo().RPath + "LibFormScanPreview.Init");
		}
	/// <summary>
	/// As a dialog at 0.8 x 0.9 of its owner, the image is shown PixelWidth wide, keeping its
	/// aspect, after the resize too; OK closes it with OK.
	/// </summary>
	[Fact]
	public void Preview_ShowsTheImageAtPixelWidth()
		{
		Form owner = new Form();
		owner.Bounds = new Rectangle(0,0,1000,600);
		owner.Show();
		FormScanPreview P = new FormScanPreview(FormScanPreviewMode.ShowAsDialog);
		CtrlPreview C = Driver.Get<CtrlPreview>(P,"PreviewImage");
		P.TheImage = new Bitmap(2000,1500);
		// The height follows the aspect: with a PixelWidth of 800, 1500 * 800 / 2000 gives 600.
		Assert.Equal(new Size(C.PixelWidth(),1500 * C.PixelWidth() / 2000),C[0].Size);
		Assert.False(P.ControlBox);
		Assert.Empty(P.Controls.Find("MainFileClose",true));
		using (Driver D = new Driver(f =>
			{
			// This is 0.8 of the owner's 1000 width and 0.9 of its 600 height.
			Assert.Equal(new Size(800,540),f.Size);
			Assert.Equal(new Size(C.PixelWidth(),1500 * C.PixelWidth() / 2000),C[0].Size);
			return Driver.Push(f,"PushOK");
			}))
			{
			Assert.Equal(DialogResult.OK,P.ShowDialog(owner));
			Assert.True(D.Done);
			}
		owner.Dispose();
		}
	[Fact]
	public void Preview_AsWindowHasNoOkAndCancel_NarrowImageKeepsItsSize()
		{
		FormScanPreview P = new FormScanPreview(FormScanPreviewMode.ShowAsWindow);
		Assert.Empty(P.Controls.Find("PushOK",true));
		Assert.Empty(P.Controls.Find("PushCancel",true));
		Bitmap B = new Bitmap(100,50);
		P.TheImage = B;
		CtrlPreview C = Driver.Get<CtrlPreview>(P,"PreviewImage");
		// The image is expected to be narrower than PixelWidth, so it is not scaled, and the
		// control holds its own bitmap rather than B itself.
		Assert.Equal(B.Size,C[0].Size);
		Assert.NotSame(B,C[0]);
		}
	}
