// Stand-in for Unity's UnityScript and Boo runtime types that the scripts call: UnityScript.Lang.Array (a
// growable list of objects) and Boo.Lang.Runtime.RuntimeServices (unboxing and string addition).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();
		public Array() { }
		public Array(params object[] values) { items.AddRange(values); }
		public int length { get { return items.Count; } }
		public int Count { get { return items.Count; } }
		public void push(object value) { items.Add(value); }
		public void RemoveAt(int index) { items.RemoveAt(index); }
		// Setting past the end grows the array, as UnityScript's Array does.
		public object this[int index]
		{
			get { return items[index]; }
			set { while (items.Count <= index) items.Add(null); items[index] = value; }
		}
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static int UnboxInt32(object value) { return Convert.ToInt32(value); }
		public static float UnboxSingle(object value) { return Convert.ToSingle(value); }
		public static string op_Addition(string a, string b) { return a + b; }
	}
}
