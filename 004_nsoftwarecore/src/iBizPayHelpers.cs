/*
 * Builds XML element trees, gives XML parse error codes their messages, validates payment card
 * details and holds a table of payment gateway settings. DomElement nodes point to their parent
 * and index their children by position, by qualified, expanded and local name, and by expanded
 * name in a hashtable; AddChild updates all of these together. XmlParseException produces its
 * message from its numeric code the first time ap() is called. CreditCardValidator stores a card
 * number and expiry as strings, and its setters check their format. Validate then runs a Luhn
 * check, picks a card type code from the number's prefix and compares the expiry with the current
 * date, setting numberValid and dateValid along the way. GatewayTable holds GatewayDefinition
 * objects, each with a URL, request field names, response index strings, fixed name/value pairs
 * and lists of transaction, account and approval codes.
 */
using System;
using System.Collections;
using nsoftware.core.j2cs;

namespace nsoftware.core {
internal class DomElement {
  /// <summary>
  /// Set by the constructor, then overwritten by AddChild when this element is attached to another.
  /// </summary>
  internal DomElement Parent;
  internal ibp31d Namespace;
  internal ibp31d QualifiedName, LocalName, ExpandedName;
  internal nsoftware.core.j2cs.ibp31h AttributeNames, AttributeValues, AttributePrefixes;
  internal nsoftware.core.j2cs.ibp31h TextList = new nsoftware.core.j2cs.ibp31h();
  internal nsoftware.core.j2cs.ibp31h CommentList = new nsoftware.core.j2cs.ibp31h();
  /// <summary>
  /// These four lists are kept in step by AddChild, so a position found in any name list is also
  /// the element's position in children.
  /// </summary>
  private nsoftware.core.j2cs.ibp31h children = new nsoftware.core.j2cs.ibp31h();
  private nsoftware.core.j2cs.ibp31h childQualifiedNames = new nsoftware.core.j2cs.ibp31h();
  private nsoftware.core.j2cs.ibp31h childLocalNames = new nsoftware.core.j2cs.ibp31h();
  private nsoftware.core.j2cs.ibp31h childExpandedNames = new nsoftware.core.j2cs.ibp31h();
  /// <summary>
  /// Keyed by ExpandedName. Each value is an ibp31h holding every child added under that key, so
  /// several children can share a name.
  /// </summary>
  internal Hashtable ChildrenByName = new Hashtable();
  internal nsoftware.core.j2cs.ibp31m Properties = new nsoftware.core.j2cs.ibp31m();
  /// <summary>
  /// The constructor sets StartOffset and ContentStart, and leaves EndOffset and ContentEnd at 0.
  /// </summary>
  internal int StartOffset;
  internal int EndOffset;
  internal int ContentStart;
  internal int ContentEnd;

  internal DomElement(DomElement parent, ibp31d namespaceUri, ibp31d qualifiedName, ibp31d localName, nsoftware.core.j2cs.ibp31h attributeNames, nsoftware.core.j2cs.ibp31h attributeValues, nsoftware.core.j2cs.ibp31h attributePrefixes, int startOffset, int contentStart)
  {
    Parent = parent;
    Namespace = namespaceUri;
    QualifiedName = qualifiedName;
    LocalName = localName;
    // ExpandedName is built from both the namespace and the local name, so same-named elements in
    // different namespaces get different keys in ChildrenByName.
    ExpandedName = ibp31d.a(namespaceUri, localName);
    AttributeNames = attributeNames;
    AttributeValues = attributeValues;
    AttributePrefixes = attributePrefixes;
    StartOffset = startOffset;
    ContentStart = contentStart;
  }

  public int ChildCount()
  {
    int count;
    count = children.c();
    return count;
  }

  /// <summary>
  /// Hashtable returns null for a missing key, so null here means no child with this expanded name
  /// has been added.
  /// </summary>
  private nsoftware.core.j2cs.ibp31h GetChildrenByName(ibp31d name)
  {
    nsoftware.core.j2cs.ibp31h list;
    list = (nsoftware.core.j2cs.ibp31h)(ChildrenByName[name]);
    return list;
  }

