/*
 * Defines plain data structs with no methods, many holding raw pointers, so most can only be used
 * from unsafe code or native interop. Several link into a chain through pointers: EntryTable
 * points to GroupTable pointers, GroupTable to EntryGroup pointers, EntryGroup to NativeEntry
 * arrays, NativeEntry to a NativeRecord, and NativeRecord to NativeStringRef values. Pointer
 * fields and nint make field offsets and sizes depend on whether the process is 32-bit or 64-bit.
 */
using System;
using System.Runtime.InteropServices;


namespace nsoftware.core {

	/// <summary>
	/// Holds managed byte[] references, so this is a managed type, and C# does not allow taking a
	/// pointer to it or embedding it behind a pointer field.
	/// </summary>
	internal struct BufferSet {
		internal uint Flags;
		internal byte[] Data1;
		internal byte[] Data2;
		internal byte[] Data3;
		internal byte[] Data4;
		internal byte[] Data5;
		internal byte[] Data6;
		internal byte[] Data7;
	}

	internal struct EntryTable {
		internal int Count;
		internal IntPair Range;
		internal int Capacity;
		internal unsafe GroupTable** Entries;
	}

	internal struct BufferPair {
		internal NativeBuffer Key;
		internal ByteBlock Value;
	}

	internal struct NativeRecord {
		internal uint Flags;
		internal NativeSize First;
		internal NativeBuffer Buffer;
		internal NativeSize Second;
		internal UIntPair Start;
		internal UIntPair End;
		internal NativeSize Third;
		internal BufferPair Pair;
		internal ByteBlock Block1;
		internal ByteBlock Block2;
		internal uint Count;
		internal unsafe NativeStringRef* Strings;
	}

	/// <summary>
	/// All fields are private and no members are declared, so outside code can only copy or pass
	/// the value as a whole.
	/// </summary>
	internal struct NativeStringRef {
		private unsafe byte* data;
		private bool owned;
		private NativeSize size;
	}

	internal struct NativeTable {
		internal uint Size;
		internal uint Flags;
		internal unsafe NativeEntry** Entries;
		internal unsafe void* Context;
		internal uint HandleCount;
		internal unsafe void** Handles;
		internal uint OffsetCount;
		internal unsafe uint* Offsets;
		internal int First;
		internal int Second;
		internal int Third;
		internal uint Reserved1;
		internal uint Reserved2;
		internal uint Reserved3;
	}

	internal struct UIntPair {
		private uint low;
		private uint high;
	}

	internal struct PointerList {
		internal uint Count;
		internal unsafe void** Items;
	}

	internal struct NativeEntry {
		internal int Kind;
		internal unsafe byte* Data;
		internal uint Length;
		internal unsafe NativeRecord* Record;
		internal unsafe void* Context;
	}

	internal struct NativeHeader {
		internal int Kind;
		internal uint First;
		internal uint Second;
		internal uint Third;
		internal unsafe void* Context;
	}

	/// <summary>
	/// Pack = 1 removes alignment padding and Size = 512 fixes the total size. On 64-bit, Name sits
	/// at 0, Value at 8, First at 16, Second at 20, Third at 24, Context at 28 (unaligned), and
	/// Flags at 36, for 40 bytes, with the rest up to 512 as trailing space.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 512)]
	internal struct NativeStringBlock {
		internal unsafe char* Name;
		internal unsafe char* Value;
		internal uint First;
		internal uint Second;
		internal uint Third;
		internal unsafe void* Context;
		internal uint Flags;
	}

	internal struct NativeBuffer {
		internal unsafe byte* Data;
		internal NativeSize Size;
	}

	internal struct IntBlock {
		internal int First;
		internal int Second;
		internal int Third;
		internal int Fourth;
		internal int Fifth;
	}

	internal struct PointerBlock {
		internal int First;
		internal int Second;
		internal unsafe void* Pointer;
	}

	internal struct IntPair {
		internal int First;
		internal int Second;
	}

	/// <summary>
	/// nint is 4 bytes in a 32-bit process and 8 in a 64-bit one, so every struct embedding
	/// NativeSize changes layout with bitness.
	/// </summary>
	internal struct NativeSize {
		internal int Kind;
		internal nint Value;
	}

	internal struct ByteSegment {
		internal int Kind;
		internal uint Length;
		internal unsafe byte* Data;
	}

	internal struct SegmentList {
		internal uint Count;
		internal uint Capacity;
		internal unsafe ByteSegment* Segments;
	}

	internal struct PointerListHeader {
		internal uint Flags;
		internal PointerList List;
	}

	/// <summary>
	/// With default sequential alignment, each ushort is followed by 2 bytes of padding before the
	/// next uint, giving offsets 0, 4, 8, 12, 16, 20, 24 and a size of 28 bytes.
	/// </summary>
	internal struct NumberRecord {
		internal uint First;
		internal ushort Second;
		internal uint Third;
		internal ushort Fourth;
		internal uint Fifth;
		internal ushort Sixth;
		internal uint Seventh;
	}

	internal struct EntryGroup {
		internal int Count;
		internal unsafe NativeEntry* Entries;
		internal IntPair Range;
		internal unsafe void* Context;
	}

	internal struct ByteBlock {
		internal int Kind;
		internal unsafe byte* Data;
		internal int Length;
	}

	internal struct GroupTable {
		internal int Count;
		internal IntPair Range;
		internal int Capacity;
		internal unsafe EntryGroup** Groups;
		internal unsafe void* Context;
	}

	internal struct TaggedPointerList {
		internal int Tag;
		internal PointerListHeader List;
	}

	internal struct CharSpan {
		internal int Kind;
		internal uint Start;
		internal uint Length;
		internal unsafe char* Chars;
	}
}
