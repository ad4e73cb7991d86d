/*
 * Implements a skinned slider whose position is shown by a PictureBox thumb on the control. The
 * control is horizontal when it is wider than it is tall, and vertical otherwise. Mouse handlers
 * on both the thumb and the background turn the cursor position into a value. The Value setter
 * clamps that value, and ShowThumbPos maps it back to a pixel offset, so both directions use one
 * linear scale. Minimum may exceed Maximum to run the scale backwards. Background erase messages
 * paint a shadow wedge and a groove through the thumb's centre, and each drag step sends a change
 * message to the foreground window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Win32;
using SkinEngine;
using System.Drawing.Drawing2D;

namespace braleLor 
{
	public class TRACK_Back : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Values returned by Orientation(): true means horizontal.
		/// </summary>
		private const bool Vert = false;
		private const bool Horz = true;
		private double minimum;
		private double maximum;
		/// <summary>
		/// Backing field for Value, read directly by the drawing and positioning code; TRACK_Load
		/// sets it to 50 again when no range has been given.
		/// </summary>
		private double value = 50;
		/// <summary>
		/// Drag flag set by either MouseDown handler and cleared by MouseUp; MouseMove only moves
		/// the thumb while it is true.
		/// </summary>
		private bool ThumbMoving = false;

		#region COMPONENTS

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.PictureBox BTN_Thumb;

		#endregion

		public TRACK_Back()
		{
			InitializeComponent();
		}

		#region WNDPROC

		/// <summary>
		/// The base class erases first, then the code draws over that result through the device
		/// context that WM_ERASEBKGND carries in WParam, so the wedge and groove are repainted
		/// whenever the background is.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			#region WM_ERASEBKGND
			if(m.Msg == (int)API_MESSAGES.WM_ERASEBKGND)
			{
				base.WndProc (ref m);
				
				Graphics g = Graphics.FromHdc(m.WParam);

				Pen BlackPen = new Pen(Color.FromArgb(82, 82, 82));
				Pen DarkPen = new Pen(Color.FromArgb(119, 119, 119));
				Pen LightPen = new Pen(Color.FromArgb(157, 157, 157));

				// draw vertically
				if(!Orientation())
				{
					// Horizontal pixel centre of the thumb; the shadow narrows to a three-pixel
					// tip here and the groove runs down this column.
					int CenterThumbX = BTN_Thumb.Left + BTN_Thumb.Width / 2;

					SolidBrush ShadowBrush = new SolidBrush(Color.FromArgb(32, 0, 0, 0));

					g.SmoothingMode = SmoothingMode.AntiAlias;

					// With a reversed range the wedge is wide at the top and narrows to the thumb
					// at the bottom; otherwise it is narrow at the top and widens downward.
					if (Minimum > Maximum)
						g.FillPolygon
							(
								ShadowBrush,
								new Point[] {
												new Point(CenterThumbX - 2, ClientRectangle.Height - 1),
												new Point(0, 0),
												new Point(ClientRectangle.Width - 1, 0),
												new Point(CenterThumbX + 1, ClientRectangle.Height - 1)
											}
							);
					else
						g.FillPolygon
							(
								ShadowBrush,
								new Point[] {
												new Point(CenterThumbX + 1, 0),
												new Point(ClientRectangle.Width - 1, ClientRectangle.Height - 1),
												new Point(0, ClientRectangle.Height - 1),
												new Point(CenterThumbX - 2, 0)
											}
							);
					
					ShadowBrush.Dispose();

					// draw thumb outlines
					g.DrawLine(BlackPen, new Point(CenterThumbX - 1, 0), new Point(CenterThumbX, 0));
					// A dark column left of centre, a light column at centre and a dark pixel at
					// the bottom form a groove the full height of the control.
					g.DrawLine(BlackPen, new Point(CenterThumbX - 1, 0), new Point(CenterThumbX - 1, ClientRectangle.Height - 1));
					g.DrawLine(LightPen, new Point(CenterThumbX, 1), new Point(CenterThumbX, ClientRectangle.Height - 1));
					g.DrawLine(DarkPen, new Point(CenterThumbX -1, ClientRectangle.Height - 1), new Point(CenterThumbX - 1, ClientRectangle.Height));
				}
				// draw horizontally
				else
				{
					int CenterThumbY = BTN_Thumb.Top + BTN_Thumb.Height / 2;

					// A reversed range puts the wedge's wide end at the left edge and its tip at
					// the right; the normal range does the opposite.
					SolidBrush ShadowBrush = new SolidBrush(Color.FromArgb(32, 0, 0, 0));

					g.SmoothingMode = SmoothingMode.AntiAlias;

					// draw thumb shadow
					if (Minimum > Maximum)
						g.FillPolygon
							(
								ShadowBrush, 
								new Point[] {
												new Point(ClientRectangle.Width - 1, CenterThumbY - 2),
												new Point(0, 0),
												new Point(0, ClientRectangle.Height - 1),
												new Point(ClientRectangle.Width - 1, CenterThumbY + 1)
											}
							);
					else
						g.FillPolygon
							(
								ShadowBrush, 
								new Point[] {
												new Point(0, CenterThumbY - 2),
												new Point(ClientRectangle.Width - 1, 0),
												new Point(ClientRectangle.Width - 1, ClientRectangle.Height - 1),
												new Point(0, CenterThumbY + 1)
											}
							);
				
					ShadowBrush.Dispose();

					// draw thumb outlines
					g.DrawLine(BlackPen, new Point(0, CenterThumbY), new Point(0, CenterThumbY - 1));
					g.DrawLine(BlackPen, new Point(0, CenterThumbY - 1), new Point(ClientRectangle.Width - 1, CenterThumbY - 1));
					g.DrawLine(LightPen, new Point(1, CenterThumbY), new Point(ClientRectangle.Width - 1, CenterThumbY));
					g.DrawLine(DarkPen, new Point(ClientRectangle.Width - 1, CenterThumbY - 1), new Point(ClientRectangle.Width, CenterThumbY - 1));
				}

				// The pens and the Graphics are created anew on each erase message and released
				// here.
				LightPen.Dispose();
				DarkPen.Dispose();
				BlackPen.Dispose();
				g.Dispose();
			}
			#endregion
			else base.WndProc (ref m);
		}

		#endregion
		#region SETVALUE

		private void SendNotification()
		{
			// The target is whichever window is in the foreground, not necessarily this control's
			// parent, and this control's handle is passed in both message parameters.
			Api.SendMessage(Api.GetForegroundWindow(), (int)API_MESSAGES.TRACK_VALUE_CHANGED, (uint)this.Handle, (int)this.Handle);
		}
		private void SetThumbLocation()
		{
			// The code uses the screen cursor converted to track coordinates because this runs for
			// events from both the thumb and the track, whose MouseEventArgs have different
			// origins.
			Point MPos = PointToClient(Cursor.Position);

			// change value by moving horizotaly
			if(Orientation())
			{
				// Centres the thumb on the cursor, clamped to 0..(parent width − thumb width); the
				// parent is this control.
				BTN_Thumb.Left = Math.Min(Math.Max(MPos.X - BTN_Thumb.Width / 2, 0), BTN_Thumb.Parent.Width - BTN_Thumb.Width);

				// calculate diff between steps
				int MoveSteps = ClientRectangle.Width - BTN_Thumb.Width;
				// With width 120 and thumb 10 there are 110 positions, so a 0..100 range gives
				// about 0.909 per pixel and Left 55 gives value 50; a reversed range gives a
				// negative step.
				double StepDiff = (Maximum - Minimum) / MoveSteps;
						
				// calculate value
				value = StepDiff * BTN_Thumb.Left + Minimum;
			}
			// change value by moving vertically
			else
			{
				BTN_Thumb.Top = Math.Min(Math.Max(MPos.Y - BTN_Thumb.Height / 2, 0), BTN_Thumb.Parent.Height - BTN_Thumb.Height);

				// calculate diff between steps
				int MoveSteps = ClientRectangle.Height - BTN_Thumb.Height;
				// With the vertical default 100..0 the step is negative, so Top 0 maps to 100 and
				// the lowest position maps to 0.
				double StepDiff = (Maximum - Minimum) / MoveSteps;
						
				// calculate value
				value = StepDiff * BTN_Thumb.Top + Minimum;
			}

			// Going through the setter clamps the result and lets ShowThumbPos recompute the thumb
			// offset from the stored value.
			Value = value;
			SetToolTip();
			SendNotification();
		}
		private void THUMB_MouseDown(object sender, MouseEventArgs e) 
		{
		    ThumbMoving = true;
		}
		private void THUMB_MouseMove(object sender, MouseEventArgs e) 
		{
			if (ThumbMoving) SetThumbLocation();
		}
		/// <summary>
		/// Clicking the track jumps the thumb to the cursor and starts a drag, so later moves with
		/// the button held keep following.
		/// </summary>
		private void TRACK_MouseDown(object sender, MouseEventArgs e)
		{
			ThumbMoving = true;
			SetThumbLocation();
		}
		private void THUMB_MouseUp(object sender, MouseEventArgs e)
		{
			ThumbMoving = false;
		}
		/// <summary>
		/// Square or taller controls count as vertical; only Width &gt; Height gives horizontal.
		/// </summary>
		private bool Orientation()
		{
			// is control orientation vertical or horizontal
			bool retVal = Vert;
			 
			if (Width > Height) retVal = Horz;

			return retVal;
		}
		private void SetToolTip()
		{
			// The tooltip shows the value truncated toward zero, so 49.9 displays as 49.
			this.toolTip.SetToolTip(this.BTN_Thumb, ((int)(value)).ToString());
		}

		#endregion
		#region CREATE_THUMB_REGION

		private void CreateThumbRegion()
		{
			// Switches SK.UseNameSpace for the lookup by the thumb's Name and restores it before
			// the null check, so the shared setting is unchanged on both paths.
			string NsSave = SK.UseNameSpace;
			SK.UseNameSpace = this.GetType().Namespace;

			// get thumb bitmap
			Bitmap ThumbBmp = SK.GetBitmapFromResource(BTN_Thumb.Name);

			SK.UseNameSpace = NsSave;

			if (ThumbBmp == null) return;

			// create thumb region
			bool TransparencySave = SK.UseTransparencyColorTopLeft;
			// The flag is changed only around the CreateRegion call and restored right after.
			SK.UseTransparencyColorTopLeft = true;
			GraphicsPath GP = SK.CreateRegion(ThumbBmp);
			SK.UseTransparencyColorTopLeft = TransparencySave;

			BTN_Thumb.Region = new Region(GP);

			ThumbBmp.Dispose();
			GP.Dispose();
		}

		#endregion
		#region LOAD
		private void TRACK_Load(object sender, System.EventArgs e)
		{
			// create thumb region
			CreateThumbRegion();

			// Both bounds being zero counts as no range set: horizontal tracks get 0..100, and
			// vertical ones get 100..0 so larger values sit at the top.
			if (minimum == 0 && maximum == 0)
			{
				value = 50;
				// horizontal track
				if (Orientation())
				{
					minimum = 0.0;
					maximum = 100.0;
				}
				else
				{
					minimum = 100.0;
					maximum = 0.0;
				}
				// show the thumb at the new value
				ShowThumbPos();
			}

			// set tooltip colors
			this.toolTip.BackColor = SK.TooltipBackColor;
			this.toolTip.ForeColor = SK.TooltipForeColor;

			SetToolTip();
		}
		#endregion

		#region PROPERTIES

		public double Minimum 
		{
			get { return minimum; }
			set
			{
				// Changing a bound repositions the thumb but does not re-clamp the current value
				// into the new range.
				minimum = value;
				ShowThumbPos();
			}
		}

		public double Maximum
		{
			get { return maximum; }
			set
			{
				maximum = value;
				ShowThumbPos();
			}
		}

		public double Value
		{
			get { return value; }
			// Clamps between the bounds whichever way round they are; with 100..0, 150 becomes 100
			// and −5 becomes 0.
			set
			{
				// reverse
				if (minimum > maximum)
					this.value = Math.Max(Math.Min(value, minimum), maximum);
				// normal
				else
					this.value = Math.Max(Math.Min(value, maximum), minimum);

				SetToolTip();
				ShowThumbPos();
			}
		}

		#endregion
		#region MOVE_THUMB

		/// <summary>
		/// Inverse of the mapping in SetThumbLocation, truncated to whole pixels; with 100..0 over
		/// 110 pixels, value 25 gives Top = (25 − 100) / −0.909 = 82.
		/// </summary>
		private void ShowThumbPos()
		{
			if (Orientation())
			{
				// calculate diff between steps
				int MoveSteps = ClientRectangle.Width - BTN_Thumb.Width;
				double StepDiff = (Maximum - Minimum) / MoveSteps;

				BTN_Thumb.Left = (int)((value - minimum) / StepDiff);
			}
			else
			{
				// calculate diff between steps
				int MoveSteps = ClientRectangle.Height - BTN_Thumb.Height;
				double StepDiff = (Maximum - Minimum) / MoveSteps;
						
				BTN_Thumb.Top = (int)((value - minimum) / StepDiff);
			}
		}

		#endregion
	
		#region COMPONENTS

		#region DISPOSE
		protected override void Dispose( bool disposing )
		{
			// The ToolTip was created with this container, so disposing the container disposes it
			// too.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region GENERATED_BY_WINDOWS_FORM_DESIGNER
		/// <summary>
		/// The default size of 120×10 makes the control horizontal, and the thumb's start at x 55
		/// matches value 50 on 0..100 over 110 pixels; the track and thumb share their move and up
		/// handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.BTN_Thumb = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.BTN_Thumb)).BeginInit();
			this.SuspendLayout();
			// 
			// BTN_Thumb
			// 
			this.BTN_Thumb.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.BTN_Thumb.BackgroundImage = global::braleLor.Properties.Resources.BTN_Thumb;
			this.BTN_Thumb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.BTN_Thumb.Location = new System.Drawing.Point(55, 0);
			this.BTN_Thumb.Margin = new System.Windows.Forms.Padding(0);
			this.BTN_Thumb.Name = "BTN_Thumb";
			this.BTN_Thumb.Size = new System.Drawing.Size(10, 10);
			this.BTN_Thumb.TabIndex = 0;
			this.BTN_Thumb.TabStop = false;
			this.BTN_Thumb.MouseDown += new System.Windows.Forms.MouseEventHandler(this.THUMB_MouseDown);
			this.BTN_Thumb.MouseMove += new System.Windows.Forms.MouseEventHandler(this.THUMB_MouseMove);
			this.BTN_Thumb.MouseUp += new System.Windows.Forms.MouseEventHandler(this.THUMB_MouseUp);
			// 
			// TRACK_Back
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.BTN_Thumb);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "TRACK_Back";
			this.Size = new System.Drawing.Size(120, 10);
			this.Load += new System.EventHandler(this.TRACK_Load);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TRACK_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.THUMB_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.THUMB_MouseUp);
			((System.ComponentModel.ISupportInitialize)(this.BTN_Thumb)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#endregion
	}
}
