/*
 * Demo window holding two TRACK_Back controls and a label. The constructor gives the horizontal
 * track a range of 0..200 and a value of 150. WndProc shows the name and value of whichever track
 * sends TRACK_VALUE_CHANGED.
 */
using System;
using System.Windows.Forms;
using Win32;

namespace braleLor.Example
{
	public class MainForm : System.Windows.Forms.Form
	{
		#region COMPONENTS

		private braleLor.TRACK_Back TRACK_Horz;
		private braleLor.TRACK_Back TRACK_Vert;
		private System.Windows.Forms.Label LBL_Value;

		#endregion

		public MainForm()
		{
			InitializeComponent();

			// range and value set from code
			TRACK_Horz.Minimum = 0;
			TRACK_Horz.Maximum = 200;
			// Set after Minimum and Maximum so that 150 is clamped against 0..200.
			TRACK_Horz.Value = 150;

			// TRACK_Vert's range is left unset: the track picks 100..0 on Load
		}

		#region WNDPROC

		protected override void WndProc(ref Message m)
		{
			// a track tells its new value, with its handle in wParam
			if (m.Msg == (int)API_MESSAGES.TRACK_VALUE_CHANGED)
			{
				braleLor.TRACK_Back Track = (braleLor.TRACK_Back)Control.FromHandle(m.WParam);
				LBL_Value.Text = Track.Name + ": " + Track.Value;
			}
			base.WndProc(ref m);
		}

		#endregion

		[STAThread]
		static void Main()
		{
			Application.Run(new MainForm());
		}

		#region GENERATED_BY_WINDOWS_FORM_DESIGNER
		private void InitializeComponent()
		{
			this.TRACK_Horz = new braleLor.TRACK_Back();
			this.TRACK_Vert = new braleLor.TRACK_Back();
			this.LBL_Value = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// TRACK_Horz
			// 
			this.TRACK_Horz.Location = new System.Drawing.Point(20, 20);
			this.TRACK_Horz.Name = "TRACK_Horz";
			this.TRACK_Horz.Size = new System.Drawing.Size(200, 11);
			// 
			// TRACK_Vert
			// 
			this.TRACK_Vert.Location = new System.Drawing.Point(250, 20);
			this.TRACK_Vert.Name = "TRACK_Vert";
			this.TRACK_Vert.Size = new System.Drawing.Size(12, 150);
			// 
			// LBL_Value
			// 
			this.LBL_Value.AutoSize = true;
			this.LBL_Value.Location = new System.Drawing.Point(20, 60);
			this.LBL_Value.Name = "LBL_Value";
			this.LBL_Value.Text = "drag a track";
			// 
			// MainForm
			// 
			this.ClientSize = new System.Drawing.Size(300, 200);
			this.Controls.Add(this.TRACK_Horz);
			this.Controls.Add(this.TRACK_Vert);
			this.Controls.Add(this.LBL_Value);
			this.Name = "MainForm";
			this.Text = "TRACK_Back";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
