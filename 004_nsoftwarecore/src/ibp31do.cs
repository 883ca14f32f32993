using System;
using System.Runtime.InteropServices;

namespace nsoftware.core {
  internal class ibp31do {
    private ibp31e2 blob;
    private byte[] buffer;
    private GCHandle handle;

    internal ibp31do() {
      blob.b = IntPtr.Zero;
      blob.a = 0;
      buffer = new byte[0];
    }

    /// <summary>
    /// The blob pointer is set inside the fixed block, and the managed buffer is kept pinned by a handle
    /// so blob.b stays valid after it ends; a size of 0 throws at buffer[0].
    /// </summary>
    internal unsafe void a(int size) {
      buffer = new byte[checked((uint) size)];
      if (handle.IsAllocated) handle.Free();
      handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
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
