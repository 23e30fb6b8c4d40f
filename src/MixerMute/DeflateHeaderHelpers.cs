/*
 * Builds, on each call with unit, a DeflateStream over a ZlibStream's inner stream, first writing
 * two fixed bytes when compressing or discarding two when decompressing.
 */
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
using System.IO.Compression;
using Eldevo.IO.Compression;

namespace MixerMute
{
    internal static class DeflateHeaderHelpers
    {
        [Serializable]
        internal class DeflateStreamInitializer : FSharpFunc<Unit, DeflateStream>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ZlibStream @this;

            public override DeflateStream Invoke(Unit _arg1)
            {
                if (this.@this.mode == CompressionMode.Compress)
                {
                    this.@this.stream.WriteByte(88);
                    this.@this.stream.WriteByte(133);
                }
                else
                {
                    // Skips the two leading bytes without checking them, so the DeflateStream
                    // starts reading at the compressed data.
                    this.@this.stream.ReadByte();
                    this.@this.stream.ReadByte();
                }
                // Passing true leaves the inner stream open when the DeflateStream is disposed.
                return new DeflateStream(this.@this.stream, this.@this.mode, true);
            }
        }
    }
}
