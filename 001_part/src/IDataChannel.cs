/*
 * Contract for a channel exposing entries, grouped items, info records, a header and layout
 * geometry, plus a chunked raw read.
 */
using System;

public interface IDataChannel : IDisposable
{
	int GetEntryCount();

	ValueType GetEntry(int index);

	int GetGroupCount();

	int GetItemCount(int group);

	ValueType GetItem(int group, int index);

	int GetInfoCount();

	/// <summary>
	/// Both records come back through ref parameters, not a return value.
	/// </summary>
	void GetInfo(int index, ref ExtendedInfo extended, ref ImageInfo image);

	ValueType GetHeader();

	void GetLayout(ref ShortQuad points, ref Quad bounds);

	void GetItemLayout(int index, ref ShortQuad points, ref Quad bounds);

	ushort GetCount();

	void ReadChunk(int index, ValueType[] items, ref uint count);
}
