// Stand-in for the Unity player's frame loop: the host registers scene builders and steps frames;
// this runs the scripts' messages in Unity's order (Awake, Start, Update, coroutines, physics,
// LateUpdate, OnGUI, destroys, level load), copies prefabs and does the plain trigger physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static GameObject pressed, hovered;
        internal static bool building;
        internal static string pendingLevel;
        internal static string loadedLevel = "";
        internal static double time;
        public static int frameCount { get; private set; }

        /// <summary>The object under the pointer, as the host says (the engine's hit test is not rebuilt).</summary>
        public static GameObject mouseOver { get; set; }

        public static void RegisterScene(string name, Action builder) => scenes[name] = builder;

        /// <summary>Marks a GameObject and its children as an asset: out of the scene until copied.</summary>
        public static GameObject MakeAsset(GameObject go)
        {
            go.isAsset = true;
            foreach (var child in go.transform.children) MakeAsset(child.gameObject);
            return go;
        }

        /// <summary>Clears every object, coroutine and the clock, as a fresh start of the player.</summary>
        public static void Reset()
        {
            foreach (var o in objects) o.isDestroyed = true;
            objects.Clear(); kept.Clear(); destroyQueue.Clear(); coroutines.Clear();
            touching.Clear(); pressed = hovered = mouseOver = null;
            pendingLevel = null; loadedLevel = ""; time = 0; frameCount = 0;
            Input.Reset();
        }

        /// <summary>Loads a level at once, as the player does with its first scene.</summary>
        public static void LoadLevelNow(string name)
        {
            if (name == null || !scenes.TryGetValue(name, out var builder))
            {
                Debug.Log("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (var o in objects.ToList())
                if (!IsKept(o)) Kill(o);
            touching.Clear(); pressed = null;
            loadedLevel = name;
            building = true;
            try { builder(); }
            finally { building = false; }
            foreach (var o in objects.ToList()) AwakeTree(o);
            // What the scene's Awakes destroyed is gone before its first frame.
            foreach (var o in destroyQueue.ToList()) Kill(o);
            destroyQueue.Clear();
        }

        static bool IsKept(GameObject o) => kept.Contains(o) || (o.transform.parent is not null && IsKept(o.transform.parent.gameObject));

        /// <summary>One frame, in Unity's order.</summary>
        public static void Step()
        {
            frameCount++;
            time += Time.deltaTime;
            Input.BeginFrame();
            foreach (var b in Behaviours())
                if (!b.started && Runs(b)) { b.started = true; Call(b, "Start", null); }
            MouseMessages();
            Broadcast("Update");
            foreach (var c in coroutines.ToList()) Tick(c);
            coroutines.RemoveAll(c => c.done);
            // Physics and the trigger messages run once per frame here, after Update and the
            // coroutines, moved by that frame's deltaTime. Unity runs them in its fixed-timestep
            // loop before Update, which can happen zero or several times in one frame.
            Physics();
            Broadcast("LateUpdate");
            // OnGUI is called once per frame here. Unity calls it once for each GUI event, so
            // there are at least a layout pass and a repaint pass every frame.
            Broadcast("OnGUI");
            foreach (var o in destroyQueue.ToList()) Kill(o);
            destroyQueue.Clear();
            Input.EndFrame();
            if (pendingLevel != null) { var l = pendingLevel; pendingLevel = null; LoadLevelNow(l); }
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(o => !o.isAsset).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        static bool Runs(MonoBehaviour b) => b.awoken && b.enabled && !b.isDestroyed && !b.go.isAsset && b.go.activeInHierarchy;

        static void Broadcast(string message)
        {
            foreach (var b in Behaviours())
                if (b.started && Runs(b)) Call(b, message, null);
        }

        internal static void AwakeTree(GameObject go)
        {
            if (go.isAsset || !go.activeInHierarchy) return;
            foreach (var c in go.components.ToList()) AwakeComponent(c);
            foreach (var child in go.transform.children.ToList()) AwakeTree(child.gameObject);
        }

        internal static void AwakeComponent(Component c)
        {
            if (c.awoken || c.go.isAsset) return;
            c.awoken = true;
            if (c is MonoBehaviour) Call(c, "Awake", null);
        }

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                if (found != null) break;
            }
            return methods[(type, name)] = found;
        }

        /// <summary>Calls a message by name whatever its access; a returned IEnumerator runs as a coroutine.</summary>
        internal static bool Call(Component c, string name, object arg)
        {
            var m = Find(c.GetType(), name);
            if (m == null) return false;
            try
            {
                var result = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null);
                if (result is IEnumerator routine && c is MonoBehaviour b) StartCoroutine(b, routine);
            }
            catch (TargetInvocationException e) { LogException(e.InnerException, c, name); }
            catch (ArgumentException e) { LogException(e, c, name); }
            return true;
        }

        static void LogException(Exception e, Component c, string name) =>
            Debug.Log(e.GetType().Name + ": " + e.Message + " (in " + c.GetType().Name + "." + name + " on " + c.go.name + ")");

        internal static void SendMessage(GameObject go, string name, object arg, bool requireReceiver)
        {
            bool received = false;
            foreach (var c in go.components.OfType<MonoBehaviour>().ToList())
                received |= Call(c, name, arg);
            if (!received && requireReceiver)
                Debug.Log("SendMessage " + name + " has no receiver!");
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            Advance(c);
            if (!c.done) coroutines.Add(c);
            return c;
        }

        static void Tick(Coroutine c)
        {
            if (c.done) return;
            if (c.owner.isDestroyed || !c.owner.go.activeInHierarchy) { c.done = true; return; }
            if (frameCount < c.resumeFrame || time + 1e-6 < c.waitUntil) return;
            if (c.stack.Peek().Current is Coroutine inner && !inner.done) return;
            Advance(c);
        }

        static void Advance(Coroutine c)
        {
            while (c.stack.Count > 0)
            {
                var top = c.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { LogException(e, c.owner, "coroutine"); c.done = true; return; }
                if (!moved) { c.stack.Pop(); continue; }
                switch (top.Current)
                {
                    case IEnumerator nested: c.stack.Push(nested); continue;
                    case WaitForSeconds w: c.waitUntil = time + w.seconds; c.resumeFrame = frameCount + 1; return;
                    default: c.waitUntil = 0; c.resumeFrame = frameCount + 1; return;
                }
            }
            c.done = true;
        }

        static void MouseMessages()
        {
            if (hovered != mouseOver)
            {
                if (hovered) SendMessage(hovered, "OnMouseExit", null, false);
                if (mouseOver) SendMessage(mouseOver, "OnMouseEnter", null, false);
                hovered = mouseOver;
            }
            // Mouse messages here follow the Fire1 input button. Unity drives OnMouseDown,
            // OnMouseDrag and OnMouseUp from the left mouse button itself.
            if (Input.GetButtonDown("Fire1") && mouseOver)
            {
                pressed = mouseOver;
                SendMessage(pressed, "OnMouseDown", null, false);
            }
            else if (pressed && Input.GetButton("Fire1"))
                SendMessage(pressed, "OnMouseDrag", null, false);
            if (Input.GetButtonUp("Fire1") && pressed)
            {
                var p = pressed; pressed = null;
                SendMessage(p, "OnMouseUp", null, false);
                if (p == mouseOver) SendMessage(p, "OnMouseUpAsButton", null, false);
            }
        }

        static void Physics()
        {
            var live = objects.Where(o => !o.isAsset && o.activeInHierarchy).ToList();
            foreach (var body in live.SelectMany(o => o.components).OfType<Rigidbody>().ToList())
                body.Step(Time.deltaTime);
            var colliders = live.SelectMany(o => o.components).OfType<Collider>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.attachedRigidbody is null && b.attachedRigidbody is null) continue;
                    if (a.attachedRigidbody is not null && a.attachedRigidbody == b.attachedRigidbody) continue;
                    // Any pair that overlaps as axis-aligned boxes, with at least one rigidbody,
                    // gets OnTrigger messages here. The code never checks whether either collider
                    // is a trigger. Unity sends OnTrigger messages only when one of the colliders
                    // is a trigger, and OnCollision messages otherwise.
                    if (a.bounds.Intersects(b.bounds)) now.Add((a, b));
                }
            foreach (var pair in now)
                Trigger(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var pair in touching)
                if (!now.Contains(pair) && !pair.Item1.isDestroyed && !pair.Item2.isDestroyed) Trigger(pair, "OnTriggerExit");
            touching = now;
        }

        static void Trigger((Collider a, Collider b) pair, string message)
        {
            Notify(pair.a, pair.b, message);
            Notify(pair.b, pair.a, message);
        }

        static void Notify(Collider self, Collider other, string message)
        {
            if (self.isDestroyed || other.isDestroyed) return;
            SendMessage(self.go, message, other, false);
            var body = self.attachedRigidbody;
            if (body is not null && body.go != self.go) SendMessage(body.go, message, other, false);
        }

        static void Kill(Object o)
        {
            // Destroying an object here sends no message to its behaviours. Unity calls OnDestroy
            // on each behaviour that is destroyed.
            if (o is GameObject go)
            {
                foreach (var child in go.transform.children.ToList()) Kill(child.gameObject);
                go.isDestroyed = true;
                foreach (var c in go.components) c.isDestroyed = true;
                go.transform.parentTransform?.children.Remove(go.transform);
                objects.Remove(go);
                kept.Remove(go);
            }
            else if (o is Component c)
            {
                c.isDestroyed = true;
                c.go.components.Remove(c);
            }
        }

        /// <summary>Deep copy of a GameObject with its children and components; references into the copied tree point at the copies.</summary>
        internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            bool wasBuilding = building;
            building = true;
            GameObject copy;
            try
            {
                copy = CloneTree(source, map);
                copy.name = source.name + "(Clone)";
                foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
                    CopyFields(pair.Key, pair.Value, map);
            }
            finally { building = wasBuilding; }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (!building) AwakeTree(copy);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            copy.tag = source.tag;
            copy.activeSelf = source.activeSelf;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            if (source.transform is RectTransform r) ((RectTransform)copy.transform).sizeDelta = r.sizeDelta;
            foreach (var c in source.components.Where(c => !(c is Transform) && !c.isDestroyed))
                map[c] = copy.AddComponent(c.GetType());
            foreach (var child in source.transform.children)
            {
                var childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.parentTransform = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        static void CopyFields(Object source, Object target, Dictionary<Object, Object> map)
        {
            // Every instance field is copied, including private and non-serialized ones. Only
            // arrays get new storage, so other collections stay shared with the original. Unity's
            // Instantiate copies serialized fields only and leaves the other fields as a fresh
            // instance has them.
            for (var t = source.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(target, Remap(f.GetValue(source), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out var copy)) return copy;
            if (value is Array array)
            {
                var result = (Array)array.Clone();
                for (int i = 0; i < array.Length; i++) result.SetValue(Remap(array.GetValue(i), map), i);
                return result;
            }
            return value;
        }

        /// <summary>Names the live objects of the scene, for the host's listings.</summary>
        public static IEnumerable<GameObject> SceneObjects => objects.Where(o => !o.isAsset && !o.isDestroyed);
    }
}
