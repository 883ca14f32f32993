/*
 * Runs one HTTP request at a time and parses the response as it arrives. A caller sets the URL,
 * headers, cookies, body and credentials, then starts a request through e, ap or al. That call
 * reaches o, which picks GET, POST, PUT or HEAD; a0 builds the request bytes, and sendRequest or
 * sendRequestWithBody sends them and blocks in waitForResponse. Incoming data reaches the override
 * c(byte[], bool), which moves ja from status line (0) through headers (1) and body (2) to done
 * (3), filling responseHeaders, transferredData and listener events. When a request ends in error,
 * o may follow a pending redirect or repeat after a 401, calling itself recursively once action is
 * cleared.
 */
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
    /// <summary>
    /// Request settings live in instance fields. reset() clears them, and aa() plus the start of o
    /// clear them per request. o throws 143 while action is non-zero, so one instance runs one
    /// request at a time.
    /// </summary>
    internal class ibp31ao : ibp31a6
    {
        internal static ibp31d ix;
        internal static ibp31d iy;
        /// <summary>
        /// Parser state that c(byte[], bool) reads and writes: 0 expects a status line, 1 reads
        /// header lines, 2 reads the body and 3 means finished. waitForResponse loops until it
        /// reaches 3, or 2 for action 3; ax also forces it to 3.
        /// </summary>
        protected internal int ja;
        /// <summary>
        /// Tells how the body length is known: 0 not yet, 1 Content-Length counted down in
        /// remainingLength, 2 chunked (size lines and chunk data), 3 reading trailer lines after
        /// the zero-size chunk. aa() and an interim status put it back to 0.
        /// </summary>
        private int bodyMode;
        /// <summary>
        /// Body destination, chosen when the headers end. 1 keeps data in transferredData, 2 hands
        /// it to b(data, ...) after a(0L) succeeded on a non-empty base.g, and 0 drops it; 0 is
        /// also set after a write error.
        /// </summary>
        protected internal int jc;
        /// <summary>
        /// Bytes still expected for a counted body or for the current chunk. ca() reports when it
        /// is 0, and o combines that with b0() to treat the request as complete.
        /// </summary>
        private int remainingLength;
        /// <summary>
        /// Body bytes counted over the whole response, used for progress events and the
        /// maxTransferredData cap; only aa() resets it.
        /// </summary>
        private long bytesReceived;
        private ibp31d url;
        private ibp31d scheme;
        private ibp31d host;
        private ibp31d path;
        private ibp31d user;
        private ibp31d password;
        private ibp31d authorization;
        private bool authorizationSet;
        private ibp31d accept;
        private ibp31d fromAddress;
        private ibp31d ifModifiedSince;
        private ibp31d referer;
        private ibp31d pragma;
        private ibp31d otherHeaders;
        private ibp31d statusLine;
        private ibp31d realm;
        private ibp31d qop;
        private ibp31d nonce;
        private ibp31d opaque;
        private ibp31d algorithm;
        private ibp31d cnonce;
        private int port;
        /// <summary>
        /// These three flags record which parts the caller's URL text contained. applyUrl rebuilds
        /// url with only those parts, even though host, port and path always receive values.
        /// </summary>
        private bool urlHasPort;
        private bool urlHasScheme;
        private bool urlHasPath;
        private byte[] postData;
        private ibp31d range;
        private ibp31d contentType;
        private int proxyMode;
        /// <summary>
        /// The constructor sets this to true through b(true). It is passed along whenever line
        /// reading is re-armed, in aa() and after each chunk.
        /// </summary>
        private bool singleLineMode;
        private ibp31d proxyUser;
        private ibp31d proxyPassword;
        private ibp31d proxyAuthorization;
        /// <summary>
        /// True when the owner is an ibp31a3. It lets openConnection accept an empty scheme and
        /// makes applyUrl call s(...).
        /// </summary>
        protected internal bool ba;
        private static char[] hexDigits;
        /// <summary>
        /// Non-zero while o runs a request. o refuses to start another (error 143) until its
        /// finally block sets this back to 0. Values follow o's switch: 1 GET, 2 POST, 3 HEAD, 4
        /// reset, 5 PUT.
        /// </summary>
        private int action = 0;
        private bool keepAlive = false;
        private ibp31d httpVersion = iy;
        private ibp31d userAgent = ibp31d.a("IPWorks HTTP/S Component - www.vendor.example");
        /// <summary>
        /// Digest nonce count. Each challenge that carries qop sets it to 0, and it rises before
        /// each Authorization header is built, so the first request after a challenge sends count
        /// 1.
        /// </summary>
        private int nonceCount = 0;
        private ibp31d proxyServer = ibp31d.a("");
        private int proxyPort = 80;
        private ibp31d customMethod = ibp31d.a("");
        private ibp31d requestMethod = ibp31d.a("");
        /// <summary>
        /// With 0, checkStatus drops every redirect location and c ignores Location headers
        /// altogether. With 2, absolute locations that fail the check against the current scheme
        /// are also dropped.
        /// </summary>
        private int redirectMode = 0;
        /// <summary>
        /// Cap in bytes on body data kept in transferredData when jc is 1; 0 means no cap, and m
        /// turns negative values into 0.
        /// </summary>
        private int maxTransferredData = 65536;
        /// <summary>
        /// Bytes of the most recent request built by a0, kept after sending.
        /// </summary>
        protected internal byte[] kc = null;
        /// <summary>
        /// Parallel with cookieValues: index i in both holds one cookie, and a0 relies on that
        /// pairing when it writes the Cookie line.
        /// </summary>
        private ibp31h cookieNames = new ibp31h();
        private ibp31h cookieValues = new ibp31h();
        private ibp31bl responseHeaders = new ibp31bl();
        private ibp31bl transferredData = new ibp31bl();
        /// <summary>
        /// Non-empty while a redirect is pending. While it is set, c stops forwarding headers, body
        /// data and progress to the listener, and applyUrl clears digest state when the host
        /// changes.
        /// </summary>
        private ibp31d redirectLocation = ibp31d.a("");
        private int authScheme = 0;
        /// <summary>
        /// checkStatus flips this on every 401, so a repeated 401 during the retry turns it back
        /// off. o retries only while this and allowAuthRetry are true and authorization is
        /// non-empty.
        /// </summary>
        private bool retryAuth = false;
        private bool allowAuthRetry = true;
        /// <summary>
        /// Set when a WWW-Authenticate header arrives. A redirect keeps the current authorization
        /// only if this or authorizationSet is true.
        /// </summary>
        private bool authChallenged = false;
        /// <summary>
        /// The owner as ibp31ch, or null; every event forwarder below checks it before calling.
        /// </summary>
        private ibp31ch listener = null;

        /// <summary>
        /// listener and ba come from the type of owner, and base.m is set to 80 before reset()
        /// fills the per-request fields. ibp31ez exceptions from the y, z and t calls with 65536
        /// are swallowed, so construction still completes.
        /// </summary>
        public ibp31ao(object owner, object context) : base(owner, context)
        {
            b(true);
            if (owner is ibp31ch)
            {
                listener = (ibp31ch)owner;
            }
            ba = (owner is ibp31a3);
            try
            {
                y(65536);
                z(65536);
                t(65536);
            }
            catch (ibp31ez)
            {
            }
            base.m = 80;
            reset();
        }

        /// <summary>
        /// Sets keepAlive for later requests; with it off, a0 sends Connection: close under the
        /// version check. Turning it off while c3() holds also calls bu() inside the lock on s.
        /// </summary>
        public void c(bool enabled)
        {
            keepAlive = enabled;
            lock (((ibp31dh)this).s)
            {
                if (!enabled && c3())
                {
                    bu();
                }
            }
        }

        public bool b4()
        {
            bool result = keepAlive;
            return result;
        }

        public int by()
        {
            int result = proxyMode;
            return result;
        }

        public void r(int mode)
        {
            proxyMode = mode;
            return;
        }

        /// <summary>
        /// Replaces the URL through an() and runs action 1, which sends GET unless customMethod is
        /// non-empty.
        /// </summary>
        public void ap(ibp31d newUrl)
        {
            an(newUrl);
            e(1);
            return;
        }

        /// <summary>
        /// Same as ap, but runs action 2: POST with postData and any upload file as the body.
        /// </summary>
        public void al(ibp31d newUrl)
        {
            an(newUrl);
            e(2);
            return;
        }

        /// <summary>
        /// Adds one cookie, with name and value at the same index of the two lists. Duplicate names
        /// are not merged, so each one is sent.
        /// </summary>
        public void f(ibp31d name, ibp31d value)
        {
            cookieNames.e(name);
            cookieValues.e(value);
            return;
        }

        /// <summary>
        /// The target is chosen only when c3() is false. proxyServer wins when set; otherwise the
        /// URL host and port are used when scheme passes e("http"), or when scheme is empty and ba
        /// is true. Other schemes fail with 153 and an empty host fails with 152.
        /// </summary>
        private void openConnection()
        {
            if (!c3())
            {
                if (host.b() == 0)
                {
                    throw new ibp31bz(152);
                }
                if (proxyServer.b() > 0)
                {
                    a2(proxyServer);
                    x(proxyPort);
                }
                else if (scheme.e("http"))
                {
                    a2(host);
                    x(port);
                }
                else if (scheme.e("") && ba)
                {
                    a2(host);
                    x(port);
                }
                else
                {
                    throw new ibp31bz(153);
                }
                cn();
            }
            // base.f is cleared on every call, including on a reused connection. Without this,
            // waitForResponse's first loop could accept a status line left from an earlier
            // exchange instead of waiting for this one.
            lock (((ibp31dh)this).s)
            {
                base.f = null;
                k(true);
            }
        }

        public byte[] a0(ibp31d method)
        {
            requestMethod = method;
            ibp31m request = new ibp31m(ibp31d.a(ibp31d.a(method, ibp31d.a(" "))));
            // The default port is 80 when c7() returns 3 and 443 otherwise. For example, port 8443
            // with c7() not 3 gives false, so ":8443" is added to the proxy target and the Host
            // line.
            bool defaultPort = c7() == 3 ? port == 80 : port == 443;
            if (proxyServer.b() > 0)
            {
                request.a(ibp31d.a(ibp31d.a(ibp31d.a(scheme, ibp31d.a("://")), host)));
                if (!defaultPort)
                {
                    request.a(":" + port);
                }
            }
            // When otherHeaders is longer than 4 characters, its first five are tested against
            // "host:". A caller's Host header therefore suppresses the generated one only if it is
            // the first line of otherHeaders.
            ibp31d headerStart = ibp31d.a(otherHeaders.b() > 4 ? otherHeaders.a(0, 5) : "");
            bool hasHost = headerStart.e("host:");
            request.a(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a(path, ibp31d.a(" HTTP/")), httpVersion), ibp31dh.g)));
            if (!hasHost)
            {
                request.a(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a("Host: "), host), ibp31d.a(defaultPort ? "" : ":" + port)), ibp31dh.g)));
            }
            if (authorization.b() > 0)
            {
                request.a(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a("Authorization: "), authorization), ibp31dh.g)));
            }
            if (proxyAuthorization.b() > 0)
            {
                request.a(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a("Proxy-Authorization: "), proxyAuthorization), ibp31dh.g)));
            }
            if (accept.b() > 0)
            {
                request.a(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a("Accept: "), accept), ibp31dh.g)));
            }
            if (fromAddress.b() > 0)
            {
                request.a(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a("From: "), fromAddress), ibp31dh.g)));
            }
            if (userAgent.b() > 0)
            {
                request.a(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a("User-Agent: "), userAgent), ibp31dh.g)));
            }
            if (ifModifiedSince.b() > 0)
            {
                request.a(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a("If-Modified-Since: "), ifModifiedSince), ibp31dh.g)));
            }
            if (referer.b() > 0)
            {
                request.a(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a("Referer: "), referer), ibp31dh.g)));
            }
            if (pragma.b() > 0)
            {
                request.a(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a("Pragma: "), pragma), ibp31dh.g)));
            }
            // Range and Connection: close are sent only when httpVersion passes the c test against
            // iy.
            if (httpVersion.c(ibp31d.a(iy)))
            {
                if (range.b() > 0)
                {
                    request.a(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a("Range: bytes="), range), ibp31dh.g)));
                }
                if (!keepAlive)
                {
                    request.a(ibp31d.a(ibp31d.a(ibp31d.a("Connection: close"), ibp31dh.g)));
                }
            }
            // Pairs are written as name=value and separated by "; ". For example, cookies a=1 and
            // b=2 give "Cookie: a=1; b=2".
            if (b3() > 0)
            {
                request.a("Cookie: ").a(cookieNames.b(0)).a("=").a(cookieValues.b(0));
                int count;
                int index;
                for (count = b3(), index = 1; index < count; index++)
                {
                    request.a("; ").a(cookieNames.b(index)).a("=").a(cookieValues.b(index));
                }
                request.a(ibp31d.a(ibp31dh.g));
            }
            // Counts postData plus the upload length. For example, 10 bytes of postData and an
            // uploadFileLength() of 90 give Content-Length: 100. Action 2 sends Content-Length
            // even when this is 0.
            long length = postData.Length + uploadFileLength();
            if (length > 0L && contentType.b() > 0)
            {
                request.a(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a("Content-Type: "), contentType), ibp31dh.g)));
            }
            if (length > 0L || action == 2)
            {
                request.a(ibp31d.a(ibp31d.a(ibp31d.a("Content-Length: " + length), ibp31dh.g)));
            }
            if (otherHeaders.b() > 0)
            {
                request.a(ibp31d.a(otherHeaders));
            }
            request.a(ibp31d.a(ibp31dh.g));
            byte[] result = request.b().d();
            return result;
        }

        /// <summary>
        /// Sends the request headers. waitForResponse sits in finally, so the response is read even
        /// when sending throws; if waitForResponse also throws, its exception replaces the send
        /// error.
        /// </summary>
        private void sendRequest(ibp31d method)
        {
            openConnection();
            kc = a0(method);
            try
            {
                base.c(kc);
            }
            finally
            {
                waitForResponse();
            }
        }

        /// <summary>
        /// After the headers it writes postData and then, when base.h is non-empty, calls
        /// base.a(ibp31a6.iu, 2). base.k is zeroed first. a1(0) and a3(0) bracket the upload only
        /// when no redirect is pending.
        /// </summary>
        private void sendRequestWithBody(ibp31d method)
        {
            openConnection();
            kc = a0(method);
            try
            {
                base.c(kc);
                if (postData.Length + uploadFileLength() > 0L)
                {
                    base.k = 0L;
                    if (redirectLocation.b() == 0)
                    {
                        a1(0);
                    }
                    if (postData.Length > 0)
                    {
                        ((ibp31fj)this).b(postData, 2);
                    }
                    if (base.h.b() > 0)
                    {
                        base.a(ibp31a6.iu, 2);
                    }
                    if (redirectLocation.b() == 0)
                    {
                        a3(0);
                    }
                }
            }
            finally
            {
                waitForResponse();
            }
        }

        /// <summary>
        /// Returns the result of the second tokens.b() call, which callers treat as the status
        /// code. Any exception, including one from a null line, becomes ibp31bz 151 with the line
        /// quoted in the message.
        /// </summary>
        protected internal ibp31d aq(ibp31d line)
        {
            ibp31a tokens = new ibp31a(line);
            ibp31d message;
            try
            {
                tokens.b();
                return tokens.b();
            }
            catch (System.Exception)
            {
                message = line != null ? ibp31d.a(ibp31d.a(ibp31d.a("Http protocol error. Cannot parse status line \""), line), ibp31d.a("\".")) : ibp31d.a("Http protocol error. Cannot parse status line.");
                throw new ibp31bz(151, message);
            }
        }

        /// <summary>
        /// Returns the text that follows the code: the code's offset in line, plus its length, plus
        /// one for the separator. On any failure it returns ibp31dh.d instead of throwing, because
        /// c only passes this text along.
        /// </summary>
        protected internal ibp31d aw(ibp31d line)
        {
            ibp31a tokens = new ibp31a(line);
            try
            {
                tokens.b();
                ibp31d code = tokens.b();
                return ibp31d.a(line.a(line.f(ibp31d.a(code)) + code.b() + 1));
            }
            catch (System.Exception)
            {
                return ibp31dh.d;
            }
        }

        /// <summary>
        /// True when the code read from statusLine passes g("2"). A parse error gives false rather
        /// than an exception.
        /// </summary>
        protected internal bool b0()
        {
            try
            {
                return aq(statusLine).g("2");
            }
            catch (ibp31ez)
            {
                return false;
            }
        }

        /// <summary>
        /// True once no bytes of a counted body or current chunk remain.
        /// </summary>
        protected internal bool ca()
        {
            bool result = remainingLength == 0;
            return result;
        }

        private void waitForResponse()
        {
            try
            {
                lock (((ibp31dh)this).s)
                {
                    // Skips interim responses: cr() is called until a status line exists and its
                    // code no longer passes the "1" test.
                    while (base.f == null || aq(base.f).g("1"))
                    {
                        cr();
                    }
                    // Calls dj() until c sets ja to 3. For action 3 it stops at ja 2, because a
                    // HEAD response carries no body.
                    for (; ; )
                    {
                        if (ja == 3)
                        {
                            break;
                        }
                        if (ja == 2 && action == 3)
                        {
                            break;
                        }
                        dj();
                    }
                }
                // checkStatus runs outside the lock. If it throws, co() still runs but the a3(1)
                // event below does not.
                checkStatus();
            }
            finally
            {
                co();
            }
            // a3(1) fires only after a successful status, when body bytes arrived and no redirect
            // is pending.
            if (bytesReceived != 0L && redirectLocation.b() == 0)
            {
                a3(1);
            }
        }

        /// <summary>
        /// Throws unless the status is wanted. A set range requires code 206 and otherwise fails
        /// with 155; a code that fails g("2") fails with 151, carrying the statusLine text after
        /// its first space. Before throwing, it decides whether the pending redirect stands and
        /// toggles retryAuth on 401.
        /// </summary>
        private void checkStatus()
        {
            ibp31d status = aq(statusLine);
            if (range.b() > 0 && !status.c("206"))
            {
                throw new ibp31bz(155);
            }
            if (!status.g("2"))
            {
                // The condition groups as: (action 1 or 3 with code 304 or 305) or redirectMode 0
                // or (redirectMode 2 with an absolute location that fails the scheme-plus-":"
                // test). Any of these clears redirectLocation, so o will not follow it.
                if ((action == 1 || action == 3) && (status.c("304") || status.c("305")) || (redirectMode == 0 || redirectMode == 2 && redirectLocation.f("://") != -1 && !redirectLocation.g(ibp31d.a(ibp31d.a(scheme, ibp31d.a(":"))))))
                {
                    redirectLocation = ibp31d.a("");
                }
                if (status.c("401"))
                {
                    retryAuth = !retryAuth;
                }
                throw new ibp31bz(151, ibp31d.a("HTTP protocol error. " + statusLine.a(statusLine.a(' ') + 1) + "."));
            }
        }

        /// <summary>
        /// Returns 0 when base.h is empty; otherwise it returns the a() result of an ibp31e built
        /// from base.h. It is called twice per body request, once in a0 and once in
        /// sendRequestWithBody.
        /// </summary>
        private long uploadFileLength()
        {
            long result;
            if (base.h.b() == 0)
            {
                result = 0L;
            }
            else
            {
                result = new ibp31e(ibp31d.a(base.h)).a();
            }
            return result;
        }

        /// <summary>
        /// Radix 10 uses int.Parse; other radixes use Convert.ToInt32(text, radix), so "ff" with
        /// radix 16 gives 255. Negative values, overflow and bad digits all end in ibp31bz 151
        /// quoting the text. With radix 16, "FFFFFFFF" parses to -1 and is rejected by the sign
        /// check.
        /// </summary>
        private int parseNonNegative(ibp31d text, int radix)
        {
            try
            {
                int value = radix == 10 ? int.Parse(ibp31d.a(text)) : System.Convert.ToInt32(ibp31d.a(text), radix);
                if (value >= 0)
                {
                    return value;
                }
            }
            catch (System.Exception)
            {
            }
            throw new ibp31bz(151, ibp31d.a(ibp31d.a(ibp31d.a("HTTP protocol error. Value "), text), ibp31d.a(" not valid.")));
        }

        /// <summary>
        /// Reads the value of name= from a challenge; a missing name gives ibp31dh.d. A leading
        /// quote is skipped and counted in quoteDepth. A comma ends the value only at depth 0, and
        /// a quote just before that comma or at the end is dropped. For qop in 'qop="auth",
        /// nonce="n"', start lands after the quote, the closing quote brings depth to 0, the comma
        /// sets end, and end-- drops the quote, giving auth.
        /// </summary>
        internal static ibp31d a(ibp31d header, ibp31d name)
        {
            int start = 0;
            int end = -1;
            int quoteDepth = 0;
            start = header.f(ibp31d.a(ibp31d.a(name, ibp31d.a("="))));
            ibp31d result;
            if (start == -1)
            {
                result = ibp31dh.d;
            }
            else
            {
                // Moves start past the name and its "=".
                start += name.b() + 1;
                if (header.b(start) == '"')
                {
                    start = start + (quoteDepth = quoteDepth + 1);
                }
                int index;
                for (index = start; end == -1 && index < header.b(); index++)
                {
                    switch (header.b(index))
                    {
                        case ',':
                            if (quoteDepth == 0)
                            {
                                end = index;
                            }
                            if (end > 0 && header.b(end - 1) == '"')
                            {
                                end--;
                            }
                            break;
                        case '"':
                            quoteDepth--;
                            break;
                    }
                }
                // With no closing comma, the value runs to the end of header, minus a final quote.
                if (end == -1)
                {
                    end = header.b();
                    if (header.b(end - 1) == '"')
                    {
                        end--;
                    }
                }
                result = ibp31d.a(header.a(start, end));
            }
            return result;
        }

        /// <summary>
        /// Any non-empty WWW-Authenticate value overwrites qop, algorithm, realm, nonce and opaque
        /// and returns true; an empty value returns false and changes nothing. algorithm defaults
        /// to MD5. A qop containing "auth" is narrowed to exactly "auth", anything else is emptied.
        /// </summary>
        private bool parseDigestChallenge(ibp31d challenge)
        {
            bool result;
            if (challenge.b() == 0)
            {
                result = false;
            }
            else
            {
                qop = a(challenge, ibp31d.a("qop"));
                algorithm = a(challenge, ibp31d.a("algorithm"));
                if (algorithm.b() == 0)
                {
                    algorithm = ibp31d.a("MD5");
                }
                realm = a(challenge, ibp31d.a("realm"));
                nonce = a(challenge, ibp31d.a("nonce"));
                opaque = a(challenge, ibp31d.a("opaque"));
                if (qop.b() > 0)
                {
                    if (qop.f("auth") >= 0)
                    {
                        qop = ibp31d.a("auth");
                    }
                    else
                    {
                        qop = ibp31d.a("");
                    }
                    // A cnonce that passes g("*") is kept as given. Otherwise a fresh one is
                    // hashed from the challenge fields plus j2cs.ibp31k.a().
                    if (qop.b() > 0 && !cnonce.g("*"))
                    {
                        cnonce = ibp31d.a(string.Concat(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a(qop, algorithm), realm), nonce), opaque)), j2cs.ibp31k.a()));
                        cnonce = hashHex(6, cnonce);
                    }
                    // nonceCount restarts only for challenges that carry qop.
                    nonceCount = 0;
                }
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Handles each incoming piece. The piece is a whole line in states 0 and 1 and for
        /// chunk-size and trailer reads, and body bytes otherwise. Steps that finish the response
        /// set ja to 3 and call ibp31p.a on s, the object waitForResponse holds while it loops on
        /// ja.
        /// </summary>
        public override void c(byte[] data, bool lineComplete)
        {
            ibp31d message, line, headerName, headerValue;
            ibp31a cookieTokens;
            ibp31d cookieExpires, cookieDomain, cookiePath;
            bool cookieSecure;
            ibp31d cookieName, cookieValue, cookiePart;
            int separator;
            ibp31d attributeName, attributeValue;
            int readSize;
            ibp31d trailerLine, trailerName, trailerValue;
            int keepLength;
            int currentState = ja;
            switch (currentState)
            {
                // statusLine is taken from base.f right after base.c handles the line. A code that
                // int.Parse cannot read is passed to f and ay(ev), but parsing still moves on to
                // headers.
                case 0:
                    base.c(data, lineComplete);
                    ja = 1;
                    statusLine = base.f;
                    responseHeaders.b();
                    try
                    {
                        this.a(b7(), int.Parse(ibp31d.a(aq(statusLine))), aw(statusLine));
                    }
                    catch (System.Exception)
                    {
                        message = statusLine != null ? ibp31d.a(ibp31d.a(ibp31d.a("Http protocol error. Cannot parse status line \""), statusLine), ibp31d.a("\".")) : ibp31d.a("Http protocol error. Cannot parse status line.");
                        ((ibp31ff)this).f(new ibp31ez(151, message));
                        ay(ev);
                    }
                    k(true);
                    break;
                // Each non-empty header line is kept in responseHeaders and, unless a redirect is
                // pending, forwarded through az. The name is then passed through c() before it is
                // matched.
                case 1:
                    if (data.Length > 0)
                    {
                        responseHeaders.c(data).e(ibp31dh.k);
                        line = ibp31au.a(data);
                        headerName = ibp31cc.b(line);
                        headerValue = ibp31cc.a(line);
                        if (redirectLocation.b() == 0)
                        {
                            az(headerName, headerValue);
                        }
                        headerName = ibp31d.a(headerName.c());
                        // Location is taken only when redirectMode is non-zero and the status
                        // passes g("3"). A parse error leaves redirectLocation unchanged.
                        if (headerName.g("location") && redirectMode != 0)
                        {
                            try
                            {
                                if (aq(statusLine).g("3"))
                                {
                                    redirectLocation = headerValue;
                                }
                            }
                            catch (ibp31ez)
                            {
                            }
                        }
                        else if (headerName.g("www-authenticate"))
                        {
                            authChallenged = true;
                            if (parseDigestChallenge(headerValue))
                            {
                                updateAuthorization();
                            }
                        }
                        else if (headerName.g("content-length") && bodyMode == 0)
                        {
                            try
                            {
                                remainingLength = parseNonNegative(headerValue, 10);
                                bodyMode = 1;
                            }
                            catch (ibp31ez lengthError)
                            {
                                ay(lengthError);
                                try
                                {
                                    base.e(false);
                                }
                                catch (ibp31ez)
                                {
                                }
                            }
                        }
                        else if (headerName.g("transfer-encoding"))
                        {
                            bodyMode = 2;
                        }
                        else if (headerName.g("set-cookie"))
                        {
                            cookieTokens = new ibp31a(headerValue, ibp31d.a(";"));
                            cookieExpires = ibp31d.a("");
                            cookieDomain = ibp31d.a("");
                            cookiePath = ibp31d.a("");
                            cookieSecure = false;
                            cookieName = ibp31d.a("");
                            cookieValue = ibp31d.a("");
                            try
                            {
                                cookiePart = cookieTokens.b().a();
                                separator = cookiePart.f("=");
                                cookieName = ibp31d.a(cookiePart.a(0, separator));
                                cookieValue = ibp31d.a(cookiePart.a(separator + 1));
                                for (; ; )
                                {
                                    cookiePart = cookieTokens.b().a();
                                    separator = cookiePart.f("=");
                                    attributeName = separator == -1 ? cookiePart : ibp31d.a(cookiePart.a(0, separator));
                                    attributeValue = separator == -1 ? ibp31d.a("") : ibp31d.a(cookiePart.a(separator + 1));
                                    if (attributeName.e("expires"))
                                    {
                                        cookieExpires = attributeValue;
                                    }
                                    else if (attributeName.e("domain"))
                                    {
                                        cookieDomain = attributeValue;
                                    }
                                    else if (attributeName.e("path"))
                                    {
                                        cookiePath = attributeValue;
                                    }
                                    else if (attributeName.e("secure"))
                                    {
                                        cookieSecure = true;
                                    }
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                            a0(cookieName, cookieValue, cookieExpires, cookieDomain, cookiePath, cookieSecure);
                        }
                    }
                    else
                    {
                        try
                        {
                            if (base.f == null || aq(base.f).g("1"))
                            {
                                ja = 0;
                                bodyMode = 0;
                                break;
                            }
                        }
                        catch (ibp31ez statusError)
                        {
                            ay(statusError);
                        }
                        // A Content-Length of 0 finishes at once, without entering the body state.
                        if (bodyMode == 1 && remainingLength == 0)
                        {
                            ja = 3;
                            ibp31p.a(((ibp31dh)this).s);
                            break;
                        }
                        // Otherwise the body state starts. The destination jc is chosen, and a1(1)
                        // raised, only when no redirect is pending.
                        ja = 2;
                        if (redirectLocation.b() == 0)
                        {
                            if (base.g.b() > 0)
                            {
                                try
                                {
                                    ((ibp31a6)this).a(0L);
                                    jc = 2;
                                }
                                catch (ibp31ez fileError)
                                {
                                    ((ibp31ff)this).f(fileError);
                                    ay(fileError);
                                }
                            }
                            else
                            {
                                jc = 1;
                            }
                            a1(1);
                        }
                        // For counted or unknown lengths, the next read asks for remainingLength
                        // bytes when that is below db(), else db(). Chunked bodies skip this call;
                        // their first data is handled as a chunk-size line in state 2.
                        if (bodyMode != 2)
                        {
                            readSize = bodyMode == 1 && remainingLength < db() ? remainingLength : db();
                            base.a(ibp31dh.b, readSize, false);
                        }
                    }
                    break;
                case 2:
                    // A chunk-size line is parsed as hex, so "1a" gives remainingLength 26 and a
                    // read of min(26, 65536). Size 0 switches to trailers. Empty lines, such as
                    // the line end after chunk data, are skipped by the length test.
                    if (bodyMode == 2 && lineComplete != false)
                    {
                        if (data.Length > 0)
                        {
                            try
                            {
                                remainingLength = parseNonNegative(ibp31au.a(data).a(), 16);
                                if (remainingLength == 0)
                                {
                                    bodyMode = 3;
                                }
                                else
                                {
                                    base.a(ibp31dh.b, System.Math.Min(remainingLength, 65536), false);
                                }
                            }
                            catch (ibp31ez chunkError)
                            {
                                ay(chunkError);
                                try
                                {
                                    base.e(false);
                                }
                                catch (ibp31ez)
                                {
                                }
                            }
                        }
                    }
                    else if (bodyMode == 3)
                    {
                        if (data.Length > 0)
                        {
                            responseHeaders.c(data).e(ibp31dh.k);
                            trailerLine = ibp31au.a(data);
                            trailerName = ibp31cc.b(trailerLine);
                            trailerValue = ibp31cc.a(trailerLine);
                            if (redirectLocation.b() == 0)
                            {
                                az(trailerName, trailerValue);
                            }
                        }
                        else
                        {
                            ja = 3;
                            ibp31p.a(((ibp31dh)this).s);
                        }
                    }
                    else
                    {
                        // remainingLength drops even while a redirect is pending, so the body is
                        // still consumed. Only delivery to the listener, transferredData and the
                        // file is skipped.
                        remainingLength -= data.Length;
                        if (redirectLocation.b() == 0)
                        {
                            bytesReceived += data.Length;
                            a2(1, bytesReceived, data);
                            if (jc == 1)
                            {
                                if (maxTransferredData == 0 || bytesReceived <= maxTransferredData)
                                {
                                    transferredData.c(data);
                                }
                                else
                                {
                                    // Keeps only the part that fits under the cap. With cap 65536
                                    // and bytesReceived rising from 65000 to 66000 on a 1000-byte
                                    // piece, keepLength is 536. Later pieces give a negative value
                                    // and are dropped.
                                    keepLength = (int)(maxTransferredData - (bytesReceived - data.Length));
                                    if (keepLength > 0)
                                    {
                                        transferredData.a(data, 0, keepLength);
                                    }
                                }
                            }
                            else if (jc == 2)
                            {
                                try
                                {
                                    b(data, ibp31dh.b);
                                }
                                catch (ibp31ez writeError)
                                {
                                    // After a write error jc becomes 0, so the rest of the body is
                                    // counted but not written.
                                    jc = 0;
                                    ((ibp31ff)this).f(writeError);
                                    ay(writeError);
                                }
                            }
                        }
                        currentState = bodyMode;
                        switch (currentState)
                        {
                            // Once a chunk is fully read, the same line-read call used in aa() is
                            // restored so the next chunk-size line can be parsed. When a chunk has
                            // fewer bytes left than db(), t() narrows the read.
                            case 2:
                                if (remainingLength == 0)
                                {
                                    base.a(ibp31dh.k, db(), singleLineMode);
                                }
                                else if (remainingLength < db())
                                {
                                    t(remainingLength);
                                }
                                break;
                            // A counted body that reaches zero finishes the response and signals
                            // waiters on s.
                            case 1:
                                if (remainingLength == 0)
                                {
                                    ja = 3;
                                    ibp31p.a(((ibp31dh)this).s);
                                }
                                else if (remainingLength < db())
                                {
                                    t(remainingLength);
                                }
                                break;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Overridable hook run by action 4; here it only calls reset().
        /// </summary>
        protected internal virtual void b9()
        {
            reset();
        }

        /// <summary>
        /// Empties the URL parts, headers, digest state, proxy credentials, base.h and base.g, sets
        /// port 80 and empty postData, and drops all cookies through p(0). keepAlive, httpVersion,
        /// userAgent, proxyServer, proxyPort, redirectMode and maxTransferredData keep their
        /// values.
        /// </summary>
        private void reset()
        {
            port = 80;
            postData = ibp31dh.b;
            url = scheme = host = path = contentType = accept = fromAddress = ifModifiedSince = referer = pragma = otherHeaders = statusLine = base.h = base.g = customMethod = proxyUser = proxyPassword = proxyAuthorization = redirectLocation = range = qop = algorithm = realm = nonce = opaque = cnonce = ibp31d.a("");
            user = password = authorization = ibp31dh.d;
            authorizationSet = false;
            try
            {
                p(0);
            }
            catch (ibp31ez)
            {
            }
        }

        /// <summary>
        /// o calls this under the lock before each request, so counters, bodyMode and jc from an
        /// earlier response cannot leak into the new one.
        /// </summary>
        internal void aa()
        {
            base.aa();
            base.a(ibp31dh.k, 65536, singleLineMode);
            remainingLength = 0;
            bytesReceived = 0L;
            bodyMode = 0;
            jc = 0;
        }

        public void e(int method)
        {
            o(method);
        }

        /// <summary>
        /// Method 0 only calls bu(). Any other method runs one request under the action guard.
        /// Errors thrown while sending are passed to f rather than propagating directly, and the
        /// finally block then chooses between redirect, auth retry and rethrow.
        /// </summary>
        protected internal void o(int method)
        {
            if (method == 0)
            {
                bu();
            }
            else
            {
                // Testing and setting action inside the lock on s keeps two overlapping calls from
                // both passing the 0 check.
                lock (((ibp31dh)this).s)
                {
                    if (action != 0)
                    {
                        throw new ibp31bz(143);
                    }
                    aa();
                    action = method;
                }
                statusLine = ibp31d.a("");
                redirectLocation = ibp31d.a("");
                ja = 0;
                responseHeaders.b();
                transferredData.b();
                authChallenged = false;
                try
                {
                    switch (method)
                    {
                        case 1:
                            sendRequest(customMethod.b() > 0 ? customMethod : ibp31d.a("GET"));
                            break;
                        case 2:
                            sendRequestWithBody(customMethod.b() > 0 ? customMethod : ibp31d.a("POST"));
                            break;
                        case 5:
                            sendRequestWithBody(customMethod.b() > 0 ? customMethod : ibp31d.a("PUT"));
                            break;
                        case 3:
                            sendRequest(customMethod.b() > 0 ? customMethod : ibp31d.a("HEAD"));
                            break;
                        case 4:
                            b9();
                            break;
                    }
                }
                catch (ibp31ez requestError)
                {
                    ((ibp31ff)this).f(requestError);
                }
                finally
                {
                    co();
                    lock (((ibp31dh)this).s)
                    {
                        // action goes back to 0 before any redirect or retry; otherwise the
                        // recursive o calls below would fail the busy check with 143.
                        action = 0;
                        // A 2xx status with no outstanding body bytes sets ev to null, so the
                        // request ends without a rethrow.
                        if (b0() && ca())
                        {
                            ev = null;
                        }
                        try
                        {
                            if (ev != null)
                            {
                                switch (ev.b())
                                {
                                    // Codes 151 and 32000 allow a pending redirect or an auth
                                    // retry, 201 calls base.e(false), and any other code is only
                                    // rethrown below.
                                    case 151:
                                    case 32000:
                                        if (redirectLocation.b() > 0)
                                        {
                                            // Authorization survives a redirect only when
                                            // authorizationSet is true or this response carried a
                                            // challenge.
                                            if (!authChallenged && !authorizationSet)
                                            {
                                                authorization = ibp31d.a("");
                                            }
                                            bool[] followRedirect = new bool[1];
                                            followRedirect[0] = true;
                                            // The listener can veto the redirect by clearing
                                            // followRedirect[0].
                                            aw(redirectLocation, followRedirect);
                                            if (followRedirect[0])
                                            {
                                                ((ibp31ff)this).f(null);
                                                ibp31d previousHost = cc();
                                                ibp31d previousUrl = ibp31d.a(ibp31d.a(string.Concat(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a(cg(), ibp31d.a("://")), cc()), ibp31d.a(":"))), cj())), b1());
                                                // An absolute location replaces the whole URL. A
                                                // relative one starting with "/" replaces the path;
                                                // any other is joined to path cut after path.d("/")
                                                // + 1 characters.
                                                if (redirectLocation.f("://") != -1)
                                                {
                                                    an(redirectLocation);
                                                }
                                                else
                                                {
                                                    ibp31d newPath = redirectLocation.g("/") ? redirectLocation : ibp31d.a(ibp31d.a(path.a(0, path.d("/") + 1)), redirectLocation);
                                                    ak(newPath);
                                                }
                                                // A redirect to the same scheme, host, port and path
                                                // is not followed: f receives a new ibp31bz 151 and
                                                // base.e(false) runs.
                                                if (previousUrl.c(ibp31d.a(ibp31d.a(ibp31d.a(string.Concat(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a(cg(), ibp31d.a("://")), cc()), ibp31d.a(":"))), cj())), b1()))))
                                                {
                                                    ((ibp31ff)this).f(new ibp31bz(151));
                                                    base.e(false);
                                                }
                                                else
                                                {
                                                    // A different host triggers base.e(false) before the
                                                    // request is sent again.
                                                    if (!previousHost.c(ibp31d.a(cc())))
                                                    {
                                                        base.e(false);
                                                    }
                                                    try
                                                    {
                                                        retryAuth = false;
                                                        allowAuthRetry = true;
                                                        // The redirected request runs as a nested o. If it
                                                        // throws with a code other than 301, f(null) and
                                                        // a(false, true) run and it is tried once more, and
                                                        // any error from that attempt propagates.
                                                        o(method);
                                                    }
                                                    catch (ibp31ez redirectError)
                                                    {
                                                        if (redirectError.b() != 301)
                                                        {
                                                            ((ibp31ff)this).f(null);
                                                            ((ibp31fj)this).a(false, true);
                                                            retryAuth = false;
                                                            allowAuthRetry = true;
                                                            o(method);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // retryAuth is still true when the nested call starts, so
                                        // a second 401 flips it off and that call does not retry
                                        // on its own. If the retry throws with a code other than
                                        // 301, one last attempt runs with allowAuthRetry false,
                                        // which blocks retries inside it; the finally sets it back
                                        // to true.
                                        if (allowAuthRetry && retryAuth && authorization.b() > 0)
                                        {
                                            ((ibp31ff)this).f(null);
                                            try
                                            {
                                                o(method);
                                            }
                                            catch (ibp31ez retryError)
                                            {
                                                if (allowAuthRetry && retryError.b() != 301)
                                                {
                                                    ((ibp31ff)this).f(null);
                                                    ((ibp31fj)this).a(false, true);
                                                    retryAuth = false;
                                                    allowAuthRetry = false;
                                                    try
                                                    {
                                                        o(method);
                                                    }
                                                    finally
                                                    {
                                                        allowAuthRetry = true;
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    case 201:
                                        base.e(false);
                                        break;
                                }
                            }
                        }
                        finally
                        {
                            // These are cleared on every exit, so the next request starts with no
                            // pending redirect or retry, even when ev is rethrown.
                            redirectLocation = ibp31dh.d;
                            retryAuth = false;
                            ao();
                        }
                        if (ev != null)
                        {
                            throw ev;
                        }
                    }
                }
            }
        }

        public ibp31d ck()
        {
            ibp31d result = url;
            return result;
        }

        /// <summary>
        /// Records which URL parts the caller wrote before parseUrl fills scheme, host, port and
        /// path. colonIndex 11 with slashIndex 16 gives urlHasPort true. colonIndex 6 with
        /// slashIndex 4 gives false, so a ":" after the first "/" is not read as a port.
        /// </summary>
        public void an(ibp31d newUrl)
        {
            url = ibp31au.c(newUrl);
            ibp31d trimmed = ibp31d.a(url.c().Trim());
            int index = trimmed.f("://");
            urlHasScheme = !(index == -1);
            index = index == -1 ? 0 : index + 3;
            int colonIndex = trimmed.a(":", index);
            int slashIndex = trimmed.a("/", index);
            urlHasPort = colonIndex != -1 && (slashIndex == -1 || colonIndex < slashIndex);
            urlHasPath = !(slashIndex == -1);
            parseUrl();
            return;
        }

        /// <summary>
        /// Tries System.UriBuilder on the URL text first. When its constructor throws, ibp31fs
        /// parses the raw url instead.
        /// </summary>
        private void parseUrl()
        {
            ibp31fs parts = null;
            try
            {
                parts = new ibp31fs(new System.UriBuilder(ibp31d.a(url)));
            }
            catch (System.Exception)
            {
            }
            if (parts == null)
            {
                parts = new ibp31fs(url);
            }
            applyUrl(parts);
            return;
        }

        /// <summary>
        /// Used after ak changes the path, and a missing leading "/" is added first. A path
        /// containing "?" skips UriBuilder, as does any UriBuilder failure, and goes to the
        /// ibp31fs(scheme, host, port, path) constructor.
        /// </summary>
        private void rebuildUrlFromParts()
        {
            ibp31fs parts = null;
            if (!path.g("/"))
            {
                path = ibp31d.a(ibp31d.a("/"), path);
            }
            try
            {
                int queryIndex = path.a('?');
                if (queryIndex == -1)
                {
                    parts = new ibp31fs(new System.UriBuilder(ibp31d.a(scheme), ibp31d.a(host), port, ibp31d.a(path)));
                }
            }
            catch (System.Exception)
            {
            }
            if (parts == null)
            {
                parts = new ibp31fs(scheme, host, port, path);
            }
            applyUrl(parts);
            return;
        }

        /// <summary>
        /// Single place where scheme, host, port and path are set. When c3() holds and host, scheme
        /// or port changes, a(false, true) runs under the lock first, with errors ignored. It ends
        /// with updateAuthorization, so a Digest header follows the new path.
        /// </summary>
        private void applyUrl(ibp31fs parts)
        {
            // ReferenceEquals compares instances, not text, so during a redirect a different
            // ibp31d instance with the same host text still clears digest state.
            if (!object.ReferenceEquals(host, parts.b) && redirectLocation.b() > 0)
            {
                clearDigestState();
            }
            ibp31m builder;
            if (c3())
            {
                if (!host.c(ibp31d.a(parts.b)) || !scheme.c(ibp31d.a(parts.a)) || port != parts.c)
                {
                    try
                    {
                        lock (((ibp31dh)this).s)
                        {
                            ((ibp31fj)this).a(false, true);
                        }
                    }
                    catch (ibp31ez)
                    {
                    }
                }
            }
            scheme = parts.a;
            host = parts.b;
            try
            {
                if (ba)
                {
                    s(scheme.c("") ? 1 : 3);
                }
                // When parts.c is -1, the port passed to x falls back to 80 or 443 by c7(). port
                // is then taken from da(), not from parts.c.
                x(parts.c != -1 ? parts.c : (c7() == 3 ? 80 : 443));
            }
            catch (ibp31ez)
            {
            }
            port = da();
            path = parts.d;
            // An empty path becomes "/", so the request line always has a target.
            if (path.b() == 0)
            {
                path = ibp31d.a("/");
            }
            builder = new ibp31m();
            // url is rebuilt only from the parts flagged in an(). An input like "h/x" therefore
            // keeps that form instead of gaining the scheme and port that were filled in above.
            if (urlHasScheme)
            {
                builder.a(ibp31d.a(scheme)).a("://");
            }
            builder.a(ibp31d.a(host));
            if (urlHasPort)
            {
                builder.a(':').a(port.ToString());
            }
            if (urlHasPath)
            {
                builder.a(ibp31d.a(path));
            }
            url = builder.b();
            updateAuthorization();
            return;
        }

        public ibp31d cg()
        {
            ibp31d result = scheme;
            return result;
        }

        public ibp31d cc()
        {
            ibp31d result = host;
            return result;
        }

        public int cj()
        {
            int result = port;
            return result;
        }

        public ibp31d b1()
        {
            ibp31d result = path;
            return result;
        }

        /// <summary>
        /// An empty path clears urlHasPath, so url is rebuilt without a path while path itself
        /// becomes "/".
        /// </summary>
        public void ak(ibp31d newPath)
        {
            path = ibp31au.c(newPath);
            urlHasPath = path.b() > 0;
            rebuildUrlFromParts();
            return;
        }

        public ibp31d ch()
        {
            ibp31d result = proxyUser;
            return result;
        }

        /// <summary>
        /// Changing the proxy user or password recomputes proxyAuthorization as Basic, replacing
        /// any value given earlier through au.
        /// </summary>
        public void at(ibp31d value)
        {
            proxyUser = ibp31au.c(value);
            updateProxyAuthorization();
            a4(proxyUser);
            return;
        }

        public ibp31d ci()
        {
            ibp31d result = proxyPassword;
            return result;
        }

        public void am(ibp31d value)
        {
            proxyPassword = ibp31au.c(value);
            updateProxyAuthorization();
            a3(proxyPassword);
            return;
        }

        public ibp31d ce()
        {
            ibp31d result = proxyAuthorization;
            return result;
        }

        /// <summary>
        /// Sets the header value directly; a later at or am call replaces it.
        /// </summary>
        public void au(ibp31d value)
        {
            proxyAuthorization = value == null ? ibp31dh.d : value;
            return;
        }

        public ibp31d b6()
        {
            ibp31d result = proxyServer;
            return result;
        }

        public void @as(ibp31d value)
        {
            proxyServer = value != null ? value : ibp31dh.d;
            return;
        }

        public int bx()
        {
            int result = proxyPort;
            return result;
        }

        public void n(int value)
        {
            proxyPort = value;
            return;
        }

        public byte[] b8()
        {
            byte[] result = postData;
            return result;
        }

        public void b(byte[] value)
        {
            postData = ibp31au.g(value);
            return;
        }

        public void ar(ibp31d value)
        {
            contentType = value != null ? value : ibp31dh.d;
            return;
        }

        /// <summary>
        /// Forgets the last challenge when a redirect changes host. A cnonce that passes g("*") and
        /// an authorization with authorizationSet true are kept.
        /// </summary>
        private void clearDigestState()
        {
            realm = qop = nonce = opaque = algorithm = ibp31dh.d;
            if (!cnonce.g("*"))
            {
                cnonce = ibp31dh.d;
            }
            if (!authorizationSet)
            {
                authorization = ibp31dh.d;
            }
            return;
        }

        /// <summary>
        /// Runs whenever the URL or a challenge changes. With neither user nor password, the header
        /// is dropped. authScheme 0 builds Basic from user, ibp31dh.h and password through
        /// ibp31au.a(1, ...). authScheme 1 builds Digest only after a nonce has been received, and
        /// otherwise leaves authorization unchanged.
        /// </summary>
        private void updateAuthorization()
        {
            if (!authorizationSet)
            {
                if (user.b() == 0 && password.b() == 0)
                {
                    authorization = ibp31dh.d;
                }
                else
                {
                    switch (authScheme)
                    {
                        case 0:
                            authorization = ibp31d.a(ibp31d.a("Basic "), ibp31au.a(1, ibp31d.a(ibp31d.a(user, ibp31dh.h), password)));
                            break;
                        case 1:
                            if (nonce.b() > 0)
                            {
                                authorization = buildDigestAuthorization();
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Same Basic form as updateAuthorization, built from proxyUser and proxyPassword; when
        /// both are empty the header is cleared.
        /// </summary>
        private void updateProxyAuthorization()
        {
            proxyAuthorization = proxyUser.b() == 0 && proxyPassword.b() == 0 ? ibp31dh.d : ibp31d.a(ibp31d.a("Basic "), ibp31au.a(1, ibp31d.a(ibp31d.a(proxyUser, ibp31dh.h), proxyPassword)));
        }

        /// <summary>
        /// Fields are written in this order: username, realm, qop when set, algorithm, uri (the
        /// current path), nonce, nc, cnonce, response, opaque when set. nc and cnonce are written
        /// even when qop is empty.
        /// </summary>
        private ibp31d buildDigestAuthorization()
        {
            ibp31m header = new ibp31m(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a("Digest username=\""), cb()), ibp31d.a("\""))));
            header.a(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a(", realm=\""), realm), ibp31d.a("\""))));
            if (qop.b() > 0)
            {
                header.a(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a(", qop=\""), qop), ibp31d.a("\""))));
            }
            header.a(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a(", algorithm=\""), algorithm), ibp31d.a("\""))));
            header.a(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a(", uri=\""), b1()), ibp31d.a("\""))));
            header.a(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a(", nonce=\""), nonce), ibp31d.a("\""))));
            // nonceCount rises before computeDigestResponse reads it, so the nc in the header
            // matches the count hashed into the response.
            byte[] count = toHex(ibp31au.a(nonceCount = nonceCount + 1, 4));
            header.a(ibp31d.a(ibp31d.a(ibp31d.a(", nc="), ibp31au.b(count))));
            // A cnonce that passes g("*") is sent, and hashed, without its first character.
            ibp31d clientNonce = cnonce.g("*") ? ibp31d.a(cnonce.a(1)) : cnonce;
            header.a(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a(", cnonce=\""), clientNonce), ibp31d.a("\""))));
            header.a(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a(", response=\""), computeDigestResponse(clientNonce)), ibp31d.a("\""))));
            if (opaque.b() > 0)
            {
                header.a(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a(", opaque=\""), opaque), ibp31d.a("\""))));
            }
            ibp31d result = header.b();
            return result;
        }

        /// <summary>
        /// Computes H(H(ha1Source) h nonce h [nc h cnonce h qop h] H(ha2Source)), where h is
        /// ibp31dh.h and H is hashHex. ha1Source joins user, realm and password. ha2Source joins
        /// requestMethod and path, so it uses the method from the latest a0 call.
        /// </summary>
        private ibp31d computeDigestResponse(ibp31d clientNonce)
        {
            int hashAlgorithm = -1;
            ibp31d ha1Source = ibp31dh.d;
            // hashAlgorithm stays -1 unless algorithm passes g("MD5"); in that branch the code
            // uses 6.
            if (algorithm.g("MD5"))
            {
                hashAlgorithm = 6;
                ha1Source = ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a(cb(), ibp31dh.h), realm), ibp31dh.h), b5());
                // MD5-sess folds nonce and cnonce into ha1Source: H(user h realm h password) h
                // nonce h cnonce.
                if (algorithm.c("MD5-sess"))
                {
                    ha1Source = ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a(hashHex(hashAlgorithm, ha1Source), ibp31dh.h), nonce), ibp31dh.h), clientNonce);
                }
            }
            ibp31d ha2Source = ibp31d.a(ibp31d.a(requestMethod, ibp31dh.h), b1());
            // With qop auth-int, postData is also hashed into ha2Source.
            if (qop.e("auth-int"))
            {
                ha2Source = ibp31d.a(ha2Source, ibp31d.a(ibp31dh.h, hashHex(hashAlgorithm, ibp31au.b(b8()))));
            }
            ibp31d responseSource = ibp31d.a(nonce, ibp31dh.h);
            ibp31d count;
            if (qop.b() > 0)
            {
                count = ibp31au.b(toHex(ibp31au.a(nonceCount, 4)));
                responseSource = ibp31d.a(responseSource, ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a(count, ibp31dh.h), clientNonce), ibp31dh.h), qop), ibp31dh.h));
            }
            responseSource = ibp31d.a(responseSource, hashHex(hashAlgorithm, ha2Source));
            responseSource = hashHex(hashAlgorithm, hashHex(hashAlgorithm, ha1Source), responseSource);
            ibp31d result = responseSource;
            return result;
        }

        /// <summary>
        /// Turns text into bytes, passes them with hashAlgorithm to ibp31au.a, and returns the
        /// result as hex characters produced by toHex.
        /// </summary>
        private static ibp31d hashHex(int hashAlgorithm, ibp31d text)
        {
            byte[] bytes = ibp31au.b(text);
            bytes = ibp31au.a(hashAlgorithm, bytes);
            bytes = toHex(bytes);
            ibp31d result = ibp31au.b(bytes);
            return result;
        }

        /// <summary>
        /// Joins first and second with ibp31dh.h before hashing.
        /// </summary>
        private static ibp31d hashHex(int hashAlgorithm, ibp31d first, ibp31d second)
        {
            ibp31d result = hashHex(hashAlgorithm, ibp31d.a(ibp31d.a(first, ibp31dh.h), second));
            return result;
        }

        /// <summary>
        /// Writes two output bytes per input byte, high nibble first, so 0xAB reads hexDigits[10]
        /// and then hexDigits[11]. An empty input gives an empty array.
        /// </summary>
        private static byte[] toHex(byte[] bytes)
        {
            byte[] hex = new byte[bytes.Length * 2];
            int index;
            for (index = 0; index < bytes.Length; index++)
            {
                hex[index * 2] = (byte)hexDigits[bytes[index] >> 4 & 15];
                hex[index * 2 + 1] = (byte)hexDigits[bytes[index] & 15];
            }
            byte[] result = hex;
            return result;
        }

        public ibp31d cb()
        {
            ibp31d result = user;
            return result;
        }

        public ibp31d b5()
        {
            ibp31d result = password;
            return result;
        }

        public ibp31d cd()
        {
            ibp31d result = userAgent;
            return result;
        }

        public void az(ibp31d value)
        {
            userAgent = value != null ? value : ibp31dh.d;
            return;
        }

        public ibp31d cl()
        {
            ibp31d result = ifModifiedSince;
            return result;
        }

        public void ao(ibp31d value)
        {
            ifModifiedSince = value != null ? value : ibp31dh.d;
            return;
        }

        public ibp31d cf()
        {
            ibp31d result = referer;
            return result;
        }

        public void ay(ibp31d value)
        {
            referer = value != null ? value : ibp31dh.d;
            return;
        }

        public void ax(ibp31d value)
        {
            otherHeaders = ibp31a6.a(value);
            return;
        }

        public ibp31d b7()
        {
            ibp31d result = httpVersion;
            return result;
        }

        public void av(ibp31d value)
        {
            httpVersion = value != null ? value : ibp31dh.d;
            return;
        }

        public void q(int value)
        {
            redirectMode = value;
            return;
        }

        public int bz()
        {
            int result = maxTransferredData;
            return result;
        }

        /// <summary>
        /// Values of 0 or less become 0, which c treats as no cap on transferredData.
        /// </summary>
        public void m(int value)
        {
            maxTransferredData = value > 0 ? value : 0;
            return;
        }

        public int b3()
        {
            int result = cookieNames.c();
            return result;
        }

        /// <summary>
        /// Negative counts become 0, and both lists get the same size so their indexes stay paired.
        /// </summary>
        public void p(int count)
        {
            int size = count > 0 ? count : 0;
            cookieNames.c(size);
            cookieValues.c(size);
            return;
        }

        public byte[] b2()
        {
            byte[] result = transferredData.e();
            return result;
        }

        public void b(bool value)
        {
            singleLineMode = value;
            return;
        }

        /// <summary>
        /// Looks settings up by name. When setting.a() is true it returns the current value as
        /// text; when false it applies the value and returns ibp31dh.d. It uses the same setters as
        /// the public members, so KeepAlive can call bu() and the proxy credentials rebuild
        /// proxyAuthorization. Unknown names go to base.a5.
        /// </summary>
        protected internal override ibp31d a5(ibp31k setting)
        {
            ibp31d result;
            if (setting.a(ibp31d.a("HttpVersion")))
            {
                if (!setting.a())
                {
                    av(setting.f());
                    result = ibp31dh.d;
                }
                else
                {
                    result = b7();
                }
            }
            else if (setting.a(ibp31d.a("UserAgent")))
            {
                if (!setting.a())
                {
                    az(setting.f());
                    result = ibp31dh.d;
                }
                else
                {
                    result = cd();
                }
            }
            else if (setting.a(ibp31d.a("MaxTransferredData")))
            {
                if (!setting.a())
                {
                    m(setting.b());
                    result = ibp31dh.d;
                }
                else
                {
                    // Numbers and booleans come back as text through string.Concat with ibp31dh.d.
                    result = ibp31d.a(string.Concat(ibp31d.a(ibp31dh.d), bz()));
                }
            }
            else if (setting.a(ibp31d.a("KeepAlive")))
            {
                if (!setting.a())
                {
                    c(setting.d());
                    result = ibp31dh.d;
                }
                else
                {
                    result = ibp31d.a(string.Concat(ibp31d.a(ibp31dh.d), b4()));
                }
            }
            else if (setting.a(ibp31d.a("SingleLineMode")))
            {
                if (!setting.a())
                {
                    b(setting.d());
                    result = ibp31dh.d;
                }
                else
                {
                    result = ibp31d.a(string.Concat(ibp31d.a(ibp31dh.d), de()));
                }
            }
            else if (setting.a(ibp31d.a("ProxyAuthorization")))
            {
                if (!setting.a())
                {
                    au(setting.f());
                    result = ibp31dh.d;
                }
                else
                {
                    result = ce();
                }
            }
            else if (setting.a(ibp31d.a("ProxyPassword")))
            {
                if (!setting.a())
                {
                    am(setting.f());
                    result = ibp31dh.d;
                }
                else
                {
                    result = ci();
                }
            }
            else if (setting.a(ibp31d.a("ProxyUser")))
            {
                if (!setting.a())
                {
                    at(setting.f());
                    result = ibp31dh.d;
                }
                else
                {
                    result = ch();
                }
            }
            else if (setting.a(ibp31d.a("ProxyServer")))
            {
                if (!setting.a())
                {
                    @as(setting.f());
                    result = ibp31dh.d;
                }
                else
                {
                    result = b6();
                }
            }
            else if (setting.a(ibp31d.a("ProxyPort")))
            {
                if (!setting.a())
                {
                    n(setting.b());
                    result = ibp31dh.d;
                }
                else
                {
                    result = ibp31d.a(string.Concat(ibp31d.a(ibp31dh.d), bx()));
                }
            }
            else if (setting.a(ibp31d.a("IfModifiedSince")))
            {
                if (setting.a())
                {
                    result = cl();
                }
                else
                {
                    // IfModifiedSince and LocalFile read the new value with setting.c() rather
                    // than setting.f().
                    ao(setting.c());
                    result = ibp31dh.d;
                }
            }
            else if (setting.a(ibp31d.a("LocalFile")))
            {
                if (setting.a())
                {
                    result = cp();
                }
                else
                {
                    a1(setting.c());
                    result = ibp31dh.d;
                }
            }
            else
            {
                result = base.a5(setting);
            }
            return result;
        }

        public override void au(int code, ibp31d text)
        {
            if (listener != null)
            {
                listener.a(code, text);
            }
            return;
        }

        public override void av(ibp31d version, int code, ibp31d description, ibp31d extra)
        {
            if (listener != null)
            {
                listener.a(version, code, description);
            }
            return;
        }

        /// <summary>
        /// Besides forwarding, it forces ja to 3 and calls ibp31p.a on s, which ends
        /// waitForResponse's wait loop.
        /// </summary>
        public override void ax(int code, ibp31d description)
        {
            ja = 3;
            if (listener != null)
            {
                listener.b(code, description);
            }
            ibp31p.a(((ibp31dh)this).s);
            return;
        }

        public virtual void aw(ibp31d location, bool[] follow)
        {
            if (listener != null)
            {
                listener.a(location, follow);
            }
            return;
        }

        /// <summary>
        /// a0, a1, a2, a3 and az forward only while ev is null, so header, cookie and progress
        /// events stop once ev is set. The status and error forwarders pass events on regardless.
        /// </summary>
        public virtual void az(ibp31d name, ibp31d value)
        {
            if (listener != null && ev == null)
            {
                listener.a(name, value);
            }
            return;
        }

        public virtual void a1(int direction)
        {
            if (listener != null && ev == null)
            {
                listener.b(direction);
            }
            return;
        }

        public virtual void a(ibp31d version, int code, ibp31d description)
        {
            if (listener != null)
            {
                listener.b(version, code, description);
            }
            return;
        }

        /// <summary>
        /// Reported as direction 0, the value used around the upload in sendRequestWithBody, while
        /// c reports received body bytes as direction 1.
        /// </summary>
        public override void a(long position, byte[] data)
        {
            a2(0, position, data);
            return;
        }

        public virtual void a2(int direction, long position, byte[] data)
        {
            if (listener != null && ev == null)
            {
                listener.a(direction, position, data);
            }
            return;
        }

        public virtual void a3(int direction)
        {
            if (listener != null && ev == null)
            {
                listener.a(direction);
            }
            return;
        }

        /// <summary>
        /// Passes error.b() and error.ap() to the listener; c uses it for errors it reports while
        /// parsing continues.
        /// </summary>
        public override void ay(ibp31ez error)
        {
            if (listener != null)
            {
                listener.c(error.b(), error.ap());
            }
            return;
        }

        /// <summary>
        /// Called once per Set-Cookie header with whatever parts were parsed, with empty values for
        /// attributes that were absent.
        /// </summary>
        public virtual void a0(ibp31d name, ibp31d value, ibp31d expires, ibp31d domain, ibp31d cookiePath, bool secure)
        {
            if (listener != null && ev == null)
            {
                listener.a(name, value, expires, domain, cookiePath, secure);
            }
            return;
        }
    }
}
