using System.Runtime.InteropServices;

// Native types Module1 and the forms use. Most are opaque: only their pointers are used. A Size
// is given where Module1 reads or writes the memory behind the pointer.
internal struct HINSTANCE__ {
}
public struct HWND__ {
}
internal struct HRSRC__ {
}
internal struct HBITMAP__ {
}
internal unsafe struct _GUID {
    public uint Data1;
    public ushort Data2;
    public ushort Data3;
    public fixed byte Data4[8];
}
internal struct _FILETIME {
}
internal struct _SYSTEMTIME {
}
internal struct _ULARGE_INTEGER {
}
internal struct _SECURITY_ATTRIBUTES {
}
internal enum _GET_FILEEX_INFO_LEVELS {
}
internal struct _WIN32_FIND_DATAW {
}
internal struct _VCS_PL_FILE_INFO {
}
internal struct _VCS_PL_MAIN_INFO {
}
internal struct _VCS_PL_MCHAP_INFO {
}
internal struct _VCS_PL_ACHAP_INFO {
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CDllLoader {
}
internal struct _CI_REALSTREAM_LINK_ELEMENT_GET {
}
internal struct _CI_RELATIONALFILE_LINK_ELEMENT_GET {
}
internal struct IContentInfoBase {
}
[StructLayout(LayoutKind.Sequential, Size = 80)]
internal struct _SIR_ITEM {
}
[StructLayout(LayoutKind.Sequential, Size = 524)]
internal struct WCharStr2CharStr {
}
[StructLayout(LayoutKind.Sequential, Size = 88)]
internal struct CMtvInfoStruct {
}
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct CMtvFile {
}
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct CPowerCheckIni {
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _PlayQuality {
}
public struct IStreamInfoReaderWrapper {
}

namespace Lorvolin.DORTALOR.DORVORO.CNG {
    // The wrappers hold ints: +0 the module, +4 the object (a handle of the media stand-in). The
    // content-info reader and writer hold the object at +0.
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct CStreamInfoReaderWrapper {
    }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct CContentInfoReaderWrapper {
    }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct CContentInfoWriterWrapper {
    }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct CContStreamPlayerWrapper {
    }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct CStreamCreatorWrapper {
    }
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    internal struct CAVDM_DigestWrapper {
    }
    public unsafe struct _SCStrmInfo {
        public IStreamInfoReaderWrapper* strm;
        public long startTime;
        public long endTime;
    }
}
