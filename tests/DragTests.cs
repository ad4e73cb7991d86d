using System;
using System.Drawing;
using System.Windows.Forms;
using Win32;
using Xunit;

namespace braleLor.Tests
{
	public class DragTests
	{
		const int WM_MOUSEMOVE = 0x0200, WM_LBUTTONDOWN = 0x0201, WM_LBUTTONUP = 0x0202;

		// puts the cursor over the track's client x and sends it the mouse message
		static void Mouse(TRACK_Back Track, int Msg, int X)
		{
			int Y = Track.ClientSize.Height / 2;
			Cursor.Position = Track.PointToScreen(new Point(X, Y));
			Api.SendMessage(Track.Handle, Msg, Msg == WM_LBUTTONUP ? 0u : 1u, Y << 16 | X);
		}

		[Fact]
		public void ClickAndDragSetTheValueAndNotify()
		{
			using (HostForm F = new HostForm(new TRACK_Back(), 120, 10))
			{
				TRACK_Back Track = F.Track;
				Control Thumb = Track.Controls[0];

				// a click on the track centres the thumb on the cursor and starts a drag
				Mouse(Track, WM_LBUTTONDOWN, 30);
				Assert.Equal(30 - Thumb.Width / 2, Thumb.Left);
				Assert.Equal(Thumb.Left * F.StepDiff, Track.Value, 6);
				Message Sent = Assert.Single(F.Notified);
				Assert.Equal(Track.Handle, Sent.WParam);
				Assert.Equal(Track.Handle, Sent.LParam);

				// past the end the thumb stops there
				Mouse(Track, WM_MOUSEMOVE, Track.ClientSize.Width + 20);
				Assert.Equal(Track.ClientSize.Width - Thumb.Width, Thumb.Left);
				Assert.Equal(100, Track.Value);

				// button up ends the drag
				Mouse(Track, WM_LBUTTONUP, Track.ClientSize.Width + 20);
				Mouse(Track, WM_MOUSEMOVE, 30);
				Assert.Equal(100, Track.Value);
				Assert.Equal(2, F.Notified.Count);
			}
		}

		[Fact]
		public void ReversedValueFallsToTheRight()
		{
			using (HostForm F = new HostForm(new TRACK_Back(), 120, 10))
			{
				F.Track.Minimum = 100;
				F.Track.Maximum = 0;
				Mouse(F.Track, WM_LBUTTONDOWN, 30);
				double Before = F.Track.Value;
				Mouse(F.Track, WM_MOUSEMOVE, 60);
				Assert.True(F.Track.Value < Before);
				Mouse(F.Track, WM_LBUTTONUP, 60);
			}
		}
	}
}
