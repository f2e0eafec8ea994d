namespace Lorvolin.DORTALOR.DORVORO.CNG
{
internal partial class StringResource
{
	/// <summary>
	/// Loads the text-resource DLL as a data file and points strHeader at its HEADER resource,
	/// the "#define IDS_X n" lines with a NUL after them. Returns 0 on success, -1 otherwise.
	/// </summary>
	public unsafe int Open(string path)
	{
		int result;
		HRSRC__* hResInfo;
		fixed (char* lpath = path, lname = "HEADER")
		{
			// 2 is LOAD_LIBRARY_AS_DATAFILE, 10 is RT_RCDATA.
			hModule = Module1.LoadLibraryExW(lpath, null, 2u);
			hResInfo = (hModule != null) ? Module1.FindResourceW(hModule, lname, (char*)10) : null;
		}
		if (hResInfo == null)
		{
			this.Close();
			result = -1;
		}
		else
		{
			strHeader = (sbyte*)Module1.LockResource(Module1.LoadResource(hModule, hResInfo));
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// The string-table entry, or null if there is none. A buffer size of 0 makes LoadStringW
	/// hand out a pointer to the text inside the module.
	/// </summary>
	public unsafe string GetString(uint resourceID)
	{
		char* text = null;
		int length = Module1.LoadStringW(hModule, resourceID, (char*)&text, 0);
		return (length > 0) ? new string(text, 0, length) : null;
	}
}
}
