/*
 * Holds a MIME-style multipart message as a table of up to maxParts parts, plus one extra slot at
 * index maxParts for the whole message. Operations 1 and 2 in RunOperation parse a message from a
 * file or from in-memory bytes. Header lines are split into name and value, Content-Type,
 * Content-Disposition and similar values go into per-part columns, and each part's byte offset and
 * length in the source are recorded so DecodePart can decode the body later. Operations 3 and 4 go
 * the other way: BuildHeaders regenerates headers, and WriteMessage emits them with boundary
 * delimiters and each part's encoded body. Only one operation runs at a time, guarded by
 * busyOperation under a lock on base.s, and progress percentages are forwarded to the owner
 * through k.
 */
using System;
using System.Collections;

using System.IO;
using System.Text;
using nsoftware.core.j2cs;

namespace nsoftware.core {
internal class ibp31cv : ibp31ff {
    /// <summary>
    /// The owner is kept only when it is an ibp31fp; otherwise progress reports are dropped. g()
    /// runs last so every partFields cell holds a value before any accessor reads it.
    /// </summary>
    public ibp31cv(object owner, object context) : base(context) {
        if(owner is ibp31fp) {
            z = (ibp31fp)owner;
        }
        g();
    }

    /// <summary>
    /// Handles three setting names itself and passes every other name to the base class. In each
    /// branch, when setting.a() is false the new value is applied and ibp31dh.d returned; otherwise
    /// the current value is returned as text. Exceptions thrown while applying are wrapped in
    /// ibp31ez.
    /// </summary>
    protected internal override ibp31d a5(ibp31k setting) {
        ibp31d result;
        if(setting.a(ibp31d.a("TempFilePath"))) {
            if(!setting.a()) {
                try {
                    c(setting.c()); result = ibp31dh.d;
                }
                catch(Exception ex) {
                    throw new ibp31ez(ex);
                }
            }
            else {
                result = m();
            }
        }
        else if(setting.a(ibp31d.a("MaxParts"))) {
            if(!setting.a()) {
                try {
                    l(setting.b()); result = ibp31dh.d;
                }
                catch(Exception ex) {
                    throw new ibp31ez(ex);
                }
            }
            else {
                // The numeric value is turned into text by concatenating it onto ibp31dh.d.
                result = ibp31d.a(ibp31d.a(ibp31dh.d) + n());
            }
        }
        else if(setting.a(ibp31d.a("IncludeHeaders"))) {
            if(!setting.a()) {
                includeHeaders = setting.d(); result = ibp31dh.d;
            }
            else {
                result = ibp31d.a(ibp31d.a(ibp31dh.d) + includeHeaders);
            }
        }
        else {
            result = base.a5(setting);
        }

        return result;
    }

    /// <summary>
    /// Every per-slot array gets count + 1 entries because the last index is the whole-message
    /// slot. For example, count 5 gives arrays of length 6, with the message at index 5. All
    /// existing part data is discarded, and g() refills the new table.
    /// </summary>
    internal void l(int count) {
        maxParts = count;
        partOffsets = new Int64[count + 1];
        partLengths = new Int64[count + 1];
        partData = new byte[count + 1][];
        partFields = CreateTable(count + 1, 10);
        g();
    }

    internal int n() {
        int result = maxParts;
        return result;
    }

    /// <summary>
    /// Clears one slot: all ten field columns, its data, and its recorded offset and length within
    /// a parsed source.
    /// </summary>
    internal void i(int index) {
        for(int field = 0; field < 10; field++) {
            partFields[index][field] = ibp31d.a("");
        }

        partData[index] = ibp31dh.b;
        partOffsets[index] = partLengths[index] = 0;
        partFields[index][6] = ibp31d.a("");
    }

    /// <summary>
    /// Resets the boundary and every slot, including the message slot at maxParts. partCount is
    /// left unchanged.
    /// </summary>
    internal void g() {
        boundary = ibp31dh.d;
        for(int index = 0; index <= maxParts; index++) {
            i(index);
        }

        partFields[maxParts][6] = ibp31d.a("");
    }

    /// <summary>
    /// Converts the path with ibp31au.c before storing it. DecodePart later passes it to ibp31e.a
    /// when a part is decoded to a file.
    /// </summary>
    public void c(ibp31d path) {
        tempFilePath = ibp31au.c(path);
    }

    public ibp31d m() {
        ibp31d result = tempFilePath;
        return result;
    }

    public ibp31d j() {
        ibp31d result = boundary;
        return result;
    }

