namespace Lorvolin.DORTALOR.DORVORO.CNG
{
    /// <summary>
    /// IIS情報クラス
    /// </summary>
    public class IISInfo
    {
        /// <summary>
        /// IISのタイプ
        /// </summary>
        public ushort iisType;
        /// <summary>
        /// IISのスコア
        /// </summary>
        public ushort iisScore;
        /// <summary>
        /// IISのクラス
        /// </summary>
        public ushort iisClass;
        /// <summary>
        /// IISの開始点（GOP時間)
        /// </summary>
        public ulong inPoint;
        /// <summary>
        /// IISの終点(GOP時間)
        /// </summary>
        public ulong outPoint;
        /// <summary>
        /// IISの開始点のファイル番号
        /// </summary>
        public ushort inFileNo;
    }
}
