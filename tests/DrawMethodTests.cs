/*
 * Runs the QT_Z_NDK_0_S plug-in action against the in-memory drawing and checks the one object it
 * leaves: its vertices, XData and colour, that both ends of the loft get equal heights, and that a
 * missing colour name throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MainFormWithIterface;
using Mrx.Plugin;
using Xunit;

public class DrawMethodTests
{
    static Dictionary<string, double> Numbers(double a, double P) => new Dictionary<string, double>
    {
        ["DKH"] = 2, ["DKL"] = 3, ["DKW1"] = 1, ["DKW2"] = 0.5, ["DKW3"] = 0.5, ["a"] = a, ["P"] = P,
        ["W"] = 0.2, ["x"] = 10, ["y"] = 20, ["z"] = 5, ["北偏角"] = Math.PI / 2
    };

    static DrawObject Draw(Dictionary<string, string> s, Dictionary<string, double> d)
    {
        // Objects is static and shared by every test, so it is emptied first; otherwise an earlier
        // test's object would make Assert.Single fail.
        CCreateObject.Objects.Clear();
        IDrawMethod drawer = new DrawMethod_QT_Z_NDK_0_S.DrawMethod_QT_Z_NDK_0_S();
        var (keys, action) = drawer.DrawMethod();
        Assert.Equal(new[] { "QT_Z_NDK_0_S" }, keys);
        action(s, d, new List<ulong>());
        return Assert.Single(CCreateObject.Objects.Values);
    }

    [Fact]
    public void DrawsTheTurnedMovedColouredLoft()
    {
        var s = new Dictionary<string, string> { ["color"] = "Red" };
        var d = Numbers(90, 0);
        DrawObject solid = Draw(s, d);
        Assert.Equal("lofted solid", solid.Kind);
        Assert.Equal(new[] { (7.0, 18.5, 7.0), (7, 18, 5), (7, 19, 5), (7, 19, 7), (10, 18.5, 7), (10, 18, 5), (10, 19, 5), (10, 19, 7) },
            solid.Vertices.Select(p => (Math.Round(p.X, 9), Math.Round(p.Y, 9), Math.Round(p.Z, 9))));
        Assert.Equal("Red", solid.XData["color"]);
        // Every numeric parameter is expected back in XData as the text its ToString gives under
        // the current culture.
        foreach (var i in d) Assert.Equal(i.Value.ToString(), solid.XData[i.Key]);
        Assert.Equal(((byte)255, (byte)0, (byte)0), solid.Color);
    }

    [Fact]
    public void BothEndsSlopeAlike()
    {
        Point[] v = Draw(new Dictionary<string, string> { ["color"] = "Red" }, Numbers(60, 5)).Vertices;
        // Vertices i and i + 4 are matching corners of the two lofted sections; with a = 60 and P
        // = 5 their heights must still agree to nine decimals.
        for (int i = 0; i < 4; i++) Assert.Equal(v[i + 4].Z, v[i].Z, 9);
    }

    [Fact]
    public void ThrowsWithoutColor()
    {
        Assert.Throws<KeyNotFoundException>(() => Draw(new Dictionary<string, string>(), Numbers(90, 0)));
    }
}
