/*
 * Declares an internal class whose constructors and Initialize method have empty bodies.
 */
namespace RuntimeSupport
{
	internal class RuntimeInitializer
	{
		static RuntimeInitializer()
		{
		}

		internal static void Initialize()
		{
		}

		public RuntimeInitializer()
		{
		}

		private static bool initialized;
	}
}
