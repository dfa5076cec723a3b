/*
 * Holds a static flag, an empty static constructor and an empty Initialize method.
 */
using System.Runtime.CompilerServices;

namespace ClientInterface
{
	internal class StartupHook
	{
		private static bool initialized;

		static StartupHook()
		{
		}

		internal static void Initialize()
		{
		}
	}
}
