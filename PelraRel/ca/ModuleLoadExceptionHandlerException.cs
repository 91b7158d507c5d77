/*
 * Exception that carries a second, nested exception beside the primary InnerException and keeps it
 * through serialization and in ToString. Serialization stores and restores it under the
 * NestedException key.
 */
using System;

namespace ca
{
	[Serializable]
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		protected ModuleLoadExceptionHandlerException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			// The key and type must match what GetObjectData writes, or deserialization throws.
			this.NestedException = (System.Exception)info.GetValue("NestedException", typeof(System.Exception));
		}

		public ModuleLoadExceptionHandlerException(string message, Exception inner, Exception nested)
			: base(message, inner)
		{
			NestedException = nested;
		}

		public Exception NestedException
		{
			get
			{
				return this.nestedException;
			}
			set
			{
				nestedException = value;
			}
		}

		public override string ToString()
		{
		    string innerText = InnerException == null ? string.Empty :  InnerException.ToString();
            string nestedText = NestedException == null ? string.Empty :  NestedException.ToString();
			// base.GetType() gives the runtime type, so subclasses show their own name. Example:
			// with no inner or nested exception, both delimited sections print empty between their
			// start and end lines.
			return string.Format(formatString, new object[] { base.GetType(), (Message == null ? string.Empty :  Message), (innerText == null ?  string.Empty : innerText), (nestedText == null ? "" : nestedText) });
		}

		[System.Security.SecurityCritical]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			// Stored as System.Exception so the deserialization constructor can read it back with
			// that type.
			info.AddValue("NestedException", NestedException, typeof(System.Exception));
		}

		private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
		private System.Exception nestedException;
	}
}
