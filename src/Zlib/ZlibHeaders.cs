/*
 * An F# function object that, on each invoke, handles a two-byte header on the wrapped stream and
 * returns a DeflateStream over it. When compressing it writes two fixed bytes first; otherwise it
 * reads and discards two bytes.
 */
using System;

namespace Zlib {
    internal static class ZlibHeaders {
        
        [global::System.Serializable()]
        internal class ZlibDeflateOpener : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, System.IO.Compression.DeflateStream> {
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Eldevo.IO.Compression.ZlibStream @this;
            
            public override System.IO.Compression.DeflateStream Invoke(Microsoft.FSharp.Core.Unit unitVar) {
                if ((this.@this.mode == System.IO.Compression.CompressionMode.Compress)) {
                    this.@this.stream.WriteByte(88);
                    this.@this.stream.WriteByte(133);
                }
                else {
                    // The skipped bytes are not checked, and a -1 from an empty stream is ignored.
                    this.@this.stream.ReadByte();
                    this.@this.stream.ReadByte();
                }
                // Passing true leaves the underlying stream open when this DeflateStream is
                // disposed.
                return new System.IO.Compression.DeflateStream(this.@this.stream, this.@this.mode, true);
            }
        }
    }
}
