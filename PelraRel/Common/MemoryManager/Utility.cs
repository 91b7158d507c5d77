/*
 * Declares only a private constructor, so no instance can be created.
 */
namespace PelraRel.Common.MemoryManager {
	public sealed class Utility {
		private Utility() { }
	}
}
