/*
 * Holds the request values for a payment gateway transaction, sends them, and parses the reply
 * according to a per-gateway entry in the static table ibp31f4.a, indexed by the gateway number.
 * Callers set the string fields and the account type, gateway and transaction type, then call g().
 * g() checks that a gateway is chosen, copies the base fields and the non-empty field slots into
 * the request under the table's names, applies gateway-specific rules, and posts to gatewayUrl.
 * The reply bytes are then handed to g(byte[]), which picks a parse format by gateway. c(int) must
 * run before g(), because it loads the gateway's defaults and URL.
 */
namespace nsoftware.core
{
 class ibp31c6 : ibp31an
 {
  /// <summary>
  /// Set only when the constructor's first argument is an ibp31ew.
  /// </summary>
  private ibp31ew owner;
  /// <summary>
  /// Every string field starts as an empty value, so GetFieldValue never returns null for an unset
  /// field, and an empty field is left out of the request.
  /// </summary>
  private j2cs.ibp31d field4Value = j2cs.ibp31d.a("");
  private j2cs.ibp31d password = j2cs.ibp31d.a("");
  /// <summary>
  /// Index into the gateway table's h array when slot 2 is sent; b(int) limits it to 0 or 1.
  /// </summary>
  private int accountType = 0;
  private j2cs.ibp31d field3Value = j2cs.ibp31d.a("");
  private j2cs.ibp31d userName = j2cs.ibp31d.a("");
  private j2cs.ibp31d field5Value = j2cs.ibp31d.a("");
  private j2cs.ibp31d field8Value = j2cs.ibp31d.a("");
  private j2cs.ibp31d field6Value = j2cs.ibp31d.a("");
  private j2cs.ibp31d field7Value = j2cs.ibp31d.a("");
  private j2cs.ibp31d field9Value = j2cs.ibp31d.a("");
  private j2cs.ibp31d field10Value = j2cs.ibp31d.a("");
  private j2cs.ibp31d field11Value = j2cs.ibp31d.a("");
  private j2cs.ibp31d field12Value = j2cs.ibp31d.a("");
  private j2cs.ibp31d field13Value = j2cs.ibp31d.a("");
  private j2cs.ibp31d field14Value = j2cs.ibp31d.a("");
  private j2cs.ibp31d field15Value = j2cs.ibp31d.a("");
  private j2cs.ibp31d firstName = j2cs.ibp31d.a("");
  private j2cs.ibp31d field17Value = j2cs.ibp31d.a("");
  private j2cs.ibp31d lastName = j2cs.ibp31d.a("");
  private j2cs.ibp31d field19Value = j2cs.ibp31d.a("");
  private j2cs.ibp31d field20Value = j2cs.ibp31d.a("");
  private j2cs.ibp31d field21Value = j2cs.ibp31d.a("");
  private j2cs.ibp31d field22Value = j2cs.ibp31d.a("");
  private j2cs.ibp31d merchantLogin = j2cs.ibp31d.a("");
  private j2cs.ibp31d field24Value = j2cs.ibp31d.a("");
  private j2cs.ibp31d transactionAmount = j2cs.ibp31d.a("");
  private j2cs.ibp31d field26Value = j2cs.ibp31d.a("");
  /// <summary>
  /// Index into the gateway table's g array for slot 27; d(int) limits it to 0 or 1, and a() sets
  /// it to 1 only while its request runs.
  /// </summary>
  private int transactionType = 0;
  private j2cs.ibp31d field28Value = j2cs.ibp31d.a("");
  /// <summary>
  /// 0 means no gateway is chosen, and g() refuses to send in that state.
  /// </summary>
  private int gateway = 0;
  /// <summary>
  /// Filled from the gateway table by c(int); AddRequestFields may overwrite it when slot 27's name
  /// is "-HTTP-".
  /// </summary>
  private j2cs.ibp31d gatewayUrl = j2cs.ibp31d.a("");

  /// <summary>
  /// The setters that take one string assign the field without any check; only the int overloads b,
  /// c and d validate their input.
  /// </summary>
  public void v(nsoftware.core.j2cs.ibp31d A_0)
  {
   field4Value=A_0;
  }


