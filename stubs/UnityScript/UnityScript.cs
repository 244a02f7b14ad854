// Stand-in for UnityScript's runtime library (UnityScript.Lang.Array, UnityBuiltins), which the
// scripts compiled from UnityScript still call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
    /// <summary>UnityScript's growable Array of objects.</summary>
    public class Array : IEnumerable
    {
        readonly List<object> items = new List<object>();

        public int length => items.Count;

        /// <summary>Reading past the end gives null; writing past it grows the array.</summary>
        public object this[int index]
        {
            get => index < items.Count ? items[index] : null;
            set
            {
                while (items.Count <= index) items.Add(null);
                items[index] = value;
            }
        }

        public int push(object value) { items.Add(value); return items.Count; }

        public object shift()
        {
            if (items.Count == 0) return null;
            var first = items[0];
            items.RemoveAt(0);
            return first;
        }

        /// <summary>Removes every element equal to value.</summary>
        public void remove(object value) => items.RemoveAll(o => Equals(o, value));

        public void splice(int start, int deleteCount, params object[] values)
        {
            start = Math.Min(start, items.Count);
            items.RemoveRange(start, Math.Min(deleteCount, items.Count - start));
            items.InsertRange(start, values);
        }

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public static class UnityBuiltins
    {
        public static int parseInt(float value) => (int)value;
        public static int parseInt(string value) => int.TryParse(value, out var v) ? v : 0;
    }
}