  /// <summary>
  /// Every child goes into the positional list, the three name lists and the per-name list, so all
  /// the lookups in this class see it.
  /// </summary>
  public void AddChild(DomElement child)
  {
    nsoftware.core.j2cs.ibp31h list;
    children.e(child);
    childQualifiedNames.e(child.QualifiedName);
    childExpandedNames.e(child.ExpandedName);
    childLocalNames.e(child.LocalName);
    // The child is reparented here, whatever parent was given to its constructor.
    child.Parent = this;
    list = GetChildrenByName(child.ExpandedName);
    // The first child with a given expanded name creates the list. Later children with the same
    // name are added to that list and do not replace it.
    if (list == null) {
      list = new nsoftware.core.j2cs.ibp31h();
      ChildrenByName[child.ExpandedName] = list;
    }
    list.e(child);
    return;
  }

  /// <summary>
  /// The name is tried as a qualified name first, then as an expanded name, then as a local name,
  /// and the first hit wins. If none of the three lookups matches, the -1 from the last one is
  /// returned.
  /// </summary>
  public int IndexOfName(ibp31d name)
  {
    int index;
    if ((index = childQualifiedNames.b(name)) == -1) {
      index = childExpandedNames.b(name);
    }
    if (index == -1) {
      index = childLocalNames.b(name);
    }
    return index;
  }

  public DomElement GetChild(int index)
  {
    DomElement child;
    child = (DomElement)(children.b(index));
    return child;
  }
}

/// <summary>
/// Exception for XML parse and path errors. The code passed in selects the message, and no message
/// text is stored at construction.
/// </summary>
internal class XmlParseException : ibp31ez {
  internal XmlParseException(int code) : base
  (code, (ibp31d)null)
  {
  }

  /// <summary>
  /// The message is built only while es is null, so after the first call later calls return the
  /// cached text.
  /// </summary>
  public override ibp31d ap()
  {
    if (es == null) {
      switch (er) {
          case 10201 :
          es = ibp31d.a("Unbalanced element tag.");
          // Code 10201 is rewritten to 201 when its message is built, so er only changes after
          // ap() has been called.
          er = 201;
          break;
          case 202 :
          es = ibp31d.a("Unknown element prefix (can't find namespace).");
          break;
          case 203 :
          es = ibp31d.a("Unknown attribute prefix (can't find namespace).");
          break;
          case 204 :
          es = ibp31d.a("Invalid XML markup.");
          break;
          case 205 :
          es = ibp31d.a("Invalid end state for parser..");
          break;
          case 206 :
          es = ibp31d.a("Document contains unbalanced elements.");
          break;
          case 207 :
          es = ibp31d.a("Invalid XPath.");
          break;
          case 208 :
          es = ibp31d.a("No such child.");
          break;
          case 209 :
          es = ibp31d.a("Top element does not match start of path.");
          break;
          case 210 :
          es = ibp31d.a("DOM tree unavailable (set BuildDOM to true and reparse).");
          break;
          // Codes not listed here are left to the base class.
          default :
          base.ap();
          break;
      }
    }
    return es;
  }
}

/// <summary>
/// Holds card details set through the setters. Validate fills cardType, numberValid and dateValid,
/// and each check throws ibp31cz with a code when it fails.
/// </summary>
internal class CreditCardValidator : ibp31ff {
  private ibp31ai owner;
  /// <summary>
  /// Zero is also what DetectCardType returns when no prefix rule matches.
  /// </summary>
  private int cardType = 0;
  private ibp31d cardNumber = ibp31d.a("");
  private static ibp31d[] MonthNames = {
      ibp31d.a("January"), ibp31d.a("February"), ibp31d.a("March"), ibp31d.a
      ("April"), ibp31d.a("May"), ibp31d.a("June"), ibp31d.a("July"), ibp31d.a
      ("August"), ibp31d.a("September"), ibp31d.a("October"), ibp31d.a("November"
      ), ibp31d.a("December"), };
  private ibp31d expYear = ibp31d.a("00");
  private ibp31d expMonth = ibp31d.a("01");
  /// <summary>
  /// These flags only become true inside CheckLuhn and CheckExpiration, and Reset clears them.
  /// </summary>
  internal bool dateValid = false;
  internal bool numberValid = false;

  public CreditCardValidator(object ownerObject, Object settings) : base
  (settings)
  {
    if (ownerObject is ibp31ai) {
      owner = (ibp31ai)ownerObject;
    }

    // Any ibp31ez thrown by Reset is swallowed so the constructor still completes.
    try {
      Reset();
    }
    catch (ibp31ez) {
    }

    return;
  }

