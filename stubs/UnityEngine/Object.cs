// Stands in for Unity's UnityEngine.Object (null semantics of destroyed objects, Instantiate,
// Destroy, DontDestroyOnLoad), ScriptableObject and the serialization attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
        public string fileName { get; set; }
        public int order { get; set; }
    }

    public class ScriptableObject : Object { }

    public class Object
    {
        string m_Name = "";
        internal bool destroyed;

        public string name
        {
            get { return this is Component c && !ReferenceEquals(c.gameObject, null) ? c.gameObject.name : m_Name; }
            set { if (this is Component c && !ReferenceEquals(c.gameObject, null)) c.gameObject.name = value; else m_Name = value; }
        }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().FullName + ")";

        // ---- Destroy / DontDestroyOnLoad ----
        public static void Destroy(Object obj)
        {
            // An object that is neither a GameObject nor a component is marked destroyed at once
            // here, so it compares equal to null immediately. Unity delays the actual destruction
            // until after the current Update loop.
            if (obj is GameObject go) Engine.DestroyGameObject(go);
            else if (obj is Transform t) Debug.LogError("Destroying the transform component is not allowed (" + t.name + ")");
            else if (obj is Component c) Engine.DestroyComponent(c);
            else if (!ReferenceEquals(obj, null)) obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keep = true;
        }

        // ---- Instantiate ----
        public static T Instantiate<T>(T original) where T : Object => Clone(original, null, true, true);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Clone(original, parent, false, false);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
            => Clone(original, parent, worldPositionStays, false);

        static T Clone<T>(T original, Transform parent, bool worldPositionStays, bool noParent) where T : Object
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {   // an asset (sprite, material, scriptable object ...): a member-wise copy
                // Assets are copied member-wise here, so a list, array or class field is shared
                // with the original. Unity copies a ScriptableObject through serialization, so the
                // copy gets its own lists and objects.
                Object copy = (Object)original.MemberwiseClone();
                copy.name = original.name + "(Clone)";
                return (T)copy;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var made = new List<GameObject>();
            List<GameObject> outer = Engine.collecting;
            Engine.collecting = made;
            GameObject root;
            try
            {
                root = CloneTree(srcGo, map);
                foreach (var pair in new List<KeyValuePair<Object, Object>>(map))
                    if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
            }
            finally { Engine.collecting = outer; }

            root.name = srcGo.name + "(Clone)";
            Transform rt = root.transform, st = srcGo.transform;
            if (!noParent && parent != null)
            {
                rt.parent_ = parent;
                parent.children.Add(rt);
            }
            if (noParent || parent == null || worldPositionStays)
            {
                rt.position = st.position;
                rt.rotation = st.rotation;
            }
            if (outer != null) outer.AddRange(made);
            else if (Engine.prefabDepth == 0) Engine.BringAlive(made);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, src.transform is RectTransform);
            go.activeSelf_ = src.activeSelf_;
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObject = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in src.transform.children)
            {
                Transform ct = CloneTree(child.gameObject, map).transform;
                ct.parent_ = go.transform;
                go.transform.children.Add(ct);
            }
            return go;
        }

        static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();

        // The fields Unity serializes: public or [SerializeField], not static/readonly/[NonSerialized]/delegates.
        static List<FieldInfo> SerializedFields(Type type)
        {
            if (fieldCache.TryGetValue(type, out var list)) return list;
            list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false)
                        && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                        list.Add(f);
            fieldCache[type] = list;
            return list;
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(src.GetType()))
            {
                object v = f.GetValue(src);
                if (typeof(UnityEventBase).IsAssignableFrom(f.FieldType))
                {
                    Type t = v?.GetType() ?? f.FieldType;
                    f.SetValue(dst, t.IsAbstract ? null : Activator.CreateInstance(t, true));
                }
                else f.SetValue(dst, Remap(v, map));
            }
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            if (v is UnityEventBase) return Activator.CreateInstance(v.GetType(), true);
            Type t = v.GetType();
            if (v is Array a)
            {
                Array n = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
                return n;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var n = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v) n.Add(Remap(e, map));
                return n;
            }
            // This stub keeps the runtime type of the value and leaves a null field null. Unity
            // serializes such a field by its declared type unless it is marked SerializeReference,
            // and it fills a null one with a new instance.
            if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System"))
            {   // a [Serializable] plain class is serialized by value, as Unity does
                object n = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
                CopyFields(v, n, map);
                return n;
            }
            // Any other reference value, such as a Dictionary, is shared with the original here.
            // Unity does not serialize such types, so the clone's field keeps whatever the
            // constructor gave it.
            return v;
        }
    }
}
