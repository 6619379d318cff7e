// Stand-in for the Boo.Lang runtime library, which no registry serves: only what the scripts in
// src/ call.
namespace Boo.Lang
{
	public class Hash : System.Collections.Hashtable
	{
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string left, object right) => left + right;

		public static bool EqualityOperator(object left, object right) => Equals(left, right);
	}
}
