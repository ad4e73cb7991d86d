using System;
using System.Drawing;
using System.Windows.Forms;
using Win32;
using Xunit;

namespace braleLor.Tests
{
	public class PaintTests
	{
		// Mono never sends WM_ERASEBKGND: deliver it as Windows does, with an HDC in wParam
		class PaintTrack : TRACK_Back
		{
			public Bitmap Erase()
			{
				Bitmap Bmp = new Bitmap(ClientSize.Width, ClientSize.Height);
				using (Graphics G = Graphics.FromImage(Bmp))
				{
					G.Clear(Color.White);
					IntPtr Hdc = G.GetHdc();
					Message M = Message.Create(Handle, (int)API_MESSAGES.WM_ERASEBKGND, Hdc, IntPtr.Zero);
					WndProc(ref M);
					G.ReleaseHdc(Hdc);
				}
				return Bmp;
			}
		}

		static bool Shaded(Bitmap Bmp, int X, int Y)
		{
			return Bmp.GetPixel(X, Y).R < 255;
		}

		[Fact]
		public void WedgeAndOutlinesFollowTheThumb()
		{
			// horizontal, 0..100: the wedge widens to the right, as far down as up
			using (HostForm F = new HostForm(new PaintTrack(), 120, 10))
			{
				Bitmap Bmp = ((PaintTrack)F.Track).Erase();
				int W = Bmp.Width, H = Bmp.Height;
				int CenterY = F.Track.Controls[0].Top + F.Track.Controls[0].Height / 2;
				Assert.True(Shaded(Bmp, W - 2, 0));
				Assert.True(Shaded(Bmp, W - 2, H - 2));
				Assert.False(Shaded(Bmp, 1, 0));
				Assert.Equal(82, Bmp.GetPixel(W / 2, CenterY - 1).R);
				Assert.Equal(157, Bmp.GetPixel(W / 2, CenterY).R);

				// reversed: the wedge is full height at the left edge
				F.Track.Minimum = 100;
				F.Track.Maximum = 0;
				Bmp = ((PaintTrack)F.Track).Erase();
				Assert.True(Shaded(Bmp, 1, 0));
				Assert.True(Shaded(Bmp, 1, H - 2));
			}

			// vertical: the outlines stand on the columns through the thumb's centre
			using (HostForm F = new HostForm(new PaintTrack(), 12, 120))
			{
				Bitmap Bmp = ((PaintTrack)F.Track).Erase();
				int CenterX = F.Track.Controls[0].Left + F.Track.Controls[0].Width / 2;
				Assert.Equal(82, Bmp.GetPixel(CenterX - 1, Bmp.Height / 2).R);
				Assert.Equal(157, Bmp.GetPixel(CenterX, Bmp.Height / 2).R);

				// reversed, as an unset range loads: the wedge is full width at the top edge
				Assert.True(Shaded(Bmp, 1, 1));
				F.Track.Minimum = 0;
				F.Track.Maximum = 100;
				Assert.False(Shaded(((PaintTrack)F.Track).Erase(), 1, 1));
			}
		}
	}
}
