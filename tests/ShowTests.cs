/*
 * Checks how a track appears once shown. Its thumb is clipped to the skin's opaque shape. An unset
 * vertical range becomes 100..0 with the value midway. SK.CreateRegion keeps exactly the pixels
 * whose alpha isn't zero.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using SkinEngine;
using Xunit;

namespace braleLor.Tests
{
	public class ShowTests
	{
		[Fact]
		public void ThumbTakesTheSkinShape()
		{
			using (HostForm F = new HostForm(new TRACK_Back(), 120, 10))
			{
				Region Shape = F.Track.Controls[0].Region;
				Assert.False(Shape.IsVisible(0, 0));
				Assert.True(Shape.IsVisible(5, 5));
			}
		}

		[Fact]
		public void UnsetVerticalRangeBecomesHundredToZero()
		{
			// as a host's designer code does: size first, then the range
			TRACK_Back Track = new TRACK_Back();
			Track.Size = new Size(12, 120);
			Track.Minimum = 0;
			Track.Maximum = 0;
			using (HostForm F = new HostForm(Track, 12, 120))
			{
				Assert.Equal(100, Track.Minimum);
				Assert.Equal(0, Track.Maximum);
				Assert.Equal(50, Track.Value);
				// With 100..0, StepDiff is negative, so (50 - 100) / StepDiff gives a positive
				// Top; with 100 pixels of travel, StepDiff is -1 and Top is 50.
				Assert.Equal((int)((50 - 100) / F.StepDiff), Track.Controls[0].Top);
			}

			// placed with no range at all
			using (HostForm F = new HostForm(new TRACK_Back(), 12, 120))
			{
				Assert.Equal(100, F.Track.Minimum);
				Assert.Equal(0, F.Track.Maximum);
			}
		}

		[Fact]
		public void RegionLeavesOutTransparentPixels()
		{
			// without the top-left colour only alpha 0 is transparent
			Bitmap Bmp = new Bitmap(3, 2);
			Bmp.SetPixel(0, 0, Color.Red);
			Bmp.SetPixel(1, 0, Color.Red);
			Bmp.SetPixel(2, 0, Color.Transparent);
			Bmp.SetPixel(0, 1, Color.Red);
			Bmp.SetPixel(1, 1, Color.Transparent);
			Bmp.SetPixel(2, 1, Color.Red);
			// Set explicitly because SK's settings are static and shared by every caller.
			SK.UseTransparencyColorTopLeft = false;
			using (GraphicsPath GP = SK.CreateRegion(Bmp))
			{
				Region Shape = new Region(GP);
				for (int Y = 0; Y < 2; Y++)
					for (int X = 0; X < 3; X++)
						Assert.Equal(Bmp.GetPixel(X, Y).A != 0, Shape.IsVisible(X, Y));
			}

			// a bitmap that the skin doesn't hold
			SK.UseNameSpace = "braleLor";
			// Null when the first loaded assembly that has braleLor.Properties.Resources holds no
			// bitmap by that name, or when no assembly has that type.
			Assert.Null(SK.GetBitmapFromResource("BTN_None"));
		}
	}
}
