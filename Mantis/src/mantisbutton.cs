/*
 * Draws a button whose background is a vertical shade. Each resize builds a new bitmap split into
 * three horizontal bands: a gray-to-light gradient on top, a flat light band in the middle and a
 * light-to-gray gradient at the bottom. The bitmap becomes the BackgroundImage, and because it is
 * rebuilt on every resize it always matches the client size.
 */
namespace Mantis
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	
	/// -----------------------------------------------------------------------------
	/// <summary>
	/// Button drawn with the Mantis smooth look
	/// </summary>
	/// -----------------------------------------------------------------------------
	public class MantisButton : System.Windows.Forms.Button
	{
        //
        //  Constructor
        //
        public MantisButton()
        {
        }

		protected override void OnResize(EventArgs e)
		{
            base.OnResize(e);

            // Width must be at least 1 and height at least 3, since a zero-sized Bitmap or
            // gradient rectangle throws.
            int nWidth  = ClientRectangle.Width;
            int nHeight = ClientRectangle.Height;

            if (nWidth < 1 || nHeight < 3)
                return;

            // Regenerate the button smooth look for the new size.
            Image oldImage = BackgroundImage;
            BackgroundImage = CreateMantisButton(nWidth, nHeight);
            if (oldImage != null)
                oldImage.Dispose();
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Creates a button with the Mantis smooth look
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <remarks>
        /// </remarks>
        /// -----------------------------------------------------------------------------
        private Bitmap CreateMantisButton(int width, int height)
        {
            // Bitmap object to initiate Graphics
            Bitmap button = new Bitmap(width, height);

            // Graphics to produce the bitmap
            Graphics graphics = Graphics.FromImage(button);

            // thirds of the height of the button
            int thirds = height / 3;

            // Rectangle for the gradient brushes (one third high)
            Rectangle grid = new Rectangle(0, 0, width, thirds);

            // Creates the first (top) decoated third
            LinearGradientBrush gradient = new LinearGradientBrush(grid,
                Color.FromArgb(192, 192, 192), Color.FromArgb(247, 247, 247),
                LinearGradientMode.Vertical);

            // Draws the top 1/3 part of the button
            graphics.FillRectangle(gradient, 0, 0, width, thirds);
            // Each brush is disposed as soon as its band is painted; the bitmap itself is returned
            // undisposed because the button keeps it as its background.
            gradient.Dispose();

            // Middle 1/3 of the button

            SolidBrush solid = new SolidBrush(Color.FromArgb(247, 247, 247));

            // Draws the middle 3rd part of the button
            graphics.FillRectangle(solid, 0, thirds, width, thirds);
            solid.Dispose();

            // Create the last (bottom) decorated third
            LinearGradientBrush gradient1 = new LinearGradientBrush(grid,
                Color.FromArgb(247, 247, 247), Color.FromArgb(192, 192, 192),
                LinearGradientMode.Vertical);

            // Draws the bottom 1/3 part of the button
            graphics.FillRectangle(gradient1, 0, (2 * thirds), width, (height - 2 * thirds));
            // The bottom band takes whatever the integer division leaves: height 31 gives thirds
            // 10 and bands of 10, 10 and 11 pixels. The brush rectangle is one third high and
            // gradient brushes tile, so the fill starting at 2*thirds begins a fresh cycle.
            gradient1.Dispose();

            // Dispose the graphics object
            graphics.Dispose();

            return button;
        }
    }
}