  /// <summary>
  /// Accepts either a month name or a month number. When value.b() exceeds 2, the loop looks for a
  /// matching month name; otherwise the text is parsed as an integer.
  /// </summary>
  public void SetExpMonth(ibp31d value)
  {
    int month;
    month = 0;
    if (value.b() > 2) {
      // The loop stops at the first month for which value.c(...) is true. If none matches, month
      // ends at 13, and the range check below throws 503.
      for (month = 1; month <= MonthNames.Length && !value.c(ibp31d.a(MonthNames[month - 1])); month++) {
      }
    }
    else {
      month = int.Parse(ibp31d.a(value));
    }

    if (month < 1 || month > 12) {
      ibp31d message;
      message = ibp31d.a("(CardExpMonth must be between 01 and 12)");
      throw new ibp31cz(503, message);
    }

    // The original text, which may be a month name, is stored rather than the parsed number, so
    // Validate has to resolve it again.
    expMonth = value;
    return;
  }

  public ibp31d GetExpMonth()
  {
    ibp31d month;
    month = expMonth;
    return month;
  }

  /// <summary>
  /// int.Parse throws for non-numeric text before any range check runs.
  /// </summary>
  public void SetExpYear(ibp31d value)
  {
    int year;
    year = int.Parse(ibp31d.a(value));
    
    // check value for 2-digit / 4-digit year
    if (value.b() == 4) {
      if (year < 2000 || year > 2099) {
        ibp31d message;
        message = ibp31d.a("(CardExpYear must be between 2000 and 2099)");
        throw new ibp31cz(503, message);
      }
    }
    else { // 2-digit
      if (year < 0 || year > 99) {
        ibp31d message;
        message = ibp31d.a("(CardExpYear must be between 00 and 99)");
        throw new ibp31cz(503, message);
      }
    }

    expYear = value;
    return;
  }

  public ibp31d GetExpYear()
  {
    ibp31d year;
    year = expYear;
    return year;
  }

  /// <summary>
  /// Spaces and hyphens are removed, and any other non-digit throws 502. cardNumber is assigned
  /// before that check, so a rejected value stays stored.
  /// </summary>
  public void SetNumber(ibp31d value)
  {
    int index;

    cardNumber = StripChars(value, ibp31d.a(" -")); // remove spaces & hyphens from the input card number
    for (index = 0; index < cardNumber.b(); index++) {
      if (!Char.IsDigit(cardNumber.b(index))) {
        throw new ibp31cz(502);
      }
    }

    return ;
  }

  public ibp31d GetNumber()
  {
    return cardNumber;
  }

  public int GetCardType()
  {
    int type;
    type = cardType;
    return type;
  }

  public bool IsDateValid()
  {
    bool valid;
    valid = dateValid;
    return valid;
  }

  public bool IsNumberValid()
  {
    bool valid;
    valid = numberValid;
    return valid;
  }

  public void Reset()
  {
    cardType = 0;
    cardNumber = ibp31d.a("");
    expYear = ibp31d.a("00");
    expMonth = ibp31d.a("01");
    dateValid = false;
    numberValid = false;
    return;
  }

  /// <summary>
  /// CheckLuhn runs first, so a number that fails it throws 504 before cardType or the date are
  /// looked at.
  /// </summary>
  public void Validate()
  {
    int month;
    int year;

    CheckLuhn(GetNumber());
    // determine the card type based on the card number .. save in member value
    cardType = DetectCardType(GetNumber());

    // check the expiration date
    if (GetExpMonth().b() > 2) {
      // This repeats the lookup from SetExpMonth, because expMonth may hold either a name or
      // digits.
      for (month = 1; month <= MonthNames.Length && !GetExpMonth().c(ibp31d.a(MonthNames[month - 1])); month++) {
      }
    }
    else {
      month = int.Parse(ibp31d.a(GetExpMonth()));
    }
    year = int.Parse(ibp31d.a(GetExpYear()));
    // Two-digit years are taken as 20xx, so "27" becomes 2027, while a year such as 2027 passes
    // through unchanged.
    if (year < 100) {
      year += 2000;
    }
    // A date failure throws 506 after cardType and numberValid have already been set.
    CheckExpiration(month, year);
    return;
  }

