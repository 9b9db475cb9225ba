// Stand-in for the UnityScript runtime that ships with the engine (Boo.Lang is not served on NuGet).
namespace UnityScript.Lang
{
	public class Array : System.Collections.Generic.List<object>
	{
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }
	}
}
