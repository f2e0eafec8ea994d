using System;

namespace Lorvolin.Core
{
	/// <summary>
	/// Base of the library's exceptions; the numeric code travels as HResult.
	/// </summary>
	public class CoreException : Exception
	{
		public CoreException(int n, Exception exception) : base(null, exception)
		{
			this.HResult = n;
		}

		public CoreException(string s, Exception exception) : base(s, exception)
		{
		}

		public CoreException(string s, int n, Exception exception) : base(s, exception)
		{
			this.HResult = n;
		}

		/// <summary>
		/// The second message and code name a detail of the failure; they are kept in Data.
		/// </summary>
		public CoreException(string s, int n, string s2, int n2, Exception exception) : this(s, n, exception)
		{
			this.Data[s2] = n2;
		}
	}
}
