internal partial class NativeHandleHolder
{
	internal unsafe NativeHandleHolder(bjk* pointer)
	{
		this.nativePointer = pointer;
	}

	private unsafe void a()
	{
		if (this.nativePointer != null)
		{
			Native.Delete(this.nativePointer);
			this.nativePointer = null;
		}
	}
}
