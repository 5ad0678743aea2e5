// Stand-in for Boo's runtime (Boo.Lang), which no registry serves: only the member that the scripts
// in src/ call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool ToBool(object value)
		{
			return value is bool flag && flag;
		}
	}
}
