/*
 * Contract for a picture source giving format, version, indexed entries with ids, a header, layout
 * geometry and chunked reads.
 */
using System;

public interface IPictureSource : IDisposable
{
	ushort GetFormat();

	ushort GetVersion();

	ushort GetEntryCount();

	ushort GetEntryId(ushort index);

	ValueType GetEntry(ushort index);

	ValueType GetHeader();

	void GetLayout(ref ShortQuad points, ref Quad bounds);

	ushort GetCount();

	void ReadChunk(int index, ValueType[] items, ref uint count);
}
