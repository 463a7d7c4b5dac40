/*
 * Bare exception type that adds no members or data of its own.
 */
using System;

namespace ASPNETParser.Exceptions
{
    public class ForcedTermination : Exception
    {
    }
}
