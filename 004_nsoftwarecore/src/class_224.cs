/*
 * Collects readable text and named input fields from parsed markup, acting as a handler whose
 * overrides are called back as content and tags arrive. aq clears the text buffer and both field
 * lists, turns collection back on, and then starts the parse through o. Content chunks are
 * appended to a shared text buffer unless a script element is open, and each start tag for an
 * input adds a name/value pair. Callers read the results afterwards by index through b and a, with
 * c giving the count. ibp31ca is the growable string array behind both field lists.
 */
namespace nsoftware.core {
    using nsoftware.core.j2cs;

    internal class ibp31ey : ibp31bi {
        private ibp31m text = new ibp31m();
        private bool collectText = false;
        private ibp31ca inputNames = new ibp31ca();
        private ibp31ca inputValues = new ibp31ca();

        /// <summary>
        /// Text collection starts on here, and each new parse switches it on again; it pauses inside
        /// script blocks.
        /// </summary>
        internal ibp31ey(object owner)
            : base(null, owner) {
            this.collectText = true;
        }

        /// <summary>
        /// Resetting must happen before o runs, so results from an earlier parse never mix with
        /// this one. An ibp31ez thrown during the parse is swallowed, and whatever was collected
        /// before the throw is kept.
        /// </summary>
        public override void aq() {
            this.inputNames.a(0);
            this.inputValues.a(0);
            this.text.b(0);
            this.collectText = true;
            try {
                this.o();
            }
            catch (ibp31ez) {
            }
        }

        internal ibp31d b(int index) {
            ibp31d name = this.inputNames.b(index);
            return name;
        }

        /// <summary>
        /// Reads through ibp31ca.b, so an index outside the list yields empty text instead of
        /// throwing; b above behaves the same way.
        /// </summary>
        internal ibp31d a(int index) {
            ibp31d value = this.inputValues.b(index);
            return value;
        }

        /// <summary>
        /// Counts names only. This matches the value count as long as each named input adds exactly
        /// one value.
        /// </summary>
        internal int c() {
            int count = this.inputNames.a();
            return count;
        }

        internal ibp31d a() {
            ibp31d content = this.text.b();
            return content;
        }

        /// <summary>
        /// Each chunk has a space appended after it, so adjacent chunks such as "Total" and "42" do
        /// not run together in the stored text.
        /// </summary>
        public override void ar(ibp31d content) {
            if (this.collectText) {
                this.text.a(ibp31d.a(ibp31d.a(content, ibp31d.a(" "))));
            }
        }

        public override void @as(ibp31d namespaceUri, ibp31d localName, ibp31d qualifiedName, bool isEmpty) {
            if (localName.e("script")) {
                this.collectText = false;
            }
            else {
                // A value is stored only when a name attribute is present. An input with a name
                // but no value gets an empty value, so the two lists keep pairing by index.
                if (localName.e("input")) {
                    // Attribute indexes here start at 1 and include the value r returns. The inner
                    // loop below rescans the same range for the value.
                    for (int nameIndex = 1; nameIndex <= this.r(); nameIndex++) {
                        if (this.d(nameIndex).e("name")) {
                            this.inputNames.a(this.c(nameIndex));
                            // Snapshot of the value count before the scan, so the check below can
                            // tell whether any value attribute was found. Example: <input
                            // name="q"> adds "q" to names and finds no value; the count is
                            // unchanged, so empty text is appended and both lists stay the same
                            // length.
                            int valueCount = this.inputValues.a();
                            for (int valueIndex = 1; valueIndex <= this.r(); valueIndex++) {
                                if (this.d(valueIndex).e("value")) {
                                    this.inputValues.a(this.c(valueIndex));
                                }
                            }
                            if (this.inputValues.a() == valueCount) {
                                this.inputValues.a(ibp31d.a(""));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only a closing script tag matters here; it resumes the text collection that the matching
        /// start tag paused.
        /// </summary>
        public override void at(ibp31d namespaceUri, ibp31d localName, ibp31d qualifiedName, bool isEmpty) {
            if (localName.e("script")) {
                this.collectText = true;
            }
        }
    }

    /// <summary>
    /// Fixed-length array that is reallocated on every change of size, so its length is always its
    /// item count.
    /// </summary>
    internal class ibp31ca {
        private ibp31d[] items;

        internal ibp31ca()
            : this(0) {
        }

        internal ibp31ca(int size) {
            this.a(size);
        }

        /// <summary>
        /// Out-of-range indexes, negative ones included, return empty text rather than throwing.
        /// </summary>
        public ibp31d b(int index) {
            ibp31d item;
            if (index < 0 || index >= this.items.Length) {
                item = ibp31d.a("");
            }
            else {
                item = this.items[index];
            }
            return item;
        }

        /// <summary>
        /// Writes outside the current length are ignored; this method never grows the array.
        /// </summary>
        public void a(int index, ibp31d item) {
            if (index >= 0 && index < this.items.Length) {
                this.items[index] = item;
            }
        }

        /// <summary>
        /// Linear search that returns the first matching index, or -1 when nothing matches.
        /// </summary>
        public int b(ibp31d item) {
            for (int index = 0; index < this.items.Length; index++) {
                if (this.items[index].e(ibp31d.a(item))) {
                    return index;
                }
            }
            return -1;
        }

        /// <summary>
        /// Grows by exactly one slot and writes into the new last slot; for example, a count of 3
        /// becomes 4 with the item at index 3.
        /// </summary>
        public void a(ibp31d item) {
            int count = this.a();
            this.a(count + 1);
            this.items[count] = item;
        }

        /// <summary>
        /// Drops the last item by shrinking the length by one.
        /// </summary>
        public void b() {
            this.a(this.a() - 1);
        }

        /// <summary>
        /// The first call allocates. Later calls copy the smaller of the old length and the new
        /// size into a fresh array, so shrinking discards the tail and growing leaves the new slots
        /// null.
        /// </summary>
        public void a(int size) {
            if (this.items == null) {
                this.items = new ibp31d[size];
            }
            else {
                ibp31d[] resized = new ibp31d[size];
                j2cs.ibp31k.a(this.items, 0, resized, 0, (this.a() < size ? this.a() : size));
                this.items = resized;
            }
        }

        public int a() {
            int count = ((this.items != null) ? this.items.Length : 0);
            return count;
        }
    }
}
