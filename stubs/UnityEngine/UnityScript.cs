// Stand-ins for the two pieces of Unity's script runtimes that src/ calls (not their code):
// UnityScript's dynamic Array and Boo's string addition.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items;

		public Array(int capacity) { items = new List<object>(new object[capacity]); }
		public Array(params object[] items) { this.items = new List<object>(items); }

		public object this[int index] { get => items[index]; set => items[index] = value; }
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs) => lhs + rhs;
	}
}
