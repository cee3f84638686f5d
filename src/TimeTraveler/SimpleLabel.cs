/*
 * Draws one string with an optional drop shadow straight onto a Graphics, without being a control.
 * Text is measured with a Graphics created from the owning form but drawn on whichever Graphics
 * Draw is handed. The shadow distance is Offset scaled by font height, recomputed whenever Font or
 * Offset changes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TimeTraveler
{
    public class SimpleLabel
    {
        public Color BackColor; // not used yet.
        /// <summary>
        /// Assigning this field directly leaves the drawing brush unchanged; ForeColor rebuilds it.
        /// </summary>
        public Color foreColor;
        public Point Location;
        public Size size;
        /// <summary>
        /// Uses the current offset, which is why the constructor sets offset before Font. Example:
        /// offset 30 with a font height of 40 pixels gives 30 * 40 / 400 = 3 pixels.
        /// </summary>
        public Font Font
        {
            get { return font; }
            set {
                font = value;
                PixelOffset = (int)(this.offset * font.GetHeight() / 400);
            }
        }

        /// <summary>
        /// Needs a font already set, since the pixel offset comes from its height.
        /// </summary>
        public int Offset
        {
            get { return offset; }
            set {
                offset = value;
                PixelOffset = (int)(offset * font.GetHeight() / 400);
            }
        }

        public string Text;
        public ContentAlignment TextAlign;
        private Font font;
        private Brush Brush;
        private Brush ShadowBrush;
        /// <summary>
        /// Read once in the constructor to build ShadowBrush, so later changes do not affect
        /// drawing.
        /// </summary>
        public Color Shadow = Color.FromArgb(200, 0, 0, 0);

        public bool Visible;
        public bool DropShadow;

        private int offset;
        private int PixelOffset;

        public Graphics Graphics;

        public Color ForeColor
        {
            get
            {
                return foreColor;
            }
            set
            {
                foreColor = value;
                Brush.Dispose();
                Brush = new SolidBrush(foreColor);
            }
        }

        public Size Size
        {
            get
            {
                return size;
            }
            set
            {
                size = value;
            }
        }

        public int Height
        {
            get
            {
                return size.Height;
            }
            set
            {
                size = new Size(size.Width, value);
            }
        }

        public int Width
        {
            get
            {
                return size.Width;
            }
            set
            {
                size = new Size(value, size.Height);
            }
        }

        /// <summary>
        /// Measured height of Text in the current font, plus the shadow offset when DropShadow is
        /// on, truncated to whole pixels.
        /// </summary>
        public int PreferredHeight
        {
            get
            {
                int pixeloffsetwhenshadow = 0;
                if (DropShadow == true)
                {
                    pixeloffsetwhenshadow = PixelOffset;
                }

                return (int)Graphics.MeasureString(Text, font).Height + pixeloffsetwhenshadow;
            }
        }

        public int PreferredWidth
        {
            get
            {
                if (Graphics != null)
                {
                    int pixeloffsetwhenshadow = 0;
                    if (DropShadow == true)
                    {
                        pixeloffsetwhenshadow = PixelOffset;
                    }

                    return (int)Graphics.MeasureString(Text, font).Width + pixeloffsetwhenshadow;
                }
                return 0;
            }
        }

        /// <summary>
        /// The brush is created before anything can call the ForeColor setter, which disposes the
        /// old one. The form's Graphics is kept for measuring.
        /// </summary>
        public SimpleLabel(Form form)
        {
            // Constructor
            foreColor = Color.Black;
            Brush = new SolidBrush(foreColor);
            ShadowBrush = new SolidBrush(Shadow);
            Location = new Point(0, 0);
            offset = 30;
            size = new Size(50, 200);
            Font = new Font("Arial", 12);
            Text = "SimpleLabel";
            Visible = true;

            Graphics = form.CreateGraphics();

            Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        }

        /// <summary>
        /// Centered alignments shift the text by half the spare width: width 200 and preferred
        /// width 120 give left 40, while all other alignments start at Location.X. The shadow is
        /// drawn first, down and right by PixelOffset, so the text covers it.
        /// </summary>
        public void Draw(Graphics g)
        {
            if (Visible == false)
            {
                return;
            }

            int left;
            switch (TextAlign)
            {
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    left = (size.Width - PreferredWidth) / 2;
                    break;
                default:
                    left = 0;
                    break;
            }

            if (DropShadow == true)
            {
                g.DrawString(Text, font, ShadowBrush, Location.X + PixelOffset + left, Location.Y + PixelOffset);
            }

            g.DrawString(Text, font, Brush, Location.X + left, Location.Y);
        }
    }
}
