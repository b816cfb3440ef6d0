/*
 * Checks that Utils.coin groups thousands with dots and shows 0 for negatives, using a reset
 * engine and a lone Utils object.
 */
using UnityEngine;
using Xunit;

public class UtilsTests
{
    [Fact]
    public void CoinGroupsThousandsWithDots()
    {
        Engine.Reset();
        new GameObject("Utils").AddComponent<Utils>();
        Assert.Equal("0", Utils.instance.coin(0));
        Assert.Equal("0", Utils.instance.coin(-5));
        Assert.Equal("999", Utils.instance.coin(999));
        Assert.Equal("1.000", Utils.instance.coin(1000));
        Assert.Equal("1.234.567", Utils.instance.coin(1234567));
    }
}
