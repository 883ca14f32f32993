/*
 * Mutable text holder used by the charge client for reply text and parsed values. Each method
 * converts between ibp31d and the form held in ibp31bl through ibp31au, and every mutator returns
 * 0.
 */
namespace nsoftware.core {
    using nsoftware.core.j2cs;

    internal class ibp31c7 {
        private ibp31bl buffer;

        public ibp31c7() {
            this.buffer = new ibp31bl();
        }

        public int a(ibp31d value) {
            // Null is treated as empty text.
            if (value == null) {
                value = ibp31d.a("");
            }
            this.buffer.a(ibp31au.a(value));
            int result = 0;
            return result;
        }

        public int a(ibp31d value, int length) {
            if (value == null) {
                value = ibp31d.a("");
            }
            // Takes the first length characters of value; a negative length adds nothing.
            if (length >= 0) {
                this.buffer.a(ibp31au.a(ibp31d.a(value.a(0, length))));
            }
            int result = 0;
            return result;
        }

        public int a(char character) {
            // Searches the current content; ParseResponse treats a result of -1 as not found.
            int position = this.c().a(character);
            return position;
        }

        public ibp31d c() {
            ibp31d content = ibp31au.b(this.buffer.e());
            return content;
        }

        public int a() {
            this.buffer.b();
            int result = 0;
            return result;
        }

        public int b() {
            int length = this.buffer.a();
            return length;
        }

        public int a(int count) {
            // Counts above the current length are clamped to it, so an advance that overshoots the
            // end by one is harmless.
            if (count > this.buffer.a()) {
                count = this.buffer.a();
            }
            this.buffer.a(this.buffer.d(count));
            int result = 0;
            return result;
        }
    }
}
