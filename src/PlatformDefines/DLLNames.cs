/*
 * Sets both library name constants to the same value, coredll.dll.
 */
namespace EvleTro.PlatformDefines
{
	public class DLLNames
	{
		public const string user32 = "coredll.dll";
		public const string advapi32 = "coredll.dll";
	}
}
