// Stand-in for the UnityScript and Boo run-time helpers that Follower, converted from UnityScript, calls.
using System;
using System.Collections;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object obj) => ((IEnumerable)obj).GetEnumerator();

		// Writes a changed loop value back into its collection; a Transform's children are references,
		// so there is nothing to write back.
		public static void Update(IEnumerator enumerator, object value) { }
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce(object value, Type type) => Convert.ChangeType(value, type);
	}
}
