/*
 * Contract for a buffer exposing frames, marks, entries and grouped items by index, plus bounds, a
 * summary and a priority.
 */
using System;

public interface IIndexedBuffer : IDisposable
{
	int GetKind();

	ValueType GetHeader();

	int GetFrameCount();

	int GetMarkCount();

	ValueType GetFrame(int index);

	/// <summary>
	/// Bounds arrive as four ref ints rather than a Quad.
	/// </summary>
	void GetBounds(ref int left, ref int top, ref int right, ref int bottom);

	ValueType GetMark(int index);

	ValueType GetMarkInfo(int index);

	int GetEntryCount();

	ValueType GetEntry(int index);

	int GetGroupCount();

	ValueType GetItem(int group, int index);

	ValueType GetSummary();

	ushort GetPriority();

	void ReadChunk(int index, ValueType[] items, ref uint count);
}
