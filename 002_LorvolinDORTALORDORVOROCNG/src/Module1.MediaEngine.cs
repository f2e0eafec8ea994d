using System;
using System.Collections.Generic;
using System.Drawing;
using Lorvolin.DORTALOR.DORVORO.CNG;
using MediaEngine;

/// <summary>
/// The wrapper layer over the media engine. A wrapper field that holds an engine object holds its
/// handle: at offset 0 for the content-info reader and writer, at offset 4 for the others.
/// </summary>
internal partial class Module1 {
    internal const int E_FAIL = unchecked((int)0x80004005);
    internal const int E_ABORT = unchecked((int)0x80004004);
    internal const int E_NOINTERFACE = unchecked((int)0x80004002);
    private static unsafe sbyte* hiddenString;

    /// <summary>
    /// The engine's class and interface IDs. The engine knows them only by these values, which
    /// need only differ from each other.
    /// </summary>
    static Module1() {
        IID_IContentInfoReader.Data1 = 1u;
        IID_IContentInfoWriter.Data1 = 2u;
        CLSID_ContentInfoWriter.Data1 = 3u;
        IID_IStreamCreator.Data1 = 4u;
        CLSID_StreamCreator.Data1 = 5u;
        IID_IContStreamPlayer.Data1 = 6u;
        CLSID_ContStreamPlayer.Data1 = 7u;
        IID_IStreamInfoReader.Data1 = 8u;
        CLSID_StreamInfoReader_ContentInfo.Data1 = 9u;
        CLSID_StreamInfoReader_Stream.Data1 = 10u;
        CLSID_ContentInfoReader.Data1 = 11u;
        CLSID_StreamInfoReader_ContFileStream.Data1 = 12u;
    }
    /// <summary>
    /// Returns the hidden ANSI string with the given ID. The hidden text is not decoded here, so
    /// every ID gives an empty string.
    /// </summary>
    internal static unsafe sbyte* cua(uint id) {
        if (hiddenString == null) {
            hiddenString = (sbyte*)@new(1u);
            *hiddenString = 0;
        }
        return hiddenString;
    }
    internal static unsafe int IsEqualGUID(_GUID a, _GUID b) {
        return ((*(long*)&a == *(long*)&b && *((long*)&a + 1) == *((long*)&b + 1)) ? 1 : 0);
    }
    /// <summary>
    /// Frees the engine object whose handle the field holds, and zeroes the field.
    /// </summary>
    internal static unsafe void ReleaseHandle(int* field) {
        if (*field != 0) {
            HandleTable.Remove(*field);
            *field = 0;
        }
    }
    internal static unsafe void ContentInfoWriterRelease(CContentInfoWriterWrapper* wrapper) {
        ReleaseHandle((int*)wrapper);
    }
    internal static unsafe void ContentInfoReaderRelease(CContentInfoReaderWrapper* wrapper) {
        ReleaseHandle((int*)wrapper);
    }
    internal static unsafe void StreamInfoReaderRelease(CStreamInfoReaderWrapper* wrapper) {
        ReleaseHandle((int*)((byte*)wrapper + 4));
    }
    internal static unsafe void ContStreamPlayerRelease(CContStreamPlayerWrapper* wrapper) {
        ReleaseHandle((int*)((byte*)wrapper + 4));
    }
    internal static unsafe void DigestRelease(CAVDM_DigestWrapper* wrapper) {
        ReleaseHandle((int*)((byte*)wrapper + 4));
    }
    internal static unsafe void* StreamCreatorWrapperDelete(CStreamCreatorWrapper* wrapper, uint flags) {
        ReleaseHandle((int*)((byte*)wrapper + 4));
        if ((flags & 1U) != 0U) {
            delete(wrapper);
        }
        return wrapper;
    }
    /// <summary>
    /// Opens a .cont content info, or any other AV file as one element covering the whole file.
    /// </summary>
    internal static unsafe int ContentInfoReaderOpen(CContentInfoReaderWrapper* wrapper, string fileName) {
        ContentInfo info;
        try {
            info = ContentInfo.Open(fileName);
        } catch (Exception) {
            return E_FAIL;
        }
        ReleaseHandle((int*)wrapper);
        *(int*)wrapper = HandleTable.Add(info);
        return 0;
    }
    /// <summary>
    /// Opens a content info holding only element n of another one, so its content time runs from
    /// 0 to the element's length.
    /// </summary>
    internal static unsafe int ContentInfoReaderOpenElement(CContentInfoReaderWrapper* wrapper, CContentInfoReaderWrapper* source, int n) {
        ContentInfo info = new ContentInfo();
        info.Elements.Add(HandleTable.Get<ContentInfo>(*(int*)source).Elements[n]);
        ReleaseHandle((int*)wrapper);
        *(int*)wrapper = HandleTable.Add(info);
        return 0;
    }
    internal static unsafe int ContentInfoReaderGetCount(CContentInfoReaderWrapper* wrapper) {
        return HandleTable.Get<ContentInfo>(*(int*)wrapper).Elements.Count;
    }
    /// <summary>
    /// The real file of element n.
    /// </summary>
    internal static unsafe string ContentInfoReaderGetRealFile(CContentInfoReaderWrapper* wrapper, int n) {
        return HandleTable.Get<ContentInfo>(*(int*)wrapper).Elements[n].File;
    }
    internal static unsafe int ContentInfoReaderGetElement(CContentInfoReaderWrapper* wrapper, int n, ref long inTime, ref long outTime) {
        ContentElement element = HandleTable.Get<ContentInfo>(*(int*)wrapper).Elements[n];
        inTime = element.In;
        outTime = element.Out;
        return 0;
    }
    internal static unsafe int CreateContentInfoWriter(CContentInfoWriterWrapper* wrapper) {
        ReleaseHandle((int*)wrapper);
        *(int*)wrapper = HandleTable.Add(new ContentInfo());
        return 0;
    }
    internal static unsafe int ContentInfoWriterAddRealFile(CContentInfoWriterWrapper* wrapper, string file, long inTime, long outTime) {
        HandleTable.Get<ContentInfo>(*(int*)wrapper).Elements.Add(new ContentElement { File = file, In = inTime, Out = outTime });
        return 0;
    }
    internal static unsafe int ContentInfoWriterAddRelationalFile(CContentInfoWriterWrapper* wrapper, string file) {
        HandleTable.Get<ContentInfo>(*(int*)wrapper).RelationalFiles.Add(file);
        return 0;
    }
    internal static unsafe int ContentInfoWriterSave(CContentInfoWriterWrapper* wrapper, string contFileName) {
        try {
            HandleTable.Get<ContentInfo>(*(int*)wrapper).Save(contFileName);
        } catch (Exception) {
            return E_FAIL;
        }
        return 0;
    }
    /// <summary>
    /// Calls the callback once per real file of the content, in order, until it returns 0.
    /// </summary>
    internal static unsafe int EnumContRealFile(IContentInfoBase* pIContInfoB, delegate*<char*, uint, _CI_REALSTREAM_LINK_ELEMENT_GET*, _CI_RELATIONALFILE_LINK_ELEMENT_GET*, void*, int> callback, void* lpUserData) {
        ContentInfo info = HandleTable.Get<ContentInfo>((int)pIContInfoB);
        _CI_REALSTREAM_LINK_ELEMENT_GET element;
        for (int i = 0; i < info.Elements.Count; i++) {
            fixed (char* path = info.Elements[i].File) {
                if (callback(path, (uint)i, &element, null, lpUserData) == 0) {
                    break;
                }
            }
        }
        return 0;
    }
    /// <summary>
    /// The same for the relational files.
    /// </summary>
    internal static unsafe int EnumContRelationalFile(IContentInfoBase* pIContInfoB, delegate*<char*, uint, _CI_REALSTREAM_LINK_ELEMENT_GET*, _CI_RELATIONALFILE_LINK_ELEMENT_GET*, void*, int> callback, void* lpUserData) {
        ContentInfo info = HandleTable.Get<ContentInfo>((int)pIContInfoB);
        _CI_RELATIONALFILE_LINK_ELEMENT_GET element;
        for (int i = 0; i < info.RelationalFiles.Count; i++) {
            fixed (char* path = info.RelationalFiles[i]) {
                if (callback(path, (uint)i, null, &element, lpUserData) == 0) {
                    break;
                }
            }
        }
        return 0;
    }
    /// <summary>
    /// Creates the stream-info reader of the class ID. The _Stream reader reads the first real file
    /// as it is; the others read the content time of the content info.
    /// </summary>
    internal static unsafe int StreamInfoReaderCreate(CStreamInfoReaderWrapper* wrapper, _GUID clsid) {
        if (IsEqualGUID(clsid, CLSID_StreamInfoReader_ContentInfo) == 0 && IsEqualGUID(clsid, CLSID_StreamInfoReader_Stream) == 0 && IsEqualGUID(clsid, CLSID_StreamInfoReader_ContFileStream) == 0) {
            return E_NOINTERFACE;
        }
        ReleaseHandle((int*)((byte*)wrapper + 4));
        *(int*)((byte*)wrapper + 4) = HandleTable.Add(new StreamInfoReader(IsEqualGUID(clsid, CLSID_StreamInfoReader_Stream) != 0));
        return 0;
    }
    internal static unsafe int StreamInfoReaderOpen(CStreamInfoReaderWrapper* wrapper, CContentInfoReaderWrapper* content) {
        try {
            HandleTable.Get<StreamInfoReader>(*(int*)((byte*)wrapper + 4)).Open(HandleTable.Get<ContentInfo>(*(int*)content));
        } catch (Exception) {
            return E_FAIL;
        }
        return 0;
    }
    /// <summary>
    /// Fills the 80-byte record that GetEncParamsIndex reads: bytes, duration, size, aspect, frame
    /// rate and bitrate.
    /// </summary>
    internal static unsafe int StreamInfoReaderGetInfo(CStreamInfoReaderWrapper* wrapper, _SIR_ITEM* item) {
        StreamFacts facts;
        try {
            facts = HandleTable.Get<StreamInfoReader>(*(int*)((byte*)wrapper + 4)).GetInfo();
        } catch (Exception) {
            return E_FAIL;
        }
        byte* data = (byte*)item;
        *(long*)data = facts.Bytes;
        *(long*)(data + 8) = facts.Duration;
        *(int*)(data + 24) = facts.Width;
        *(int*)(data + 28) = facts.Height;
        *(int*)(data + 32) = facts.AspectX;
        *(int*)(data + 36) = facts.AspectY;
        *(int*)(data + 40) = facts.Fps;
        *(int*)(data + 44) = facts.FpsScale;
        *(int*)(data + 76) = facts.Bitrate;
        return 0;
    }
    /// <summary>
    /// The frame at the content time as a GDI bitmap of width x height. The caller frees it with
    /// DeleteObject.
    /// </summary>
    internal static unsafe int StreamInfoReaderGetFrame(CStreamInfoReaderWrapper* wrapper, ref long time, uint width, uint height, ref HBITMAP__* bitmap) {
        try {
            using (Bitmap frame = HandleTable.Get<StreamInfoReader>(*(int*)((byte*)wrapper + 4)).GetFrame(time, (int)width, (int)height)) {
                bitmap = (HBITMAP__*)frame.GetHbitmap();
            }
        } catch (Exception) {
            return E_FAIL;
        }
        return 0;
    }
    internal static unsafe int CreateStreamCreator(CStreamCreatorWrapper* wrapper) {
        ReleaseHandle((int*)((byte*)wrapper + 4));
        *(int*)((byte*)wrapper + 4) = HandleTable.Add(new StreamCreator());
        return 0;
    }
    /// <summary>
    /// Joins the parts of the list into outputFile. progress gets the percentage done; when it
    /// returns false the work stops, no output file is left and E_ABORT is returned.
    /// </summary>
    internal static unsafe int StreamCreatorCreate(CStreamCreatorWrapper* wrapper, _SCStrmInfo* list, int count, string outputFile, Func<int, bool> progress) {
        try {
            List<ContentElement> parts = new List<ContentElement>();
            for (int i = 0; i < count; i++) {
                parts.AddRange(HandleTable.Get<ContentInfo>((int)list[i].strm).Cut(list[i].startTime, list[i].endTime));
            }
            if (!HandleTable.Get<StreamCreator>(*(int*)((byte*)wrapper + 4)).Create(parts, outputFile, progress)) {
                return E_ABORT;
            }
        } catch (Exception) {
            return E_FAIL;
        }
        return 0;
    }
    /// <summary>
    /// Reads the IIS markers of the video. A video with no marker file fails.
    /// </summary>
    internal static unsafe int DigestOpen(CAVDM_DigestWrapper* wrapper, string videoFileName) {
        List<DigestMarker> markers;
        try {
            markers = Digest.Open(videoFileName);
        } catch (Exception) {
            return E_FAIL;
        }
        ReleaseHandle((int*)((byte*)wrapper + 4));
        *(int*)((byte*)wrapper + 4) = HandleTable.Add(markers);
        return 0;
    }
    internal static unsafe int DigestGetCount(CAVDM_DigestWrapper* wrapper) {
        return HandleTable.Get<List<DigestMarker>>(*(int*)((byte*)wrapper + 4)).Count;
    }
    internal static unsafe int DigestGetItem(CAVDM_DigestWrapper* wrapper, int n, ref ushort type, ref ushort score, ref ushort cls, ref ulong inPoint, ref ulong outPoint, ref ushort fileNo) {
        DigestMarker marker = HandleTable.Get<List<DigestMarker>>(*(int*)((byte*)wrapper + 4))[n];
        type = marker.Type;
        score = marker.Score;
        cls = marker.Class;
        inPoint = marker.In;
        outPoint = marker.Out;
        fileNo = marker.FileNo;
        return 0;
    }
}
