/*
 * Builds opaque RGB colours from hue, saturation and brightness, and converts between
 * System.Drawing and WPF colours. UpdateLineColor uses both to move a line colour's brightness
 * away from its background.
 */
using System;
using System.Drawing;
using Color = System.Drawing.Color;

namespace VELBELIO.People.Collection.Views.PeopleCollectionPedigreeView.PedigreeControl.Control
{
	public static class ColorHelper
	{
		public static Color FromAhsb(float hue, float saturation, float brightness)
		{
			// Alpha is fixed at fully opaque.
			var alpha = 255;
			if (0 > alpha || 255 < alpha) throw new ArgumentOutOfRangeException("alpha", alpha, "Value must be within a range of 0 - 255.");
			if (0f > hue || 360f < hue) throw new ArgumentOutOfRangeException("hue", hue, "Value must be within a range of 0 - 360.");
			if (0f > saturation || 1f < saturation) throw new ArgumentOutOfRangeException("saturation", saturation, "Value must be within a range of 0 - 1.");
			if (0f > brightness || 1f < brightness) throw new ArgumentOutOfRangeException("brightness", brightness, "Value must be within a range of 0 - 1.");

			// Zero saturation gives grey. Brightness 0.5 gives 127.5, which Convert.ToInt32 rounds
			// to the even value 128.
			if (0 == saturation)
			{
				return Color.FromArgb(alpha, Convert.ToInt32(brightness * 255), Convert.ToInt32(brightness * 255), Convert.ToInt32(brightness * 255));
			}

			float fMax, fMid, fMin;
			// Above half brightness, fMax is b + s − b·s, so b = 0.75 and s = 0.5 gives fMax 0.875
			// and fMin 0.625.
			if (0.5 < brightness)
			{
				fMax = brightness - (brightness * saturation) + saturation;
				fMin = brightness + (brightness * saturation) - saturation;
			}
			else
			{
				fMax = brightness + (brightness * saturation);
				fMin = brightness - (brightness * saturation);
			}

			// Hue 360 gives sextant 6, which falls to the default red-max case.
			var sextant = (int)Math.Floor(hue / 60f);
			// Hues of 300 and above are shifted negative. Hue 330 becomes −0.5 after division, so
			// with fMax 1 and fMin 0, fMid is 0.5 and case 5 gives (255, 0, 128).
			if (300f <= hue)
			{
				hue -= 360f;
			}

			hue /= 60f;
			// Hue 120 is sextant 2, so 2 − 2·1 = 0 and fMid equals fMin, which makes case 2 pure
			// green.
			hue -= 2f * (float)Math.Floor(((sextant + 1f) % 6f) / 2f);
			if (0 == sextant % 2)
			{
				fMid = hue * (fMax - fMin) + fMin;
			}
			else
			{
				fMid = fMin - (hue * (fMax - fMin));
			}

			var iMax = Convert.ToInt32(fMax * 255);
			var iMid = Convert.ToInt32(fMid * 255);
			var iMin = Convert.ToInt32(fMin * 255);

			switch (sextant)
			{
				case 1:
					return Color.FromArgb(alpha, iMid, iMax, iMin);
				case 2:
					return Color.FromArgb(alpha, iMin, iMax, iMid);
				case 3:
					return Color.FromArgb(alpha, iMin, iMid, iMax);
				case 4:
					return Color.FromArgb(alpha, iMid, iMin, iMax);
				case 5:
					return Color.FromArgb(alpha, iMax, iMin, iMid);
				default:
					return Color.FromArgb(alpha, iMax, iMid, iMin);
			}
		}

		public static Color GetFromMediaColor(System.Windows.Media.Color color)
		{
			return Color.FromArgb(color.A, color.R, color.G, color.B);
		}

		public static System.Windows.Media.Color GetFromDrowingColor(Color color)
		{
			return System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
		}

		/// <summary>
		/// A line colour already 0.5 or more away from the background in brightness is returned
		/// unchanged.
		/// </summary>
		public static System.Windows.Media.Color UpdateLineColor(System.Windows.Media.Color oldLineColor, System.Windows.Media.Color oldBackground, bool changeSaturation = false)
		{
			var lineColor = GetFromMediaColor(oldLineColor);
			var backgroundColor = GetFromMediaColor(oldBackground);

			var lineBrightness = lineColor.GetBrightness();
			var backgroundBrightness = backgroundColor.GetBrightness();
			if (Math.Abs(lineBrightness - backgroundBrightness) >= 0.5)
				return oldLineColor;

			// Brightness wraps into 0–1, so a background of 0.8 gives 1.3 and then 0.3.
			var brightness = 0.5 + backgroundBrightness;
			if (brightness > 1.0)
				brightness--;

			var saturation = lineColor.GetSaturation();
			if (changeSaturation)
			{
				saturation = 0.5f + backgroundColor.GetSaturation();
				if (saturation > 1.0)
					saturation--;
			}

			return GetFromDrowingColor(FromAhsb(lineColor.GetHue(), saturation, (float)brightness));
		}
	}
}
