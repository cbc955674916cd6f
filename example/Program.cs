// Example host: does the host program's part for the plug-in and prints the stand-in's drawing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MainFormWithIterface;
using Mrx.Plugin;

class Program
{
    /// <summary>
    /// Registers each key the plug-in reports against its single action, runs the key named by
    /// args[0] and prints the resulting drawing.
    /// </summary>
    static void Main(string[] args)
    {
        var methods = new Dictionary<string, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>>();
        IDrawMethod drawer = new DrawMethod_QT_Z_NDK_0_S.DrawMethod_QT_Z_NDK_0_S();
        var (keys, action) = drawer.DrawMethod();
        foreach (string key in keys) methods[key] = action;
        if (args.Length == 0 || !methods.TryGetValue(args[0], out var run))
        {
            Console.WriteLine("Known keys: " + string.Join(", ", methods.Keys));
            return;
        }
        var s = new Dictionary<string, string>();
        var d = new Dictionary<string, double>();
        // Later arguments must read name=value and are split at the first '=' only; a value that
        // parses as an invariant-culture number goes to d, anything else to s, so "P=5" gives
        // d["P"] = 5 and "color=Red" gives s["color"] = "Red".
        foreach (string[] pair in args.Skip(1).Select(arg => arg.Split(new[] { '=' }, 2)))
        {
            if (double.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double number)) d[pair[0]] = number;
            else s[pair[0]] = pair[1];
        }
        run(s, d, new List<ulong>());
        // Objects is sorted by id, so objects print in the order they were added.
        foreach (var o in CCreateObject.Objects)
        {
            Console.WriteLine($"{o.Key}: {o.Value.Kind}");
            foreach (Point p in o.Value.Vertices) Console.WriteLine(FormattableString.Invariant($"  ({p.X:0.000}, {p.Y:0.000}, {p.Z:0.000})"));
            foreach (var x in o.Value.XData) Console.WriteLine($"  {x.Key} = {x.Value}");
            Console.WriteLine($"  colour {o.Value.Color}");
        }
    }
}