  public void y(nsoftware.core.j2cs.ibp31d A_0)
  {
   password=A_0;
  }


  public void ab(nsoftware.core.j2cs.ibp31d A_0)
  {
   field3Value=A_0;
  }


  public void n(nsoftware.core.j2cs.ibp31d A_0)
  {
   userName=A_0;
  }


  public void d(nsoftware.core.j2cs.ibp31d A_0)
  {
   field5Value=A_0;
  }


  public void b(nsoftware.core.j2cs.ibp31d A_0)
  {
   field8Value=A_0;
  }


  public void o(nsoftware.core.j2cs.ibp31d A_0)
  {
   field6Value=A_0;
  }


  public void z(nsoftware.core.j2cs.ibp31d A_0)
  {
   field7Value=A_0;
  }


  public void p(nsoftware.core.j2cs.ibp31d A_0)
  {
   field9Value=A_0;
  }


  public void r(nsoftware.core.j2cs.ibp31d A_0)
  {
   field10Value=A_0;
  }


  public void q(nsoftware.core.j2cs.ibp31d A_0)
  {
   field11Value=A_0;
  }


  public void a(nsoftware.core.j2cs.ibp31d A_0)
  {
   field12Value=A_0;
  }


  public void l(nsoftware.core.j2cs.ibp31d A_0)
  {
   field13Value=A_0;
  }


  public void u(nsoftware.core.j2cs.ibp31d A_0)
  {
   field14Value=A_0;
  }


  public void s(nsoftware.core.j2cs.ibp31d A_0)
  {
   field15Value=A_0;
  }


  public void c(nsoftware.core.j2cs.ibp31d A_0)
  {
   firstName=A_0;
  }


  public void m(nsoftware.core.j2cs.ibp31d A_0)
  {
   field17Value=A_0;
  }


  public void h(nsoftware.core.j2cs.ibp31d A_0)
  {
   lastName=A_0;
  }


  public void w(nsoftware.core.j2cs.ibp31d A_0)
  {
   field19Value=A_0;
  }


  public void t(nsoftware.core.j2cs.ibp31d A_0)
  {
   field20Value=A_0;
  }


  public void aa(nsoftware.core.j2cs.ibp31d A_0)
  {
   field21Value=A_0;
  }


  public void f(nsoftware.core.j2cs.ibp31d A_0)
  {
   field22Value=A_0;
  }


  public void e(nsoftware.core.j2cs.ibp31d A_0)
  {
   merchantLogin=A_0;
  }


  public void k(nsoftware.core.j2cs.ibp31d A_0)
  {
   field24Value=A_0;
  }


  public void j(nsoftware.core.j2cs.ibp31d A_0)
  {
   transactionAmount=A_0;
  }


  public void g(nsoftware.core.j2cs.ibp31d A_0)
  {
   field26Value=A_0;
  }


  public void i(nsoftware.core.j2cs.ibp31d A_0)
  {
   field28Value=A_0;
  }


  public void x(nsoftware.core.j2cs.ibp31d A_0)
  {
   gatewayUrl=A_0;
  }


  public void b(int A_0)
  {
   // Accepts only 0 or 1. Any other value throws 503 before the field changes.
   if ((A_0 < 0) || (A_0 >= 2))
   {
    throw new ibp31cz(503);
   }
   accountType=A_0;
  }


  public void c(int A_0)
  {
   // A gateway is valid when it lies in 0..55 and its table entry's a is not -1. For example, 56
   // or a disabled entry throws 503 and leaves the current gateway as it was.
   if ((A_0 < 0) || (A_0 >= 56) || ibp31f4.a[A_0].a == -1)
   {
    j2cs.ibp31d message = j2cs.ibp31d.a("Invalid Gateway (Please see help file for valid values).");
    throw new ibp31cz(503, message);
   }
   gateway=A_0;
   // ac() runs after gateway is assigned, because it reads af() to load the new gateway's default
   // pairs.
   ac();
   if (gateway == 0)
   {
    x(j2cs.ibp31d.a(""));
   }
   else
   {
    // Gateway 0 gets an empty URL; every other gateway takes the URL stored in its table entry's
    // b.
    x(nsoftware.core.ibp31f4.a[gateway].b);
   }
  }


