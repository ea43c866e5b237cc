/*
 * Converts an input stream into icon data written to an output stream, returning a Boolean.
 */
using System;
using System.IO;

namespace Common.Interfaces
{
    public interface IPngIconConverter
    {
        Boolean ConvertToIcon(Stream input, Stream output);
    }
}