  /// <summary>
  /// Removes every byte of chars from value by compacting the source array in place and keeping the
  /// first writeIndex bytes. For example, "4111-1111 1111" with " -" gives "411111111111".
  /// </summary>
  public ibp31d StripChars(ibp31d value, ibp31d chars)
  {
    byte[] source;
    byte[] strip;
    int readIndex;
    int writeIndex;
    source = value.d();
    strip = chars.d();
    readIndex = 0;
    writeIndex = 0;
    for (;;) {
      int stripIndex;
      stripIndex = 0;
      // The strip index restarts at 0 after each match, so runs such as "- -" are all skipped
      // before the next byte is copied. The loop ends when the current byte matches none of chars
      // or the input runs out.
      while (stripIndex < strip.Length && readIndex < source.Length) {
        if (source[readIndex] == strip[stripIndex++]) {
          readIndex++;
          stripIndex = 0;
        }
      } // while

      if (readIndex < source.Length) {
        source[writeIndex++] = source[readIndex++];
      }
      else {
        break;
      }
    }

    {
      ibp31d result;
      result = new ibp31d(source, 0, writeIndex);
      return result;
    }
  }

  /// <summary>
  /// Walks the digits from right to left, doubling every second one. A doubled value of 10 or more
  /// adds its two digits: for 7, 14 gives 1 + 4 = 5. For 79927398713 the sum is 70, so the check
  /// passes. An empty number gives a sum of 0 and also passes.
  /// </summary>
  public void CheckLuhn(ibp31d number)
  {
    int digit;
    int sum = 0;
    byte[] digits;
    int length;
    bool doubleIt;

    digit = 0;
    digits = number.d();
    length = digits.Length;
    doubleIt = false;
    int index;
    sum = 0;
    for (index = length - 1; index >= 0; index--) {
      digit = digits[index] - '0'; /* Convert character to binary */
      if (doubleIt) {
        digit *= 2;
        if (digit >= 10) {
          // For doubled values from 10 to 18 the tens digit is always 1, so adding one here plus
          // digit % 10 below gives the digit sum.
          sum++;
        }
      }
      sum += digit % 10;
      doubleIt = !doubleIt;
    }
    // Any sum that is not a multiple of 10 marks the number invalid and throws 504.
    if (sum % 10 != 0) {
      numberValid = false;
      throw new ibp31cz(504);
    }
    numberValid = true;
    return ;
  }

  /// <summary>
  /// A card stays valid through the whole of its expiry month. Only a later year, or a later month
  /// in the same year, throws 506.
  /// </summary>
  public void CheckExpiration(int month, int year)
  {
    DateTime now;
    now = DateTime.Now;
    if (now.Year > year || (now.Year == year && now.Month > month)) {
      dateValid = false;
      throw new ibp31cz(506);
    }
    dateValid = true;
    return ;
  }

