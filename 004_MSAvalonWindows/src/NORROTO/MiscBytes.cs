using System;

namespace NORROTO
{
	// Misc byte functions
	partial class MiscStrings
	{
		/// <summary>
		/// A copy of bytes that is newSize long: cut, or padded with zeros.
		/// </summary>
		public static byte[] ResizeBytesArray(byte[] bytes, int newSize)
		{
			byte[] resized = new byte[newSize];
			Array.Copy(bytes, resized, Math.Min(bytes.Length, newSize));
			return resized;
		}
	}
}