    /// <summary>
    /// Returns the message slot's bytes. After a parse (lastOperation 1 or 2), the body is first
    /// decoded from the source into partData[maxParts], which replaces what was stored there. An
    /// ibp31ez during decoding yields ibp31dh.b instead.
    /// </summary>
    public byte[] i() {
        byte[] result;
        if(lastOperation != 2 && lastOperation != 1) {
            result = partData[maxParts];
        }
        else {
            try {
                DecodePart(maxParts, false); result = partData[maxParts];
            }
            catch(ibp31ez) {
                result = ibp31dh.b;
            }
        }

        return result;
    }

    /// <summary>
    /// Column 0 of the message slot holds its header block, either as parsed or as built by
    /// BuildHeaders.
    /// </summary>
    public ibp31d l() {
        ibp31d result = partFields[maxParts][0];
        return result;
    }

    /// <summary>
    /// Only the parts 0..partCount-1 count as valid, so the message slot at maxParts is rejected
    /// here.
    /// </summary>
    private bool IsValidPart(int index) {
        bool result = index >= 0 && index < partCount;
        return result;
    }

    private void CheckPart(int index) {
        if(!IsValidPart(index)) {
            throw new ibp31cw(280);
        }
    }

    /// <summary>
    /// Returns the position of the first of the five encoding names that e() matches. An unknown or
    /// empty name falls back to 0, the first entry.
    /// </summary>
    private static int EncodingIndex(ibp31d name) {
        int index;

        for(index = 0; index < 5; index++) {
            if(encodings[index].e(ibp31d.a(name))) {
                return index;
            }
        }

        return 0;
    }

    public int j(int index) {
        // Returns -1 for an index outside 0..partCount-1, so callers' switch statements fall to
        // their default raw-copy branch.
        int result = IsValidPart(index) ? EncodingIndex(partFields[index][6]) : -1;
        return result;
    }

    public void b(int index, int encoding) {
        CheckPart(index);
        // Out-of-range encoding numbers are clamped to 0 rather than rejected. The headers are
        // then rebuilt so column 0 reflects the new value.
        if(encoding < 0 || encoding > 4) {
            encoding = 0;
        }

        partFields[index][6] = encodings[encoding];
        BuildHeaders(index);
    }

    /// <summary>
    /// Reopens the parsed source the way lastOperation says: by name from the message slot's bytes
    /// for operation 1, or over those bytes directly for operation 2. An ibp31dl restricts reading
    /// to this part's offset and length. The output goes either to a new temporary file, whose name
    /// is stored in column 9, or to memory, which is stored in partData.
    /// </summary>
    private void DecodePart(int index, bool toFile) {
        ibp31g source = null;
        try {
            switch(lastOperation) {
                case 1: {
                    try {
                        source = new ibp31l(ibp31d.a(ibp31au.b(partData[maxParts])));
                    }
                    catch(FileNotFoundException) {
                        throw new ibp31s(303, ibp31d.a(ibp31d.a(ibp31d.a("Could not open file \""), ibp31au.b(partData[maxParts])), ibp31d.a("\".")));
                    }

                    break;
                }

                case 2:
                    source = new ibp31i(partData[maxParts]);
                    break;
            }

            codec.fd = new ibp31dl(source, partOffsets[index], partLengths[index]);
            ibp31e tempFile = null;
            if(toFile) {
                try {
                    tempFile = ibp31e.a(ibp31d.a(tempFilePath));
                    codec.fe = new ibp31o(tempFile);
                }
                catch(IOException) {
                    throw new ibp31s(306, ibp31d.a("Could not create temporary file."));
                }
            }
            else {
                codec.fe = new ibp31c();
            }

            try {
                // Encodings 1 and 2 are handed to codec.z and codec.o. Any other encoding is
                // copied through unchanged in 20000-byte chunks.
                switch(j(index)) {
                    case 1:
                        codec.z();
                        break;
                    case 2:
                        codec.o();
                        break;
                    default:
                        int count;
                        byte[] buffer = new byte[20000];
                        while((count = codec.fd.k(buffer)) > 0) {
                            codec.fe.o(buffer, 0, count);
                        }

                        break;
                }
            }
            catch(IOException) {
                throw new ibp31s(304, ibp31d.a("Could not write to file."));
            }

            if(toFile) {
                partFields[index][9] = ibp31d.a(tempFile.b());
            }
            else {
                partData[index] = ((ibp31c)codec.fe).a();
            }
        }
        finally {
            // Both codec streams are closed and nulled, even on failure, because the one shared
            // codec is reused by later decode, write and boundary calls. Close errors are
            // swallowed so they cannot mask the original exception.
            if(codec.fd != null) {
                try {
                    codec.fd.n();
                }
                catch(IOException) {
                }
            }

            if(codec.fe != null) {
                try {
                    codec.fe.n();
                }
                catch(IOException) {
                }
            }

            codec.fd = null;
            codec.fe = null;
        }
    }

