/*
 * Contract for looking up, counting and chunk-reading records, disposed when done.
 */
using System;

public interface IMediaReader : IDisposable
{
	ushort FindIndex(ushort key);

	ushort GetCount();

	void ReadChunk(int index, ValueType[] items, ref uint count);
}
