/*
 * Checks that setting Value clamps it into the range and moves the thumb to match. This holds for
 * a normal range and for a reversed one, where Minimum sits at the track's start.
 */
using Xunit;

namespace braleLor.Tests
{
	public class ValueTests
	{
		[Fact]
		public void ValueIsClampedAndMovesTheThumb()
		{
			using (HostForm F = new HostForm(new TRACK_Back(), 120, 10))
			{
				TRACK_Back Track = F.Track;
				int End = Track.ClientSize.Width - Track.Controls[0].Width;
				Track.Minimum = 0;
				Track.Maximum = 100;

				Track.Value = 50;
				Assert.Equal((int)(50 / F.StepDiff), Track.Controls[0].Left);
				Track.Value = 150;
				Assert.Equal(100, Track.Value);
				Assert.Equal(End, Track.Controls[0].Left);
				Track.Value = -5;
				Assert.Equal(0, Track.Value);
				Assert.Equal(0, Track.Controls[0].Left);

				// reversed range: the minimum stands at the start of the track
				Track.Minimum = 100;
				// With 100..0, a value of 150 clamps to 100 at Left 0, and -5 clamps to 0 at the
				// far end.
				Track.Maximum = 0;
				Track.Value = 150;
				Assert.Equal(100, Track.Value);
				Assert.Equal(0, Track.Controls[0].Left);
				Track.Value = -5;
				Assert.Equal(0, Track.Value);
				Assert.Equal(End, Track.Controls[0].Left);
			}
		}
	}
}
