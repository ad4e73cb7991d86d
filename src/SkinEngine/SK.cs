using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;

namespace SkinEngine
{
	public static class SK
	{
		// namespace whose Properties.Resources hold the skin bitmaps
		public static string UseNameSpace;
		// the top-left pixel's colour is transparent, else pixels with alpha 0
		public static bool UseTransparencyColorTopLeft;

		public static Color TooltipBackColor = SystemColors.Info;
		public static Color TooltipForeColor = SystemColors.InfoText;

		#region RESOURCES

		public static Bitmap GetBitmapFromResource(string Name)
		{
			foreach (System.Reflection.Assembly Asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type ResType = Asm.GetType(UseNameSpace + ".Properties.Resources");
				// a manager of its own, so the caller may dispose the bitmap
				if (ResType != null) return new ResourceManager(ResType).GetObject(Name) as Bitmap;
			}
			return null;
		}

		#endregion
		#region REGION

		public static GraphicsPath CreateRegion(Bitmap Bmp)
		{
			GraphicsPath GP = new GraphicsPath();
			int TopLeft = Bmp.GetPixel(0, 0).ToArgb();

			// add each row's runs of opaque pixels as rectangles
			for (int Y = 0; Y < Bmp.Height; Y++)
			{
				int Start = -1;
				for (int X = 0; X <= Bmp.Width; X++)
				{
					bool Opaque = false;
					if (X < Bmp.Width)
					{
						Color Pixel = Bmp.GetPixel(X, Y);
						Opaque = UseTransparencyColorTopLeft ? Pixel.ToArgb() != TopLeft : Pixel.A != 0;
					}

					if (Opaque && Start < 0) Start = X;
					else if (!Opaque && Start >= 0)
					{
						GP.AddRectangle(new Rectangle(Start, Y, X - Start, 1));
						Start = -1;
					}
				}
			}
			return GP;
		}

		#endregion
	}
}
