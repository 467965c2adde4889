/*
 * Chooses whether FormScanPreview is a plain window or an OK/Cancel dialog.
 */
namespace Library
	{
	public enum FormScanPreviewMode
		{
		ShowAsWindow,
		ShowAsDialog
		}
	}
