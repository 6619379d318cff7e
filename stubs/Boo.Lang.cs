// Stand-in for the Boo.Lang runtime library, which no registry serves: only what the scripts in
// src/ call.
namespace Boo.Lang
{
	public class Hash : System.Collections.Hashtable
	{
	}
}
