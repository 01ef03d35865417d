// Stand-in for the two runtime libraries of UnityScript, Boo.Lang and UnityScript.Lang, which no
// registry serves: only the helpers that the scripts compiled from UnityScript call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(float value) => (int)value;
	}
}
