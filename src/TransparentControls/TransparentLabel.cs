using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TransparentControls
{
	public class TransparentLabel : System.Windows.Forms.Control
	{
		public const int GWL_EXSTYLE = -20;
		public const int WS_EX_TRANSPARENT = 0x20;

		[DllImport("user32.dll", EntryPoint="GetWindowLong")]
		protected static extern int GetWindowLong(
			IntPtr hWnd,
			int nIndex);

		[DllImport("user32.dll", EntryPoint="SetWindowLong")]
		protected static extern int SetWindowLong(
			IntPtr hWnd,
			int nIndex,
			int dwNewLong);

		/// <summary>
		/// Each call measures with a Graphics object of its own and truncates the float size to
		/// whole pixels.
		/// </summary>
		public int PreferredHeight { get { using (System.Drawing.Graphics g = CreateGraphics()) return (int)g.MeasureString(Text, Font).Height; } }
		public int PreferredWidth { get { using (System.Drawing.Graphics g = CreateGraphics()) return (int)g.MeasureString(Text, Font).Width; } }
		
		/// <summary>
		/// Reading Handle forces the window to be created, so calling this in the constructor
		/// creates the handle early.
		/// </summary>
		protected void MakeTransparent()
		{
			// Set the WS_EX_TRANSPARENT extended style on the Label's
			// Handle to make the control transparent.
			try
			{
				SetWindowLong(Handle, GWL_EXSTYLE, GetWindowLong(Handle, GWL_EXSTYLE) | WS_EX_TRANSPARENT);
			}
			catch (EntryPointNotFoundException)
			{
				// Mono has no user32 window styles; the control still draws its own text.
			}
		}
		public TransparentLabel()
		{
			// Enable support for transparent backgrounds on this
			// control.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			// Set the BackColor property.  Because this is the
			// Transparent color, the control becomes transparent.
			BackColor = System.Drawing.Color.Transparent;

			// Call the routine to set the WS_EX_TRANSPARENT
			// extended style.
			MakeTransparent();
			// Draw paints nothing while Visible is false.
			Visible = true;
		}

		/// <summary>
		/// Text is drawn at Location, the control's position in its parent, so the caller's
		/// Graphics must use the parent's coordinates.
		/// </summary>
		public void Draw(System.Drawing.Graphics g)
		{
			if (Visible)
			{
				// Paint the text with the fore color at the
				// control's location.
				using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(ForeColor))
					g.DrawString(Text, Font, brush, Location.X, Location.Y);
			}
		}
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			// Call the routine to paint this control; Draw takes the parent's coordinates.
			e.Graphics.TranslateTransform(-Left, -Top);
			Draw(e.Graphics);
		}
	}
}
