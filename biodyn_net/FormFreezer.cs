/*
 * Hides a form's live client area behind a screenshot of itself until it is unfrozen. Freeze and
 * Unfreeze nest through a counter: the first Freeze captures the image and the last Unfreeze
 * releases it.
 */
using System.Windows.Forms;
using System.Drawing;

namespace biodyn_net
{
	public class FormFreezer : System.IDisposable
	{
		public FormFreezer(Form form, bool freezeIt)
		{
			this.form = form;
			if (freezeIt) this.Freeze();
		}

		public void Freeze()
		{
			// Nested calls only raise the count, so two Freeze calls need two Unfreeze(false)
			// calls.
			if (++FreezeCount > 1) return;

			pictureBox = new PictureBox();
			pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;

			Graphics formGraphics = form.CreateGraphics();
			Rectangle clientRect = form.ClientRectangle;

			pictureBox.Image = new Bitmap (clientRect.Width, clientRect.Height, formGraphics);
			formGraphics.Dispose();
			Graphics bitmapGraphics = Graphics.FromImage(pictureBox.Image);
			// Copies the on-screen pixels at the client area's screen position, so the picture
			// matches what is currently shown.
			bitmapGraphics.CopyFromScreen(form.PointToScreen(new Point(clientRect.Left, clientRect.Top)), new Point(0, 0), new Size(clientRect.Width, clientRect.Height));
			bitmapGraphics.Dispose();

			form.Controls.Add(pictureBox);
			// Puts the picture above every other control so it covers them.
			pictureBox.BringToFront();
		}

		public void Unfreeze(bool force)
		{
			if (FreezeCount == 0) return;
			--FreezeCount;
			// Forcing clears every nesting level at once, so a count of 3 goes straight to 0.
			if (force) FreezeCount = 0;
			if (FreezeCount > 0) return;

			pictureBox.Controls.Remove(pictureBox);
			pictureBox.Image.Dispose();
			pictureBox.Dispose();
			pictureBox = null;
		}

		public System.Boolean IsFrozen { get { return (FreezeCount > 0); } }

		private Form form;
		private PictureBox pictureBox;
		private int FreezeCount = 0;

		#region IDisposable support
		void System.IDisposable.Dispose()
		{
			// Releases the picture however deeply frozen, and does nothing when not frozen.
			this.Unfreeze(true);
		}
		#endregion
	}
}
