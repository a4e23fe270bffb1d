// Stand-in for the Unity engine: builds objects from prefab text, one line an object, indented under its parent: `Name: Component field=value Component`.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine;

internal static class Prefab
{
    public static GameObject build(string text, bool inScene)
    {
        Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
        List<(Component component, string field, string value)> wires = new List<(Component, string, string)>();
        List<(int indent, GameObject obj)> open = new List<(int, GameObject)>();
        foreach (string line in text.Split('\n').Where(line => line.Trim().Length > 0))
        {
            int indent = line.Length - line.TrimStart().Length;
            string[] parts = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            GameObject obj = new GameObject(parts[0].TrimEnd(':'), false);
            open.RemoveAll(o => o.indent >= indent);
            if (open.Count > 0)
            {
                obj.transform.parent = open[open.Count - 1].obj.transform;
            }
            open.Add((indent, obj));
            named[obj.name] = obj;
            Component component = null;
            foreach (string part in parts.Skip(1))
            {
                int eq = part.IndexOf('=');
                if (eq < 0)
                {
                    component = obj.AddComponent(typeof(Prefab).Assembly.GetTypes().First(t => t.Name == part && typeof(Component).IsAssignableFrom(t)));
                }
                else
                {
                    wires.Add((component, part.Substring(0, eq), part.Substring(eq + 1)));
                }
            }
        }
        foreach (var wire in wires)
        {
            System.Reflection.FieldInfo field = wire.component.GetType().GetField(wire.field);
            Type type = field.FieldType;
            object value;
            if (typeof(Component).IsAssignableFrom(type))
            {
                value = named[wire.value].GetComponent(type);
            }
            else if (type == typeof(GameObject))
            {
                value = named[wire.value];
            }
            else if (typeof(Object).IsAssignableFrom(type))
            {
                // A fresh empty object carrying only the name, not a loaded asset as Unity would
                // give.
                Object asset = (Object)Activator.CreateInstance(type);
                asset.name = wire.value;
                value = asset;
            }
            else
            {
                value = Convert.ChangeType(wire.value, type, CultureInfo.InvariantCulture);
            }
            field.SetValue(wire.component, value);
        }
        GameObject root = named.Values.First();
        root.prefabText = text;
        if (inScene)
        {
            named.Values.ToList().ForEach(Engine.add);
        }
        return root;
    }
}
