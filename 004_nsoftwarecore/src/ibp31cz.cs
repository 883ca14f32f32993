/*
 * An exception type whose ap method supplies a default message from its numeric code when none was
 * given. All three constructors reach the base constructor: a message-only construction uses code
 * 500, and a code-only one passes a null message. ap checks es for null and fills it from a fixed
 * table keyed on er. For codes not in the table it falls back to base.ap, and it keeps the result
 * so later calls return the same text.
 */
namespace nsoftware.core {
    using System;
    using nsoftware.core.j2cs;

    internal class ibp31cz : ibp31bz {
        /// <summary>
        /// A code alone leaves the message null, so ap later chooses the text from the table.
        /// </summary>
        public ibp31cz(int code)
            : this(code, null) {
        }

        public ibp31cz(int code, ibp31d message)
            : base(code, message) {
        }

        /// <summary>
        /// A message-only construction gets code 500, which has no table entry of its own.
        /// </summary>
        public ibp31cz(ibp31d message)
            : this(500, message) {
        }

        public override ibp31d ap() {
            // Only a null es triggers the lookup, so any text already in es, even empty text, is
            // returned unchanged.
            if (null == this.es) {
                // Codes 100 to 301 cover connection and form-variable problems; codes 501 to 542
                // cover card data checks and gateway reply checks.
                switch (this.er) {
                    case 100: {
                        this.es = ibp31d.a("You cannot change the IPGSPort at this time. A connection is in progress.");
                        break;
                    }
                    case 101: {
                        this.es = ibp31d.a("You cannot change the IPGSServer at this time. A connection is in progress.");
                        break;
                    }
                    case 102: {
                        this.es = ibp31d.a("The IPGSServer address is invalid (0.0.0.0).");
                        break;
                    }
                    case 104: {
                        this.es = ibp31d.a("Already connected. If you want to reconnect, close the current connection first.");
                        break;
                    }
                    case 116: {
                        this.es = ibp31d.a("IPGSPort cannot be zero. Please specify a valid service port number.");
                        break;
                    }
                    case 143: {
                        this.es = ibp31d.a("Busy performing current action.");
                        break;
                    }
                    case 151: {
                        // Code 151 maps to empty text, which then counts as set and is returned on
                        // every later call.
                        this.es = ibp31d.a("");
                        break;
                    }
                    case 152: {
                        this.es = ibp31d.a("No server specified in URL.");
                        break;
                    }
                    case 159: {
                        this.es = ibp31d.a("Invalid form variable index (out of range).");
                        break;
                    }
                    case 282: {
                        this.es = ibp31d.a("Busy performing current Action.");
                        break;
                    }
                    case 301: {
                        this.es = ibp31d.a("Operation interrupted (or timeout).");
                        break;
                    }
                    case 501: {
                        this.es = ibp31d.a("Data field invalid length.");
                        break;
                    }
                    case 502: {
                        this.es = ibp31d.a("Data field invalid format.");
                        break;
                    }
                    case 503: {
                        this.es = ibp31d.a("Data field out of range.");
                        break;
                    }
                    case 504: {
                        this.es = ibp31d.a("Luhn Digit Check failed.");
                        break;
                    }
                    case 505: {
                        this.es = ibp31d.a("Card date invalid.");
                        break;
                    }
                    case 506: {
                        this.es = ibp31d.a("Card expired.");
                        break;
                    }
                    case 507: {
                        this.es = ibp31d.a("Card type unknown.");
                        break;
                    }
                    case 510: {
                        this.es = ibp31d.a("No gateway specified.");
                        break;
                    }
                    case 511: {
                        this.es = ibp31d.a("Invalid data entered.");
                        break;
                    }
                    case 512: {
                        this.es = ibp31d.a("Truncated response.");
                        break;
                    }
                    case 513: {
                        this.es = ibp31d.a("Invalid response.");
                        break;
                    }
                    case 514: {
                        this.es = ibp31d.a("PayFlow Pro DLL link failed.");
                        break;
                    }
                    case 515: {
                        this.es = ibp31d.a("PayFlow Pro DLL already loaded.");
                        break;
                    }
                    case 516: {
                        this.es = ibp31d.a("Unable to load PayFlow Pro DLL.");
                        break;
                    }
                    case 517: {
                        this.es = ibp31d.a("Response length mismatch.");
                        break;
                    }
                    case 518: {
                        this.es = ibp31d.a("LRC check failed.");
                        break;
                    }
                    case 519: {
                        this.es = ibp31d.a("Corrupt response.");
                        break;
                    }
                    case 520: {
                        this.es = ibp31d.a("Response packet empty.");
                        break;
                    }
                    case 522: {
                        this.es = ibp31d.a("Host disconnected.");
                        break;
                    }
                    case 523: {
                        this.es = ibp31d.a("No response from host.");
                        break;
                    }
                    case 524: {
                        this.es = ibp31d.a("Gateway error response.");
                        break;
                    }
                    case 525: {
                        this.es = ibp31d.a("Field would wrap.");
                        break;
                    }
                    case 526: {
                        this.es = ibp31d.a("Invalid timeout value.");
                        break;
                    }
                    case 542: {
                        this.es = ibp31d.a("MD5 hash failed.");
                        break;
                    }
                    default: {
                        // Codes missing from the table, such as 103 or 500, defer to the base
                        // class's message.
                        this.es = base.ap();
                        break;
                    }
                }
            }
            // Once a non-null result is cached in es, later calls skip the switch entirely.
            return this.es;
        }
    }
}
