/*
 * Channel arithmetic on packed colours with red in the low byte, green in the next and blue in
 * bits 16–23. The top byte of the first colour passes through unchanged.
 */
using System.Drawing.Drawing2D;

internal partial class Module1
{
   internal static uint ApplyTintOld(uint anRgb, int aTint, int units)
   {
      // A tint equal to units returns the colour as it is. Otherwise each channel c becomes
      // MulDiv(c - 255, aTint, units) + 255, scaling its distance from 255.
      if (aTint == units)
         return anRgb;
      return ((((uint)(byte)(Module1.MulDiv((int)((byte)(anRgb >> 16)) - 255, aTint, units) + 255) << 8 | (uint)(byte)(Module1.MulDiv((int)((byte)((anRgb & 65280) >> 8)) - 255, aTint, units) + 255)) << 8) | (anRgb & 4278190080U) | (byte)(Module1.MulDiv((int)((byte)anRgb) - 255, aTint, units) + 255));
   }

   internal static uint MergeColors(uint a, uint b, int weight, int units)
   {
      uint redA = (uint)((byte)a);
      uint greenA = (uint)((byte)((a & 65280) >> 8));
      uint blueA = (uint)((byte)(a >> 16));
      uint redB = (uint)((byte)b);
      uint greenB = (uint)((byte)((b & 65280) >> 8));
      uint blueB = (uint)((byte)(b >> 16));
      // Each channel moves from a toward b by MulDiv(difference, weight, units), and only the low
      // byte of each result is kept. The top byte of b is ignored.
      uint blue = (uint)MulDiv((int)blueB - (int)blueA, weight, units) + blueA;
      uint green = (uint)MulDiv((int)greenB - (int)greenA, weight, units) + greenA;
      uint red = (uint)MulDiv((int)redB - (int)redA, weight, units) + redA;
      return (((((blue & 255) << 8) | (green & 255)) << 8) | (a & 4278190080U) | (red & 255));
   }
}
