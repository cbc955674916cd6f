// Stand-in for the CAD host's API: the plug-in interface and one drawing kept in memory,
// with no files and no rendering.
using System;
using System.Collections.Generic;
using static System.Math;

namespace MainFormWithIterface
{
    public interface IDrawMethod
    {
        (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod();
    }
}

namespace Mrx.Plugin
{
    public struct Point
    {
        public double X, Y, Z;

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public class DrawObject
    {
        public string Kind;
        public Point[] Vertices;
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public (byte R, byte G, byte B) Color;
    }

    public static class CCreateObject
    {
        public static readonly SortedDictionary<ulong, DrawObject> Objects = new SortedDictionary<ulong, DrawObject>();
        static ulong lastId;

        static ulong Add(string kind, Point[] vertices)
        {
            Objects[++lastId] = new DrawObject { Kind = kind, Vertices = vertices };
            return lastId;
        }

        public static unsafe ulong CreatePline(ref Point first, int count, bool closed)
        {
            var vertices = new Point[count];
            fixed (Point* points = &first)
                for (int i = 0; i < count; i++) vertices[i] = points[i];
            return Add(closed ? "closed polyline" : "polyline", vertices);
        }

        public static unsafe ulong LoftSolid(ref ulong first, int count)
        {
            var vertices = new List<Point>();
            fixed (ulong* ids = &first)
                for (int i = 0; i < count; i++) vertices.AddRange(Objects[ids[i]].Vertices);
            return Add("lofted solid", vertices.ToArray());
        }

        public static void ObjectDelete(ulong id) => Objects.Remove(id);

        public static void ObjectTransform_Z(ulong id, double angle) =>
            Map(id, p => new Point(p.X * Cos(angle) - p.Y * Sin(angle), p.X * Sin(angle) + p.Y * Cos(angle), p.Z));

        public static void ObjectMove(ulong id, Point from, Point to) =>
            Map(id, p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z));

        static void Map(ulong id, Converter<Point, Point> move) => Objects[id].Vertices = Array.ConvertAll(Objects[id].Vertices, move);
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string name, string value) => CCreateObject.Objects[id].XData[name] = value;

        public static void SetObjectColor(ulong id, byte r, byte g, byte b) => CCreateObject.Objects[id].Color = (r, g, b);
    }
}
