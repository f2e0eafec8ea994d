namespace Lorvolin.DORTALOR.DORVORO.CNG
{
    /// <summary>
    /// The stages of SetInOutTime, one bit each, in the order they run.
    /// </summary>
    public enum ActionFlag : uint
    {
        SFLAG_FRAME = 0x1,
        SFLAG_NOTCHANGE = 0x2,
        SFLAG_SET = 0x4,
        SFLAG_UPDATELABEL = 0x8,
        SFLAG_UPDATEPLACE = 0x10,
        SFLAG_UPDATESELECTTIME = 0x20,
        SFLAG_UPDATESELECTBUTTONSTATUS = 0x40,
        SFLAG_UPDATEFOCUS = 0x80,
        SFLAG_NEWSEEK = 0x100,
        SFLAG_IMAGE = 0x200,
    }

    /// <summary>
    /// The marker type in the IIS marker file (IISInfo.iisType).
    /// </summary>
    public enum IIS_Type
    {
        IIS_TYPE_GOOD = 0,
        IIS_TYPE_NG = 1,
    }

    public enum EDisp
    {
        DLNA_READY,
    }

    public static class Uif
    {
        public static class _RemoconInput
        {
            public const uint RemoconInput_Nul = 0;
        }
    }
}
