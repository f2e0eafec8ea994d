using System;

/// <summary>
/// A holder the registry attaches by name; the library hands out NativeHandleHolder.
/// </summary>
public interface asp : IDisposable
{
}
