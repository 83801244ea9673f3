// Stand-in for the runtime of the ported UnityScript code (Boo.Lang.Runtime and UnityScript.Lang).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>UnityScript's +: the two operands joined as strings.</summary>
		public static string op_Addition(object lhs, object rhs) => string.Concat(lhs, rhs);
		public static object Coerce(object value, Type toType) =>
			value == null || toType.IsInstanceOfType(value) ? value : toType == typeof(string) ? value.ToString() : Convert.ChangeType(value, toType);
	}
}

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		internal readonly List<object> items = new List<object>();
		public int length => items.Count;
		public object this[int index] { get => items[index]; set => items[index] = value; }
		public void Push(object value) => items.Add(value);
		public object pop()
		{
			object last = items[items.Count - 1];
			items.RemoveAt(items.Count - 1);
			return last;
		}
		public static implicit operator Array(System.Array source)
		{
			var a = new Array();
			foreach (object o in source) a.Push(o);
			return a;
		}
		public IEnumerator GetEnumerator() => new Enumerator { array = this };

		internal class Enumerator : IEnumerator
		{
			internal Array array;
			internal int index = -1;
			public object Current => array.items[index];
			public bool MoveNext() => ++index < array.items.Count;
			public void Reset() => index = -1;
		}
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object obj) => ((IEnumerable)obj).GetEnumerator();
		/// <summary>Writes the value back at the enumerator's place.</summary>
		public static void Update(IEnumerator enumerator, object newValue)
		{
			if (enumerator is Array.Enumerator e) e.array[e.index] = newValue;
		}
	}

	public static class Extensions
	{
		public static int get_length(System.Array array) => array.Length;
	}
}