    /// <summary>
    /// Null data is stored as ibp31dh.b. An encoding and content type are inferred only when both
    /// columns 6 and 1 are still empty, so explicit choices are never overwritten.
    /// </summary>
    public void a(int index, byte[] data) {
        CheckPart(index);
        partData[index] = data != null ? data : ibp31dh.b;
        if(partFields[index][6].b() == 0 && partFields[index][1].b() == 0) {
            bool hasHighChars = false;
            byte[] bytes = partData[index];
            // Scans from the last byte backwards. The first control byte other than CR, LF or tab
            // forces encodings[2] with application/octet-stream and stops at once. Otherwise any
            // byte above 126 selects encodings[1], else encodings[0], with text/plain. For
            // example, "caf\xE9" gives encodings[1], and "a\x01b" gives encodings[2].
            for(int pos = bytes.Length - 1; pos >= 0; pos--) {
                char ch = (char)bytes[pos];
                if(ch < 32 && ch != '\r' && ch != '\n' && ch != '\t') {
                    partFields[index][6] = encodings[2];
                    partFields[index][1] = ibp31d.a("application/octet-stream");
                    return;
                }

                if(ch > 126) {
                    hasHighChars = true;
                }
            }

            partFields[index][6] = hasHighChars ? encodings[1] : encodings[0];
            partFields[index][1] = ibp31d.a("text/plain");
        }
    }

    /// <summary>
    /// Appends ibp31dh.g twice, or ibp31dh.f then ibp31dh.g when the input already ends with
    /// ibp31dh.e. It then keeps the text up to the first doubled ibp31dh.g plus two characters, so
    /// anything after the end of the header block is dropped. Empty input gives ibp31dh.d.
    /// </summary>
    private static ibp31d NormalizeHeaders(ibp31d headers) {
        ibp31d result;
        if(headers.b() == 0) {
            result = ibp31dh.d;
        }
        else {
            ibp31d text = headers.b(ibp31d.a(ibp31dh.e)) ? ibp31d.a(ibp31d.a(headers, ibp31dh.f), ibp31dh.g) : ibp31d.a(ibp31d.a(headers, ibp31dh.g), ibp31dh.g);
            int end = text.f(ibp31d.a(ibp31d.a(ibp31dh.g, ibp31dh.g)));
            result = ibp31d.a(text.a(0, end + 2));
        }

        return result;
    }

    /// <summary>
    /// Null headers store ibp31dh.d. No other column is reparsed from the new text.
    /// </summary>
    public void a(int index, ibp31d headers) {
        CheckPart(index);
        partFields[index][0] = headers != null ? NormalizeHeaders(headers) : ibp31dh.d;
    }

    /// <summary>
    /// Gives the size used for progress weighting. After a parse, parts in encoding 2 are estimated
    /// at three quarters of their encoded length (400 becomes 300), and other parts report their
    /// raw length. Otherwise it is the in-memory length, or the length of the file named in column
    /// 9. An error while reading that length gives 0, as does an invalid index.
    /// </summary>
    public int n(int index) {
        int size;
        if(!IsValidPart(index)) {
            size = 0;
        }
        else if(lastOperation == 1 || lastOperation == 2) {
            switch(j(index)) {
                case 2:
                    size = (int)(partLengths[index] * 3 / 4);
                    break;
                default:
                    size = (int)partLengths[index];
                    break;
            }
        }
        else {
            ibp31d fileName = partFields[index][9];
            if(fileName.b() == 0) {
                size = partData[index].Length;
            }
            else {
                try {
                    size = (int)new ibp31e(ibp31d.a(fileName)).a();
                }
                catch(Exception) {
                    size = 0;
                }
            }
        }

        return size;
    }

    public int k() {
        int result = partCount;
        return result;
    }

    /// <summary>
    /// Accepts 0..maxParts-1; anything else throws ibp31cw(280). Setting the count to 0 rebuilds
    /// the message headers, because BuildHeaders picks the default type from partCount.
    /// </summary>
    public void p(int count) {
        if(count >= 0 && count < maxParts) {
            partCount = count;
        }
        else {
            throw new ibp31cw(280);
        }

        if(count == 0 || partCount == 0) {
            BuildHeaders(maxParts);
        }
    }

