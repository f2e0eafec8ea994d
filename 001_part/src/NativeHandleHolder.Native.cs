internal partial class NativeHandleHolder
{
	/// <summary>
	/// Takes the pointer that FreeNative later deletes and nulls.
	/// </summary>
	internal unsafe NativeHandleHolder(NativeHolder* pointer)
	{
		this.nativePointer = pointer;
	}

	private unsafe void FreeNative()
	{
		if (this.nativePointer != null)
		{
			Native.Delete(this.nativePointer);
			this.nativePointer = null;
		}
	}
}