  public void d(int A_0)
  {
   if (A_0 < 0 || A_0 >= 2)
   {
    j2cs.ibp31d message = j2cs.ibp31d.a("Data out of range (Please see help file for valid values).");
    throw new ibp31cz(503, message);
   }
   transactionType=A_0;
  }


  /// <summary>
  /// The getters return the stored fields directly; GetFieldValue reaches them by slot number.
  /// </summary>
  public j2cs.ibp31d o()
  {
   j2cs.ibp31d result = field4Value;
   return result;
  }


  public j2cs.ibp31d al()
  {
   j2cs.ibp31d result = password;
   return result;
  }


  public int aj()
  {
   int result = accountType;
   return result;
  }


  public j2cs.ibp31d p()
  {
   j2cs.ibp31d result = field3Value;
   return result;
  }


  public j2cs.ibp31d q()
  {
   j2cs.ibp31d result = userName;
   return result;
  }


  public j2cs.ibp31d n()
  {
   j2cs.ibp31d result = field5Value;
   return result;
  }


  public j2cs.ibp31d y()
  {
   j2cs.ibp31d result = field8Value;
   return result;
  }


  public j2cs.ibp31d l()
  {
   j2cs.ibp31d result = field6Value;
   return result;
  }


  public j2cs.ibp31d w()
  {
   j2cs.ibp31d result = field7Value;
   return result;
  }


  public j2cs.ibp31d ah()
  {
   j2cs.ibp31d result = field9Value;
   return result;
  }


  public j2cs.ibp31d r()
  {
   j2cs.ibp31d result = field10Value;
   return result;
  }


  public j2cs.ibp31d i()
  {
   j2cs.ibp31d result = field11Value;
   return result;
  }


  public j2cs.ibp31d ai()
  {
   j2cs.ibp31d result = field12Value;
   return result;
  }


  public j2cs.ibp31d d()
  {
   j2cs.ibp31d result = field13Value;
   return result;
  }


  public j2cs.ibp31d x()
  {
   j2cs.ibp31d result = field14Value;
   return result;
  }


  public j2cs.ibp31d m()
  {
   j2cs.ibp31d result = field15Value;
   return result;
  }


  public j2cs.ibp31d ae()
  {
   j2cs.ibp31d result = firstName;
   return result;
  }


  public j2cs.ibp31d ad()
  {
   j2cs.ibp31d result = field17Value;
   return result;
  }


  public j2cs.ibp31d am()
  {
   j2cs.ibp31d result = lastName;
   return result;
  }


  public j2cs.ibp31d ab()
  {
   j2cs.ibp31d result = field19Value;
   return result;
  }


  public j2cs.ibp31d u()
  {
   j2cs.ibp31d result = field20Value;
   return result;
  }


  public j2cs.ibp31d t()
  {
   j2cs.ibp31d result = field21Value;
   return result;
  }


  public j2cs.ibp31d j()
  {
   j2cs.ibp31d result = field22Value;
   return result;
  }


  public j2cs.ibp31d h()
  {
   j2cs.ibp31d result = merchantLogin;
   return result;
  }


  public j2cs.ibp31d v()
  {
   j2cs.ibp31d result = field24Value;
   return result;
  }


  public j2cs.ibp31d ag()
  {
   j2cs.ibp31d result = transactionAmount;
   return result;
  }


  public j2cs.ibp31d z()
  {
   j2cs.ibp31d result = field26Value;
   return result;
  }


  public j2cs.ibp31d ak()
  {
   j2cs.ibp31d result = field28Value;
   return result;
  }


  public int af()
  {
   int result = gateway;
   return result;
  }


  public override j2cs.ibp31d f()
  {
   j2cs.ibp31d result = gatewayUrl;
   return result;
  }


  /// <summary>
  /// Returns true when any of the first three non-null keys in the current gateway's i array is
  /// accepted by a4().g; null entries are skipped.
  /// </summary>
  public bool s()
  {
   for (int i = 0; i < 3; ++i)
   {
    j2cs.ibp31d sKey = ibp31f4.a[af()].i[i];
    if (sKey != null && a4().g(j2cs.ibp31d.a(sKey)))
    {
     return true;
    }
   }
   return false;
  }


