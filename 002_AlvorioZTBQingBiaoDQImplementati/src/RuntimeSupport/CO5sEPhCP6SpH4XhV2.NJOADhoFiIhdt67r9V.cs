/*
 * RuntimeInitializer's Initialize method and both constructors have empty bodies, so calling them
 * changes no state.
 */
using System.Runtime.CompilerServices;

namespace RuntimeSupport
{
	internal class RuntimeInitializer
	{
		private static bool initialized;

		internal static void Initialize()
		{
		}

		public RuntimeInitializer()
		{
		}

		static RuntimeInitializer()
		{
		}
	}
}
