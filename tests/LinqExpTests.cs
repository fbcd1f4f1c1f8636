/*
 * Tests extension methods from WELROFEN.Fun that turn string-array lists into int-array lists and
 * back, combine two array lists with three set-like methods, test membership and count matching
 * pairs. Every expected value is an ordered sequence compared element by element, so both order
 * and duplicates in the results are checked. Several cases run the same call on a List and on an
 * IEnumerable to show that both paths agree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELROFEN.Fun;
using Xunit;

public class LinqExpTests
{
    static List<string[]> S(params string[][] arrays) => arrays.ToList();
    static List<int[]> I(params int[][] arrays) => arrays.ToList();

    [Fact]
    public void ToListIntArray_ParsesAndThrowsOnNonNumber()
    {
        Assert.Equal(new[] { new[] { 1, -2 }, new[] { 30 } }, S(new[] { "1", "-2" }, new[] { "30" }).toListIntArray());

        List<string[]> bad = S(new[] { "1", "x" });
        Assert.Throws<FormatException>(() => bad.toListIntArray());

        // Through IEnumerable the conversion is deferred: this call returns without throwing, and
        // the FormatException surfaces only when ToList enumerates it.
        IEnumerable<int[]> deferred = bad.AsEnumerable().toListIntArray();
        Assert.Throws<FormatException>(() => deferred.ToList());
    }

    [Fact]
    public void ToListStringArray_PadsWithZerosAndNeverCuts()
    {
        List<int[]> li = I(new[] { 7, 1234 });
        Assert.Equal(new[] { new[] { "7", "1234" } }, li.toListStringArray());
        // Width 3 left-pads "7" to "007", but "1234" is already longer and stays whole.
        Assert.Equal(new[] { new[] { "007", "1234" } }, li.toListStringArray(3));
        Assert.Equal(new[] { new[] { "007", "1234" } }, li.AsEnumerable().toListStringArray(3));
    }

    [Fact]
    public void SetOperations_OnStringArrays_AreOrderSensitiveByDefault()
    {
        List<string[]> a = S(new[] { "1", "3" }, new[] { "2" }, new[] { "1", "3" });
        List<string[]> b = S(new[] { "3", "1" }, new[] { "2" });

        // a's repeated {"1","3"} appears once, {"2"} is shared, and by default {"3","1"} counts as
        // a different member, so it is appended from b.
        Assert.Equal(new[] { new[] { "1", "3" }, new[] { "2" }, new[] { "3", "1" } }, a.to并集(b));
        Assert.Equal(new[] { new[] { "2" } }, a.to交集(b));
        // Only {"2"} also occurs in b, so the first-seen {"1","3"} is what remains, once.
        Assert.Equal(new[] { new[] { "1", "3" } }, a.to差集(b));
    }

    [Fact]
    public void SetOperations_WithZhiFalse_TreatPermutationsAsOneMember()
    {
        List<string[]> a = S(new[] { "1", "3" }, new[] { "2" }, new[] { "1", "3" });
        List<string[]> b = S(new[] { "3", "1" }, new[] { "4" });

        // With false, {"3","1"} matches {"1","3"}, so only {"4"} is added, and the form first seen
        // in a is kept.
        Assert.Equal(new[] { new[] { "1", "3" }, new[] { "2" }, new[] { "4" } }, a.to并集(b, false));
        Assert.Equal(new[] { new[] { "1", "3" } }, a.to交集(b, false));
        Assert.Equal(new[] { new[] { "2" } }, a.to差集(b, false));
    }

    [Fact]
    public void SetOperations_OnIntArrays_RoundTripThroughStrings()
    {
        // The empty array is an ordinary member that occurs nowhere in b, so it survives to差集 in
        // both modes.
        List<int[]> a = I(new[] { 1, 3 }, new[] { 2 }, new int[0]);
        List<int[]> b = I(new[] { 3, 1 }, new[] { 2 });

        Assert.Equal(new[] { new[] { 1, 3 }, new[] { 2 }, new int[0], new[] { 3, 1 } }, a.to并集(b));
        Assert.Equal(new[] { new[] { 2 } }, a.to交集(b));
        Assert.Equal(new[] { new[] { 1, 3 }, new int[0] }, a.to差集(b));
        Assert.Equal(new[] { new[] { 1, 3 }, new[] { 2 } }, a.to交集(b, false));
        Assert.Equal(new[] { new int[0] }, a.to差集(b, false));
        Assert.Equal(new[] { new[] { 1, 3 }, new[] { 2 }, new int[0] }, a.to并集(b, false));
    }

    [Fact]
    public void ToContains_MatchesOrderedOrUnordered()
    {
        List<int[]> a = I(new[] { 1 }, new[] { 1, 2, 3 });

        Assert.True(a.toContains(new[] { 1, 2, 3 }));
        Assert.False(a.toContains(new[] { 3, 2, 1 }));
        Assert.True(a.toContains(new[] { 3, 2, 1 }, false));
        Assert.False(a.toContains(new[] { 1, 2, 4 }, false));
        // Unordered matching still needs equal length: {1,2} is not found although {1,2,3} holds
        // both values.
        Assert.False(a.toContains(new[] { 1, 2 }, false));
        // An empty list contains nothing, not even an empty array.
        Assert.False(new List<int[]>().toContains(new int[0]));
        Assert.False(new List<int[]>().toContains(new int[0], false));
    }

    [Fact]
    public void To出次_CountsEveryPairOrOncePerElement()
    {
        var a = new List<int> { 1, 1, 5 };
        var b = new List<int> { 1, 1, 2 };

        Assert.Equal(4, a.to出次(b, true));
        Assert.Equal(2, a.to出次(b, false));
        Assert.Equal(2, a.to出次(b));
        Assert.Equal(2, a.ToArray().to出次(b.ToArray()));
    }
}
