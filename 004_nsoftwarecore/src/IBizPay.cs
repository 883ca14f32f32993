/*
 * Stands in for a network socket by replaying a list of recorded data parts: parts whose a field
 * is 1 are handed out to receive calls, and the other parts are split into lines and compared with
 * each line the caller sends. Sends and receives share the expected-line list, the carried partial
 * lines and a 100 ms timer, and any receive that cannot be served yet waits in a queue that later
 * sends and timer ticks drain. The rest of the file holds async result types, workers that run
 * blocking Connect, Send and Receive calls, URL and header-line helpers, a dot-doubling file
 * reader and a header-buffering transfer class.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace nsoftware.core {
    /// <summary>
    /// Socket replacement driven by the part list from the ibp31am passed in; connecting, options
    /// and polling are stubs, and only send (w) and begin-receive (u) do real work.
    /// </summary>
    internal class ibp31d8 : ibp31di
    {
        /// <summary>
       /// Constructor
       /// </summary>
       internal ibp31d8(ibp31am mem, bool verify) : base(null)
       {
          output = mem.a();
          verifySentData = verify;
          // Primes the state before any call: loads the expected lines of the leading non-1 parts,
          // or takes the first part if its a is 1 as the one receives read from.
          resetAsBytes();
       }

       /// <summary>
       /// Connecting is a no-op; the object starts out with connected set to true.
       /// </summary>
       public override void r(System.Net.EndPoint remoteEP)
       {
       }

       /// <summary>
       /// Completes at once: the result is flagged both synchronous and completed, and the callback
       /// runs on the calling thread before the method returns.
       /// </summary>
       public override System.IAsyncResult s(System.Net.EndPoint remoteEP, AsyncCallback callback, object state)
       {
          ibp31ee ar = new ibp31ee(state);
          ((ibp31dj)ar).b = ((ibp31dj)ar).c = true;
          connected = true;
          callback.Invoke(ar);
          return ar;
       }

       public override void t(System.IAsyncResult asyncResult)
       {
       }

       public override bool ad()
       {
          return connected;
       }

       /// <summary>
       /// verifySentData decides whether a mismatched line throws; sentGood and receivedGood latch
       /// true after the first line that lastPart accepts; nowOn is only read by ab and written by
       /// ac.
       /// </summary>
       private bool verifySentData = false, sentGood = false, receivedGood = false, nowOn = true;
       /// <summary>
       /// Lowercased prefixes that excuse a mismatch: when the sent and expected lines both start
       /// with the same entry, the difference is ignored, so the leading space entry covers any
       /// pair of lines that both begin with a space.
       /// </summary>
       private string[] forbidden = new string[] {" ", "--boundary", "message-id: ", "authorization: ", "date: ", "content-type: ", "content-length: ", "helo", "ehlo" };

       //stores parts of the fake data
       private ArrayList output;
       /// <summary>
       /// Read position inside ibizPart.b; the part counts as drained once this equals its length.
       /// </summary>
       private int outputIndex;
       //stores the current data part
       private ibp31e ibizPart;
       //the pointer to the ibizPart
       private int dataIndex;
       //for sending data
       private bool connected = true;

       //for comparing data
       private ArrayList inputBytes = new ArrayList();
       /// <summary>
       /// Line fragments left over from an earlier w call that lacked a trailing '\n'; they are
       /// prefixed to the next sent or expected line.
       /// </summary>
       private byte[] aSent = new byte[0];
       private byte[] aRecv = new byte[0];

       //for the queue
       private Queue receiveQueue = new Queue (1);

       private System.Threading.Timer outputTimer = null;
       /// <summary>
       /// Number of timer ticks since the timer started; 30 ticks at the 100 ms period stop it.
       /// </summary>
       private int sentTime = 0;

       /// <summary>
       /// Breaks up the byte arrays by their newline characters. It assumes there is only one newline at the end of any byte array.
       /// </summary>
       /// <returns>
       /// The ArrayList that contains the result.
       /// </returns>
       /// <param name="data">
       /// The byte array to split.
       /// </param>
       /// <param name="start">
       /// The start of the array, inclusive.
       /// </param>
       /// <param name="len">
       /// The index after the last element in the array.
       /// </param>
       private ArrayList parse(byte[] data, int start, int len)
       {
          // Cuts after each '\n' and keeps a final piece even without one. Example: "ab\ncd" with
          // start 0 and len 5 gives "ab\n" and "cd". An empty range gives an empty list.
          ArrayList par = new ArrayList ();

          for (int i = start; i < len; ++i) {
             if (data[i] == '\n' || i + 1 == len) {
                byte[] temp = new byte[i + 1 - start];
                Array.Copy (data, start, temp, 0, temp.Length);

                start = i + 1;
                par.Add (temp);
             }
          }

          return par;
       }

       /// <summary>
       /// Adds two byte arrays together.
       /// </summary>
       /// <returns>
       /// the byte array of the two appended together.
       /// </returns>
       /// <param name="val1">
       /// The start.
       /// </param>
       /// <param name="val2">
       /// Finish.
       /// </param>
       private byte[] append(byte[] val1, byte[] val2)
       {
          byte[] val;

          // With an empty first array the second array itself is returned, not a copy, so the
          // result may share storage with val2.
          if (val1.Length != 0) {
             val = new byte[val1.Length + val2.Length];
             Array.Copy (val1, 0, val, 0, val1.Length);
             Array.Copy (val2, 0, val, val1.Length, val2.Length);

          } else
             val = val2;

          return val;
       }

       /// <summary>
       /// Checks if two byte arrays are the same.
       /// </summary>
       private bool same(byte[] v1, byte[] v2)
       {
          // Equal only when the common prefix covers both arrays entirely, which also requires
          // equal lengths.
          int loc = max(v1, v2);
          return loc == v1.Length && loc == v2.Length;
       }

       /// <summary>
       /// Checks if a byte array ends with the specified bytes
       /// </summary>
       /// <returns>
       /// Whether the array ends with the specified bytes
       /// </returns>
       /// <param name="end">Bytes to look for.</param>
       /// <param name="arr">Byte array to look in.</param>
       private bool ends(byte[] end, byte[] arr)
       {
          // Compares from the back; an empty end array matches any arr.
          int diff = arr.Length - end.Length;

          if (diff < 0)
             return false;

          for (int i = end.Length - 1; i >= 0; --i)
             if (end [i] != arr [diff + i])
                return false;

          return true;
       }

       /// <summary>
       /// Retrieves how many elements are common/the same at the start of two byte arrays.
       /// </summary>
       private int max(byte[] v1, byte[] v2)
       {
          int i = 0;
          for (; i < v1.Length && i < v2.Length; ++i)
             if (v1 [i] != v2 [i])
                break;

          return i;
       }

       /// <summary>
       /// True only for a bare "\n" or "\r\n", i.e. a blank line. The line must not be empty, since
       /// its last byte is read directly.
       /// </summary>
       private bool lastPart(byte[] line)
       {
          if (line [line.Length - 1] != '\n')
             return false;
          if (line.Length == 1 || (line.Length == 2 && line[0] == '\r'))
             return true;
          return false;
       }

       /// <summary>
       /// Retrieves a byte array as a string.
       /// </summary>
       /// <param name="b">
       /// Byte array to look in.
       /// </param>
       private string toS(byte[] b)
       {
          return Encoding.ASCII.GetString (b, 0, b.Length);
       }

       /// <summary>
       /// Advances through the part list only when the current read part is drained, no expected
       /// lines are pending and no timer runs; otherwise it returns false and changes nothing.
       /// </summary>
       private bool resetAsBytes()
       {
          if (dataIndex == output.Count)
             return false;
          if (ibizPart != null && outputIndex != ibizPart.b.Length)
             return false;
          if (inputBytes.Count != 0)
             return false;

          if (outputTimer != null)
             return false;

          while (dataIndex != output.Count) {
             ibp31e part = (ibp31e)output [dataIndex];
             // A part with a equal to 1 becomes the read source only if no expected lines were
             // gathered in this pass; otherwise the loop stops without advancing, so the part is
             // taken on a later call after those lines are consumed.
             if (part.a == 1) {
                if (inputBytes.Count == 0) {
                   outputIndex = 0;
                   ibizPart = part;
                   dataIndex++;
                }
                break;
             } else
                inputBytes.AddRange (parse (part.b, 0, part.b.Length));

             dataIndex++;
          }

          return true;
       }

       private bool readAsBytes(ibp31ee ar)
       {
          // The trailing break means at most one copy happens per call, even when the buffer could
          // hold more than the current part.
          while (ar.d != ar.e) {
             if (ibizPart == null || outputIndex == ibizPart.b.Length) {
                if (!resetAsBytes ())
                   break;

                if (ibizPart == null || outputIndex == ibizPart.b.Length)
                   break;
             }

             // Copies as much as both the free buffer space and the unread part allow. Example: 10
             // free bytes and a 25-byte part at outputIndex 0 copy 10 bytes and leave outputIndex
             // at 10.
             int val = Math.Min (ar.e - ar.d, ibizPart.b.Length - outputIndex);
             Array.Copy (ibizPart.b, outputIndex, ar.b, ar.d, val);
             outputIndex += val;
             ar.d += val;
             break;
           }

          //queue or just ret
          return outputTimer == null && inputBytes.Count == 0 || !(ar.d == ar.c); 
       }

       public override System.IAsyncResult u(byte[] buffer, int offset, int count, System.Net.Sockets.SocketFlags socketFlags, AsyncCallback callback, object state)
       {
          // Tracks the buffer window: c and d start at offset and e is offset plus count.
          ibp31ee ar = new ibp31ee(callback, state, buffer, offset, count);

          if (readAsBytes (ar)) {
             onReceived (); //because it may have set the output timer to nonnull
             ((ibp31dj)ar).b = ((ibp31dj)ar).c = true;
             callback.Invoke (ar);
          } else
             receiveQueue.Enqueue (ar);

          return ar;
       }

       /// <summary>
       /// Bytes delivered into the caller's buffer, the distance the write position d moved from
       /// the start c.
       /// </summary>
       public override int v(System.IAsyncResult asyncResult)
       {
          ibp31ee ar = (ibp31ee) asyncResult;
          return ar.d - ar.c;
       }

       /// <summary>
       /// Runs every 100 ms on a timer thread and is also called directly from w; it stops the
       /// timer after 30 ticks or once the carried sent fragment is at least as long as the carried
       /// expected fragment, then retries the queued results.
       /// </summary>
       private void OutputHandler(Object stateInfo)
       {
          ++sentTime;

          if (sentTime == 30 || aSent.Length >= aRecv.Length) {
             outputTimer.Dispose ();

             outputTimer = null;
             sentTime = 0;
             onReceived (); //in case the queue still has It
          }
       }

       private void onReceived()
       {
          // Walks only the entries present at the start, so a result put back at the end is not
          // retried in this same pass.
          for (int c = receiveQueue.Count; c > 0; --c) {
             if (receiveQueue.Count == 0)
                break;

             ibp31ee ar = (ibp31ee)receiveQueue.Dequeue ();
             // A zero-length request (e equal to c) completes without reading; completed results
             // get IsCompleted set but CompletedSynchronously left false.
             if (ar.e == ar.c || readAsBytes(ar)) {
                 ((ibp31dj)ar).c = true;
                 ar.a.Invoke (ar);
              } else
                receiveQueue.Enqueue (ar);
          }
       }

      /// <summary>
      /// Checks the sent bytes line by line against the expected lines and returns how many bytes
      /// it consumed, which is less than size when the expected data runs out first.
      /// </summary>
      public override int w(byte[] buffer, int offset, int size, System.Net.Sockets.SocketFlags socketFlags)
      {
          int val = offset;
          int end = offset + size;

          //parse the inputted byte array
          ArrayList toCheck = parse (buffer, offset, end);

          const byte LB = (byte) '\n';

          while (offset != end) {
             byte[] sentBytes, recvBytes;

             // Pulls more expected lines only when none are pending and the carried expected
             // fragment is not a finished line; with nothing pending and nothing carried the
             // remaining sent bytes stay unconsumed.
             if (inputBytes.Count == 0 && !ends (new byte[]{ LB }, aRecv)) {
                resetAsBytes ();
                if (inputBytes.Count == 0 && aRecv.Length == 0) //ran out of data
                   break;
             }

             sentBytes = aSent;
             aSent = new byte[0];
             // Joins sent pieces onto the carried fragment until the result ends in '\n' or pieces
             // run out, advancing offset by each piece's length.
             for (; !ends (new byte[1]{LB}, sentBytes) && toCheck.Count != 0; sentBytes = append(sentBytes, (byte[])toCheck [0]), toCheck.RemoveAt (0)) {
                offset += ((byte[])toCheck [0]).Length;
             }

             recvBytes = aRecv;
             aRecv = new byte[0];

             // Builds the expected line the same way from the pending expected lines; the loop
             // body is empty on purpose.
             for (; !ends (new byte[1]{LB}, recvBytes) && inputBytes.Count != 0; recvBytes = append(recvBytes, (byte[])inputBytes [0]), inputBytes.RemoveAt (0)) {
             }//out while

             if (!sentGood) //is the line only a line break?
                sentGood = lastPart(sentBytes);
             
             if (!receivedGood)
                receivedGood = lastPart(recvBytes);

             if (!same(sentBytes, recvBytes)) { 
                // Both sides are whole lines but differ: the pair is skipped when it shares a
                // forbidden prefix or verification is off, and otherwise an exception quoting both
                // lines is thrown.
                if (sentBytes[sentBytes.Length - 1] == LB && recvBytes[recvBytes.Length - 1] == LB) {
                   string s1 = toS (sentBytes).ToLower ();
                   string s2 = toS (recvBytes).ToLower ();

                   foreach (string n in forbidden)
                      if (s1.StartsWith (n) && s2.StartsWith (n)) {
                      s1 = null;
                      break;
                   }
                   if (s1 == null || !verifySentData)
                      continue; //ignore

                   throw new Exception ("Daddy said this line <"+toS(sentBytes)+"> is not ok. Instead, it should have been <"+toS(recvBytes)+">.");
                } else {
                   // At least one side is still incomplete, so both fragments are carried over; a
                   // complete sent line against a partial expected line stops the loop until more
                   // expected data can be matched.
                   aSent = sentBytes;
                   aRecv = recvBytes;

                   if (sentBytes[sentBytes.Length - 1] == LB)
                      break;
                }
          }//not the same                
       }//while

          // A running timer gets an immediate tick, which may stop it. Otherwise a sent fragment
          // shorter than the expected one starts the timer: sent "HEL" against expected "HELO
          // x\r\n" gives 3 < 8, so queued receives wait until more is sent or 30 ticks pass.
          if (outputTimer != null)
             OutputHandler (null);
          else if (aSent.Length < aRecv.Length)
             outputTimer = new System.Threading.Timer (OutputHandler, null, 100, 100);

          // Sending may have drained expected lines, which can let queued receives proceed.
          onReceived ();

          //return how many bytes were consumed
          return offset - val;
     }

     public override bool ab()
     {
        return nowOn;
     }
     public override void ac(bool a)
     {
        nowOn = a;
     }
     /// <summary>
     /// Socket options and the endpoint are not modelled: reads return null, writes are ignored and
     /// polling reports true for every mode.
     /// </summary>
     public override object ae(SocketOptionLevel optionLevel, SocketOptionName optionName)
     {
        return null;
     }

     public override EndPoint af()
     {
        return null;
     }

     public override bool ag(int microSeconds, SelectMode mode)
     {
        return true;
     }

     public override void ah(SocketOptionLevel optionLevel, SocketOptionName optionName, int optionValue)
     {
     }

     public override void ai(SocketOptionLevel optionLevel, SocketOptionName optionName, object optionValue)
     {
     }

     //can do basic nonblocking write
     public override System.IAsyncResult x(byte[] buffer, int offset, int size, System.Net.Sockets.SocketFlags socketFlags, AsyncCallback callback, object state)
     {
         // Nothing is compared or stored here; the callback runs at once unless the output timer
         // is running, in which case the result joins the receive queue and is handled by
         // onReceived.
         ibp31ee ar = new ibp31ee(callback, state, buffer, offset, size);

         if (outputTimer == null)
            callback.Invoke (ar);
         else
            receiveQueue.Enqueue (ar);

         return ar;
     }

     public override void y(System.IAsyncResult asyncResult)
     {
     }

     /// <summary>
     /// Closing and shutting down both clear connected, so ad reports false afterwards.
     /// </summary>
     public override void aa()
     {
         connected = false;
      }

     public override void z(System.Net.Sockets.SocketShutdown how)
     {
         connected = false;
     }

    }
    /// <summary>
    /// Minimal IAsyncResult: a holds the state object, b CompletedSynchronously and c IsCompleted;
    /// there is no wait handle, so completion is seen only through the callback or by polling
    /// IsCompleted.
    /// </summary>
    internal class ibp31dj : System.IAsyncResult
    {
       internal object a;
       internal bool b;
       internal bool c;

       internal ibp31dj(object state)
       {
          this.a = state;
       }

       internal ibp31dj(object state, bool completedSynchronously)
         : this(state)
       {
          this.b = completedSynchronously;
       }

       internal ibp31dj(object state, bool completedSynchronously, bool isCompleted)
         : this(state, completedSynchronously)
       {
          this.c = isCompleted;
       }

       public System.Object AsyncState
       {
          get
          {
             return this.a;
          }
       }

       public bool CompletedSynchronously
       {
          get
          {
             return this.b;
          }
       }

       public bool IsCompleted
       {
          get
          {
             return this.c;
          }
       }

       /// <summary>
       /// Always null, so callers cannot block on this result.
       /// </summary>
       public System.Threading.WaitHandle AsyncWaitHandle
       {
          get
          {
             return null;
          }
       }
    }
    /// <summary>
    /// Result of a buffered transfer: a is the callback (hiding the base field that holds the
    /// state), b the buffer, c the start offset, d the current write position and e the end offset.
    /// </summary>
    internal class ibp31ee : nsoftware.core.ibp31dj
    {
       // Fields
       internal System.AsyncCallback a;
       internal byte[] b;
       internal int c;
       internal int d;
       internal int e;

       // Methods
       internal ibp31ee(object state)
         : base(state)
       {
       }

       /// <summary>
       /// Example: offset 4 and count 10 give c = 4, d = 4 and e = 14; after 6 bytes arrive d is 10
       /// and v returns 6.
       /// </summary>
       internal ibp31ee(System.AsyncCallback callback, object state, byte[] buffer, int offset, int count)
         : base(state)
       {
          this.a = callback;
          this.d = offset;
          this.b = buffer;
          this.e = offset + count;
          this.c = offset;
       }
    }
    /// <summary>
    /// Connect result; a holds the exception thrown by Connect, if any, and hides the base state
    /// field.
    /// </summary>
    internal class ibp31d6 : nsoftware.core.ibp31dj
    {
       // Methods
       internal ibp31d6(object state)
         : base(state)
       {
       }

       // Fields
       internal System.Exception a;
    }
    /// <summary>
    /// Send result: a is the byte count Send returned and b the exception it threw, if any.
    /// </summary>
    internal class ibp31dg : nsoftware.core.ibp31dj
    {
       // Methods
       internal ibp31dg(object state)
         : base(state)
       {
       }

       // Fields
       internal int a;
       internal System.Exception b;
    }
    /// <summary>
    /// Receive result: a is the byte count Receive returned and b the exception it threw, if any.
    /// </summary>
    internal class ibp31eq : nsoftware.core.ibp31dj
    {
       // Methods
       internal ibp31eq(object state)
         : base(state)
       {
       }

       // Fields
       internal int a;
       internal System.Exception b;
    }
    /// <summary>
    /// Pairs a socket with the callback that the subclasses' a methods invoke when their work
    /// finishes.
    /// </summary>
    internal class ibp31cy
    {
       // Methods
       internal ibp31cy(System.Net.Sockets.Socket socket, System.AsyncCallback callback)
       {
          this.a = socket;
          this.b = callback;
       }

       // Fields
       internal System.Net.Sockets.Socket a;
       internal System.AsyncCallback b;
    }
    internal class ibp31bg : nsoftware.core.ibp31cy
    {
       // Methods
       internal ibp31bg(System.Net.Sockets.Socket socket, System.Net.EndPoint endPoint, System.AsyncCallback callback, nsoftware.core.ibp31d6 result)
         : base(socket, callback)
       {
          this.result = result;
          this.endPoint = endPoint;
       }

       /// <summary>
       /// Runs a blocking Connect; any exception is stored in the result instead of propagating,
       /// and the result is marked completed and the callback invoked whether or not Connect
       /// succeeded.
       /// </summary>
       internal void a()
       {
          try
          {
             base.a.Connect(this.endPoint);
          }
          catch (System.Exception exception1)
          {
             this.result.a = exception1;
          }
          this.result.c = true;
          this.b.Invoke(this.result);
       }

       // Fields
       private nsoftware.core.ibp31d6 result;
       private System.Net.EndPoint endPoint;
    }
    internal class ibp31as : nsoftware.core.ibp31cy
    {
       // Methods
       internal ibp31as(System.Net.Sockets.Socket socket, byte[] buffer, int offset, int size, System.Net.Sockets.SocketFlags flags, System.AsyncCallback callback, nsoftware.core.ibp31dg result)
         : base(socket, callback)
       {
          this.result = result;
          this.offset = offset;
          this.buffer = buffer;
          this.size = size;
          this.flags = flags;
       }

       /// <summary>
       /// Blocking Send with the same pattern: the count or the exception goes into the result,
       /// then completion is flagged and the callback runs.
       /// </summary>
       internal void a()
       {
          try
          {
             this.result.a = base.a.Send(this.buffer, this.offset, this.size, this.flags);
          }
          catch (System.Exception exception1)
          {
             this.result.b = exception1;
          }
          this.result.c = true;
          this.b.Invoke(this.result);
       }

       // Fields
       private nsoftware.core.ibp31dg result;
       private byte[] buffer;
       private int offset;
       private int size;
       private System.Net.Sockets.SocketFlags flags;
    }
    internal class ibp31fa : nsoftware.core.ibp31cy
    {
       // Methods
       internal ibp31fa(System.Net.Sockets.Socket socket, byte[] buffer, int offset, int size, System.Net.Sockets.SocketFlags flags, System.AsyncCallback callback, nsoftware.core.ibp31eq result)
         : base(socket, callback)
       {
          this.result = result;
          this.offset = offset;
          this.buffer = buffer;
          this.size = size;
          this.flags = flags;
       }

       /// <summary>
       /// Blocking Receive with the same pattern as the send worker, reporting the received byte
       /// count or the exception.
       /// </summary>
       internal void a()
       {
          try
          {
             this.result.a = base.a.Receive(this.buffer, this.offset, this.size, this.flags);
          }
          catch (System.Exception exception1)
          {
             this.result.b = exception1;
          }
          this.result.c = true;
          this.b.Invoke(this.result);
       }

       // Fields
       private nsoftware.core.ibp31eq result;
       private byte[] buffer;
       private int offset;
       private int size;
       private System.Net.Sockets.SocketFlags flags;
    }
    /// <summary>
    /// Holds URL components: a scheme, b host, c port and d path, defaulting to empty, empty, 80
    /// and "/".
    /// </summary>
    internal class ibp31fs
    {
       // Methods
       internal ibp31fs(nsoftware.core.j2cs.ibp31d scheme, nsoftware.core.j2cs.ibp31d host, int port, nsoftware.core.j2cs.ibp31d path)
       {
          this.a = scheme;
          this.b = host;
          this.c = port;
          this.d = path;
       }

       /// <summary>
       /// Path and query are joined into d; UriBuilder.Query includes its leading '?'.
       /// </summary>
       internal ibp31fs(System.UriBuilder builder)
       {
          this.a = nsoftware.core.j2cs.ibp31d.a(builder.Scheme);
          this.b = nsoftware.core.j2cs.ibp31d.a(builder.Host);
          this.c = builder.Port;
          this.d = nsoftware.core.j2cs.ibp31d.a(builder.Path + builder.Query);
       }

       internal ibp31fs(nsoftware.core.j2cs.ibp31d url)
       {
          int colon = url.a(':');
          if (!url.g("/") && (colon != -1))
          {
             this.a = nsoftware.core.j2cs.ibp31d.a(url.a(0, colon));
             if (this.a.c("http"))
             {
                this.c = 80;
             }
             if (this.a.c("https"))
             {
                // 0x1bb is 443; without a recognised scheme or an explicit port c keeps its
                // default of 80.
                this.c = 0x1bb;
             }
             url = nsoftware.core.j2cs.ibp31d.a(url.a((colon + 1)));
          }
          if (url.g("//"))
          {
             url = nsoftware.core.j2cs.ibp31d.a(url.a(2));
             colon = url.a(':');
             int slash = url.a('/');
             if ((colon == -1) || ((slash != -1) && (colon >= slash)))
             {
                colon = url.a('/');
                if (colon == -1)
                {
                   colon = url.a('?');
                }
                if (colon == -1)
                {
                   colon = url.b();
                }
                this.b = nsoftware.core.j2cs.ibp31d.a(url.a(0, colon));
                this.d = nsoftware.core.j2cs.ibp31d.a(url.a(colon));
                if (this.d.g("?"))
                {
                   this.d = nsoftware.core.j2cs.ibp31d.a(nsoftware.core.j2cs.ibp31d.a("/"), this.d);
                }
             }
             else
             {
                this.b = nsoftware.core.j2cs.ibp31d.a(url.a(0, colon));
                url = nsoftware.core.j2cs.ibp31d.a(url.a((colon + 1)));
                colon = url.a('/');
                if (colon == -1)
                {
                   colon = url.a('?');
                }
                if (colon == -1)
                {
                   colon = url.b();
                }
                // int.Parse throws FormatException for non-numeric port text and OverflowException
                // for values beyond int range.
                this.c = int.Parse(url.a(0, colon));
                this.d = nsoftware.core.j2cs.ibp31d.a(url.a(colon));
                if (this.d.g("?"))
                {
                   this.d = nsoftware.core.j2cs.ibp31d.a(nsoftware.core.j2cs.ibp31d.a("/"), this.d);
                }
             }
          }
          else if (url.g("/"))
          {
             this.d = url;
          }
          // An empty path is replaced by "/".
          if (this.d.b() == 0)
          {
             this.d = nsoftware.core.j2cs.ibp31d.a("/");
          }
       }

       // Fields
       internal nsoftware.core.j2cs.ibp31d a = nsoftware.core.j2cs.ibp31d.a("");
       internal nsoftware.core.j2cs.ibp31d b = nsoftware.core.j2cs.ibp31d.a("");
       internal int c = 80;
       internal nsoftware.core.j2cs.ibp31d d = nsoftware.core.j2cs.ibp31d.a("/");
    }

    /// <summary>
    /// Static helpers applied to header lines: b yields the part before the first ':' and a the
    /// value after it, each with special handling for lines led by a space or tab.
    /// </summary>
    internal class ibp31cc
    {
       // Methods
       internal static nsoftware.core.j2cs.ibp31d b(nsoftware.core.j2cs.ibp31d line)
       {
          // Empty lines and lines led by a space or tab yield an empty name.
          if (((line.b() == 0) || line.g(" ")) || line.g("\t"))
          {
             return nsoftware.core.j2cs.ibp31d.a("");
          }
          int colon = line.a(':');
          if (colon == -1)
          {
             colon = line.b();
          }
          return nsoftware.core.j2cs.ibp31d.a(line.a(0, colon));
       }

       /// <summary>
       /// Lines led by a space or tab return everything after that first character; otherwise the
       /// text after ": " is preferred, then the text after a bare ':', and an empty value when
       /// there is no colon.
       /// </summary>
       internal static nsoftware.core.j2cs.ibp31d a(nsoftware.core.j2cs.ibp31d line)
       {
          if (line.g(" ") || line.g("\t"))
          {
             return nsoftware.core.j2cs.ibp31d.a(line.a(1));
          }
          int colon = line.f(": ");
          if (colon != -1)
          {
             return nsoftware.core.j2cs.ibp31d.a(line.a((colon + 2)));
          }
          colon = line.a(':');
          return nsoftware.core.j2cs.ibp31d.a((colon == -1) ? "" : line.a((colon + 1)));
       }

       // Fields
       private static int limit = 500;
    }

    /// <summary>
    /// Reader that doubles each '.' (46) that follows a '\n' (10); a dot at the very start of the
    /// stream is not doubled, because afterLineFeed starts false.
    /// </summary>
    internal class ibp31dq : nsoftware.core.j2cs.ibp31b
    {
       // Fields
       private static byte Dot = 46;
       private static byte LineFeed = 10;
       private byte[] pending;
       private int position;
       private int available;
       private bool afterLineFeed;

       // Methods
       public override int i(byte[] buffer, int offset, int count)
       {
          // When more is requested than is buffered, a new buffer of count bytes is made, the
          // unread range is passed with it to ibp31k.a, and base.i fills the space after it; -1 is
          // returned only when the source is exhausted and nothing is left buffered.
          if (count > this.available)
          {
             byte[] previous = this.pending;
             this.pending = new byte[count];
             nsoftware.core.j2cs.ibp31k.a(previous, this.position, this.pending, 0, this.available);
             int read = base.i(this.pending, this.available, (count - this.available));
             if (read == -1)
             {
                if (this.available == 0)
                {
                   return -1;
                }
             }
             else
             {
                this.available += read;
             }
             this.position = 0;
          }
          int written = 0;
          int end = this.position + this.available;
          while ((written < count) && (this.position < end))
          {
             // The dot is emitted without advancing position and the flag is cleared, so the next
             // pass emits the same dot again: "a\n.b" comes out as "a\n..b".
             if ((this.pending[this.position] == ibp31dq.Dot) && this.afterLineFeed)
             {
                buffer[written++] = ibp31dq.Dot;
                this.afterLineFeed = false;
                continue;
             }
             this.afterLineFeed = this.pending[this.position] == ibp31dq.LineFeed;
             buffer[written++] = this.pending[this.position++];
          }
          // Bytes not emitted because the caller's buffer filled stay buffered for the next call.
          this.available = end - this.position;
          return written;
       }
    }
    
    /// <summary>
    /// Transfer session that gathers header bytes in headerBuffer, exposes them as f, and streams
    /// body data to or from files named by g (write) and h (read); k counts the bytes passed to d.
    /// </summary>
    internal class ibp31a6 : nsoftware.core.ibp31fj
    {
       // Fields
       private nsoftware.core.ibp31bl headerBuffer = new nsoftware.core.ibp31bl();
       internal long k;
       private nsoftware.core.ibp31a3 component;    
       internal int m;
       //variables
       protected internal nsoftware.core.j2cs.ibp31d f = null;
       protected internal nsoftware.core.j2cs.ibp31d g = nsoftware.core.j2cs.ibp31d.a("");
       protected internal nsoftware.core.j2cs.ibp31d h = nsoftware.core.j2cs.ibp31d.a("");
       private nsoftware.core.j2cs.ibp31b outputFile = null;
       protected internal int j = 0;

       internal ibp31a6(object source, object context) : this(source, (System.Net.Sockets.Socket)null, context)
       {
       }

       internal ibp31a6(object source, System.Net.Sockets.Socket socket, object context) : base(source, socket, context)
       {
          if (source is nsoftware.core.ibp31a3)
          {
             this.component = (nsoftware.core.ibp31a3)source;
          }
          // Applies a timeout of 60 through the normalising bs below before base.j(true).
          this.bs(60);
          base.j(true);
       }

       /// <summary>
       /// Uses c7() when it is non-zero; otherwise picks 2 when da() equals m and 1 when it does
       /// not.
       /// </summary>
       internal override void b()
       {
          this.gw = this.c7();
          if (this.gw == 0) {
             this.gw = (this.da() == this.m) ? 2 : 1;
          }
       }

       public override void bs(int timeout)
       { 
          // Normalises the timeout: values of 2147483 or more become 2147482, 0 becomes the
          // sentinel 2147483 and -1 becomes 0. Example: bs(0) stores 2147483, and bt then reports
          // 0.
          if (timeout >= 2147483)
          {
             timeout = 2147482;
          }
          if (timeout == 0)
          {
             timeout = 2147483;
          }
          if (timeout == -1)
          {
             timeout = 0;
          }
 
          base.bs(timeout);
      }
         
      /// <summary>
      /// Maps the sentinel back to 0; any other stored value is answered with field ew rather than
      /// base.bt().
      /// </summary>
      public override int bt()
      {
         return base.bt() == 2147483 ? 0 : this.ew;
      }

      /// <returns>
      /// Path to store the Data in.
      /// </returns>
      public virtual nsoftware.core.j2cs.ibp31d cp()
      {
         return this.g;
      }

      /// <summary>
      /// Sets up the path to store the Data in.
      /// </summary>
      /// <param name="path">
      /// Where to store the data to download.
      /// </param>
      public virtual void a1(nsoftware.core.j2cs.ibp31d path)
      {
         // The path is replaced under the lock on s, which every other shared-state method here
         // also takes.
         lock (this.s)
         {
            this.g = nsoftware.core.ibp31au.c(path);
         }
       }

       /// <summary>
       /// Calls the base version first, then sets gv to 1.
       /// </summary>
       internal void aa()
       {
          base.aa();
          this.gv = 1;
      }

       /// <summary>
       /// Mode 1 means that, when an output is given, d is not called, so k and the progress hook
       /// are not updated.
       /// </summary>
       internal void c(byte[] data)
       {
          this.a(data, 1);
       }

       private void a(byte[] data, int mode)
       {
          this.a(data, 0, data.Length, mode, null);
      }

       /// <summary>
       /// Passes the data to the given output, or handles it directly if no output is given.
       /// </summary>
       internal void a(byte[] data, int offset, int length, int mode, nsoftware.core.j2cs.ibp31g output)
       {
          // Without an output the 4-argument overload handles the data; with one, an IOException
          // while writing becomes ibp31s with code 0x130.
          if (output == null)
          {
             this.a(data, offset, length, mode);
             return;
          }
          try
          {
             output.o(data, offset, length);
             if (mode != 1)
             {
                this.d(length, data);
             }
          }
          catch (System.IO.IOException exception1)
          {
             throw new nsoftware.core.ibp31s(0x130, nsoftware.core.j2cs.ibp31d.a(exception1.Message));
          }
      }

       /// <summary>
       /// Does nothing when c3() is true; otherwise calls k(false), clears the header buffer and
       /// calls base.a(true, true), all under the lock.
       /// </summary>
       internal void cn()
       {
          lock (this.s)
          {
             if (this.c3())
             {
                return;
             }
             base.k(false);
             this.headerBuffer.b();
             base.a(true, true);
          }
      }

       /// <summary>
       /// Calls dj() at least once and keeps calling it while c3() stays true.
       /// </summary>
       internal void cq()
       {
          lock (this.s)
          {
             base.k(true);
             do
             {
                this.dj();
             } while (this.c3());
          }
      }

       /// <returns>
      /// Only the headers part of this input data.
      /// </returns>
      /// <param name="data">Data to extract headers out of.</param>
      protected internal static nsoftware.core.j2cs.ibp31d a(nsoftware.core.j2cs.ibp31d data)
      {
         // Null or empty input returns ibp31dh.d; otherwise a terminator is appended before the
         // search, so the "\r\n\r\n" search has text to find, and the cut at end + 2 keeps the
         // first CRLF of that sequence.
         if ((data == null) || (data.b() == 0))
         {
            return nsoftware.core.ibp31dh.d;
         }
         nsoftware.core.j2cs.ibp31d terminated;
         if (data.b("\r"))
         {
            terminated = nsoftware.core.j2cs.ibp31d.a(data, nsoftware.core.j2cs.ibp31d.a("\n\r\n"));
         }
         else
         {
            terminated = nsoftware.core.j2cs.ibp31d.a(data, nsoftware.core.j2cs.ibp31d.a("\r\n\r\n"));
         }
         int end = terminated.f("\r\n\r\n");
         return nsoftware.core.j2cs.ibp31d.a(terminated.a(0, (end + 2)));
      }
       
       /// <summary>
       /// Opens g for writing and calls b and a on it with the same position; an IOException
       /// becomes ibp31s 0x130 naming the file.
       /// </summary>
       protected internal virtual void a(long position)
       {
          try
          {
             this.outputFile = new nsoftware.core.j2cs.ibp31b(this.g, nsoftware.core.j2cs.ibp31d.a("w"));
             this.outputFile.b(position);
             this.outputFile.a(position);
          }
          catch (System.IO.IOException)
          {
             throw new nsoftware.core.ibp31s(0x130, nsoftware.core.j2cs.ibp31d.a(nsoftware.core.j2cs.ibp31d.a(nsoftware.core.j2cs.ibp31d.a("Cannot open/write file \""), this.g), nsoftware.core.j2cs.ibp31d.a("\".")));
          }
      }

      /// <summary>
      /// Silently skips writing when no file is open; extra is written only when non-empty and must
      /// not be null. A write failure closes the file through co before throwing, leaving
      /// outputFile null.
      /// </summary>
      protected internal void b(byte[] data, byte[] extra)
      {
         if (this.outputFile == null)
         {
            return;
         }
         try
         {
            this.outputFile.a(data);
            if (extra.Length > 0)
            {
               this.outputFile.a(extra);
            }
         }
         catch (System.IO.IOException)
         {
            this.co();
            throw new nsoftware.core.ibp31s(0x130, nsoftware.core.j2cs.ibp31d.a(nsoftware.core.j2cs.ibp31d.a(nsoftware.core.j2cs.ibp31d.a("Cannot write file \""), this.g), nsoftware.core.j2cs.ibp31d.a("\".")));
         }
     }

      private void a(nsoftware.core.j2cs.ibp31b input, int mode, nsoftware.core.j2cs.ibp31o output)
      {
         // The chunk size comes from c9(); a read returning -1 ends the loop.
         byte[] buffer1 = new byte[this.c9()];
         try
         {
            while (true)
            {
               int read;
               try
               {
                  read = input.b(buffer1);
               }
               catch (System.IO.IOException exception1)
               {
                  throw new nsoftware.core.ibp31s(0x131, nsoftware.core.j2cs.ibp31d.a(exception1.Message));
               }
               // Each chunk is forwarded through the output-aware a, then a6(0) runs under the
               // lock before the next read.
               if (read == -1)
               {
                  break;
               }
               this.a(buffer1, 0, read, mode, output);

               lock (this.s)
               {
                  this.a6(0);
               }
            }
         }
         finally
         {
            // The input is closed whether the loop ends or throws, and close errors are dropped so
            // they cannot hide an earlier exception.
            try
            {
               input.a();
            }
            catch (System.IO.IOException)
            {
            }
         }
      }

      protected internal void a(bool binary, int mode)
      {
         this.a(binary, mode, null);
      }

      protected internal void a(bool binary, int mode, nsoftware.core.j2cs.ibp31o output)
      {
         try
         {
            // Binary mode reads h as is; otherwise ibp31dq doubles dots at line starts. Failing to
            // open the file gives ibp31s 0x12f.
            nsoftware.core.j2cs.ibp31b input = binary ? new nsoftware.core.j2cs.ibp31b(this.h, nsoftware.core.j2cs.ibp31d.a("r")) : new ibp31dq(nsoftware.core.j2cs.ibp31d.a(this.h));
            this.a(input, mode, output);
         }
         catch (System.IO.IOException)
         {
            throw new nsoftware.core.ibp31s(0x12f, nsoftware.core.j2cs.ibp31d.a(nsoftware.core.j2cs.ibp31d.a(nsoftware.core.j2cs.ibp31d.a("Could not open file \""), this.h), nsoftware.core.j2cs.ibp31d.a("\".")));
         }
      }

      protected internal void co()
      {
         if (this.outputFile != null)
         {
            try
            {
               this.outputFile.a();
            }
            catch (System.IO.IOException)
            {
            }
         }
         // Cleared even when closing threw, so b stops writing afterwards.
         this.outputFile = null;
      }

      /// <summary>
      /// Takes the headers out of the buffered data once all of them have arrived.
      /// </summary>
      /// <returns>
      /// whether the data's received all the headers.
      /// </returns>
       internal bool cm()
       {
          // i stays -1 unless the header end is found; j counts terminator bytes to drop along
          // with the headers.
          int i = -1;
          int j = 0;

          // With a non-empty c2() result, headerBuffer.d searches for it and j is its length;
          // otherwise the headers end at db() once the buffer holds at least that many bytes.
          byte[] tbytes = c2();
          
          if (tbytes.Length > 0)
          {
             i = this.headerBuffer.d(tbytes);
             j = tbytes.Length;
          }
          else if (this.db() <= this.headerBuffer.a())
          {
              i = this.db();
          }
          
          // The first i bytes become f, and i + j bytes are removed, so the terminator does not
          // stay in the buffer for the data that follows.
          if (i != -1) // received all the headers
          {
             this.f = nsoftware.core.ibp31au.a(this.headerBuffer.d(), 0, i);
             this.headerBuffer.a(0, i + j);
             return true;
          }
          return false;
      }

       /// <summary>
       /// Rethrows any stored error, then serves headers already buffered; otherwise pumps dj()
       /// under the lock until f is set, throwing the stored error or ibp31c3 0x7d00 when c3()
       /// reports false first.
       /// </summary>
       internal virtual void cr()
       {
          lock (s)
          {
             if (ev != null)
             {
                throw ev;
             }
             f = null;
             if (headerBuffer.a() > 0 && cm())
             {
                return;
             }
             base.k(true);
             while (f == null)
             {
                if (!c3())
                {
                   throw ev == null ? new nsoftware.core.ibp31c3(0x7d00) : ev;
                }
                dj();
             }
          }
      }

      /// <summary>
      /// Complete data arriving with an empty buffer becomes f directly; otherwise it is buffered,
      /// ibp31dh.k is appended when complete, and a successful cm() calls k(false) and passes the
      /// lock object s to ibp31p.a.
      /// </summary>
      public override void c(byte[] data, bool complete)
      {
         if ((this.headerBuffer.a() == 0) && complete)
         {
            this.f = nsoftware.core.ibp31au.a(data);
            return;
         }
         this.headerBuffer.c(data);
         if (complete)
         {
            this.headerBuffer.e(nsoftware.core.ibp31dh.k);
         }
         if (this.cm())
         {
            base.k(false);
            nsoftware.core.j2cs.ibp31p.a(this.s);
         }
      }

      /// <summary>
      /// After an error is stored in ev, counting and the progress hook stop.
      /// </summary>
      public override void d(int length, byte[] data)
      {
         if (this.ev == null)
         {
            this.k += length;
            this.a(this.k, data);
         }
      }

      public override void e()
      {
         nsoftware.core.j2cs.ibp31p.a(this.s);
      }

      public override void ay(nsoftware.core.ibp31ez error)
      {
      }

      /// <summary>
      /// Progress hook that receives the running total k and the latest chunk; empty here and
      /// virtual so subclasses can override it.
      /// </summary>
      public virtual void a(long total, byte[] data)
      {
      }

      // Fields
       protected internal static byte[] ir = nsoftware.core.ibp31au.a(nsoftware.core.j2cs.ibp31d.a(" "));
       /// <summary>
       /// Shared byte forms of " " and "-", and two static flags, one true and one false.
       /// </summary>
       protected internal static byte[] it = nsoftware.core.ibp31au.a(nsoftware.core.j2cs.ibp31d.a("-"));
       protected internal static bool iu = true;
       protected internal static bool iv = false;
    }
    
    /// <summary>
    /// Error carrying the numeric code and message passed to the ibp31ez base, such as 0x12f, 0x130
    /// and 0x131 above.
    /// </summary>
    internal class ibp31s : nsoftware.core.ibp31ez
    {
       // Methods
       internal ibp31s(int code, nsoftware.core.j2cs.ibp31d message)
         : base(code, message)
       {
       }
    }
}
