/*
 * Reads texts from a resource DLL loaded as data. Open loads the module and its header resource,
 * GetResourceID finds a name's number among the header's #define lines, and GetString loads the
 * string-table entry for that number. Close frees the module, and Dispose calls it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Lorvolin.DORTALOR.DORVORO.CNG
{
#pragma warning disable 169, 282, 414

internal partial class StringResource
	:IDisposable
{
	private unsafe HINSTANCE__* hModule;

	private unsafe sbyte* strHeader;

	public unsafe StringResource()
	{
		hModule = null;
		strHeader = null;
	}

	private void ReleaseModule()
	{
		this.Close();
	}

	public unsafe int Close()
	{
		if (hModule != null)
		{
			Module1.FreeLibrary(hModule);
			hModule = null;
		}
		return 0;
	}

	/// <summary>
	/// Scans the header line by line for a line starting with "#define" whose second token equals
	/// resourceIDStr, then parses the third token as the number: "#define IDS_OK 101" gives 101.
	/// Lines with fewer than three tokens are skipped. No match, or a number that uint.Parse
	/// rejects, returns false and leaves resourceID unchanged.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool GetResourceID(string resourceIDStr, ref uint resourceID)
	{
		bool result;
		StringReader reader = null;
		string line = null;
		char[] separators = null;
		string[] tokens = null;
		try
		{
			reader = new StringReader(new string(strHeader));
			if (reader != null)
			{
				while (true)
				{
					line = reader.ReadLine();
					if (line == null)
					{
						result = false;
						break;
					}
					if (line.IndexOf("#define") != 0)
					{
						continue;
					}
					separators = new char[2] { ' ', '\t' };
					tokens = line.Split(separators, StringSplitOptions.RemoveEmptyEntries);
					if (tokens.Length < 3)
					{
						continue;
					}
					if (tokens[1].CompareTo(resourceIDStr) != 0)
					{
						continue;
					}
					resourceID = uint.Parse(tokens[2]);
					result = true;
					break;
				}
			}
			else
			{
				result = false;
			}
		}
		catch (Exception)
		{
			result = false;
		}
		return result;
	}

	public unsafe string GetString(string resourceIDStr)
	{
		string result;
		uint resourceID = 0u;
		if (strHeader == null)
		{
			result = null;
		}
		else if (this.GetResourceID(resourceIDStr, ref resourceID))
		{
			result = this.GetString(resourceID);
		}
		else
		{
			result = null;
		}
		return result;
	}

	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			this.ReleaseModule();
		}
	}

	public void Dispose()
	{
		this.Dispose(true);
        GC.SuppressFinalize(this);
	}
}
#pragma warning restore 169, 282, 414
}
