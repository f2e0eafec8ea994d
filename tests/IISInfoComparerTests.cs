/*
 * Checks that IISInfoComparer orders markers by in point, falls back to the out point on ties and
 * returns 0 for an equal pair.
 */
using System.Collections.Generic;
using Lorvolin.DORTALOR.DORVORO.CNG;
using Xunit;

public class IISInfoComparerTests
{
    [Fact]
    public void SortsByInPointThenOutPoint()
    {
        var list = new List<IISInfo>
        {
            new IISInfo { inPoint = 20, outPoint = 30 },
            new IISInfo { inPoint = 10, outPoint = 50 },
            new IISInfo { inPoint = 10, outPoint = 40 },
        };
        list.Sort(new IISInfoComparer());
        Assert.Equal(new long[] { 10, 10, 20 }, list.ConvertAll(i => (long)i.inPoint).ToArray());
        // The two entries at 10 come out 40 before 50, which shows the out point breaks the tie.
        Assert.Equal(new long[] { 40, 50, 30 }, list.ConvertAll(i => (long)i.outPoint).ToArray());
        Assert.Equal(0, new IISInfoComparer().Compare(list[0], new IISInfo { inPoint = 10, outPoint = 40 }));
    }
}
