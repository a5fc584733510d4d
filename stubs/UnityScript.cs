// Stand-in for UnityScript's runtime library (UnityScript.Lang), with only the call that the
// game's scripts make.
namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static float parseFloat (int value) { return value; }
	}
}