  /// <summary>
  /// Chooses a type code from number.b() and the leading characters, and returns 0 when number.b()
  /// falls outside 13–19 or no rule matches.
  /// </summary>
  public int DetectCardType(ibp31d number)
  {
    int length;
    length = (number).b();
    if (length < 13 || length > 19) {
      return 0;
    }
    else {
      switch (length) {
        case 13 : {
          if ((number).b(0) == '4') {
            return 1;
          }
          break;
        }
        // Here a leading '3' needs a second character of '0' followed by a third character of
        // '0'–'5', or a second character of '6' or '8', to give 5.
        case 14 : {
          if ((number).b(0) != '3') {
            break;
          }
          if ((number).b(1) == '0') {
            if ((number).b(2) >= '0' && (number).b(2) <= '5') {
              return 5;
            }

            break;
          }

          if ((number).b(1) == '6' || (number).b(1) == '8') {
            return 5;
          }
          break;
        }
        case 15 : {
          if ((number).b(0) == '3') {
            if ((number).b(1) == '4' || (number).b(1) == '7') {
              return 3;
            }

            break;
          }

          if ((number).f("2131") == 4) {
            return 6;
          }

          if ((number).f("1800") == 4) {
            return 6;
          }
          break;
        }
        // In this branch a leading '3' gives 6, a leading '4' gives 1, and '50'–'55' give 2 while
        // '56' gives 7.
        case 16 : {
          if ((number).b(0) == '3') {
            return 6;
          }

          if ((number).b(0) == '4') {
            return 1;
          }

          if ((number).b(0) == '5') {
            if ((number).b(1) >= '0' && (number).b(1) <= '5') {
              return 2;
            }

            if ((number).b(1) == '6') {
              return 7;
            }

            break;
          }

          if ((number).f("6011") == 0) {
            return 4;
          }
          break;
        }
        default: {
          break;
        }
      }
      return 0;
    }
  }
} // class CreditCardValidator

/// <summary>
/// The Gateways array is indexed by position. Its first two entries have Id 0 and 1, matching their
/// positions.
/// </summary>
internal class GatewayTable {
  public static GatewayDefinition[] Gateways = {
          new NoGatewayDefinition(),
          new AuthorizeNetECheckDefinition(),
          new PlaceholderGatewayDefinitionA(),
          new PlaceholderGatewayDefinitionB(),
          new ibp31bd(),
          new ibp31bo(),
          new ibp31ac(),
          new ibp31av(),
          new ibp31fz(),
          new ibp31dd(),
          new ibp31d5(),
          new ibp31ap(),
          new ibp31db(),
          new ibp31a(),
          new ibp31e0(),
          new ibp31e8(),
          new ibp31bs(),
          new ibp31ej(),
          new ibp31d9(),
          new ibp31dt(),
          new ibp31dv(),
          new ibp31e4(),
          new ibp31a0(),
          new ibp31f2(),
          new ibp31er(),
          new ibp31fe(),
          new ibp31fi(),
          new ibp31eg(),
          new ibp31da(),
          new ibp31b8(),
          new ibp31c(),
          new ibp31d2(),
          new ibp31aq(),
          new ibp31w(),
          new ibp31ak(),
          new ibp31r(),
          new ibp31bk(),
          new ibp31ex(),
          new ibp31dx(),
          new ibp31cp(),
          new ibp31bc(),
          new ibp31e1(),
          new ibp31fg(),
          new ibp31bb(),
          new ibp31bt(),
          new ibp31fl(),
          new ibp31az(),
          new ibp31eu(),
          new ibp31cb(),
          new ibp31a4(),
          new ibp31u(),
          new ibp31em(),
          new ibp31eb(),
          new ibp31ag(),
          new ibp31y(),
          new ibp31h(),
      };
} // class GatewayTable

/// <summary>
/// Settings for one gateway. FixedFields stores names and values alternately, and FixedFieldCount
/// counts those pairs.
/// </summary>
internal class GatewayDefinition {
  public int Id;
  public ibp31d Url;
  public ibp31d[] FieldNames;
  public ibp31d[] ResponseIndexes;
  public ibp31d[] FixedFields;
  public int FixedFieldCount;
  public ibp31d[] TransactionTypes;
  public ibp31d[] AccountTypes;
  public ibp31d[] ApprovalCodes;
} // class GatewayDefinition

/// <summary>
/// Id 0 entry with an empty Url, "(null)" for each of its 29 field names and 7 response indexes,
/// and no fixed fields.
/// </summary>
internal class NoGatewayDefinition : GatewayDefinition {
  public NoGatewayDefinition()
  {
    base.Id = 0;
    base.Url = ibp31d.a("");
    base.FieldNames = new ibp31d[] { ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a
        ("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), 
        ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"
        ), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"
        ), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a
        ("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d
        .a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d
        .a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), };
    base.ResponseIndexes = new ibp31d[] { ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a
        ("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d
        .a("(null)"), };
    base.FixedFields = new ibp31d[0];
    base.FixedFieldCount = 0;
    base.TransactionTypes = new ibp31d[1];
    base.AccountTypes = new ibp31d[1];
    base.ApprovalCodes = new ibp31d[3];
    return;
  }
} // class NoGatewayDefinition

/// <summary>
/// Id 1 entry with the URL, request field names and codes set below.
/// </summary>
internal class AuthorizeNetECheckDefinition : GatewayDefinition {
  public AuthorizeNetECheckDefinition()
  {
    base.Id = 1;
    base.Url = ibp31d.a("https://secure.authorize.net/gateway/transact.dll");
    base.FieldNames = new ibp31d[] { ibp31d.a("x_Bank_ABA_Code"), ibp31d.a("x_Bank_Acct_Num"
        ), ibp31d.a("x_Bank_Acct_Type"), ibp31d.a("x_Bank_Name"), ibp31d.a(
        "x_Bank_Acct_Name"), ibp31d.a("NULL"), ibp31d.a("x_Drivers_License_Num"), ibp31d
        .a("x_Drivers_License_State"), ibp31d.a("x_Drivers_License_DOB"), ibp31d
        .a("x_Customer_Tax_ID"), ibp31d.a("x_Customer_Tax_ID"), ibp31d.a("x_Address"
        ), ibp31d.a("x_City"), ibp31d.a("x_Country"), ibp31d.a("x_Email"), ibp31d.a
        ("x_Fax"), ibp31d.a("x_First_Name"), ibp31d.a("x_Cust_ID"), ibp31d.a("x_Last_Name"
        ), ibp31d.a("x_Phone"), ibp31d.a("x_State"), ibp31d.a("x_Zip"), ibp31d.a
        ("x_Invoice_Num"), ibp31d.a("x_Login"), ibp31d.a("x_Password"), ibp31d.a
        ("x_Amount"), ibp31d.a("x_Description"), ibp31d.a("x_Type"), ibp31d.a("x_Trans_ID"
        ), };
    base.ResponseIndexes = new ibp31d[] { ibp31d.a("0"), ibp31d.a("3"), ibp31d.a("4"), ibp31d
        .a("-1"), ibp31d.a("6"), ibp31d.a("7"), ibp31d.a("-1"), };
    // These are 18 strings arranged as name/value pairs, for example "x_Version" with "3.1".
    base.FixedFields = new ibp31d[] { ibp31d.a("x_Version"), ibp31d.a("3.1"), ibp31d.a(
        "x_ADC_Delim_Data"), ibp31d.a("TRUE"), ibp31d.a("x_ADC_Delim_Character"), ibp31d
        .a(","), ibp31d.a("x_ADC_Relay_Response"), ibp31d.a("FALSE"), ibp31d.a("x_ADC_URL"
        ), ibp31d.a("FALSE"), ibp31d.a("x_Email_Customer"), ibp31d.a("FALSE"), ibp31d
        .a("x_Method"), ibp31d.a("ECHECK"), ibp31d.a("x_Encap_Char"), ibp31d.a
        ("\""), ibp31d.a("x_Echeck_Type"), ibp31d.a("Web"), };
    // 18 strings divided into pairs gives the 9 set here.
    base.FixedFieldCount = 9;
    base.TransactionTypes = new ibp31d[] { ibp31d.a("AUTH_CAPTURE"), ibp31d.a("CREDIT"), };
    base.AccountTypes = new ibp31d[] { ibp31d.a("CHECKING"), ibp31d.a("SAVINGS"), };
    // Only the first of the three approval slots is filled.
    base.ApprovalCodes = new ibp31d[] { ibp31d.a("1"), null, null, };
    return;
  }
} // class AuthorizeNetECheckDefinition

/// <summary>
/// Same values as NoGatewayDefinition, except that Id is -1.
/// </summary>
internal class PlaceholderGatewayDefinitionA : GatewayDefinition {
  public PlaceholderGatewayDefinitionA()
  {
    base.Id = -1;
    base.Url = ibp31d.a("");
    base.FieldNames = new ibp31d[] { ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a
        ("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), 
        ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"
        ), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"
        ), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a
        ("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d
        .a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d
        .a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), };
    base.ResponseIndexes = new ibp31d[] { ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a
        ("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d
        .a("(null)"), };
    base.FixedFields = new ibp31d[0];
    base.FixedFieldCount = 0;
    base.TransactionTypes = new ibp31d[1];
    base.AccountTypes = new ibp31d[1];
    base.ApprovalCodes = new ibp31d[3];
    return;
  }
} // class PlaceholderGatewayDefinitionA

/// <summary>
/// Same values as PlaceholderGatewayDefinitionA, also with Id -1.
/// </summary>
internal class PlaceholderGatewayDefinitionB : GatewayDefinition {
  public PlaceholderGatewayDefinitionB()
  {
    base.Id = -1;
    base.Url = ibp31d.a("");
    base.FieldNames = new ibp31d[] { ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a
        ("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), 
        ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"
        ), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"
        ), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a
        ("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d
        .a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d
        .a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), };
    base.ResponseIndexes = new ibp31d[] { ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a
        ("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d
        .a("(null)"), };
    base.FixedFields = new ibp31d[0];
    base.FixedFieldCount = 0;
    base.TransactionTypes = new ibp31d[1];
    base.AccountTypes = new ibp31d[1];
    base.ApprovalCodes = new ibp31d[3];
    return;
  }
} // class PlaceholderGatewayDefinitionB
} // namespace nsoftware.core