  public void g()
  {
   // A send failure is held here, so the reply can still be parsed before the error is rethrown.
   ibp31ez error = null;
   if (this.af() == 0)
   {
    j2cs.ibp31d message = j2cs.ibp31d.a("Must specify gateway");
    throw new ibp31cz(510, message);
   }
   // The steps run in a fixed order. AddRequestFields can replace gatewayUrl, so it must run
   // before an(this.f()) reads the URL.
   bg();
   base.k(0);
   base.e(2);
   base.l(0);
   AddRequestFields();
   ApplyGatewayRules();
   this.an(this.f());
   base.m(0);
   base.p(0);
   try
   {
    // Gateways 44 and 45 post through al with the URL, 46 goes through a2, and all others use bv.
    // ApplyGatewayRules has already built a custom body for 44 and 45.
    if ((this.af() == 44) || (this.af() == 45))
    {
     this.al(this.f());
    }
    else
    {
     if (this.af() == 46)
     {
      a2();
     }
     else
     {
      bv();
     }
    }
   }
   catch (ibp31ez caught)
   {
    error=caught;
   }
   base.n = new j2cs.ibp31d(b2());
   ((ibp31an)this).g(base.n.d());
   if (error != null)
   {
    throw error;
   }
  }


  /// <summary>
  /// A_0 goes to field28Value through i, and A_1 to transactionAmount through j; gateway 50 uses
  /// field22Value instead. Each path runs g() right away.
  /// </summary>
  public void a(nsoftware.core.j2cs.ibp31d A_0, nsoftware.core.j2cs.ibp31d A_1)
  {
   switch (af())
   {
    // Gateway 25 blanks the name, address-style and credential fields first, so only the given
    // values and defaults are sent. It then sets transaction type 1. The finally block restores
    // type 0 even if g() throws.
    case 25:
     c(nsoftware.core.j2cs.ibp31d.a(""));
     h(nsoftware.core.j2cs.ibp31d.a(""));
     q(nsoftware.core.j2cs.ibp31d.a(""));
     this.a(nsoftware.core.j2cs.ibp31d.a(""));
     t(nsoftware.core.j2cs.ibp31d.a(""));
     aa(nsoftware.core.j2cs.ibp31d.a(""));
     l(nsoftware.core.j2cs.ibp31d.a(""));
     w(nsoftware.core.j2cs.ibp31d.a(""));
     u(nsoftware.core.j2cs.ibp31d.a(""));
     n(nsoftware.core.j2cs.ibp31d.a(""));
     y(nsoftware.core.j2cs.ibp31d.a(""));
     v(nsoftware.core.j2cs.ibp31d.a(""));
     i(A_0);
     j(A_1);
     d(1);
     base.g(0);
     try
     {
      g();
      // This reloads the gateway defaults after the send. base.g(0) above had cleared them.
      ac();
     }
     finally
     {
      d(0);
     }
     break;
    case 50:
     // A fixed URL is set for this one request. c(50) afterwards reapplies the gateway and
     // restores the table URL, but it runs only if g() does not throw.
     x(nsoftware.core.j2cs.ibp31d.a("https://epaysecure.transfirst.com/eLink /checkcreditpd.asp"));
     f(A_0);
     j(A_1);
     g();
     c(50);
     break;
    default:
     i(A_0);
     j(A_1);
     d(1);
     try
     {
      g();
     }
     finally
     {
      d(0);
     }
     break;
   }
  }


