// Stand-in for UnityScript's runtime (UnityScript.Lang), which no registry serves: only the member
// that the scripts in src/ call.
namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(float value)
		{
			return (int)value;
		}
	}
}
