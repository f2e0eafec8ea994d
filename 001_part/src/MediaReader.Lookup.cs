using System;

internal partial class MediaReader
{
	internal unsafe MediaReader(NativeMediaReader* reader)
	{
		this.nativeReader = reader;
	}

	/// <summary>
	/// The index of the record whose id is key, or 0xFFFF when none has it.
	/// </summary>
	public virtual unsafe ushort FindIndex(ushort key)
	{
		for (int i = 0; i < this.nativeReader->Ids.Count; i++)
		{
			if (*(ushort*)this.nativeReader->Ids[i] == key)
			{
				return (ushort)i;
			}
		}
		return ushort.MaxValue;
	}

	private unsafe void FreeNative()
	{
		if (this.nativeReader != null)
		{
			Native.Delete(this.nativeReader);
			this.nativeReader = null;
		}
	}
}
