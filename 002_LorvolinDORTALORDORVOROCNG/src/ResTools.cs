/*
 * Loads localized texts from a resource DLL and shows them in message boxes, with the application
 * name as the caption. InitializeStringResource opens the DLL on first use and keeps it in static
 * fields shared by every caller, along with the error-code label and the colon text. A failed open
 * leaves those fields unset, so the next call tries again. The numbered ShowErrorMessage and
 * ShowInformationMessage overloads turn a resource name into its number, fetch the text, fill in
 * up to three arguments and pass the result to a dialog helper. That helper moves to the owner
 * form's UI thread when it is called from another thread.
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

internal class ResTools
	:IDisposable
{
	/// <summary>
	/// Opened by InitializeStringResource and shared by all callers. Disposing any ResTools
	/// instance closes it, after which the next lookup opens the DLL again.
	/// </summary>
	private static StringResource strRes = null;

	/// <summary>
	/// Caption for every dialog shown here. While it is null, the caption is empty.
	/// </summary>
	private static string strAppName = null;

	/// <summary>
	/// Label placed before the error code by ShowErrorMessage_sub, with strColon after it. Both are
	/// set only after the DLL has opened; until then they are null, which string.Format prints as
	/// nothing.
	/// </summary>
	private static string strErrCode = null;

	private static string strColon = null;

	public ResTools()
	{
	}

	private void ReleaseStringResource()
	{
		if (strRes != null)
		{
			strRes.Dispose();
			strRes = null;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	private static bool InitializeStringResource()
	{
		string appDir;
		bool result;
		string resourceDllPath = null;
		if (strRes == null)
		{
			strRes = new StringResource();
			appDir = Path.GetDirectoryName(Application.ExecutablePath);
			resourceDllPath = Path.Combine(appDir, "MSResource\\MSTextResource.dll");
			if (strRes == null || strRes.Open(resourceDllPath) != 0)
			{
				if (strRes != null)
				{
					strRes.Dispose();
					strRes = null;
				}
				result = false;
				return result;
			}
			strErrCode = strRes.GetString("IDS_ERROR_CODE");
			strColon = strRes.GetString("IDS_SPLIT_COLON");
		}
		result = true;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool SetApplicationName(string appName)
	{
		strAppName = appName;
		return true;
	}

	public static string GetApplicationName()
	{
		string lstrAppName = strAppName;
		return lstrAppName;
	}

	/// <summary>
	/// Turns printf-style markers into numbered string.Format slots in order of appearance,
	/// whatever character follows the '%': "Copied %d of %s" becomes "Copied {0} of {1}". A "%%"
	/// also becomes one slot, not a literal percent sign. Null or empty input is returned
	/// unchanged.
	/// </summary>
	private static string ConvertFormatParam(string str)
	{
		string strCopy = null;
		int index;
		int identifier;
		string strResult;
		if (string.IsNullOrEmpty(str))
		{
			strResult = str;
		}
		else
		{
			strCopy = string.Copy(str);
			index = -1;
			identifier = 0;
			while (true)
			{
				index = strCopy.IndexOf('%');
				if (index < 0)
				{
					break;
				}
				// Removes the '%' and the character after it (none for a '%' at the end) before
				// inserting the slot, so the next IndexOf cannot find the same marker again.
				strCopy = strCopy.Remove(index, Math.Min(2, strCopy.Length - index));
				strCopy = strCopy.Insert(index, "{" + string.Format("{0}", identifier) + "}");
				identifier = identifier + 1;
			}
			strResult = strCopy;
		}
		return strResult;
	}

	/// <summary>
	/// Maps a result code to the resource name of its message. Each of the two ranges covers five
	/// consecutive codes and gives IDS_ERR_MACS_ENCODE or IDS_ERR_MACS_DECODE; any other code gives
	/// null.
	/// </summary>
	public static string GetStreamReaderWriterMessageName(int hResult)
	{
		string strMessageName = null;
		if (hResult >= -2063589375 && hResult <= -2063589371)
		{
			strMessageName = "IDS_ERR_MACS_ENCODE";
		}
		else if (hResult >= -2063593471 && hResult <= -2063593467)
		{
			strMessageName = "IDS_ERR_MACS_DECODE";
		}
		return strMessageName;
	}

	/// <summary>
	/// Returns null when the DLL cannot be opened or has no entry for the number. Otherwise it
	/// returns the text with its markers converted into slots.
	/// </summary>
	public static string GetTextResource(uint resourceID)
	{
		string result;
		if (!ResTools.InitializeStringResource())
		{
			result = null;
		}
		else
		{
			result = ResTools.ConvertFormatParam(ResTools.strRes.GetString(resourceID));
		}
		return result;
	}

	/// <summary>
	/// Works like the numeric overload, except that the name is first looked up among the #define
	/// lines of the DLL's header resource to find its number.
	/// </summary>
	public static string GetTextResource(string resourceIDStr)
	{
		string result;
		if (!ResTools.InitializeStringResource())
		{
			result = null;
		}
		else
		{
			result = ResTools.ConvertFormatParam(ResTools.strRes.GetString(resourceIDStr));
		}
		return result;
	}

	/// <summary>
	/// Reads owner.InvokeRequired, so owner must not be null. From another thread the dialog runs
	/// on the owner's UI thread through Invoke, which blocks until the box is closed.
	/// </summary>
	public static void ShowErrorMessage(Form owner, [MarshalAs(UnmanagedType.U1)] bool isError, string errMessage, uint errCode, string customCode)
	{
		Delegate_ShowErrorMessage ldelegate_ShowErrorMessage = null;
		object[] parameters;
		if (owner.InvokeRequired)
		{
			ldelegate_ShowErrorMessage = new Delegate_ShowErrorMessage(ResTools.ShowErrorMessage_sub);
			parameters = new object[5];
			parameters[0] = owner;
			parameters[1] = isError;
			parameters[2] = errMessage;
			parameters[3] = errCode;
			parameters[4] = customCode;
			owner.Invoke(ldelegate_ShowErrorMessage, parameters);
		}
		else
		{
			ResTools.ShowErrorMessage_sub(owner, isError, errMessage, errCode, customCode);
		}
	}

	/// <summary>
	/// Appends a code line to the message. For example, with errCode 1234, isError true and
	/// customCode "A1", and if the label were "Code" and the colon ":", the text would end with
	/// "(Code: 1234-E-A1)". E marks an error shown with the Hand icon; W marks a warning shown with
	/// the Exclamation icon.
	/// </summary>
	private static void ShowErrorMessage_sub(Form owner, [MarshalAs(UnmanagedType.U1)] bool isError, string errMessage, uint errCode, string customCode)
	{
		char errType;
		object[] args;
		MessageBoxIcon icon;
		string caption;
		if (isError)
		{
			errType = 'E';
		}
		else
		{
			errType = 'W';
		}
		args = new object[6];
		args[0] = errMessage;
		args[1] = ResTools.strErrCode;
		args[2] = ResTools.strColon;
		args[3] = errCode;
		args[4] = errType;
		args[5] = customCode;
		errMessage = string.Format("{0}\n({1}{2} {3}-{4}-{5})", args);
		if (isError)
		{
			icon = MessageBoxIcon.Hand;
		}
		else
		{
			icon = MessageBoxIcon.Exclamation;
		}
		if (ResTools.strAppName != null)
		{
			caption = ResTools.strAppName;
		}
		else
		{
			caption = "";
		}
		MessageBox.Show(owner, errMessage, caption, MessageBoxButtons.OK, icon);
	}

	/// <summary>
	/// Shows nothing when the DLL cannot be opened or when errCodeStr is not defined in its header.
	/// Otherwise the number found is used both to look up the text and as the displayed error code.
	/// </summary>
	public static void ShowErrorMessage0(Form owner, [MarshalAs(UnmanagedType.U1)] bool isError, string errCodeStr, string customCode)
	{
		uint merrCode = 0u;
		if (ResTools.InitializeStringResource() && ResTools.strRes.GetResourceID(errCodeStr, ref merrCode))
		{
			ResTools.ShowErrorMessage0(owner, isError, merrCode, customCode);
		}
	}

	/// <summary>
	/// If the number has no text, the message part is empty and only the code line appears.
	/// </summary>
	public static void ShowErrorMessage0(Form owner, [MarshalAs(UnmanagedType.U1)] bool isError, uint errCode, string customCode)
	{
		string mmessageResource = null;
		mmessageResource = ResTools.GetTextResource(errCode);
		ResTools.ShowErrorMessage(owner, isError, mmessageResource, errCode, customCode);
	}

	/// <summary>
	/// Same lookup as ShowErrorMessage0: an unresolved name silently shows nothing.
	/// </summary>
	public static void ShowErrorMessage1(Form owner, [MarshalAs(UnmanagedType.U1)] bool isError, string errCodeStr, string customCode, object arg0)
	{
		uint merrCode = 0u;
		if (ResTools.InitializeStringResource() && ResTools.strRes.GetResourceID(errCodeStr, ref merrCode))
		{
			ResTools.ShowErrorMessage1(owner, isError, merrCode, customCode, arg0);
		}
	}

	public static void ShowErrorMessage1(Form owner, [MarshalAs(UnmanagedType.U1)] bool isError, uint errCode, string customCode, object arg0)
	{
		string mmessageResource = null;
		// The resource text must contain as many slots as arguments are passed. Otherwise
		// string.Format throws. A missing text leaves only the code line.
		mmessageResource = string.Format(ResTools.GetTextResource(errCode) ?? "", arg0);
		ResTools.ShowErrorMessage(owner, isError, mmessageResource, errCode, customCode);
	}

	public static void ShowErrorMessage2(Form owner, [MarshalAs(UnmanagedType.U1)] bool isError, string errCodeStr, string customCode, object arg0, object arg1)
	{
		uint merrCode = 0u;
		if (ResTools.InitializeStringResource() && ResTools.strRes.GetResourceID(errCodeStr, ref merrCode))
		{
			ResTools.ShowErrorMessage2(owner, isError, merrCode, customCode, arg0, arg1);
		}
	}

	public static void ShowErrorMessage2(Form owner, [MarshalAs(UnmanagedType.U1)] bool isError, uint errCode, string customCode, object arg0, object arg1)
	{
		string mmessageResource = null;
		mmessageResource = string.Format(ResTools.GetTextResource(errCode) ?? "", arg0, arg1);
		ResTools.ShowErrorMessage(owner, isError, mmessageResource, errCode, customCode);
	}

	public static void ShowErrorMessage3(Form owner, [MarshalAs(UnmanagedType.U1)] bool isError, string errCodeStr, string customCode, object arg0, object arg1, object arg2)
	{
		uint merrCode = 0u;
		if (ResTools.InitializeStringResource() && ResTools.strRes.GetResourceID(errCodeStr, ref merrCode))
		{
			ResTools.ShowErrorMessage3(owner, isError, merrCode, customCode, arg0, arg1, arg2);
		}
	}

	public static void ShowErrorMessage3(Form owner, [MarshalAs(UnmanagedType.U1)] bool isError, uint errCode, string customCode, object arg0, object arg1, object arg2)
	{
		string mmessageResource = null;
		mmessageResource = string.Format(ResTools.GetTextResource(errCode) ?? "", arg0, arg1, arg2);
		ResTools.ShowErrorMessage(owner, isError, mmessageResource, errCode, customCode);
	}

	/// <summary>
	/// Uses the Asterisk icon and a single OK button. Like ShowErrorMessage, it runs on the owner's
	/// UI thread when called from another thread.
	/// </summary>
	public static void ShowInformationMessage(Form owner, string infoMessage)
	{
		Delegate_ShowInformationMessage ldelegate_ShowInformationMessage = null;
		object[] parameters;
		if (owner.InvokeRequired)
		{
			ldelegate_ShowInformationMessage = new Delegate_ShowInformationMessage(ResTools.ShowInformationMessage_sub);
			parameters = new object[2];
			parameters[0] = owner;
			parameters[1] = infoMessage;
			owner.Invoke(ldelegate_ShowInformationMessage, parameters);
		}
		else
		{
			ResTools.ShowInformationMessage_sub(owner, infoMessage);
		}
	}

	private static void ShowInformationMessage_sub(Form owner, string infoMessage)
	{
		string lappName;
		if (ResTools.strAppName != null)
		{
			lappName = ResTools.strAppName;
		}
		else
		{
			lappName = "";
		}
		MessageBox.Show(owner, infoMessage, lappName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
	}

	/// <summary>
	/// Returns Yes or No. From another thread, the result comes back boxed from Invoke and is
	/// unboxed here.
	/// </summary>
	public static DialogResult ShowYesNoMessage(Form owner, string queryMessage)
	{
		Delegate_ShowYesNoMessage ldelegate_ShowYesNoMessage = null;
		object[] parameters;
		DialogResult result;
		if (owner.InvokeRequired)
		{
			ldelegate_ShowYesNoMessage = new Delegate_ShowYesNoMessage(ResTools.ShowYesNoMessage_sub);
			parameters = new object[2];
			parameters[0] = owner;
			parameters[1] = queryMessage;
			result = (DialogResult)owner.Invoke(ldelegate_ShowYesNoMessage, parameters);
		}
		else
		{
			result = ResTools.ShowYesNoMessage_sub(owner, queryMessage);
		}
		return result;
	}

	private static DialogResult ShowYesNoMessage_sub(Form owner, string queryMessage)
	{
		string lappName;
		if (ResTools.strAppName != null)
		{
			lappName = ResTools.strAppName;
		}
		else
		{
			lappName = "";
		}
		DialogResult lresult = MessageBox.Show(owner, queryMessage, lappName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		return lresult;
	}

	/// <summary>
	/// Shows nothing when the name cannot be resolved, as with ShowErrorMessage0.
	/// </summary>
	public static void ShowInformationMessage0(Form owner, string infoCodeStr)
	{
		uint minfoCode = 0u;
		if (ResTools.InitializeStringResource() && ResTools.strRes.GetResourceID(infoCodeStr, ref minfoCode))
		{
			ResTools.ShowInformationMessage0(owner, minfoCode);
		}
	}

	public static void ShowInformationMessage0(Form owner, uint infoCode)
	{
		string mmessageResource = null;
		mmessageResource = ResTools.GetTextResource(infoCode);
		ResTools.ShowInformationMessage(owner, mmessageResource);
	}

	public static void ShowInformationMessage1(Form owner, string infoCodeStr, object arg0)
	{
		uint minfoCode = 0u;
		if (ResTools.InitializeStringResource() && ResTools.strRes.GetResourceID(infoCodeStr, ref minfoCode))
		{
			ResTools.ShowInformationMessage1(owner, minfoCode, arg0);
		}
	}

	/// <summary>
	/// A missing text gives an empty message. A text containing a slot above {0} makes
	/// string.Format throw, because only one argument is passed.
	/// </summary>
	public static void ShowInformationMessage1(Form owner, uint infoCode, object arg0)
	{
		string mmessageResource = null;
		mmessageResource = string.Format(ResTools.GetTextResource(infoCode) ?? "", arg0);
		ResTools.ShowInformationMessage(owner, mmessageResource);
	}

	/// <summary>
	/// Releases the static string resource shared by all callers, not state that belongs to this
	/// instance.
	/// </summary>
	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			this.ReleaseStringResource();
		}
	}

	public void Dispose()
	{
		this.Dispose(true);
        GC.SuppressFinalize(this);
	}

	/// <summary>
	/// These delegates match the _sub helpers, so that Invoke can call them with their parameters
	/// packed into an object array.
	/// </summary>
	private delegate void Delegate_ShowErrorMessage(Form owner, [MarshalAs(UnmanagedType.U1)] bool isError, string errMessage, uint errCode, string customCode);

	private delegate void Delegate_ShowInformationMessage(Form owner, string infoMessage);

	private delegate DialogResult Delegate_ShowYesNoMessage(Form owner, string queryMessage);
}
#pragma warning restore 169, 282, 414
}
