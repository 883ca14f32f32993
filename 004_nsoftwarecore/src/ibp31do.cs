using System;

namespace nsoftware.core {
  internal class ibp31do {
    private ibp31e2 blob;
    private byte[] buffer;

    internal ibp31do() {
      blob.b = IntPtr.Zero;
      blob.a = 0;
      buffer = new byte[0];
    }

    /// <summary>
    /// The blob pointer is set inside the fixed block, so after it ends the managed buffer may move
    /// and blob.b is not kept pinned; a size of 0 throws at buffer[0].
    /// </summary>
    internal unsafe void a(int size) {
      buffer = new byte[checked((uint) size)];
      fixed (byte* data = &buffer[0]) {
        blob.b = (IntPtr) data;
        blob.a = size;
      }
    }
    internal ibp31e2 a() {
      ibp31e2 result = blob;
      return result;
    }
  }

}