    /// <summary>
    /// Reads from headerPos up to the next colon and leaves headerPos just after it. It returns
    /// false at the end of the text or when no colon remains, which ends the loop in m. The name is
    /// not trimmed.
    /// </summary>
    private bool ReadHeaderName() {
        int colon;
        bool found;

        if(headerPos == headerText.b()) {
            return false;
        }

        colon = headerText.a(':', headerPos);
        if(colon == -1) {
            found = false;
        }
        else {
            headerName = ibp31d.a(headerText.a(headerPos, colon));
            headerPos = colon + 1;
            found = true;
        }

        return found;
    }

    /// <summary>
    /// Collects one header value starting at headerPos. When the character just after the separator
    /// found at lineEnd is a space or tab, the next line is appended after a single space, skipping
    /// that one whitespace character. Reading stops when the separator ends the text. headerPos
    /// finishes just past the last line used.
    /// </summary>
    private void ReadHeaderValue() {
        int lineEnd;
        int length = headerText.b();
        ibp31m value = new ibp31m();
        while(true) {
            lineEnd = headerText.a(ibp31d.a(ibp31dh.g), headerPos);
            value.a(headerText.a(headerPos, lineEnd));
            if(lineEnd + 2 == length) {
                break;
            }

            char next = headerText.b(lineEnd + 2);
            if(next != ' ' && next != '\t') {
                break;
            }

            headerPos = lineEnd + 3;
            value.a(' ');
        }

        headerPos = lineEnd + 2;
        headerValue = value.b().a();
    }

    /// <summary>
    /// Looks for the name with f, then with IndexOf on c(), and returns null when both miss.
    /// Leading spaces and tabs are skipped. A quoted value runs to the first quote not preceded by
    /// a backslash, with escapes kept. For example, name="a\"b" returns a\"b. An unquoted value
    /// ends at ';', space, tab or the end of the text, and a backslash skips the next character. A
    /// missing closing quote, or any error such as running past the end, throws ibp31cw(289).
    /// </summary>
    private static ibp31d GetParameter(ibp31d text, ibp31d name) {
        int start = text.f(ibp31d.a(name));
        if(start == -1) {
            start = text.c().IndexOf(ibp31d.a(name));
        }

        ibp31d result;
        if(start == -1) {
            result = null;
        }
        else {
            try {
                start += name.b();
                while(text.b(start) == ' ' || text.b(start) == '\t') {
                    start++;
                }

                int end;
                if(text.b(start) == '"') {
                    end = start + 1;
                    while((end = text.a('"', end)) != -1) {
                        if(text.b(end - 1) != '\\') {
                            return ibp31d.a(text.a(start + 1, end));
                        }

                        end++;
                    }

                    throw new ibp31cw(289);
                }

                end = start;
                while(end < text.b()) {
                    char ch = text.b(end);
                    if(ch == ';' || ch == ' ' || ch == '\t') {
                        return ibp31d.a(text.a(start, end));
                    }

                    if(ch == '\\') {
                        end++;
                    }

                    end++;
                }

                result = ibp31d.a(text.a(start));
            }
            catch(Exception) {
                throw new ibp31cw(289);
            }
        }

        return result;
    }

    /// <summary>
    /// On the message slot only the boundary parameter is read, and it replaces the stored
    /// boundary. On a part slot the name parameter goes to column 8.
    /// </summary>
    private void ParseContentTypeParams(int index) {
        ibp31d value;
        ibp31d parameters = partFields[index][2];
        if(index == maxParts) {
            value = GetParameter(parameters, ibp31d.a("boundary="));
            if(value != null) {
                boundary = value;
            }
        }
        else {
            value = GetParameter(parameters, ibp31d.a("name="));
            if(value != null) {
                partFields[index][8] = value;
            }
        }
    }

    /// <summary>
    /// Splits at the first ';' into the type (column 1) and the trimmed parameters (column 2).
    /// Without a ';' the whole value is the type and column 2 keeps its previous value.
    /// </summary>
    private void ParseContentType(int index) {
        int separator = headerValue.a(';');
        if(separator == -1) {
            partFields[index][1] = headerValue;
        }
        else {
            partFields[index][1] = ibp31d.a(headerValue.a(0, separator));
            ibp31d parameters = ibp31d.a(headerValue.a(separator + 1).Trim());
            partFields[index][2] = parameters;
            ParseContentTypeParams(index);
        }
    }

    /// <summary>
    /// Disposition parameters are read only for parts: name goes to column 8 and filename to column
    /// 7.
    /// </summary>
    private void ParseDispositionParams(int index) {
        ibp31d value;
        ibp31d parameters = partFields[index][5];
        if(index != maxParts) {
            value = GetParameter(parameters, ibp31d.a("name="));
            if(value != null) {
                partFields[index][8] = value;
            }

            value = GetParameter(parameters, ibp31d.a("filename="));
            if(value != null) {
                partFields[index][7] = value;
            }
        }
    }

