/*
 * Pairs a text label with a one-character channel identifier.
 */
namespace LightBridge
{
	public struct Wave
	{
		public string Label;
		public char Channel;
	}
}