  /// <summary>
  /// Resets the base request settings and every string field to empty. Account type, gateway and
  /// transaction type all go back to 0, and c(0) also clears the URL.
  /// </summary>
  public void k()
  {
   base.e(2);
   base.l(0);
   base.k(0);
   bg();
   v(nsoftware.core.j2cs.ibp31d.a(""));
   y(nsoftware.core.j2cs.ibp31d.a(""));
   ab(nsoftware.core.j2cs.ibp31d.a(""));
   n(nsoftware.core.j2cs.ibp31d.a(""));
   d(nsoftware.core.j2cs.ibp31d.a(""));
   b(nsoftware.core.j2cs.ibp31d.a(""));
   o(nsoftware.core.j2cs.ibp31d.a(""));
   z(nsoftware.core.j2cs.ibp31d.a(""));
   p(nsoftware.core.j2cs.ibp31d.a(""));
   r(nsoftware.core.j2cs.ibp31d.a(""));
   q(nsoftware.core.j2cs.ibp31d.a(""));
   this.a(nsoftware.core.j2cs.ibp31d.a(""));
   l(nsoftware.core.j2cs.ibp31d.a(""));
   u(nsoftware.core.j2cs.ibp31d.a(""));
   s(nsoftware.core.j2cs.ibp31d.a(""));
   c(nsoftware.core.j2cs.ibp31d.a(""));
   m(nsoftware.core.j2cs.ibp31d.a(""));
   h(nsoftware.core.j2cs.ibp31d.a(""));
   w(nsoftware.core.j2cs.ibp31d.a(""));
   t(nsoftware.core.j2cs.ibp31d.a(""));
   aa(nsoftware.core.j2cs.ibp31d.a(""));
   f(nsoftware.core.j2cs.ibp31d.a(""));
   e(nsoftware.core.j2cs.ibp31d.a(""));
   k(nsoftware.core.j2cs.ibp31d.a(""));
   j(nsoftware.core.j2cs.ibp31d.a(""));
   g(nsoftware.core.j2cs.ibp31d.a(""));
   i(nsoftware.core.j2cs.ibp31d.a(""));
   x(nsoftware.core.j2cs.ibp31d.a(""));
   base.g(0);
   b(0);
   c(0);
   d(0);
  }


  /// <summary>
  /// Clears the base pairs with base.g(0), then applies the gateway's f default name/value pairs
  /// from its e array, stored flat as name, value, name, value. For f=3, indices 0, 2 and 4 give
  /// pairs (e[0],e[1]), (e[2],e[3]) and (e[4],e[5]).
  /// </summary>
  public void ac()
  {
   base.g(0);
   if (af() > 0 && af() < 56)
   {
    for (int index = 0; index < (ibp31f4.a[af()].f * 2); index += 2)
    {
     // This caps the table at 11 pairs. With f=12, the index reaches 22 after 11 pairs are
     // applied, and 503 is thrown.
     if (index > 20)
     {
      throw new ibp31cz(503);
     }
     d(nsoftware.core.ibp31f4.a[af()].e[index], nsoftware.core.ibp31f4.a[af()].e[(index + 1)]);
    }
   }
  }


