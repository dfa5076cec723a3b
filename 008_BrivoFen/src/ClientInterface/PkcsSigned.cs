/*
 * Declares an empty internal class with no fields or methods.
 */
namespace ClientInterface
{
	internal class PkcsSigned
	{
	}
}
