using System.Collections.Generic;

namespace Lorvolin.DORTALOR.DORVORO.CNG
{
    /// <summary>
    /// Orders markers by start point, then by end point; markers with equal start and end points
    /// compare as equal.
    /// </summary>
    public class IISInfoComparer : IComparer<IISInfo>
    {
        /// <summary>
		/// Compares two objects and returns a value indicating whether one is less than, equal to, or greater than the other.
        /// </summary>
        /// <param name="info1"></param>
        /// <param name="info2"></param>
        /// <returns></returns>
        public virtual int Compare(IISInfo info1, IISInfo info2)
        {
            int retVal;

            if (info1.inPoint < info2.inPoint)
            {
                retVal = -1;
            }
            else if (info1.inPoint > info2.inPoint)
            {
                retVal = 1;
            }
            else if (info1.outPoint < info2.outPoint)
            {
                retVal = -1;
            }
            else if (info1.outPoint > info2.outPoint)
            {
                retVal = 1;
            }
            else
            {
                retVal = 0;
            }

            return retVal;
        }
    }
}