    /// <summary>
    /// Splits the way ParseContentType does, into column 4 for the disposition and column 5 for its
    /// trimmed parameters.
    /// </summary>
    private void ParseDisposition(int index) {
        int separator = headerValue.a(';');
        if(separator == -1) {
            partFields[index][4] = headerValue;
        }
        else {
            partFields[index][4] = ibp31d.a(headerValue.a(0, separator));
            ibp31d parameters = ibp31d.a(headerValue.a(separator + 1).Trim());
            partFields[index][5] = parameters;
            ParseDispositionParams(index);
        }
    }

    /// <summary>
    /// Parses headerText into the given slot. The raw text goes to column 0, and recognised headers
    /// fill columns 3, 1/2, 4/5 and 6. Names are compared with e(), and unrecognised headers are
    /// skipped. A MIME-Version that does not pass g("1.0") throws ibp31cw(281), but only for the
    /// message slot.
    /// </summary>
    internal void m(int index) {
        headerPos = 0;
        partFields[index][0] = headerText;
        while(ReadHeaderName()) {
            ReadHeaderValue();
            if(headerName.e("MIME-Version")) {
                if(index == maxParts && !headerValue.g("1.0")) {
                    throw new ibp31cw(281);
                }
            }
            else if(headerName.e("Content-Id")) {
                partFields[index][3] = headerValue;
            }
            else if(headerName.e("Content-Type")) {
                ParseContentType(index);
            }
            else if(headerName.e("Content-Disposition")) {
                ParseDisposition(index);
            }
            else if(headerName.e("Content-Transfer-Encoding")) {
                partFields[index][6] = headerValue;
            }
        }
    }

    /// <summary>
    /// Progress is reported through an ibp31dw spanning 0 to 100. When headerText was preserved by
    /// RunOperation and is non-empty, it is used instead of reading a header block from the stream.
    /// </summary>
    internal void a(ibp31g source, long length) {
        ibp31dw progressStream = new ibp31dw(source, length, 0, 100, this, base.s);
        ibp31c9 reader = new ibp31c9(progressStream, ibp31dh.l);
        if(headerText.b() == 0) {
            headerText = ibp31d.a(reader.e(), ibp31dh.g);
        }

        partFields[maxParts][0] = headerText;
        m(maxParts);
        // Records where the message body starts. With no boundary, the body is a single part 0
        // with the same offset and length, and its fields are parsed from the message headers.
        partOffsets[maxParts] = reader.d();
        if(boundary.b() == 0) {
            partLengths[maxParts] = length - partOffsets[maxParts];
            partCount = 1;
            headerText = partFields[maxParts][0];
            m(0);
            partOffsets[0] = partOffsets[maxParts];
            partLengths[0] = partLengths[maxParts];
        }
        else {
            // Skips to the first delimiter. The message slot's length is the stretch before it,
            // computed as reader.d() minus the body offset minus boundary.b() + 2.
            reader.a(ibp31au.a(ibp31d.a(ibp31d.a("--"), boundary)));
            reader.e();
            partLengths[maxParts] = reader.d() - partOffsets[maxParts] - (boundary.b() + 2);
            ibp31d delimiter = ibp31d.a(ibp31d.a("--"), boundary);
            int delimiterLength = delimiter.b() + 2;
            partCount = 0;
            // Each pass reads the line that follows a delimiter. If it passes g("--"), it is the
            // closing delimiter and the loop ends. No more than maxParts parts are read.
            while(partCount < maxParts) {
                reader.a(ibp31dh.l);
                ibp31d line = reader.e();
                if(line.g("--")) {
                    break;
                }

                headerText = line.g(ibp31d.a(ibp31dh.g)) ? ibp31d.a(ibp31d.a(line.a(2)), ibp31dh.g) : ibp31dh.d;
                m(partCount);
                partOffsets[partCount] = reader.d();
                // A missing next delimiter throws ibp31cw(282). The part length is the position
                // after the search minus the offset minus delimiterLength. For example, with
                // boundary "xyz", delimiterLength is 7, so a reader position of 1007 and an offset
                // of 900 give 100.
                reader.a(ibp31au.a(delimiter));
                if(!reader.c()) {
                    throw new ibp31cw(282);
                }

                partLengths[partCount] = reader.d() - partOffsets[partCount] - delimiterLength;
                partCount++;
            }
        }
    }

