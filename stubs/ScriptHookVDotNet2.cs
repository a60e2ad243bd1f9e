// Stand-in for the game and its script host's API (ScriptHookVDotNet2, v2), which can't be had here.
// It keeps the map's markers in memory, reads INI settings, and its Main does the host's part:
// loads scripts/*.dll from the game folder, creates each Script, prints the map, reloads on each input line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace GTA.Math
{
    public struct Vector3
    {
        public float X, Y, Z;

        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }

        public static bool operator ==(Vector3 left, Vector3 right) { return left.X == right.X && left.Y == right.Y && left.Z == right.Z; }

        public static bool operator !=(Vector3 left, Vector3 right) { return !(left == right); }
    }
}

namespace GTA
{
    using GTA.Math;

    /// <summary>
    /// This Script is empty, unlike ScriptHookVDotNet's, which offers Tick and KeyDown events, an
    /// Interval and Wait; here a script can only act in its constructor.
    /// </summary>
    public abstract class Script { }

    public enum BlipSprite { Store, Bar }

    public enum BlipColor { Green, Yellow }

    public sealed class Blip
    {
        internal Blip(Vector3 position) { Position = position; }

        public Vector3 Position { get; private set; }
        public BlipSprite Sprite { get; set; }
        public BlipColor Color { get; set; }
        public bool IsShortRange { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// This only drops the blip from the stub's in-memory list, whereas the game removes the
        /// marker from the map.
        /// </summary>
        public void Remove() { World.Blips.Remove(this); }
    }

    public static class World
    {
        internal static readonly List<Blip> Blips = new List<Blip>();

        public static Blip[] GetActiveBlips() { return Blips.ToArray(); }

        public static Blip CreateBlip(Vector3 position)
        {
            Blip blip = new Blip(position);
            Blips.Add(blip);
            return blip;
        }
    }

    public sealed class ScriptSettings
    {
        readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static ScriptSettings Load(string filename)
        {
            ScriptSettings settings = new ScriptSettings();
            string section = "";
            foreach (string raw in File.Exists(filename) ? File.ReadAllLines(filename) : new string[0])
            {
                string line = raw.Trim();
                int equals = line.IndexOf('=');
                if (line.StartsWith("[") && line.EndsWith("]"))
                    section = line.Substring(1, line.Length - 2).Trim();
                else if (equals > 0)
                    settings.values[section + "]" + line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
            }
            return settings;
        }

        public T GetValue<T>(string section, string name, T defaultvalue)
        {
            string value;
            return values.TryGetValue(section + "]" + name, out value) ? (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture) : defaultvalue;
        }
    }
}

namespace GTA.Native
{
    static class Host
    {
        static void Main()
        {
            do
            {
                foreach (string file in Directory.GetFiles("scripts", "*.dll"))
                    foreach (Type type in Assembly.LoadFrom(file).GetTypes())
                        if (type.IsSubclassOf(typeof(Script)) && !type.IsAbstract)
                            Activator.CreateInstance(type);
                Blip[] blips = World.GetActiveBlips();
                Console.WriteLine("Scripts loaded; {0} markers on the map (Enter reloads):", blips.Length);
                foreach (Blip blip in blips)
                    Console.WriteLine("{0}, {1}, {2}, short range: {3}, at {4}, {5}, {6}", blip.Name, blip.Sprite, blip.Color, blip.IsShortRange, blip.Position.X, blip.Position.Y, blip.Position.Z);
            } while (Console.ReadLine() != null);
        }
    }
}