  internal override void g(byte[] A_0)
  {
   // The three result containers are replaced on each parse, so values from an earlier reply never
   // carry over.
   oh = new ibp31ca(0);
   oi = new ibp31ca(0);
   oj = new ibp31ca(0);
   int k;
   ibp31bl chIn = new ibp31bl();
   chIn.e(A_0);
   j2cs.ibp31d message;
   byte[] temp;
   switch (af())
   {
    case 1:
    case 15:
    case 16:
    case 17:
    case 18:
     a(nsoftware.core.ibp31f4.a[af()].d, chIn.c(), ',', true);
     // The hash check is skipped when entry 1's e[1] matches "3.0" or og is empty. The condition
     // reads entry 1, not the current gateway's entry.
     if ((ibp31f4.a[1].e[1].c("3.0")) || (og.Length == 0))
     {
      break;
     }
     // og, the merchant login, a1() and the amount are concatenated in that order and passed
     // through ibp31au twice. The result is compared with result field 37, and a mismatch throws
     // 542.
     ibp31bl dw = new ibp31bl();
     dw.a(og);
     dw.e(h().d());
     dw.e(a1().d());
     dw.e(ag().d());
     temp = ibp31au.a(8, ibp31au.a(6, dw.e()));
     chIn.a(oj.b(37).d());
     if (!base.a(temp, chIn.e()))
     {
      message = j2cs.ibp31d.a("Hash data returned from server differs from computed hash. (Use Config method to add HASHVALUE).");
      throw new ibp31cz(542, message);
     }
     break;
    case 9:
    case 13:
    case 25:
    case 33:
    case 44:
    case 45:
    case 46:
     base.a(ibp31f4.a[af()].d, chIn.c());
     a9();
     break;
    case 8:
    case 53:
     base.a(ibp31f4.a[af()].d, chIn.c());
     a9();
     // Result 0 is set to "1" when a3().b() is 0, and to "0" otherwise.
     if (a3().b() == 0)
     {
      c(0, j2cs.ibp31d.a("1"));
     }
     else
     {
      c(0, j2cs.ibp31d.a("0"));
     }
     break;
    case 21:
     // When "TransID" is found, the buffer is rebuilt from that position before parsing.
     k = chIn.d(ibp31au.b(j2cs.ibp31d.a("TransID")));
     if (k != -1)
     {
      chIn.a(chIn.d(k));
     }
     base.a(ibp31f4.a[af()].d, chIn.c());
     // Result 0 is "1" when a3() matches "" or "Declined", and "0" otherwise.
     if ((a3().c("")) || (a3().e("Declined")))
     {
      c(0, j2cs.ibp31d.a("1"));
     }
     else
     {
      c(0, j2cs.ibp31d.a("0"));
     }
     break;
    case 40:
     // The buffer is rebuilt from just after the first newline, if one is found.
     k = chIn.d(ibp31au.b(j2cs.ibp31d.a("\n")));
     if (k != -1)
     {
      chIn.a(chIn.d((k + 1)));
     }
     base.a(ibp31f4.a[af()].d, chIn.c());
     break;
    case 50:
     a(ibp31f4.a[af()].d, chIn.c(), '|', false);
     break;
    case 23:
     b(ibp31f4.a[af()].d, chIn.c());
     break;
    default:
     message = j2cs.ibp31d.a("Invalid Gateway or Gateway not specified: ParseResponse");
     throw new ibp31cz(503, message);
   }
  }


  /// <summary>
  /// First copies the caller's base fields 1..bj(). Then it walks the 29 slots and sends each one
  /// whose table name is not "NULL" and whose value is non-empty. Slots 2 and 27 return placeholder
  /// text from GetFieldValue, so they pass the empty check and get their real values here.
  /// </summary>
  private void AddRequestFields()
  {
   j2cs.ibp31m bodyValueBuilder = new j2cs.ibp31m();
   for (int i = 1; i <= bj(); ++i)
   {
    e(base.h(i), base.f(i));
   }
   for (int i = 0; i < 29; ++i)
   {
    if (!(nsoftware.core.ibp31f4.a[af()].c[i].e("NULL")))
    {
     if (GetFieldValue(i).b() > 0)
     {
      switch (i)
      {
       case 16:
        // When the gateway has no last-name slot, first and last name go together under slot 16's
        // name. For example, "Ann" and "Lee" become "Ann Lee".
        if (ibp31f4.a[af()].c[18].c("NULL"))
        {
         //Build the valueString by concatenating first and last name fields
         bodyValueBuilder.b(0);
         bodyValueBuilder.a(j2cs.ibp31d.a(GetFieldValue(16)));
         bodyValueBuilder.a(" ");
         bodyValueBuilder.a(j2cs.ibp31d.a(GetFieldValue(18)));
         e(ibp31f4.a[af()].c[i], bodyValueBuilder.b());
        }
        else
        {
         e(ibp31f4.a[af()].c[i], GetFieldValue(i));
        }
        break;
       case 27:
        // For "-HTTP-" gateways the transaction type string becomes the URL instead of a field. A
        // "NULL" type entry means the type is unsupported, and 511 is thrown.
        if (ibp31f4.a[af()].c[27].c("-HTTP-"))
        {
         x(ibp31f4.a[af()].g[transactionType]);
        }
        else
        {
         if (ibp31f4.a[af()].g[transactionType].c("NULL"))
         {
          j2cs.ibp31d message = j2cs.ibp31d.a("Invalid transaction type for this Gateway. Please see help file.");
          throw new ibp31cz(511, message);
         }
         else
         {
          e(ibp31f4.a[af()].c[i], ibp31f4.a[af()].g[transactionType]);
         }
        }
        break;
       case 2:
        // A gateway with no h array sends no account type field.
        if (ibp31f4.a[af()].h == null)
        {
         break;
        }
        e(ibp31f4.a[af()].c[i], ibp31f4.a[af()].h[aj()]);
        break;
       case 1:
        // When the gateway has no user-name slot, credentials go under slot 1's name as
        // user:password. For example, "bob" and "pw" become "bob:pw".
        if (ibp31f4.a[af()].c[0].c("NULL"))
        {
         //Build the valueString by concatenating user name and password fields
         bodyValueBuilder.b(0);
         bodyValueBuilder.a(j2cs.ibp31d.a(q()));
         bodyValueBuilder.a(':');
         bodyValueBuilder.a(j2cs.ibp31d.a(al()));
         e(ibp31f4.a[af()].c[i], bodyValueBuilder.b());
        }
        else
        {
         e(ibp31f4.a[af()].c[i], GetFieldValue(i));
        }
        break;
       default:
        e(ibp31f4.a[af()].c[i], GetFieldValue(i));
        break;
      }
     }
    }
   }
  }


