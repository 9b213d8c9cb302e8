/*
 * Declares an empty class holding no state, with only a parameterless constructor.
 */
namespace LegacySystem.IO {
	public class File {
		public File()
		{
		}

	}
}
