using System;

namespace ObroVik.OL
{
    /// <summary>
    /// The Visual Studio versions a setup run works on, as bits that Macroses tests.
    /// </summary>
    [Flags]
    internal enum VisualStudioVersion
    {
        v2008 = 1,
        v2010 = 2
    }
}