  /// <summary>
  /// Maps slot numbers 0..28 to the getters; the slot order differs from the field names. Any other
  /// index throws 508.
  /// </summary>
  private j2cs.ibp31d GetFieldValue(int A_0)
  {
   j2cs.ibp31d value;
   switch (A_0)
   {
    case 0:
     value = q();
     break;
    case 1:
     value = al();
     break;
    case 2:
     value = j2cs.ibp31d.a("ACCTTYPE");
     break;
    case 3:
     value = p();
     break;
    case 4:
     value = o();
     break;
    case 5:
     value = n();
     break;
    case 6:
     value = l();
     break;
    case 7:
     value = w();
     break;
    case 8:
     value = y();
     break;
    case 9:
     value = ah();
     break;
    case 10:
     value = r();
     break;
    case 11:
     value = i();
     break;
    case 12:
     value = ai();
     break;
    case 13:
     value = d();
     break;
    case 14:
     value = x();
     break;
    case 15:
     value = m();
     break;
    case 16:
     value = ae();
     break;
    case 17:
     value = ad();
     break;
    case 18:
     value = am();
     break;
    case 19:
     value = ab();
     break;
    case 20:
     value = u();
     break;
    case 21:
     value = t();
     break;
    case 22:
     value = j();
     break;
    case 23:
     value = h();
     break;
    case 24:
     value = v();
     break;
    case 25:
     value = ag();
     break;
    case 26:
     value = z();
     break;
    case 27:
     value = j2cs.ibp31d.a("TRANSTYPE");
     break;
    case 28:
     value = ak();
     break;
    default:
     throw new ibp31cz(508, j2cs.ibp31d.a("Error Indexing FieldVals."));
   }
   return value;
  }


  /// <summary>
  /// Gateway 25 rejects an amount that contains "."; "1250" passes and "12.50" throws 511.
  /// </summary>
  private void ApplyGatewayRules()
  {
   switch (af())
   {
    case 25:
     if (transactionAmount.f(".") != -1)
     {
      throw new ibp31ez(511, j2cs.ibp31d.a("For this gateway the TransactionAmount must be formatted as the number of pennies with no decimal point."));
     }
     break;
    case 44:
    case 45:
     // Gateways 44 and 45 get a body built by hand from base fields 1..bs(). For example, a=1 and
     // b=2 give "a=1&b=2&endofdata&".
     j2cs.ibp31m bodyValueBuilder = new j2cs.ibp31m();
     for (int i = 1; i <= bs(); ++i)
     {
      bodyValueBuilder.a(j2cs.ibp31d.a(base.j(i)));
      bodyValueBuilder.a("=");
      bodyValueBuilder.a(j2cs.ibp31d.a(base.i(i)));
      bodyValueBuilder.a("&");
     }
     bodyValueBuilder.a("endofdata&");
     base.b(ibp31au.b(bodyValueBuilder.b()));
     break;
   }
  }

  public ibp31c6(object A_0, object A_1) : base(A_0, A_1)
  {
   // ba is set to true for every instance, whatever the arguments are.
   ba=true;
   if (A_0 is ibp31ew)
   {
    owner = (ibp31ew)A_0;
   }
  }
 }
}
