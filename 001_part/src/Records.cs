using System;
using System.Runtime.InteropServices;

/// <summary>
/// Marshals native records into the library's structs.
/// </summary>
internal static class Records
{
	/// <summary>
	/// Reads up to count records from index into items; count comes back as the number read.
	/// </summary>
	internal static void Read(RecordTable table, Type type, int index, ValueType[] items, ref uint count)
	{
		uint n = 0;
		for (; n < count && n < items.Length && index + n < table.Count; n++)
		{
			items[n] = (ValueType)Marshal.PtrToStructure(table[(int)(index + n)], type);
		}
		count = n;
	}

	/// <summary>
	/// A native layout is a ShortQuad of corner points followed by a Quad of bounds.
	/// </summary>
	internal static void Layout(IntPtr layout, ref ShortQuad points, ref Quad bounds)
	{
		points = Marshal.PtrToStructure<ShortQuad>(layout);
		bounds = Marshal.PtrToStructure<Quad>(layout + Marshal.SizeOf(typeof(ShortQuad)));
	}
}
