/*
 * Exception that adds no state of its own; each constructor forwards its arguments unchanged to
 * the matching CoreException base constructor.
 */
using System;
using Lorvolin.Core;

public class ThumbnailException : CoreException
{
	public ThumbnailException(int n, Exception exception) : base(n, exception)
	{
	}

	public ThumbnailException(string s, Exception exception) : base(s, exception)
	{
	}

	public ThumbnailException(string s, int n, Exception exception) : base(s, n, exception)
	{
	}

	public ThumbnailException(string s, int n, string s2, int n2, Exception exception) : base(s, n, s2, n2, exception)
	{
	}
}
