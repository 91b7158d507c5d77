/*
 * Serializable exception with the standard message, inner-exception and serialization
 * constructors, plus a constant message for a nested failure that follows the primary one.
 */
using System;

namespace ca
{
	[Serializable]
	internal class ModuleLoadException : Exception
	{

		protected ModuleLoadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		public ModuleLoadException(string message, Exception inner) : base(message, inner)
		{
		}

		public ModuleLoadException(string message) : base(message)
		{
		}


		public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";
	}
}
