/*
 * Provides the program's entry point and a set of native helpers for the scene-cut editor. main
 * turns command-line switches into settings on a SceneCutEditor form and runs it until the form
 * closes. The rest works directly on raw memory. It holds P/Invoke imports of the C runtime, Win32
 * and a playlist DLL. It has init, release and delete functions that treat wrapper objects as
 * fixed byte offsets holding module handles and pointers. It also has an encoder-table index
 * lookup over an array of 80-byte stream items, and rounding conversions between 100 ns units, 90
 * kHz, 45 kHz and 27 MHz ticks, frames and audio samples. Two static loader pointers are shared by
 * every content-info writer and reader wrapper and are reset whenever one is initialized.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

internal partial class Module1 {
    /// <summary>
    /// Shared by every content-info writer wrapper: ContentInfoWriterWrapperInit sets it back to
    /// null each time any wrapper is initialized, not just the first.
    /// </summary>
    internal static unsafe CDllLoader* contentInfoWriterDll = null;
    /// <summary>
    /// Shared the same way by content-info reader wrappers and reset to null by each
    /// ContentInfoReaderWrapperInit call.
    /// </summary>
    internal static unsafe CDllLoader* contentInfoReaderDll = null;
    /// <summary>
    /// Interface and class identifiers held as statics; the one-argument CreateStreamInfoReader
    /// passes CLSID_StreamInfoReader_ContentInfo.
    /// </summary>
    internal static _GUID IID_IContentInfoReader;
    internal static _GUID IID_IContentInfoWriter;
    internal static _GUID CLSID_ContentInfoWriter;
    internal static _GUID IID_IStreamCreator;
    internal static _GUID CLSID_StreamCreator;
    internal static _GUID IID_IContStreamPlayer;
    internal static _GUID CLSID_ContStreamPlayer;
    internal static _GUID IID_IStreamInfoReader;
    internal static _GUID CLSID_StreamInfoReader_ContentInfo;
    internal static _GUID CLSID_StreamInfoReader_Stream;
    internal static _GUID CLSID_ContentInfoReader;
    internal static _GUID CLSID_StreamInfoReader_ContFileStream;

    /// <summary>
    /// C runtime imports bind to MSVCR80.dll with the Cdecl convention, while the KERNEL32, USER32,
    /// SHLWAPI and GDI32 imports use StdCall; a wrong convention on either side unbalances the
    /// stack on return.
    /// </summary>
    [DllImport("MSVCR80.dll", EntryPoint = "clock", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int clock();
    [DllImport("KERNEL32.dll", EntryPoint = "GetModuleHandleW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HINSTANCE__* GetModuleHandleW(char* p0);
    [DllImport("MSVCR80.dll", EntryPoint = "strcmp", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int strcmp(sbyte* p0, sbyte* p1);
    [DllImport("MSVCR80.dll", EntryPoint = "memmove", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* memmove(void* p0, void* p1, uint p2);
    [DllImport("MSVCR80.dll", EntryPoint = "??3@YAXPAX@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* p0);
    [DllImport("MSVCR80.dll", EntryPoint = "strcpy_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int strcpy_s(sbyte* p0, uint p1, sbyte* p2);
    [DllImport("MSVCR80.dll", EntryPoint = "strlen", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint strlen(sbyte* p0);
    [DllImport("MSVCR80.dll", EntryPoint = "malloc", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* malloc(uint p0);
    [DllImport("MSVCR80.dll", EntryPoint = "free", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void free(void* p0);
    [DllImport("SHLWAPI.dll", EntryPoint = "PathFindFileNameW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* PathFindFileNameW(char* p0);
    [DllImport("KERNEL32.dll", EntryPoint = "FindClose", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int FindClose(void* p0);
    [DllImport("KERNEL32.dll", EntryPoint = "FindFirstFileW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* FindFirstFileW(char* p0, _WIN32_FIND_DATAW* p1);
    [DllImport("MSVCR80.dll", EntryPoint = "memset", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* memset(void* p0, int p1, uint p2);
    [DllImport("SHLWAPI.dll", EntryPoint = "PathFileExistsW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int PathFileExistsW(char* p0);
    [DllImport("MSVCR80.dll", EntryPoint = "wcsstr", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* wcsstr(char* p0, char* p1);
    [DllImport("MSVCR80.dll", EntryPoint = "wcscat_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int wcscat_s(char* p0, uint p1, char* p2);
    [DllImport("MSVCR80.dll", EntryPoint = "wcslen", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint wcslen(char* p0);
    [DllImport("MSVCR80.dll", EntryPoint = "wcscpy_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int wcscpy_s(char* p0, uint p1, char* p2);
    [DllImport("MSVCR80.dll", EntryPoint = "wcsncpy_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int wcsncpy_s(char* p0, uint p1, char* p2, uint p3);
    /// <summary>
    /// Imported as WcsRChr; the wcsrchr method below forwards to it, and WcsChr and wcschr pair up
    /// the same way. The char is marshalled as an unsigned 16-bit value to match wchar_t.
    /// </summary>
    [DllImport("MSVCR80.dll", EntryPoint = "wcsrchr", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* WcsRChr(char* p0, [MarshalAs(UnmanagedType.U2)] char p1);
    [DllImport("KERNEL32.dll", EntryPoint = "GetLastError", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint GetLastError();
    [DllImport("KERNEL32.dll", EntryPoint = "FreeLibrary", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int FreeLibrary(HINSTANCE__* p0);
    [DllImport("KERNEL32.dll", EntryPoint = "LoadLibraryExW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HINSTANCE__* LoadLibraryExW(char* p0, void* p1, uint p2);
    [DllImport("MSVCR80.dll", EntryPoint = "wcschr", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* WcsChr(char* p0, [MarshalAs(UnmanagedType.U2)] char p1);
    [DllImport("MSVCR80.dll", EntryPoint = "wcsncmp", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int wcsncmp(char* p0, char* p1, uint p2);
    [DllImport("KERNEL32.dll", EntryPoint = "GetModuleFileNameW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint GetModuleFileNameW(HINSTANCE__* p0, char* p1, uint p2);
    [DllImport("KERNEL32.dll", EntryPoint = "DeleteFileW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int DeleteFileW(char* p0);
    [DllImport("MSVCR80.dll", EntryPoint = "??2@YAPAXI@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* @new(uint p0);
    [DllImport("KERNEL32.dll", EntryPoint = "GetPrivateProfileStringW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint GetPrivateProfileStringW(char* p0, char* p1, char* p2, char* p3, uint p4, char* p5);
    [DllImport("SHLWAPI.dll", EntryPoint = "PathAppendW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int PathAppendW(char* p0, char* p1);
    [DllImport("KERNEL32.dll", EntryPoint = "GetDiskFreeSpaceExW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetDiskFreeSpaceExW(char* p0, _ULARGE_INTEGER* p1, _ULARGE_INTEGER* p2, _ULARGE_INTEGER* p3);
    [DllImport("SHLWAPI.dll", EntryPoint = "PathRemoveFileSpecW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int PathRemoveFileSpecW(char* p0);
    [DllImport("SHLWAPI.dll", EntryPoint = "PathIsDirectoryW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int PathIsDirectoryW(char* p0);
    [DllImport("KERNEL32.dll", EntryPoint = "SystemTimeToFileTime", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SystemTimeToFileTime(_SYSTEMTIME* p0, _FILETIME* p1);
    [DllImport("KERNEL32.dll", EntryPoint = "GetSystemTime", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void GetSystemTime(_SYSTEMTIME* p0);
    [DllImport("KERNEL32.dll", EntryPoint = "CloseHandle", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CloseHandle(void* p0);
    [DllImport("KERNEL32.dll", EntryPoint = "GetFileTime", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetFileTime(void* p0, _FILETIME* p1, _FILETIME* p2, _FILETIME* p3);
    [DllImport("KERNEL32.dll", EntryPoint = "CreateFileW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* CreateFileW(char* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);
    [DllImport("SHLWAPI.dll", EntryPoint = "PathRemoveExtensionW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void PathRemoveExtensionW(char* p0);
    [DllImport("SHLWAPI.dll", EntryPoint = "PathRenameExtensionW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int PathRenameExtensionW(char* p0, char* p1);
    [DllImport("KERNEL32.dll", EntryPoint = "GetTempFileNameW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint GetTempFileNameW(char* p0, char* p1, uint p2, char* p3);
    [DllImport("MSVCR80.dll", EntryPoint = "_wmakepath_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int _wmakepath_s(char* p0, uint p1, char* p2, char* p3, char* p4, char* p5);
    [DllImport("MSVCR80.dll", EntryPoint = "_wsplitpath_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int _wsplitpath_s(char* p0, char* p1, uint p2, char* p3, uint p4, char* p5, uint p6, char* p7, uint p8);
    [DllImport("MSVCR80.dll", EntryPoint = "_wcsnicmp", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int _wcsnicmp(char* p0, char* p1, uint p2);
    [DllImport("SHLWAPI.dll", EntryPoint = "PathFindExtensionW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* PathFindExtensionW(char* p0);
    [DllImport("SHLWAPI.dll", EntryPoint = "StrCmpW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int StrCmpW(char* p0, char* p1);
    [DllImport("KERNEL32.dll", EntryPoint = "FileTimeToSystemTime", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int FileTimeToSystemTime(_FILETIME* p0, _SYSTEMTIME* p1);
    [DllImport("KERNEL32.dll", EntryPoint = "GetFileAttributesExW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetFileAttributesExW(char* p0, _GET_FILEEX_INFO_LEVELS p1, void* p2);
    [DllImport("SHLWAPI.dll", EntryPoint = "StrCmpIW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int StrCmpIW(char* p0, char* p1);
    [DllImport("KERNEL32.dll", EntryPoint = "LoadLibraryW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HINSTANCE__* LoadLibraryW(char* p0);
    [DllImport("MSVCR80.dll", EntryPoint = "wcscat", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* wcscat(char* p0, char* p1);
    [DllImport("MSVCR80.dll", EntryPoint = "wcscpy", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* wcscpy(char* p0, char* p1);
    /// <summary>
    /// WCharStr2CharStrGet passes 0 for the code page and flags and -1 as the source length, so the
    /// terminator is converted along with the text.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "WideCharToMultiByte", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);
    [DllImport("KERNEL32.dll", EntryPoint = "GetPrivateProfileIntW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint GetPrivateProfileIntW(char* p0, char* p1, int p2, char* p3);
    [DllImport("KERNEL32.dll", EntryPoint = "GetPrivateProfileSectionW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint GetPrivateProfileSectionW(char* p0, char* p1, uint p2, char* p3);
    [DllImport("MSVCR80.dll", EntryPoint = "_wtoi", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int _wtoi(char* p0);
    [DllImport("KERNEL32.dll", EntryPoint = "FindResourceW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HRSRC__* FindResourceW(HINSTANCE__* p0, char* p1, char* p2);
    [DllImport("KERNEL32.dll", EntryPoint = "LoadResource", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* LoadResource(HINSTANCE__* p0, HRSRC__* p1);
    [DllImport("KERNEL32.dll", EntryPoint = "LockResource", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* LockResource(void* p0);
    [DllImport("USER32.dll", EntryPoint = "LoadStringW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int LoadStringW(HINSTANCE__* p0, uint p1, char* p2, int p3);
    [DllImport("KERNEL32.dll", EntryPoint = "Sleep", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void Sleep(uint p0);
    [DllImport("MSVCR80.dll", EntryPoint = "memcpy", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* memcpy(void* p0, void* p1, uint p2);
    [DllImport("GDI32.dll", EntryPoint = "DeleteObject", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int DeleteObject(void* p0);
    /// <summary>
    /// Bound by its C++ decorated export name with StdCall, so EntryPoint must match that
    /// decoration exactly; it takes a wide path and four info structures by pointer.
    /// </summary>
    [DllImport("VCSPlayList.dll", EntryPoint = "?CreateVCSPlayList@@YGJPA_WPAU_VCS_PL_FILE_INFO@@PAU_VCS_PL_MAIN_INFO@@PAU_VCS_PL_MCHAP_INFO@@PAU_VCS_PL_ACHAP_INFO@@@Z", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CreateVCSPlayList(char* p0, _VCS_PL_FILE_INFO* p1, _VCS_PL_MAIN_INFO* p2, _VCS_PL_MCHAP_INFO* p3, _VCS_PL_ACHAP_INFO* p4);
    [DllImport("USER32.dll", EntryPoint = "SetWindowTextW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SetWindowTextW(HWND__* p0, char* p1);
    [DllImport("USER32.dll", EntryPoint = "PostMessageW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int PostMessageW(HWND__* p0, uint p1, uint p2, int p3);
    [DllImport("USER32.dll", EntryPoint = "FindWindowW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HWND__* FindWindowW(char* p0, char* p1);
    [DllImport("USER32.dll", EntryPoint = "IsWindow", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int IsWindow(HWND__* p0);
    [DllImport("USER32.dll", EntryPoint = "GetForegroundWindow", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HWND__* GetForegroundWindow();
    [DllImport("USER32.dll", EntryPoint = "GetWindowThreadProcessId", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint GetWindowThreadProcessId(HWND__* p0, uint* p1);
    [DllImport("KERNEL32.dll", EntryPoint = "GetCurrentThreadId", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint GetCurrentThreadId();
    [DllImport("USER32.dll", EntryPoint = "SetForegroundWindow", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SetForegroundWindow(HWND__* p0);
    [DllImport("USER32.dll", EntryPoint = "SetActiveWindow", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HWND__* SetActiveWindow(HWND__* p0);
    [DllImport("USER32.dll", EntryPoint = "SystemParametersInfoW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SystemParametersInfoW(uint p0, uint p1, void* p2, uint p3);
    /// <summary>
    /// Takes two thread ids, such as those from GetWindowThreadProcessId and GetCurrentThreadId,
    /// and a nonzero third argument to attach their input or zero to detach it.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint = "AttachThreadInput", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int AttachThreadInput(uint p0, uint p1, int p2);

    /// <summary>
    /// Splits the string at the last wcSeparator. With no separator, head becomes empty and the
    /// whole input goes to tail. Returns 0 on success, or the error code from the first
    /// secure copy that fails.
    /// </summary>
    internal static unsafe int SeparateRString(char* lpcwInStr, [MarshalAs(UnmanagedType.U2)] char wcSeparator, char* head, uint headSize, char* tail, uint tailSize, int bIncludeSeparator) {
        // WcsRChr finds the last occurrence, so splitting "a\b\c.txt" on '\' gives head "a\b" and
        // tail "c.txt", or tail "\c.txt" when bIncludeSeparator is nonzero.
        char* ptr = WcsRChr(lpcwInStr, wcSeparator);
        if (ptr == null) {
            *(short*)head = 0;
            // With no separator the whole input becomes the source for tail.
            ptr = lpcwInStr;
        } else {
            // Copies only the characters before the separator. wcsncpy_s fails if that count plus
            // the terminator does not fit in headSize.
            int error = wcsncpy_s(head, headSize, lpcwInStr, (uint)(ptr - lpcwInStr));
            // Returns before touching tail, so after this error tail keeps its previous contents.
            if (error != 0) {
                return error;
            }
            // Only a zero flag skips the separator; any nonzero value keeps it as the first
            // character of tail.
            if (bIncludeSeparator == 0) {
                ptr = ptr + 1;
            }
        }
        // By this point head is already written, so a failure copying tail leaves head filled and
        // returns the copy's error code.
        return wcscpy_s(tail, tailSize, ptr);
    }
    /// <summary>
    /// Returns 1 after copying, or 0 without writing dst when src plus its terminator would not fit
    /// in n characters; with n = 4, "abc" is copied and "abcd" is refused. The sense is the reverse
    /// of SeparateRString, where 0 means success.
    /// </summary>
    internal static unsafe int SafeWcsCopy(char* dst, uint n, char* src) {
        int result;
        if (wcslen(src) >= n) {
            result = 0;
        } else {
            wcscpy_s(dst, n, src);
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Same 1/0 convention as SafeWcsCopy but bounded by count, which must be below n to leave room
    /// for the terminator; only count is checked, and wcsncpy_s stops earlier if src ends first.
    /// </summary>
    internal static unsafe int SafeWcsNCopy(char* dst, uint n, char* src, uint count) {
        int result;
        if (count >= n) {
            result = 0;
        } else {
            wcsncpy_s(dst, n, src, count);
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Forwards to WcsRChr, returning a pointer into _Str at the last _Ch, or null when _Ch is
    /// absent.
    /// </summary>
    internal static unsafe char* wcsrchr(char* _Str, [MarshalAs(UnmanagedType.U2)] char _Ch) {
        return WcsRChr(_Str, _Ch);
    }
    /// <summary>
    /// The loader's first 4 bytes hold the module handle and the next 4 bytes a second field; both
    /// are zeroed, so a second call frees nothing.
    /// </summary>
    internal static unsafe void ReleaseDllLoader(CDllLoader* loader) {
        if (*(int*)loader != 0) {
            FreeLibrary((HINSTANCE__*)(*(int*)loader));
        }
        *(int*)loader = 0;
        *(int*)((byte*)loader + 4) = 0;
    }
    /// <summary>
    /// Forwards to WcsChr, returning a pointer to the first _Ch in _Str or null.
    /// </summary>
    internal static unsafe char* wcschr(char* _Str, [MarshalAs(UnmanagedType.U2)] char _Ch) {
        return WcsChr(_Str, _Ch);
    }
    /// <summary>
    /// Deletes wzFilePath when either element pointer is non-null and the path is non-null. Nothing
    /// is deleted when both element pointers are null. Returns 1 in every case, whether or not the
    /// deletion worked.
    /// </summary>
    internal static unsafe int DeleteContFileCallback(char* wzFilePath, uint dwIndex, _CI_REALSTREAM_LINK_ELEMENT_GET* pReal, _CI_RELATIONALFILE_LINK_ELEMENT_GET* pRelational, void* lpUserData) {
        if (pReal != null) {
            if (wzFilePath != null) {
                DeleteFile(wzFilePath);
            }
        } else if (pRelational != null && wzFilePath != null) {
            DeleteFile(wzFilePath);
        }
        return 1;
    }
    /// <summary>
    /// Runs the delete callback over the real-stream files first and then over the relational
    /// files, with no user data.
    /// </summary>
    internal static unsafe int DeleteContElementFile(IContentInfoBase* pIContInfoB) {
        int status = 0;
        status = EnumContRealFile(pIContInfoB, (delegate*<char*, uint, _CI_REALSTREAM_LINK_ELEMENT_GET*, _CI_RELATIONALFILE_LINK_ELEMENT_GET*, void*, int>)(&DeleteContFileCallback), null);
        // status is overwritten here, so only the relational enumeration's result is returned.
        status = EnumContRelationalFile(pIContInfoB, (delegate*<char*, uint, _CI_REALSTREAM_LINK_ELEMENT_GET*, _CI_RELATIONALFILE_LINK_ELEMENT_GET*, void*, int>)(&DeleteContFileCallback), null);
        return status;
    }
    /// <summary>
    /// Thin wrapper over DeleteFileW: nonzero on success, zero on failure.
    /// </summary>
    internal static unsafe int DeleteFile(char* lpFileName) {
        return DeleteFileW(lpFileName);
    }
    /// <summary>
    /// Picks an index by scanning dwSize items of 80 bytes starting at pSIRItemList. The first item
    /// decides whether the source counts as AVC (by the int at offset 48) and whether its rate is
    /// fractional. Each item then updates maxima and flags, and when bCheck is set it must also
    /// match the first item. An iQuality in range picks the step directly; otherwise maxBitrate or
    /// minRateLevel picks it. Returns -1 on a failed check or an unsupported AVC 720p rate.
    /// </summary>
    internal static unsafe int GetEncParamsIndex(_SIR_ITEM* pSIRItemList, uint dwSize, int bMPEG2, int iQuality, int bCheck, int b2CH, int bPG, uint dwD1Type, int* pbHE, int* pb24p, int bPFS) {
        byte* first = (byte*)pSIRItemList;
        // Compared against a fixed value on the first item only; later items can differ from it
        // only when bCheck is off or dwSize is 1.
        int isAvc = ((*(int*)(first + 48) == 285212800) ? 1 : 0);
        int isFractionalRate = 0;
        // Fractional means offset 40 is not an exact multiple of offset 44: 30000/1001 is
        // fractional and 25000/1000 is not. A zero at offset 44 leaves it 0 and avoids dividing by
        // zero. These are the first item's raw values, read before GetFrameRateEx rewrites them.
        if (*(int*)(first + 44) != 0) {
            isFractionalRate = (((uint)(*(int*)(first + 40)) % (uint)(*(int*)(first + 44)) != 0u) ? 1 : 0);
        }
        int matchesAudioFormat = 0;
        int is16by9 = 0;
        // isHE, is24p and is720p start true and are cleared by any item that fails their test, so
        // they hold only when every item passes; minRateLevel starts at 65535 to mark it unset.
        int isHE = 1;
        int hasMultiChannel = 0;
        int is24p = 1;
        int is720p = 1;
        uint maxFps = 0u;
        uint minRateLevel = 65535u;
        uint maxBitrate = 0u;
        uint maxWidth = 0u;
        int hasFullD1 = 0;
        int hasOtherSd = 0;
        // When MPEG-2 is requested, an AVC source is handled as non-AVC, an automatic quality of
        // -1 becomes 0, and the D1 type is forced to 0.
        if (isAvc != 0 && bMPEG2 != 0) {
            isAvc = 0;
            if (iQuality == -1) {
                iQuality = 0;
            }
            dwD1Type = 0u;
        }
        for (uint i = 0u; i < dwSize; i++) {
            byte* item = first + i * 80u;
            // Rewrites this item's rate fields in place to a canonical pair, so the 24000/1001
            // test and the maxFps values below see normalized numbers; the caller's array is
            // changed.
            GetFrameRateEx((uint*)(item + 40), (uint*)(item + 44));
            if (bCheck != 0 && dwSize > 1u) {
                // With bCheck set and more than one item, returns -1 when an item differs from the
                // first at offset 48 or 44, or at both 32 and 36; since && binds tighter than ||,
                // a difference in only one of 32 and 36 passes.
                if (*(int*)(first + 48) != *(int*)(item + 48) || *(int*)(first + 44) != *(int*)(item + 44) || *(int*)(first + 32) != *(int*)(item + 32) && *(int*)(first + 36) != *(int*)(item + 36)) {
                    return -1;
                }
            }
            // A zero at offset 76 is filled in and written back. It is the 64-bit value at 0
            // divided by the one at 8, times 8 × 10,000,000, times 0.97916… for AVC, minus the int
            // at 56. For example, 1,000,000 over 10,000,000 gives 0.1 × 80,000,000 = 8,000,000
            // before the AVC factor and the subtraction.
            if (*(int*)(item + 76) == 0) {
                double bitrateFactor = ((isAvc == 0) ? 1.0 : 0.9791666666666666);
                *(int*)(item + 76) = (int)(uint)((double)(*(long*)item) / (double)(*(long*)(item + 8)) * 8.0 * 10000000.0 * bitrateFactor) - *(int*)(item + 56);
            }
            if (*(int*)(item + 68) == 553648132) {
                matchesAudioFormat = 1;
            }
            if (*(int*)(item + 32) == 16 && *(int*)(item + 36) == 9) {
                is16by9 = 1;
            }
            // A width other than 1440 clears isHE here, but it is set again after the loop when
            // the widest item is 1440.
            if (*(int*)(item + 24) != 1440) {
                isHE = 0;
            }
            // Counted only when b2CH is zero, by a byte value of 3 at offset 62.
            if (b2CH == 0 && *(item + 62) == 3) {
                hasMultiChannel = 1;
            }
            // Compares the normalized pair, so only items that GetFrameRateEx mapped to 24000/1001
            // keep is24p.
            if (*(int*)(item + 40) != 24000 || *(int*)(item + 44) != 1001) {
                is24p = 0;
            }
            if (*(int*)(item + 24) != 1280 || *(int*)(item + 28) != 720) {
                is720p = 0;
            }
            if (maxFps < (uint)(*(int*)(item + 40))) {
                maxFps = (uint)(*(int*)(item + 40));
            }
            // Only non-AVC items with a nonzero value take part; the low 16 bits are compared and
            // the smallest is kept.
            if (isAvc == 0 && *(int*)(item + 72) != 0 && minRateLevel > ((uint)(*(int*)(item + 72)) & 65535u)) {
                minRateLevel = (uint)(*(int*)(item + 72)) & 65535u;
            }
            if (maxBitrate < (uint)(*(int*)(item + 76))) {
                maxBitrate = (uint)(*(int*)(item + 76));
            }
            if (maxWidth < (uint)(*(int*)(item + 24))) {
                maxWidth = (uint)(*(int*)(item + 24));
            }
            // For non-AVC items 720 or fewer pixels wide, width 720 sets hasFullD1 and any
            // narrower width sets hasOtherSd; these drive the automatic D1 choice.
            if (isAvc == 0 && (uint)(*(int*)(item + 24)) <= 720u) {
                if (*(int*)(item + 24) == 720) {
                    hasFullD1 = 1;
                } else {
                    hasOtherSd = 1;
                }
            }
        }
        // uint.MaxValue asks for automatic choice: type 0 only when some item is 720 wide and none
        // is narrower, otherwise 1.
        if (isAvc == 0 && dwD1Type == uint.MaxValue) {
            if (hasFullD1 != 0 && hasOtherSd == 0) {
                dwD1Type = 0u;
            } else {
                dwD1Type = 1u;
            }
        }
        // Input where every item is 1280×720 always takes the PFS branch.
        if (is720p != 0 && bPFS == 0) {
            bPFS = 1;
        }
        // Restores isHE when the widest item is 1440 even if narrower items cleared it.
        if (isHE == 0 && maxWidth == 1440u) {
            isHE = 1;
        }
        int index = -1;
        // AVC branches in order: 720p with PFS, other PFS, then non-PFS, which picks its base from
        // bPG, fractional rate, 24p and multichannel.
        if (isAvc != 0) {
            if (is720p != 0) {
                if (bPFS != 0) {
                    // Each supported maximum rate picks a base. Any other rate returns -1 here,
                    // and pbHE and pb24p are left unwritten.
                    if (maxFps == 60000u) {
                        index = 22;
                    } else if (maxFps == 30000u) {
                        index = 26;
                    } else if (maxFps == 50000u) {
                        index = 56;
                    } else if (maxFps == 25000u) {
                        index = 60;
                    } else {
                        return index;
                    }
                    // Example: maxFps 60000, iQuality -1, maxBitrate 9,000,000 gives base 22. That
                    // bitrate is not below 7,500,000 but is below 10,500,000, so the result is 22
                    // + 2 = 24. A bitrate of 13,500,000 or more keeps the base.
                    if (0 <= iQuality && iQuality <= 3) {
                        index += iQuality;
                    } else if (maxFps == 60000u || maxFps == 50000u) {
                        if (maxBitrate < 7500000u) {
                            index += 3;
                        } else if (maxBitrate < 10500000u) {
                            index += 2;
                        } else if (maxBitrate < 13500000u) {
                            index += 1;
                        }
                    } else if (maxBitrate < 5000000u) {
                        index += 3;
                    } else if (maxBitrate < 7500000u) {
                        index += 2;
                    } else if (maxBitrate < 10500000u) {
                        index += 1;
                    }
                } else {
                    // Without PFS there is no range check: the base of 9 or 43 is offset by
                    // iQuality + 1, so iQuality -1 leaves the base itself.
                    index = ((isFractionalRate != 0) ? 9 : 43);
                    index += iQuality + 1;
                }
            } else if (bPFS != 0) {
                // Non-720p PFS uses the same bitrate thresholds as the 60 and 50 fps 720p case.
                index = ((isFractionalRate != 0) ? 30 : 64);
                if (0 <= iQuality && iQuality <= 3) {
                    index += iQuality;
                } else if (maxBitrate < 7500000u) {
                    index += 3;
                } else if (maxBitrate < 10500000u) {
                    index += 2;
                } else if (maxBitrate < 13500000u) {
                    index += 1;
                }
            } else {
                // Within each pair of bases the multichannel one is the lower number.
                if (bPG != 0) {
                    if (isFractionalRate != 0) {
                        if (is24p != 0) {
                            index = ((hasMultiChannel != 0) ? 72 : 77);
                        } else {
                            index = ((hasMultiChannel != 0) ? 4 : 9);
                        }
                    } else {
                        index = ((hasMultiChannel != 0) ? 38 : 43);
                    }
                } else if (isFractionalRate != 0) {
                    if (is24p != 0) {
                        index = ((hasMultiChannel != 0) ? 82 : 86);
                    } else {
                        index = ((hasMultiChannel != 0) ? 14 : 18);
                    }
                } else {
                    index = ((hasMultiChannel != 0) ? 48 : 52);
                }
                // isHE wins over iQuality and adds 4. Otherwise iQuality 0 to 2 adds 1 to 3. With
                // no valid quality, a higher bitrate gives a smaller step: 12,000,000 is below
                // 13,700,000 but at least 10,000,000, so 2 is added.
                if (isHE != 0) {
                    index += 4;
                } else if (0 <= iQuality && iQuality <= 2) {
                    index += iQuality + 1;
                } else if (13700000u <= maxBitrate) {
                    index += 1;
                } else if (10000000u <= maxBitrate) {
                    index += 2;
                } else {
                    index += 3;
                }
            }
        } else if (dwD1Type == 0u) {
            // Non-AVC with D1 type 0 has four bases chosen by fractional rate and multichannel,
            // then iQuality 0 or 1, or +1 below 7,500,000.
            if (isFractionalRate != 0) {
                index = ((hasMultiChannel != 0) ? 132 : 134);
            } else {
                index = ((hasMultiChannel != 0) ? 136 : 138);
            }
            if (0 <= iQuality && iQuality <= 1) {
                index += iQuality;
            } else if (maxBitrate < 7500000u) {
                index += 1;
            }
        } else {
            // Other non-AVC sources pick among eight bases by fractional rate, the format match at
            // offset 68 and 16:9.
            if (isFractionalRate != 0) {
                if (matchesAudioFormat != 0) {
                    index = ((is16by9 != 0) ? 93 : 96);
                } else {
                    index = ((is16by9 != 0) ? 99 : 102);
                }
            } else if (matchesAudioFormat != 0) {
                index = ((is16by9 != 0) ? 108 : 111);
            } else {
                index = ((is16by9 != 0) ? 114 : 117);
            }
            // When any item set minRateLevel it beats bitrate: 2 adds 1, 3 adds 2, and other
            // values add nothing. Otherwise 5,000,000 is not below 3,200,000 but is below
            // 6,700,000, so 1 is added.
            if (0 <= iQuality && iQuality <= 2) {
                index += iQuality;
            } else if (minRateLevel != 65535u) {
                if (minRateLevel == 2u) {
                    index += 1;
                } else if (minRateLevel == 3u) {
                    index += 2;
                }
            } else if (maxBitrate < 3200000u) {
                index += 2;
            } else if (maxBitrate < 6700000u) {
                index += 1;
            }
        }
        // Both outputs are optional; null pointers are skipped.
        if (pbHE != null) {
            *pbHE = isHE;
        }
        if (pb24p != null) {
            *pb24p = is24p;
        }
        return index;
    }
    /// <summary>
    /// Computes pdwFps / pdwFpsScale and rewrites both to a canonical pair: 2997/100 becomes
    /// 30000/1001 and 25/1 becomes 25000/1000. Rates strictly inside (23,24), (29,30) or (59,60)
    /// map to the 1001 pairs, and exactly 24, 25, 30, 50 or 60 to the 1000 pairs. Anything else,
    /// such as 15, or a zero scale that yields infinity or NaN, becomes 1/1000. The returned rate
    /// is the value before rewriting.
    /// </summary>
    internal static unsafe double GetFrameRateEx(uint* pdwFps, uint* pdwFpsScale) {
        double rate = (double)(uint)(*(int*)pdwFps) / (double)(uint)(*(int*)pdwFpsScale);
        if (23.0 < rate && rate < 24.0) {
            *(int*)pdwFps = 24000;
            *(int*)pdwFpsScale = 1001;
        } else if (rate == 24.0) {
            *(int*)pdwFps = 24000;
            *(int*)pdwFpsScale = 1000;
        } else if (rate == 25.0) {
            *(int*)pdwFps = 25000;
            *(int*)pdwFpsScale = 1000;
        } else if (29.0 < rate && rate < 30.0) {
            *(int*)pdwFps = 30000;
            *(int*)pdwFpsScale = 1001;
        } else if (rate == 30.0) {
            *(int*)pdwFps = 30000;
            *(int*)pdwFpsScale = 1000;
        } else if (rate == 50.0) {
            *(int*)pdwFps = 50000;
            *(int*)pdwFpsScale = 1000;
        } else if (59.0 < rate && rate < 60.0) {
            *(int*)pdwFps = 60000;
            *(int*)pdwFpsScale = 1001;
        } else if (rate == 60.0) {
            *(int*)pdwFps = 60000;
            *(int*)pdwFpsScale = 1000;
        } else {
            *(int*)pdwFps = 1;
            *(int*)pdwFpsScale = 1000;
        }
        return rate;
    }
    /// <summary>
    /// Stores only the source pointer in the first 4 bytes; nothing is converted until
    /// WCharStr2CharStrGet, so the wide string must stay valid until then.
    /// </summary>
    internal static unsafe WCharStr2CharStr* WCharStr2CharStrInit(WCharStr2CharStr* converter, char* wStr) {
        *(int*)converter = (int)wStr;
        return converter;
    }
    /// <summary>
    /// Has nothing to release: the converter owns no allocation.
    /// </summary>
    internal static unsafe void WCharStr2CharStrDestroy(WCharStr2CharStr* converter) {
    }
    /// <summary>
    /// Zeroes the 520-byte buffer inside the converter, then converts into it with the ANSI code
    /// page. The returned pointer aims into the converter itself, so the next Get overwrites it and
    /// it is invalid once the converter is gone.
    /// </summary>
    internal static unsafe sbyte* WCharStr2CharStrGet(WCharStr2CharStr* converter) {
        memset((byte*)converter + 4, 0, 520u);
        WideCharToMultiByte(0u, 0u, (char*)(*(int*)converter), -1, (sbyte*)((byte*)converter + 4), 520, null, null);
        return (sbyte*)((byte*)converter + 4);
    }
    /// <summary>
    /// Sets fixed defaults in the fields from offset 36 to 87, then copies a vendor ID into the
    /// first 32 bytes: the one supplied, or the string from cua(256u) when lpVendorID is null.
    /// </summary>
    internal static unsafe CMtvInfoStruct* MtvInfoStructInit(CMtvInfoStruct* info, sbyte* lpVendorID) {
        byte* data = (byte*)info;
        *(int*)(data + 36) = 1;
        *(int*)(data + 40) = 0;
        *(int*)(data + 44) = 0;
        *(int*)(data + 56) = -1;
        *(int*)(data + 60) = -1;
        *(int*)(data + 64) = 0;
        *(int*)(data + 68) = 2;
        *(sbyte*)(data + 72) = 0;
        *(sbyte*)(data + 73) = 0;
        *(int*)(data + 76) = 0;
        *(int*)(data + 80) = 0;
        *(int*)(data + 84) = -1;
        *(int*)(data + 48) = 0;
        *(int*)(data + 52) = 0;
        if (lpVendorID != null) {
            CopyVendorID((sbyte*)info, lpVendorID);
        } else {
            CopyVendorID((sbyte*)info, cua(256u));
        }
        return info;
    }
    /// <summary>
    /// Has nothing to release.
    /// </summary>
    internal static unsafe void MtvInfoStructDestroy(CMtvInfoStruct* info) {
    }
    /// <summary>
    /// Frees the module whose handle is in the first 4 bytes; unlike ReleaseDllLoader it does not
    /// zero the handle afterwards, so it must run only once per object.
    /// </summary>
    internal static unsafe void MtvFileDestroy(CMtvFile* file) {
        if (*(int*)file != 0) {
            FreeLibrary((HINSTANCE__*)(*(int*)file));
        }
    }
    /// <summary>
    /// Uses a fixed destination size of 32, so the source plus its terminator must fit in 32 bytes.
    /// </summary>
    internal static unsafe int CopyVendorID(sbyte* _Dest, sbyte* _Source) {
        return strcpy_s(_Dest, 32u, _Source);
    }
    /// <summary>
    /// The first 4 bytes hold the list pointer; null means empty, which PowerCheckIniClear checks
    /// before freeing.
    /// </summary>
    internal static unsafe CPowerCheckIni* PowerCheckIniInit(CPowerCheckIni* ini) {
        *(int*)ini = 0;
        return ini;
    }
    /// <summary>
    /// Clearing frees every list element and the list block.
    /// </summary>
    internal static unsafe void PowerCheckIniDestroy(CPowerCheckIni* ini) {
        PowerCheckIniClear(ini);
    }
    /// <summary>
    /// Parses one "name=value" entry of a multi-string buffer such as GetPrivateProfileSectionW
    /// fills, and modifies the input. The '=' becomes a terminator so the name can be copied to the
    /// start of playQuality. _wtoi reads the value into the int at byte offset 12. For
    /// "High=8000\0Low=2000\0\0" it stores "High" and 8000 and returns a pointer to "Low=2000".
    /// </summary>
    internal static unsafe char* ParseBitrate(char* bitrateLine, _PlayQuality* playQuality) {
        char* ptr = bitrateLine;
        while (*ptr != '=') {
            ptr++;
        }
        *ptr = '\0';
        wcscpy((char*)playQuality, bitrateLine);
        ptr++;
        *(int*)((byte*)playQuality + 12) = _wtoi(ptr);
        // Skips the value and its terminator; after the last entry this points at the closing
        // empty string.
        return ptr + wcslen(ptr) + 1;
    }
    /// <summary>
    /// The list is a block of _PlayQuality pointers ended by a null entry. Each element is deleted,
    /// then the block itself. The pointer is then zeroed, so a second call does nothing.
    /// </summary>
    internal static unsafe void PowerCheckIniClear(CPowerCheckIni* ini) {
        if (*(int*)ini != 0) {
            _PlayQuality** list = (_PlayQuality**)(*(int*)ini);
            _PlayQuality** entry = list;
            while (*(int*)entry != 0) {
                delete((void*)(*(int*)entry));
                entry = (_PlayQuality**)((byte*)entry + 4);
            }
            delete(list);
            *(int*)ini = 0;
        }
    }
    /// <summary>
    /// Hands the arguments to main and returns its result as the process exit code.
    /// </summary>
    [STAThread]
    static int Main(string[] args) => main(args);
    [STAThread]
    internal static unsafe int main(string[] args) {
        // Both calls come before any window exists; SetCompatibleTextRenderingDefault throws once
        // a window has been created.
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        int result = 0;
        string inputFileName = null;
        string presetOutputFolder = null;
        Lorvolin.DORTALOR.DORVORO.CNG.SceneCutEditor sceneCutEditor = null;
        string outputListFileName = null;
        bool usePostfix = false;
        int inputFileType = 0;
        Lorvolin.DORTALOR.DORVORO.CNG.SceneCutEditor.VideoClip.SelectType editType = Lorvolin.DORTALOR.DORVORO.CNG.SceneCutEditor.VideoClip.SelectType.Saved;
        bool youTubeMode = false;
        int maxSaveSeconds = -1;
        bool showInTaskbar = false;
        int numMaxCreateFile = -1;
        HWND__* parentWindowHandle = null;
        uint notifyShowMessage = 0u;
        bool topMost = false;
        bool neverShowIIS = false;
        int editFrameUnit = 0;
        // Switches start with '-' or '/' and only their second character counts, so "-input" acts
        // like "-i"; other arguments are skipped, and switches that take a value consume the next
        // argument.
        for (int argIndex = 0; argIndex < args.Length; argIndex++) {
            if (args[argIndex][0] != '-' && args[argIndex][0] != '/') {
                continue;
            }
            int option = args[argIndex][1];
            // Subtracting 99 ('c') maps lower-case letters to the cases: 0 'c', 1 'd', 3 'f', 4
            // 'g', 6 'i', 10 'm', 11 'n', 12 'o', 13 'p', 15 'r', 17 't', 20 'w', 21 'x', 22 'y',
            // 23 'z'. Upper-case letters fall to default and are ignored.
            switch (option - 99) {
                case 0:
                    inputFileType = 1;
                    argIndex++;
                    inputFileName = args[argIndex];
                    break;
                case 1:
                    // -d, -r and -y all set the edit type and YouTube mode, so the last of them
                    // given wins.
                    editType = Lorvolin.DORTALOR.DORVORO.CNG.SceneCutEditor.VideoClip.SelectType.Deleted;
                    youTubeMode = false;
                    break;
                case 3:
                    argIndex++;
                    presetOutputFolder = args[argIndex];
                    break;
                case 4:
                    argIndex++;
                    // Numeric values go through int.Parse or uint.Parse, which throw on text that
                    // is not a number.
                    editFrameUnit = int.Parse(args[argIndex]);
                    break;
                case 6:
                    neverShowIIS = true;
                    break;
                case 10:
                    argIndex++;
                    notifyShowMessage = uint.Parse(args[argIndex]);
                    break;
                case 11:
                    argIndex++;
                    numMaxCreateFile = int.Parse(args[argIndex]);
                    break;
                case 12:
                    argIndex++;
                    outputListFileName = args[argIndex];
                    break;
                case 13:
                    usePostfix = true;
                    break;
                case 15:
                    editType = Lorvolin.DORTALOR.DORVORO.CNG.SceneCutEditor.VideoClip.SelectType.Saved;
                    youTubeMode = false;
                    break;
                case 17:
                    showInTaskbar = true;
                    break;
                case 20:
                    argIndex++;
                    // The handle is given in decimal. A notify message already set by -m is kept;
                    // otherwise a fixed default is used, and a later -m still replaces it.
                    parentWindowHandle = (HWND__*)uint.Parse(args[argIndex]);
                    if (notifyShowMessage == 0) {
                        notifyShowMessage = 1147u;
                    }
                    break;
                case 21:
                    argIndex++;
                    maxSaveSeconds = int.Parse(args[argIndex]);
                    break;
                case 22:
                    editType = Lorvolin.DORTALOR.DORVORO.CNG.SceneCutEditor.VideoClip.SelectType.Deleted;
                    youTubeMode = true;
                    // Defaults to 600 seconds only when -x has not already set a value; an -x
                    // after -y overrides it.
                    if (maxSaveSeconds < 0) {
                        maxSaveSeconds = 600;
                    }
                    break;
                case 23:
                    topMost = true;
                    break;
                default:
                    break;
            }
        }
        // Without an input file the window is always shown in the taskbar, whatever -t said.
        if (string.IsNullOrEmpty(inputFileName)) {
            showInTaskbar = true;
        }
        // Every setting is assigned before Application.Run shows the form.
        sceneCutEditor = new Lorvolin.DORTALOR.DORVORO.CNG.SceneCutEditor();
        sceneCutEditor.EditType = editType;
        sceneCutEditor.YouTubeMode = youTubeMode;
        sceneCutEditor.MaxSaveSeconds = maxSaveSeconds;
        sceneCutEditor.NeverShowIIS = neverShowIIS;
        sceneCutEditor.InputFileType = inputFileType;
        sceneCutEditor.InputFileName = inputFileName;
        sceneCutEditor.OutputListFileName = outputListFileName;
        sceneCutEditor.PresetOutputFolder = presetOutputFolder;
        sceneCutEditor.UsePostfix = usePostfix;
        sceneCutEditor.NumMaxCreateFile = numMaxCreateFile;
        sceneCutEditor.ShowInTaskbar = showInTaskbar;
        sceneCutEditor.TopMost = topMost;
        sceneCutEditor.ParentWindowHandle = parentWindowHandle;
        sceneCutEditor.NotifyShowMessage = notifyShowMessage;
        sceneCutEditor.StartPosition = FormStartPosition.CenterScreen;
        sceneCutEditor.EditFrameUnit = editFrameUnit;
        // Blocks until the form closes; result is never changed, so the exit code is always 0.
        Application.Run(sceneCutEditor);
        return result;
    }
    /// <summary>
    /// Resets the shared contentInfoWriterDll static as well as the wrapper's own first field.
    /// </summary>
    internal static unsafe Lorvolin.DORTALOR.DORVORO.CNG.CContentInfoWriterWrapper* ContentInfoWriterWrapperInit(Lorvolin.DORTALOR.DORVORO.CNG.CContentInfoWriterWrapper* wrapper) {
        contentInfoWriterDll = null;
        *(int*)wrapper = 0;
        return wrapper;
    }
    /// <summary>
    /// Zeroes the two 4-byte fields at offsets 0 and 4.
    /// </summary>
    internal static unsafe Lorvolin.DORTALOR.DORVORO.CNG.CStreamCreatorWrapper* StreamCreatorWrapperInit(Lorvolin.DORTALOR.DORVORO.CNG.CStreamCreatorWrapper* wrapper) {
        *(int*)wrapper = 0;
        *(int*)((byte*)wrapper + 4) = 0;
        return wrapper;
    }
    /// <summary>
    /// Always releases the module, but frees the loader's own memory only when bit 0 of flags is
    /// set; the pointer is returned either way. The other Delete methods below follow the same
    /// flags rule.
    /// </summary>
    internal static unsafe void* DllLoaderDelete(CDllLoader* loader, uint flags) {
        ReleaseDllLoader(loader);
        if ((flags & 1U) != 0U) {
            delete(loader);
        }
        return loader;
    }
    /// <summary>
    /// Resets the shared contentInfoReaderDll static as well as the wrapper's first field.
    /// </summary>
    internal static unsafe Lorvolin.DORTALOR.DORVORO.CNG.CContentInfoReaderWrapper* ContentInfoReaderWrapperInit(Lorvolin.DORTALOR.DORVORO.CNG.CContentInfoReaderWrapper* wrapper) {
        contentInfoReaderDll = null;
        *(int*)wrapper = 0;
        return wrapper;
    }
    /// <summary>
    /// Releases the writer's contents first, then frees the wrapper only when bit 0 of flags is
    /// set.
    /// </summary>
    internal static unsafe void* ContentInfoWriterWrapperDelete(Lorvolin.DORTALOR.DORVORO.CNG.CContentInfoWriterWrapper* wrapper, uint flags) {
        ContentInfoWriterRelease(wrapper);
        if ((flags & 1U) != 0U) {
            delete(wrapper);
        }
        return wrapper;
    }
    internal static unsafe Lorvolin.DORTALOR.DORVORO.CNG.CContStreamPlayerWrapper* ContStreamPlayerWrapperInit(Lorvolin.DORTALOR.DORVORO.CNG.CContStreamPlayerWrapper* wrapper) {
        *(int*)wrapper = 0;
        *(int*)((byte*)wrapper + 4) = 0;
        return wrapper;
    }
    /// <summary>
    /// Uses the ContentInfo stream-info class; the overload below takes any class identifier.
    /// </summary>
    internal static unsafe int CreateStreamInfoReader(Lorvolin.DORTALOR.DORVORO.CNG.CStreamInfoReaderWrapper* wrapper) {
        return StreamInfoReaderCreate(wrapper, CLSID_StreamInfoReader_ContentInfo);
    }
    internal static unsafe Lorvolin.DORTALOR.DORVORO.CNG.CStreamInfoReaderWrapper* StreamInfoReaderWrapperInit(Lorvolin.DORTALOR.DORVORO.CNG.CStreamInfoReaderWrapper* wrapper) {
        *(int*)wrapper = 0;
        *(int*)((byte*)wrapper + 4) = 0;
        return wrapper;
    }
    internal static unsafe int CreateStreamInfoReader(Lorvolin.DORTALOR.DORVORO.CNG.CStreamInfoReaderWrapper* wrapper, _GUID guid) {
        return StreamInfoReaderCreate(wrapper, guid);
    }
    /// <summary>
    /// Zeroes seven 4-byte fields; DigestWrapperRelease treats offset 0 as the module handle and
    /// offset 4 as the object to release.
    /// </summary>
    internal static unsafe Lorvolin.DORTALOR.DORVORO.CNG.CAVDM_DigestWrapper* DigestWrapperInit(Lorvolin.DORTALOR.DORVORO.CNG.CAVDM_DigestWrapper* wrapper) {
        byte* data = (byte*)wrapper;
        *(int*)data = 0;
        *(int*)(data + 4) = 0;
        *(int*)(data + 8) = 0;
        *(int*)(data + 12) = 0;
        *(int*)(data + 16) = 0;
        *(int*)(data + 20) = 0;
        *(int*)(data + 24) = 0;
        return wrapper;
    }
    /// <summary>
    /// Releases the object at offset 4 before freeing the module at offset 0, so the release runs
    /// while the module is still loaded. Each field is zeroed after use, so a repeated call skips
    /// what is already zero.
    /// </summary>
    internal static unsafe void DigestWrapperRelease(Lorvolin.DORTALOR.DORVORO.CNG.CAVDM_DigestWrapper* wrapper) {
        if (*(int*)((byte*)wrapper + 4) != 0) {
            DigestRelease(wrapper);
            *(int*)((byte*)wrapper + 4) = 0;
        }
        if (*(int*)wrapper != 0) {
            FreeLibrary((HINSTANCE__*)(*(int*)wrapper));
            *(int*)wrapper = 0;
        }
    }
    internal static unsafe void* ContentInfoReaderWrapperDelete(Lorvolin.DORTALOR.DORVORO.CNG.CContentInfoReaderWrapper* wrapper, uint flags) {
        ContentInfoReaderRelease(wrapper);
        if ((flags & 1U) != 0U) {
            delete(wrapper);
        }
        return wrapper;
    }
    internal static unsafe void* StreamInfoReaderWrapperDelete(Lorvolin.DORTALOR.DORVORO.CNG.CStreamInfoReaderWrapper* wrapper, uint flags) {
        StreamInfoReaderRelease(wrapper);
        if ((flags & 1U) != 0U) {
            delete(wrapper);
        }
        return wrapper;
    }
    /// <summary>
    /// Clears the quality list first, so its elements and block are freed before the object itself.
    /// </summary>
    internal static unsafe void* PowerCheckIniDelete(CPowerCheckIni* ini, uint flags) {
        PowerCheckIniDestroy(ini);
        if ((flags & 1U) != 0U) {
            delete(ini);
        }
        return ini;
    }
    internal static unsafe void* ContStreamPlayerWrapperDelete(Lorvolin.DORTALOR.DORVORO.CNG.CContStreamPlayerWrapper* wrapper, uint flags) {
        ContStreamPlayerRelease(wrapper);
        if ((flags & 1U) != 0U) {
            delete(wrapper);
        }
        return wrapper;
    }
    /// <summary>
    /// The time conversions below work on the magnitude and restore the sign, so rounding is half
    /// away from zero. Here 56 units give (504 + 500) / 1000 = 1 and -56 gives -1, while 55 gives
    /// 0; one second, 10,000,000, gives 90,000.
    /// </summary>
    internal static long Trans100nsecTo90kHz(long ll100nsec) {
        long value = ((ll100nsec >= 0) ? ll100nsec : (-ll100nsec));
        value *= 9L;
        value = (value + 500) / 1000;
        return ll100nsec >= 0 ? value : -value;
    }
    /// <summary>
    /// Multiplies by 27/10 with half rounding: one 100 ns unit is 2.7 ticks and gives 3, and
    /// 10,000,000 gives 27,000,000.
    /// </summary>
    internal static long Trans100nsecTo27MHz(long ll100nsec) {
        long value = ((ll100nsec >= 0) ? ll100nsec : (-ll100nsec));
        value *= 27L;
        value = (value + 5) / 10;
        return ll100nsec >= 0 ? value : -value;
    }
    /// <summary>
    /// Divides by 300 with rounding at 150: 450 gives 2, 449 gives 1, and 27,000,000 gives 90,000.
    /// </summary>
    internal static long Trans27MHzTo90kHz(long ll27MHz) {
        return ((ll27MHz >= 0) ? ((ll27MHz + 150) / 300) : (-((-ll27MHz + 150) / 300)));
    }
    /// <summary>
    /// Multiplies by 10000/90: 90,000 ticks give 10,000,000, and 1 tick gives (10,000 + 45) / 90 =
    /// 111.
    /// </summary>
    internal static long Trans90kHzTo100nsec(long ll90kHz) {
        long value = ((ll90kHz >= 0) ? ll90kHz : (-ll90kHz));
        value *= 10000L;
        value = (value + 45) / 90;
        return ll90kHz >= 0 ? value : -value;
    }
    /// <summary>
    /// Adds half of dwFps for rounding. Frame 1 at 30000/1001 gives (10,010,000,000 + 15,000) /
    /// 30,000 = 333,667. A zero dwFps throws DivideByZeroException. llFrame × 10,000,000 ×
    /// dwFpsScale must fit in a long, about 920 million frames at scale 1001.
    /// </summary>
    internal static long TransFrameTo100nsec(long llFrame, uint dwFps, uint dwFpsScale) {
        long value = ((llFrame >= 0) ? llFrame : (-llFrame));
        long rounding = (long) dwFps + 1 >> 1;
        value *= 10000000L;
        value *= dwFpsScale;
        value = (value + rounding) / dwFps;
        return llFrame >= 0 ? value : -value;
    }
    /// <summary>
    /// Inverse of TransFrameTo100nsec with half rounding: 333,667 at 30000/1001 gives
    /// 10,010,010,000, plus 5,005,000,000, divided by 10,010,000,000, which is frame 1. A zero
    /// dwFpsScale divides by zero.
    /// </summary>
    internal static long Trans100nsecToFrame(long llTime, uint dwFps, uint dwFpsScale) {
        long value = ((llTime >= 0) ? llTime : (-llTime));
        long rounding = (long)dwFpsScale * 10000000L + 1L >> 1;
        value *= dwFps;
        value = (value + rounding) / ((long)dwFpsScale * 10000000L);
        return llTime >= 0 ? value : -value;
    }
    /// <summary>
    /// Same scheme at 90 kHz: frame 1 at 30000/1001 gives (90,090,000 + 15,000) / 30,000 = 3003.
    /// </summary>
    internal static long TransFrameTo90kHz(long llFrame, uint dwFps, uint dwFpsScale) {
        long value = ((llFrame >= 0) ? llFrame : (-llFrame));
        long rounding = (long) dwFps + 1 >> 1;
        value *= 90000L;
        value *= dwFpsScale;
        value = (value + rounding) / dwFps;
        return llFrame >= 0 ? value : -value;
    }
    /// <summary>
    /// Inverse at 90 kHz: 3003 at 30000/1001 gives 90,090,000, plus 45,045,000, divided by
    /// 90,090,000, which is frame 1.
    /// </summary>
    internal static long Trans90kHzToFrame(long llTime, uint dwFps, uint dwFpsScale) {
        long value = ((llTime >= 0) ? llTime : (-llTime));
        long rounding = (long)dwFpsScale * 90000L + 1L >> 1;
        value *= dwFps;
        value = (value + rounding) / ((long)dwFpsScale * 90000L);
        return llTime >= 0 ? value : -value;
    }
    /// <summary>
    /// Same scheme at 45 kHz: frame 1 at 30000/1001 gives (45,045,000 + 15,000) / 30,000 = 1502.
    /// </summary>
    internal static long TransFrameTo45kHz(long llFrame, uint dwFps, uint dwFpsScale) {
        long value = ((llFrame >= 0) ? llFrame : (-llFrame));
        long rounding = (long) dwFps + 1 >> 1;
        value *= 45000L;
        value *= dwFpsScale;
        value = (value + rounding) / dwFps;
        return llFrame >= 0 ? value : -value;
    }
    /// <summary>
    /// Inverse at 45 kHz, rounding with half of dwFpsScale × 45,000.
    /// </summary>
    internal static long Trans45kHzToFrame(long llTime, uint dwFps, uint dwFpsScale) {
        long value = ((llTime >= 0) ? llTime : (-llTime));
        long rounding = (long)dwFpsScale * 45000L + 1L >> 1;
        value *= dwFps;
        value = (value + rounding) / ((long)dwFpsScale * 45000L);
        return llTime >= 0 ? value : -value;
    }
    /// <summary>
    /// Half of dwSamplePerSec is the rounding term; 48,000 samples at 48,000 per second give
    /// 10,000,000, and a zero rate divides by zero.
    /// </summary>
    internal static long TransSampleTo100nsec(long llSampleNum, uint dwSamplePerSec) {
        long value = ((llSampleNum >= 0) ? llSampleNum : (-llSampleNum));
        value *= 10000000L;
        value = (value + (long) (dwSamplePerSec >> 1)) / dwSamplePerSec;
        return llSampleNum >= 0 ? value : -value;
    }
    /// <summary>
    /// One sample at 48,000 per second gives (90,000 + 24,000) / 48,000 = 2.
    /// </summary>
    internal static long TransSampleTo90kHz(long llSampleNum, uint dwSamplePerSec) {
        long value = ((llSampleNum >= 0) ? llSampleNum : (-llSampleNum));
        value *= 90000L;
        value = (value + (long) (dwSamplePerSec >> 1)) / dwSamplePerSec;
        return llSampleNum >= 0 ? value : -value;
    }
    /// <summary>
    /// Rounds at half a second's worth of units: 10,000,000 units at 44,100 per second give 44,100.
    /// </summary>
    internal static long Trans100nsecToSample(long ll100nsec, uint dwSamplePerSec) {
        long value = ((ll100nsec >= 0) ? ll100nsec : (-ll100nsec));
        value *= dwSamplePerSec;
        value = (value + 5000000) / 10000000;
        return ll100nsec >= 0 ? value : -value;
    }
    /// <summary>
    /// 90,000 ticks at 48,000 per second give 48,000; rounding adds 45,000 before dividing by
    /// 90,000.
    /// </summary>
    internal static long Trans90kHzToSample(long ll90kHz, uint dwSamplePerSec) {
        long value = ((ll90kHz >= 0) ? ll90kHz : (-ll90kHz));
        value *= dwSamplePerSec;
        value = (value + 45000) / 90000;
        return ll90kHz >= 0 ? value : -value;
    }
    /// <summary>
    /// Frame 1 at 30000/1001 gives (27,027,000,000 + 15,000) / 30,000 = 900,900. The product
    /// llFrame × 27,000,000 × dwFpsScale must fit in a long, about 341 million frames at scale
    /// 1001.
    /// </summary>
    internal static long TransFrameTo27MHz(long llFrame, uint dwFps, uint dwFpsScale) {
        long value = ((llFrame >= 0) ? llFrame : (-llFrame));
        long rounding = (long) dwFps + 1 >> 1;
        value *= 27000000L;
        value *= dwFpsScale;
        value = (value + rounding) / dwFps;
        return llFrame >= 0 ? value : -value;
    }
    /// <summary>
    /// Truncates: 333,666 units at 30000/1001 give 0 frames, where Trans100nsecToFrame gives 1.
    /// </summary>
    internal static long Trans100nsecToFrameRoundDown(long llTime, uint dwFps, uint dwFpsScale) {
        long value = ((llTime >= 0) ? llTime : (-llTime));
        value *= dwFps;
        value /= (long)dwFpsScale * 10000000L;
        return llTime >= 0 ? value : -value;
    }
    /// <summary>
    /// Adds the denominator minus 1 to round up: 1 unit at 30000/1001 gives (30,000 +
    /// 10,009,999,999) / 10,010,000,000 = 1, while 0 stays 0.
    /// </summary>
    internal static long Trans100nsecToFrameRoundUp(long llTime, uint dwFps, uint dwFpsScale) {
        long value = ((llTime >= 0) ? llTime : (-llTime));
        long rounding = (long)dwFpsScale * 10000000L - 1L;
        value *= dwFps;
        value = (value + rounding) / ((long)dwFpsScale * 10000000L);
        return llTime >= 0 ? value : -value;
    }
    /// <summary>
    /// Multiplies by 45/10000 with half rounding: 10,000,000 units give 45,000.
    /// </summary>
    internal static long Trans100nsecTo45kHz(long ll100nsec) {
        long value = ((ll100nsec >= 0) ? ll100nsec : (-ll100nsec));
        value *= 45L;
        value = (value + 5000) / 10000;
        return ll100nsec >= 0 ? value : -value;
    }
    /// <summary>
    /// Multiplies by 20000/90 with half rounding: 45,000 ticks give 10,000,000, and 1 tick gives
    /// (20,000 + 45) / 90 = 222.
    /// </summary>
    internal static long Trans45kHzTo100nsec(long ll45kHz) {
        long value = ((ll45kHz >= 0) ? ll45kHz : (-ll45kHz));
        value *= 20000L;
        value = (value + 45) / 90;
        return ll45kHz >= 0 ? value : -value;
    }
}
