/*
 * Signals an unrecognized version GUID so ReadHeaders returns false instead of throwing.
 */
using System;

namespace AexReader
{
    class FalseException : System.Exception
    {
    }
}
