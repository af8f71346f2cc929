// Stand-in for UnityEngine (Unity's engine API): blank placeholders for what scenes and prefabs would hold.
// There are no scene or prefab files here: a blank answers Find and GetComponent for what the missing
// layout would have held with a blank child or a new component.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Stand-in only: fills the serialized references that a scene or prefab would have set.</summary>
    public static class Blank
    {
        // abstract kinds a layout may ask for, and the plain kind that stands for them
        static readonly Dictionary<Type, Type> concrete = new Dictionary<Type, Type>
        {
            { typeof(Collider2D), typeof(BoxCollider2D) },
            { typeof(Renderer), typeof(SpriteRenderer) },
            { typeof(Component), typeof(Transform) },
        };
        static readonly List<Type> filling = new List<Type>();

        /// <summary>Gives each null serialized field (public or [SerializeField]) of c of type GameObject,
        /// Transform or a Component type a new blank object named after the field, under c's object; a
        /// Component type gets the object's own component of that type, or a blank with that component (then
        /// its own fields filled). Arrays of such types get at least ArrayLength blanks; lists stay empty.</summary>
        public static void FillFields(Component c) { Fill(c, true); }

        // root: c stands on an object the host built for a scene; a placeholder's own placeholders are
        // plainer (their arrays stay as the class declares them, so that a blank does not grow blanks)
        static void Fill(Component c, bool root)
        {
            if (c == null) return;
            Type type = c.GetType();
            // a class holding its own kind is filled one level only, and nesting stops at a few levels
            if (filling.Contains(type) || filling.Count >= 3) return;
            filling.Add(type);
            try
            {
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        FillField(c, f, root);
            }
            finally { filling.Remove(type); }
        }

        static bool Serialized(FieldInfo f)
        {
            // a [HideInInspector] field cannot be set in a scene, so the scene holds null there
            if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsDefined(typeof(HideInInspector), false)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
        }

        static bool Placeable(Type t) { return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t); }

        static void FillField(Component c, FieldInfo f, bool root)
        {
            if (!Serialized(f)) return;
            Type ft = f.FieldType;
            if (ft.IsArray && Placeable(ft.GetElementType()))
            {
                // a scene's array holds as many as its layout has, whatever the field's initializer says:
                // it gets at least ArrayLength entries, and each null entry a blank (one already set, if
                // only to empty, stays as it is)
                Array old = (Array)f.GetValue(c);
                if (old != null && Array.IndexOf(old, null) < 0) return;
                Array arr = Array.CreateInstance(ft.GetElementType(), Math.Max(root ? ArrayLength : 0, old == null ? 0 : old.Length));
                if (old != null) Array.Copy(old, arr, old.Length);
                for (int i = 0; i < arr.Length; i++)
                    if (arr.GetValue(i) == null) arr.SetValue(Place(ft.GetElementType(), f.Name + "_" + i, c.transform), i);
                f.SetValue(c, arr);
                return;
            }
            // a field of the class's own kind links to a sibling that the code itself finds
            if (f.GetValue(c) != null || ft == c.GetType()) return;
            else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && Placeable(ft.GetGenericArguments()[0]))
                f.SetValue(c, Activator.CreateInstance(ft));
            else if (ft != typeof(GameObject) && ft != typeof(Transform) && c.gameObject.Find(ft) != null)
                f.SetValue(c, c.gameObject.Find(ft)); // a scene points such a field at the object's own component
            else if (Placeable(ft))
                f.SetValue(c, Place(ft, f.Name, c.transform));
        }

        /// <summary>How many blanks stand in a scene's array that the scene would have filled.</summary>
        public const int ArrayLength = 10;

        static object Place(Type ft, string name, Transform parent)
        {
            // each stands in a blank holder of its own, as a widget stands in its panel, so that the code
            // that shows or hides a widget's parent touches only that one
            GameObject go = Create(name, Create(name + "_holder", parent).transform);
            if (ft == typeof(GameObject)) return go;
            return AddFor(go, ft);
        }

        /// <summary>A new blank object named name under parent (or at the root).</summary>
        public static GameObject Create(string name, Transform parent)
        {
            bool asset = parent != null && parent.gameObject.isAsset;
            GameObject go = new GameObject(name, asset);
            go.isBlank = true;
            if (parent != null)
            {
                go.transform.SetParent(parent, false);
                go.layer = parent.gameObject.layer;
            }
            return go;
        }

        /// <summary>What a blank answers when asked for a component it lacks: a new one, its fields filled.
        /// Awake and OnEnable come after the fields are filled, so that Awake sees them.</summary>
        internal static Component AddFor(GameObject go, Type type)
        {
            Type t = type;
            if (concrete.TryGetValue(type, out Type c)) t = c;
            if (t == typeof(Transform)) return go.transform;
            if (t.IsAbstract || t.IsInterface || !typeof(Component).IsAssignableFrom(t)) return null;
            // a blank stands for one of the game's own things: once it holds one of the game's classes,
            // it answers no other of them (a GetComponent that tests what an object is finds nothing)
            if (t.Assembly != typeof(Blank).Assembly && go.components.Exists(x => x.GetType().Assembly == t.Assembly)) return null;
            Component added = go.AddComponent(t, false);
            Fill(added, false);
            if (!go.isAsset && go.activeInHierarchy && !added.destroyed) World.AwakeAndEnable(added);
            return added;
        }
    }
}
