using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Win32;
using Xunit;

// one window at a time: the tracks share the display and the mouse
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace braleLor.Tests
{
	// a shown, active form holding one track; it records TRACK_VALUE_CHANGED
	public class HostForm : Form
	{
		public readonly TRACK_Back Track;
		public readonly List<Message> Notified = new List<Message>();

		public HostForm(TRACK_Back Track, int Width, int Height)
		{
			this.Track = Track;
			Track.Size = new Size(Width, Height);
			Controls.Add(Track);
			Show();
			// wait for the window manager to activate the form
			Stopwatch Watch = Stopwatch.StartNew();
			while (ActiveForm != this && Watch.ElapsedMilliseconds < 5000) Application.DoEvents();
		}

		// the thumb's travel per value unit, from the control's real sizes
		public double StepDiff
		{
			get
			{
				Control Thumb = Track.Controls[0];
				bool Horizontal = Track.Width > Track.Height;
				int MoveSteps = Horizontal ? Track.ClientSize.Width - Thumb.Width : Track.ClientSize.Height - Thumb.Height;
				return (Track.Maximum - Track.Minimum) / MoveSteps;
			}
		}

		protected override void WndProc(ref Message m)
		{
			if (m.Msg == (int)API_MESSAGES.TRACK_VALUE_CHANGED) Notified.Add(m);
			base.WndProc(ref m);
		}
	}
}
