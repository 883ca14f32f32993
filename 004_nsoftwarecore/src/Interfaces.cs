/*
 * Declares internal contracts with no implementations given, whose members mostly pass or return
 * nsoftware.core.j2cs.ibp31d values alongside ints, byte arrays and bool arrays. IConnectionItem
 * builds on ITaggedItem. IEventSink, IEventTarget and IEventReceiver share several Raise and
 * RaiseAlternate signatures but differ in others, so one class can implement several of them and
 * satisfy each matching signature with a single method. These declarations fix no shared state and
 * no order of calls.
 */
namespace nsoftware.core {
	internal interface IDataProcessor {
		void SetSource(nsoftware.core.j2cs.ibp31d source);
		/// <summary>
		/// Arrays are passed by reference, so an implementation can set elements of result and the
		/// caller sees them after Process returns.
		/// </summary>
		void Process(byte[] data, nsoftware.core.j2cs.ibp31d first, nsoftware.core.j2cs.ibp31d second, nsoftware.core.j2cs.ibp31d third, bool[] result);
	}

	internal interface ITaggedItem {
		void SetTag(object tag);
		object GetTag();
		nsoftware.core.j2cs.ibp31d GetName();
		int GetId();
	}

	internal interface ITextSource {
		nsoftware.core.j2cs.ibp31d GetText();
	}

	/// <summary>
	/// Extends ITaggedItem, so every implementer must also supply SetTag, GetTag, GetName and
	/// GetId.
	/// </summary>
	internal interface IConnectionItem : ITaggedItem {
		void SetAddress(nsoftware.core.j2cs.ibp31d address);
		nsoftware.core.j2cs.ibp31d GetAddress();
		void SetData(byte[] data);
		byte[] GetData();
		void SetPath(nsoftware.core.j2cs.ibp31d path);
		nsoftware.core.j2cs.ibp31d GetPath();
		void SetPort(int port);
		int GetPort();
		void SetTimeout(int timeout);
		int GetTimeout();
		void SetLimit(int limit);
		int GetLimit();
		bool IsOpen();
		bool IsValid();
		bool IsReady();
		/// <summary>
		/// Returns a raw pointer to pointers, so implementing or calling this member needs an
		/// unsafe context and a build that allows unsafe code.
		/// </summary>
		unsafe void** GetHandles();
	}

	internal interface IEventSink {
		void Raise(int code, nsoftware.core.j2cs.ibp31d text);
		void Raise(nsoftware.core.j2cs.ibp31d name, int code, nsoftware.core.j2cs.ibp31d text);
		void RaiseAlternate(int code, nsoftware.core.j2cs.ibp31d text);
		void Raise(int code);
		void RaiseOther(int code, nsoftware.core.j2cs.ibp31d text);
		void Raise(nsoftware.core.j2cs.ibp31d name, nsoftware.core.j2cs.ibp31d value);
		void Raise(nsoftware.core.j2cs.ibp31d text, bool[] result);
		void Raise(nsoftware.core.j2cs.ibp31d first, nsoftware.core.j2cs.ibp31d second, nsoftware.core.j2cs.ibp31d third, nsoftware.core.j2cs.ibp31d fourth, nsoftware.core.j2cs.ibp31d fifth, bool flag);
		void RaiseAlternate(int code);
		void RaiseAlternate(nsoftware.core.j2cs.ibp31d name, int code, nsoftware.core.j2cs.ibp31d text);
		void Raise(int code, long position, byte[] data);
	}

	internal interface ITextHandler {
		void Handle(nsoftware.core.j2cs.ibp31d text);
	}

	internal interface ILengthSource {
		long GetLength();
	}

	/// <summary>
	/// The Write and Read overloads differ only in parameter types and counts, so the static types
	/// of the arguments at each call site pick which one runs.
	/// </summary>
	internal interface IStreamHandler {
		void Write(byte[] data);
		void Write(nsoftware.core.j2cs.ibp31d text);
		void Write(nsoftware.core.j2cs.ibp31d first, nsoftware.core.j2cs.ibp31d second, nsoftware.core.j2cs.ibp31d third, bool flag);
		void Read(nsoftware.core.j2cs.ibp31d text);
		void Write(int code, nsoftware.core.j2cs.ibp31d text);
		void Write(nsoftware.core.j2cs.ibp31d name, nsoftware.core.j2cs.ibp31d[] values);
		void Open(nsoftware.core.j2cs.ibp31d text);
		void Close(nsoftware.core.j2cs.ibp31d text);
		void Clear(nsoftware.core.j2cs.ibp31d text);
		void Write(nsoftware.core.j2cs.ibp31d name, nsoftware.core.j2cs.ibp31d value);
		void Read(nsoftware.core.j2cs.ibp31d first, nsoftware.core.j2cs.ibp31d second, nsoftware.core.j2cs.ibp31d third, bool flag);
		void Read(nsoftware.core.j2cs.ibp31d name, nsoftware.core.j2cs.ibp31d value);
	}

	internal interface IEventTarget {
		void Raise(int code, nsoftware.core.j2cs.ibp31d text);
		void Raise(nsoftware.core.j2cs.ibp31d name, int code, nsoftware.core.j2cs.ibp31d text);
		void RaiseAlternate(int code, nsoftware.core.j2cs.ibp31d text);
		/// <summary>
		/// Unlike IEventSink, which takes an int code here, this overload takes nothing, and the
		/// position/data overload below has no leading code, so IEventSink and IEventTarget
		/// implementations are not interchangeable.
		/// </summary>
		void Raise();
		void RaiseOther(int code, nsoftware.core.j2cs.ibp31d text);
		void Raise(nsoftware.core.j2cs.ibp31d name, nsoftware.core.j2cs.ibp31d value);
		void Raise(nsoftware.core.j2cs.ibp31d text, bool[] result);
		void Raise(nsoftware.core.j2cs.ibp31d first, nsoftware.core.j2cs.ibp31d second, nsoftware.core.j2cs.ibp31d third, nsoftware.core.j2cs.ibp31d fourth, nsoftware.core.j2cs.ibp31d fifth, bool flag);
		void RaiseAlternate();
		void Raise(long position, byte[] data);
	}

	internal interface IStateListener {
		void SetState(int state);
	}

	internal interface IEventReceiver {
		void Raise(int code, nsoftware.core.j2cs.ibp31d text);
		void Raise(nsoftware.core.j2cs.ibp31d name, int code, nsoftware.core.j2cs.ibp31d text);
		void Raise(byte[] data, bool flag);
		void RaiseAlternate(int code, nsoftware.core.j2cs.ibp31d text);
		void RaiseOther(int code, nsoftware.core.j2cs.ibp31d text);
		void Raise();
	}

	internal interface ICodeListener {
		void SetCode(int code);
	}
}