    /// <summary>
    /// Generates a boundary only when none is set. The static boundarySeed is incremented on every
    /// call, so successive seeds differ. ibp31ez from codec.e or codec.d is ignored, and the result
    /// is boundaryPrefix followed by the codec's output.
    /// </summary>
    internal void h() {
        if(boundary.b() == 0) {
            byte[] seed = ibp31au.c(boundarySeed++);
            codec.a(seed);
            try {
                codec.e(1);
                codec.d(4);
            }
            catch(ibp31ez) {
            }

            boundary = ibp31d.a(boundaryPrefix, ibp31au.a(codec.l()));
        }
    }

    /// <summary>
    /// Regenerates a slot's header block into column 0 from its field columns. Only the message
    /// slot gets MIME-Version. Content-Id, Content-Type and Content-Disposition pass through
    /// base.q.a with 70.
    /// </summary>
    private void BuildHeaders(int index) {
        ibp31m headers = new ibp31m();
        if(index == maxParts) {
            headers.a(ibp31d.a(ibp31d.a(ibp31d.a("MIME-Version: 1.0"), ibp31dh.g)));
        }

        ibp31d contentId = partFields[index][3];
        if(contentId.b() > 0) {
            headers.a(ibp31d.a(base.q.a(ibp31d.a(ibp31d.a("Content-Id: "), contentId), 70))).a(ibp31d.a(ibp31dh.g));
        }

        ibp31d contentType = partFields[index][1];
        if(contentType.b() == 0) {
            // With no type set, the message slot defaults to multipart/mixed when parts exist and
            // text/plain otherwise. Parts also default to text/plain.
            contentType = ibp31d.a(index == maxParts && partCount > 0 ? "multipart/mixed" : "text/plain");
        }

        ibp31d typeParams = partFields[index][2];
        int start, end;
        // A part with no parameters gets charset="iso-8859-1". On the message slot, a quoted
        // boundary parameter overrides the stored boundary.
        if(typeParams.b() == 0 && index != maxParts) {
            typeParams = ibp31d.a("charset=\"iso-8859-1\"");
        }
        else if(index == maxParts && typeParams.f("boundary=\"") >= 0) {
            start = typeParams.f("boundary=\"") + "boundary=\"".Length;
            end = typeParams.a("\"", start);
            boundary = ibp31d.a(typeParams.a(start, end));
        }

        // When the message parameters lack any "boundary" text, h() ensures one exists and it is
        // appended, after a separator if other parameters are present.
        if(index == maxParts && typeParams.f("boundary") == -1) {
            h();
            if(typeParams.b() > 0) {
                typeParams = ibp31d.a(typeParams, ibp31d.a(";\r\n\t"));
            }

            typeParams = ibp31d.a(typeParams, ibp31d.a(ibp31d.a(ibp31d.a("boundary=\""), boundary), ibp31d.a("\"")));
        }

        // noFolding chooses between "; " and a line break plus tab before the parameters.
        if(!noFolding) {
            headers.a(ibp31d.a(base.q.a(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a("Content-Type: "), contentType), ibp31d.a(";\r\n\t")), typeParams), 70)));
        }
        else {
            headers.a(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a("Content-Type: "), contentType), ibp31d.a("; ")), typeParams)));
        }

        headers.a(ibp31d.a(ibp31dh.g));
        ibp31d disposition = partFields[index][4];
        ibp31d dispositionParams;
        if(disposition.b() > 0) {
            dispositionParams = partFields[index][5];
            if(dispositionParams.b() > 0) {
                disposition = ibp31d.a(ibp31d.a(disposition, ibp31d.a("; ")), dispositionParams);
            }

            headers.a(ibp31d.a(base.q.a(ibp31d.a(ibp31d.a("Content-Disposition: "), disposition), 70)));
            headers.a(ibp31d.a(ibp31dh.g));
        }

        ibp31d encoding = partFields[index][6];
        if(encoding.b() > 0) {
            headers.a(ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a("Content-Transfer-Encoding: "), encoding), ibp31dh.g)));
        }

        partFields[index][0] = headers.b();
    }

    /// <summary>
    /// The body is read from the file named in column 9 when set, otherwise from memory. Only the
    /// input stream is closed in the finally block, because output belongs to WriteMessage.
    /// </summary>
    private void WritePart(ibp31g output, int index) {
        codec.fe = output;
        try {
            ibp31g source;
            if(partFields[index][9].b() > 0) {
                try {
                    source = new ibp31l(ibp31d.a(partFields[index][9]));
                }
                catch(FileNotFoundException) {
                    throw new ibp31s(303, ibp31d.a(ibp31d.a(ibp31d.a("Could not open file \""), partFields[index][9]), ibp31d.a("\".")));
                }
            }
            else {
                source = new ibp31i(partData[index]);
            }

            int size = n(index);
            // This part's share of the progress range is its size times 100 over totalSize. For
            // example, size 500 with totalSize 1001 gives 49, moving progress from 0 to 49 for the
            // next part.
            int share = (int)(size * 100 / totalSize);
            codec.fd = new ibp31dw(source, size, progress, progress + share, this, base.s);
            progress = progress + share;
            try {
                switch(j(index)) {
                    case 1:
                        codec.k();
                        break;
                    case 2:
                        codec.h();
                        break;
                    default:
                        int count;
                        byte[] buffer = new byte[20000];
                        while((count = codec.fd.k(buffer)) > 0) {
                            codec.fe.o(buffer, 0, count);
                        }

                        break;
                }
            }
            catch(IOException) {
                throw new ibp31s(304, ibp31d.a("Could not write to file."));
            }
        }
        finally {
            if(codec.fd != null) {
                try {
                    codec.fd.n();
                }
                catch(IOException) {
                }
            }

            codec.fd = null;
            codec.fe = null;
        }
    }

    /// <summary>
    /// Message headers are rebuilt first so the boundary used below is current. With no parts, at
    /// most the headers are written.
    /// </summary>
    private void WriteMessage(ibp31g output) {
        BuildHeaders(maxParts);
        try {
            if(includeHeaders) {
                output.b(ibp31au.a(l()));
            }

            if(partCount > 0) {
                byte[] delimiter = ibp31au.a(ibp31d.a(ibp31d.a(ibp31dh.g, ibp31d.a("--")), boundary));
                // leadingNewline decides whether the first delimiter also carries the ibp31dh.g
                // prefix that later delimiters always have.
                output.b(leadingNewline ? delimiter : ibp31au.a(ibp31d.a(ibp31d.a("--"), boundary)));
                progress = 0;
                // totalSize starts at 1 so WritePart's division never sees zero, even when every
                // part is empty.
                totalSize = 1;
                for(int part = 0; part < partCount; part++) {
                    totalSize += n(part);
                }

                // Each part is written as ibp31dh.k, its header block, ibp31dh.k, its encoded
                // body, then a delimiter. "--" plus ibp31dh.g after the last delimiter closes the
                // message.
                for(int part = 0; part < partCount; part++) {
                    output.b(ibp31dh.k);
                    output.b(ibp31au.a(partFields[part][0]));
                    output.b(ibp31dh.k);
                    WritePart(output, part);
                    output.b(delimiter);
                }

                output.b(ibp31au.a(ibp31d.a(ibp31d.a("--"), ibp31dh.g)));
            }
        }
        catch(IOException) {
            throw new ibp31s(304, ibp31d.a("Could not write to file."));
        }
    }

    public void o(int operation) {
        RunOperation(operation);
    }

    /// <summary>
    /// A second call while another operation is running throws ibp31cw(284). The check and the set
    /// share one lock so two callers cannot both start.
    /// </summary>
    private void RunOperation(int operation) {
        lock(base.s) {
            if(busyOperation != 0) {
                throw new ibp31cw(284);
            }
            else {
                busyOperation = operation;
            }
        }

        ibp31g input = null;
        ibp31g output = null;
        try {
            switch(operation) {
                case 1: {
                    // g() wipes every slot, so the message bytes and header text are saved first
                    // and the bytes restored afterwards. The saved header text lets the parse skip
                    // reading headers from the stream.
                    savedMessage = partData[maxParts];
                    headerText = partFields[maxParts][0];
                    ibp31d fileName = ibp31au.b(savedMessage);
                    input = new ibp31l(ibp31d.a(fileName));
                    g();
                    partData[maxParts] = savedMessage;
                    a(input, new ibp31e(ibp31d.a(fileName)).a());
                    break;
                }

                case 2:
                    savedMessage = partData[maxParts];
                    headerText = partFields[maxParts][0];
                    input = new ibp31i(partData[maxParts]);
                    g();
                    partData[maxParts] = savedMessage;
                    a(input, (long)savedMessage.Length);
                    break;
                case 3:
                    // Operation 3 writes to the location named by the message slot's bytes.
                    // Operation 4 writes to memory and stores the result back into that slot.
                    // Operation 5 only resets.
                    output = new ibp31o(ibp31d.a(ibp31au.b(partData[maxParts])));
                    WriteMessage(output);
                    break;
                case 4:
                    output = new ibp31c();
                    WriteMessage(output);
                    partData[maxParts] = ((ibp31c)output).a();
                    break;
                case 5:
                    g();
                    break;
            }
        }
        catch(IOException) {
            throw new ibp31s(303, ibp31d.a("Could not open file."));
        }
        finally {
            if(input != null) {
                try {
                    input.n();
                }
                catch(IOException) {
                }
            }

            if(output != null) {
                try {
                    output.n();
                }
                catch(IOException) {
                }
            }

            // lastOperation is recorded even when the operation failed. busyOperation is cleared
            // so the next call can start.
            input = null;
            output = null;
            lastOperation = operation;
            busyOperation = 0;
        }

    }

    /// <summary>
    /// Progress percentages go to the owner given at construction. Without one they are dropped.
    /// </summary>
    public virtual void k(int percent) {
        if(z != null) {
            z.a(percent);
        }
    }

    /// <summary>
    /// One codec shared by DecodePart, WritePart and h; its fd and fe streams are set per call and
    /// nulled afterwards.
    /// </summary>
    private ibp31br codec = new ibp31br(null, new object());
    private int busyOperation = 0;
    /// <summary>
    /// Set by RunOperation. Values 1 and 2 make DecodePart, n and i treat offsets as pointing into
    /// the parsed source.
    /// </summary>
    private int lastOperation = 0;
    private ibp31d boundary = ibp31d.a("");
    private ibp31d boundaryPrefix = ibp31d.a("boundary");
    private int partCount = 0;
    private int maxParts = 100;
    private bool includeHeaders = false;
    /// <summary>
    /// Default sizes of 101 match maxParts 100 plus the whole-message slot. l replaces these
    /// arrays.
    /// </summary>
    private long[] partOffsets = new long[101];
    private long[] partLengths = new long[101];
    private byte[][] partData = new byte[101][];
    /// <summary>
    /// Columns per slot: 0 headers, 1 content type, 2 type parameters, 3 Content-Id, 4 disposition,
    /// 5 disposition parameters, 6 transfer encoding, 7 filename, 8 name, 9 file holding the data.
    /// </summary>
    private ibp31d[][] partFields = CreateTable(101, 10);
    /// <summary>
    /// Cursor into headerText shared by ReadHeaderName and ReadHeaderValue; m resets it to 0.
    /// </summary>
    private int headerPos = 0;
    private bool noFolding = false;
    private bool leadingNewline = true;
    private ibp31d headerText;
    private ibp31d headerName;
    private ibp31d headerValue;
    private ibp31d tempFilePath = ibp31dh.d;
    private byte[] savedMessage = null;
    private long totalSize = 0;
    private int progress = 0;
    internal ibp31fp z = null;
    /// <summary>
    /// Index order matters: EncodingIndex, j and the codec switches treat index 1 and 2 specially,
    /// and a maps inferred data onto 0, 1 and 2.
    /// </summary>
    private static ibp31d[] encodings = new ibp31d[]{ibp31d.a("7bit"), ibp31d.a("quoted-printable"), ibp31d.a("base64"), ibp31d.a("8bit"), ibp31d.a("binary")};
    /// <summary>
    /// Static, so every instance draws from and advances the same counter in h().
    /// </summary>
    private static int boundarySeed = (int)ibp31k.a();
    private static Hashtable extensionTypes = CreateExtensionTypes();

    /// <summary>
    /// Maps six file extensions to a pair of content type and one of the encodings entries.
    /// </summary>
    private static Hashtable CreateExtensionTypes() {
        Hashtable types = new Hashtable();
        ibp31d html = ibp31d.a("plain/html");
        ibp31d text = ibp31d.a("plain/text");
        ibp31d jpg = ibp31d.a("image/jpg");
        ibp31d gif = ibp31d.a("image/gif");
        ibp31d bmp = ibp31d.a("image/bmp");
        ibp31d stream = ibp31d.a("application/stream");
        ibp31d[] htmlEntry = {html, encodings[1]};
        ibp31d[] textEntry = {text, encodings[1]};
        ibp31d[] jpgEntry = {jpg, encodings[2]};
        ibp31d[] gifEntry = {gif, encodings[1]};
        ibp31d[] bmpEntry = {bmp, encodings[1]};
        ibp31d[] streamEntry = {stream, encodings[2]};
        types.Add("htm", htmlEntry);
        types.Add("txt", textEntry);
        types.Add("jpg", jpgEntry);
        types.Add("gif", gifEntry);
        types.Add("bmp", bmpEntry);
        types.Add("exe", streamEntry);
        return types;
    }

    /// <summary>
    /// Builds a jagged table whose cells stay null until i() fills them.
    /// </summary>
    private static ibp31d[][] CreateTable(int rows, int columns) {
        ibp31d[][] table = new ibp31d[rows][];
        int row;
        for(row = 0; row < rows; row++) {
            table[row] = new ibp31d[columns];
        }

        return table;
    }
}
}
