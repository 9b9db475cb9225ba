// Stand-in for the UnityScript runtime that ships with the engine.
namespace UnityScript.Lang
{
	public class Array : System.Collections.Generic.List<object>
	{
	}
}
