/*
 * Fills seven response fields and a raw response text from replies in several layouts: name=value
 * pairs, delimited positional values, XML paths, or tagged echo sections. Every parser routes each
 * matched value through c, which cleans it and stores it by field index; the accessors then read
 * those fields back. a2 sends a request through the native ics_ calls while holding a lock on s.
 * It joins the reply fields into n and passes the bytes to the g hook. Two parallel 1-based lists
 * of names and values, a stored secret, and a settings override for that secret and the raw
 * request and response make up the rest.
 */
using System;

using nsoftware.core.j2cs;
using nsoftware.core;

namespace nsoftware.core
{
   internal class ibp31an:ibp31ed
   {
   
      /// <summary>
      /// Names collected by the name/value parser; kept in step with oi by position. Entries are
      /// appended and not cleared here, so they build up across calls.
      /// </summary>
      protected internal ibp31ca oh;
      /// <summary>
      /// Values collected by the name/value parser, paired with oh by position.
      /// </summary>
      protected internal ibp31ca oi;
      /// <summary>
      /// Fields split out by the delimited parser, read back by the positions given for each field.
      /// </summary>
      protected internal ibp31ca oj;
      
      /// <summary>
      /// Secret bytes read through bp and replaced through ag; the AIMHashSecret setting in a5 goes
      /// through those two methods.
      /// </summary>
      protected internal byte[] og=ibp31dh.b;
      /// <summary>
      /// Names list, 1-based through a and h; it is resized together with ok in g so both lists
      /// keep the same count.
      /// </summary>
      protected internal ibp31ca e=new ibp31ca();
      /// <summary>
      /// Values list, 1-based through b and f, parallel to e.
      /// </summary>
      protected internal ibp31ca ok=new ibp31ca();
      /// <summary>
      /// Eight result fields; c fills all except n, which a2 fills with the joined response text.
      /// </summary>
      protected internal ibp31d ol=ibp31d.a("");
      protected internal ibp31d om=ibp31d.a("");
      protected internal ibp31d i=ibp31d.a("");
      protected internal ibp31d j=ibp31d.a("");
      protected internal ibp31d k=ibp31d.a("");
      protected internal ibp31d l=ibp31d.a("");
      protected internal ibp31d m=ibp31d.a("");
      protected internal ibp31d n=ibp31d.a("");
      public ibp31an(object owner,object context):base(owner,context)
      {
         return ;
      }
      
      public ibp31d a3()
      {
         ibp31d value;
         value=ol;
         return value;
      }
      
      public ibp31d a6()
      {
         ibp31d value;
         value=om;
         return value;
      }
      
      public ibp31d a4()
      {
         ibp31d value;
         value=i;
         return value;
      }
      
      public ibp31d bl()
      {
         ibp31d value;
         value=j;
         return value;
      }
      
      public ibp31d a5()
      {
         ibp31d value;
         value=n;
         return value;
      }
      
      public ibp31d bc()
      {
         ibp31d value;
         value=k;
         return value;
      }
      
      public ibp31d be()
      {
         ibp31d value;
         value=l;
         return value;
      }
      
      public ibp31d a1()
      {
         ibp31d value;
         value=m;
         return value;
      }
      
      /// <summary>
      /// Arrays of different length are unequal at once; otherwise bytes are compared in order and
      /// the loop stops at the first mismatch.
      /// </summary>
      protected internal bool a(byte[] first,byte[] second)
      {
         int index;
         bool equal;
         if (first.Length!=second.Length)
         {
            equal=false;
         }
         else
         {
            equal=true;
            for (index=0; index < first.Length; index+=1)
            {
               if (first[index]!=second[index])
               {
                  equal=false;
                  break;
               }
            }
         }
      	return equal;
      }
      
      /// <summary>
      /// Resets all eight result fields, n included, unlike a9, which leaves n alone.
      /// </summary>
      protected internal void bg()
      {
         ol=ibp31d.a("");
         om=ibp31d.a("");
         i=ibp31d.a("");
         j=ibp31d.a("");
         k=ibp31d.a("");
         l=ibp31d.a("");
         m=ibp31d.a("");
         n=ibp31d.a("");
         return ;
      }
      
      /// <summary>
      /// Applied to every value found by the name/value parser before it is stored, and by a9 to
      /// seven stored fields.
      /// </summary>
      protected internal ibp31d ah(ibp31d value)
      {
         ibp31d result;
         result=ibp31au.b(3,value);
      	return result;
      }
      
      /// <summary>
      /// Field index to storage: 0→i (a4), 1→l (be), 2→ol (a3), 3→om (a6), 4→m (a1), 5→k (bc), 6→j
      /// (bl).
      /// </summary>
      protected internal void c(int fieldIndex,ibp31d fieldValue)
      {
         ibp31d value=fieldValue;
         value=value.a("\r","");
         value=value.a("\n","");
         // ai strips one quote at each end, which also removes a closing quote that the delimited
         // parser leaves on the last field.
         value=ai(value);
         ibp31d message;
         int selector=fieldIndex;
         switch (selector)
         {
            case 0:
               i=value;
               break;
            case 1:
               l=value;
               break;
            case 2:
               ol=value;
               break;
            case 3:
               om=value;
               break;
            case 4:
               m=value;
               break;
            case 5:
               k=value;
               break;
            case 6:
               j=value;
               break;
            default:
               message=ibp31d.a("Error Indexing FieldVals.");
               // The parsers only pass indexes 0 to 6, so only a direct caller with another index
               // reaches this error.
               throw new ibp31cz(508, message);
         }
         return ;
      }
      
      /// <summary>
      /// Splits the response bytes into names and values, then stores each value whose name equals
      /// one of the seven entries in names.
      /// </summary>
      protected internal void a(ibp31d[] names,ibp31d response)
      {
         byte[] bytes=response.d();
         int start;
         int pos;
         bool nameDone=false;
         pos=(start=0);
         for (; pos < bytes.Length; pos+=1)
         {
            switch ((char)bytes[pos])
            {
               case '=':
                  // Only the first '=' in a pair ends the name, so "A=b=c" gives name "A" and
                  // value "b=c".
                  if (!nameDone)
                  {
                     nameDone = true;
                     oh.a(new ibp31d(bytes,start,pos - start));
                     start=pos + 1;
                  }
                  continue;
               case '&':
               case '\n':
                  // A pair ends at '&' or newline; if no '=' came first, the text is still added
                  // as a value.
                  nameDone = false;
                  oi.a(new ibp31d(bytes,start,pos - start));
                  start=pos + 1;
                  continue;
            }
         }
         if (start!=pos)
         {
            // Trailing text with no delimiter is a value when names outnumber values, else a bare
            // name: "A=1&B=2" ends with value "2", while "A=1&B" ends with name "B".
            if (oh.a() > oi.a())
            {
               oi.a(new ibp31d(bytes,start,pos - start));
            }
            else
            {
               oh.a(new ibp31d(bytes,start,pos - start));
            }
         }
         // The shorter list is brought to the other's count so the pairing loop below reads both
         // by the same index.
         if (oi.a() < oh.a())
         {
            oi.a(oh.a());
         }
         else if (oi.a() > oh.a())
         {
            oh.a(oi.a());
         }
         pos=0;
         for (; pos < oh.a(); pos+=1)
         {
            // Each pair is tested against all seven names, so a response name seen twice leaves
            // the later value stored.
            for (int field=0; field < 7; field+=1)
            {
               if(names[field].e(ibp31d.a(oh.b(pos))))
               {
                  c(field,ah(oi.b(pos)));
               }
            }
         }
         return ;
      }
      
      /// <summary>
      /// Splits on delimiter and stores the field at each given position; with quoted set, one
      /// quote is removed around each field.
      /// </summary>
      protected internal void a(ibp31d[] positions,ibp31d response,char delimiter,bool quoted)
      {
         byte[] bytes=response.d();
         int start=0;
         int pos=start;
         int length=0;
         // Trace for "A","B" with ',': the leading quote is skipped, so start is 1. At the comma,
         // length 2 drops to 1 for the quote, giving "A". The next quote is skipped, and "B"
         // followed by a quote remains, which ai then strips in c.
         if ((quoted && bytes[start] == '"'))
         {
            pos++;
            start++;
         }
         for (; pos < bytes.Length; pos+=1)
         {
            if (bytes[pos] == delimiter)
            {
               length = pos - start;
               if ((((quoted && pos > 0) && bytes[pos - 1] == '"') && length > 0))
               {
                  length--;
               }
               oj.a(new ibp31d(bytes,start,length));
               start=pos + 1;
               if ((quoted && start < bytes.Length && bytes[start]=='"'))
               {
                  pos++;
                  start++ ;
               }
            }
         }
         if (start!=pos)
         {
            oj.a(new ibp31d(bytes,start,pos - start));
         }
         for (int field=0; field < 7; field+=1)
         {
            // Positions are numeric text, and -1 marks a field that is not present. int.Parse
            // throws on other text.
            pos=int.Parse(ibp31d.a(positions[field]));
            if (pos==-1)
            {
               continue;
            }
            // A position past the collected field count stops parsing with error 512.
            if (pos > oj.a())
            {
               ibp31d message=ibp31d.a("Truncated response from Gateway.");
               throw new ibp31cz(512, message);
            }
            c(field,oj.b(pos));
         }
         return ;
      }
      
      /// <summary>
      /// Scans each offset where the pattern still fits, writing the replacement and skipping past
      /// a match, or else copying one character. Any tail shorter than the pattern is copied after
      /// the loop. "abcab" with "ab"→"X" gives "XcX".
      /// </summary>
      protected internal ibp31d a(ibp31d source,ibp31d pattern,ibp31d replacement)
      {
      	ibp31m builder=new ibp31m();
         int pos=0;
         for (; pos <= source.b() - pattern.b(); pos+=1)
         {
            if(ibp31d.a(source.a(pos,pos + pattern.b())).e(ibp31d.a(pattern)))
            {
               builder.a(ibp31d.a(replacement));
               pos+=pattern.b() - 1;
            }
            else
            {
               builder.a(source.b(pos));
            }
         }
         if (pos < source.b())
         {
            builder.a(source.a(pos));
         }
         ibp31d result=builder.b();
         return result;
      }
      
      /// <summary>
      /// n is left out here; it holds the raw joined response from a2.
      /// </summary>
      protected internal void a9()
      {
         ol=ah(ol);
         om=ah(om);
         i=ah(i);
         j=ah(j);
         k=ah(k);
         l=ah(l);
         m=ah(m);
         return ;
      }
      
      protected internal void b(ibp31d[] names,ibp31d response)
      {
         // The text between the ECHOTYPE1 tags goes straight into l; start+11 skips the
         // 11-character opening tag.
         int start=response.f("<ECHOTYPE1>");
         int end=response.f("</ECHOTYPE1>");
         if ((start!= - 1 && end!= - 1))
         {
            l=ibp31d.a(response.a(start + 11,end));
         }
         start=response.f("<ECHOTYPE3>");
         if (start!= - 1)
         {
            // The closing tag is searched from the opening tag onward. end+12 keeps the
            // 12-character closing tag, so the section goes to the XML overload with "/ECHOTYPE3/"
            // as root path.
            end=response.a("</ECHOTYPE3>",start);
            if (end!= - 1)
            {
               a(names,ibp31d.a(response.a(start,end + 12)),ibp31d.a("/ECHOTYPE3/"));
            }
         }
         return ;
      }
      
      /// <summary>
      /// Removes at most one leading and one trailing double quote. An empty value is returned as
      /// it is, and a lone quote becomes empty.
      /// </summary>
      protected internal ibp31d ai(ibp31d value)
      {
         if (value.b() > 0 && value.b(0)=='"')
         {
            value=ibp31d.a(value.a(1));
         }
         if (value.b() > 0 && value.b(value.b() - 1)=='"')
         {
            value=ibp31d.a(value.a(0,value.b() - 1));
         }
         ibp31d result=value;
      	return result;
      }
      ///<param name="index">1-based Index</param>
      public void a(int index,ibp31d value)
      {
         if(0 < index && index <= e.a())
         {
            e.a(index = index - 1,value);
         }
         else
         {
            throw new ibp31cz(159);
         }
         return ;
      }
      
      ///<param name="index">1-based Index</param>
      public ibp31d h(int index)
      {
      	if(0 < index && index <= e.a())
         {
            ibp31d value=e.b(index = index - 1);
         	return value;
         }
         else
         {
            throw new ibp31cz(159);
         }
      }
      
      ///<param name="index">1-based Index</param>
      public void b(int index,ibp31d value)
      {
         if(0 < index && index <= ok.a())
         {
            ok.a(index = index - 1,value);
         }
         else
         {
            throw new ibp31cz(159);
         }
         return ;
      }
      
      ///<param name="index">1-based Index</param>
      public ibp31d f(int index)
      {
         if(0 < index && index <= ok.a())
         {
         	ibp31d value=ok.b(index = index - 1);
         	return value;
         }
         else
         {
            throw new ibp31cz(159);
         }
      }
      
      /// <summary>
      /// Resizes both lists to the same count, keeping e and ok parallel; a negative count throws
      /// 159.
      /// </summary>
      public void g(int count)
      {
         if (0 <= count)
         {
            e.a(count);
            ok.a(count);
         }
         else
         {
            throw new ibp31cz(159);
         }
         return ;
      }
      
      public int bj()
      {
         int count=e.a();
      	return count;
      }
      
      /// <summary>
      /// Appends a pair by growing both lists by one and writing at the old count, the new last
      /// 0-based slot.
      /// </summary>
      public void d(ibp31d name,ibp31d value)
      {
      	int count=bj();
         g(count + 1);
         e.a(count,name);
         ok.a(count,value);
         return ;
      }
      
      /// <summary>
      /// A failure to parse the whole response throws. A failure on one field's path is ignored, so
      /// that field keeps its previous value.
      /// </summary>
      public void a(ibp31d[] paths,ibp31d response,ibp31d rootPath)
      {
         ibp31bi parser=new ibp31bi(null,((ibp31dh)this).s);
         try
         {
            parser.o();
            parser.d(true);
            parser.g(response);
         }
         catch (ibp31ez )
         {
            throw new ibp31cz(ibp31d.a("Unable to parse response XML."));
         }
         for (int field=0; field < 7; field+=1)
         {
            try
            {
               parser.b(ibp31d.a(rootPath,paths[field]));
               c(field,parser.m());
            }
            catch (ibp31ez )
            {
            }
         }
         return ;
      }
      
      /// <summary>
      /// Source of the address used by a2; returns empty here.
      /// </summary>
      public virtual ibp31d f()
      {
         ibp31d value=ibp31d.a("");
      	return value;
      }
      
      /// <summary>
      /// Hook called by a2 with the bytes of the joined response; does nothing here.
      /// </summary>
      internal virtual void g(byte[] response)
      {
         return ;
      }
      
      public void a2()
      {
         System.Object syncRoot;
         // The lock on s is held for the whole exchange and released in finally, even when sending
         // throws.
         syncRoot=((ibp31dh)this).s;
         System.Threading.Monitor.Enter(syncRoot);
         try
         {
            string host=ibp31d.a(f());
            int pos=host.IndexOf("://");
            if (pos!= - 1)
            {
               host=host.Substring(pos+3);
            }
            pos=host.LastIndexOf(":");
            int port=(pos==-1)?80:int.Parse(host.Substring(pos+1));
            if (pos!= -1)
            {
               host=host.Substring(0,pos);
            }
            IntPtr request=ibp31fv.ics_init(0);
            ibp31fv.ics_fadd(request,"server_host",host);
            ibp31fv.ics_fadd(request,"server_port","" + port);
            ibp31fv.ics_fadd(request,"timeout","" + bt());
            if (c6().b() > 0)
            {
               ibp31fv.ics_fadd(request,"http_proxy",ibp31d.a(c6()));
            }
            if (cv().b() > 0)
            {
               ibp31fv.ics_fadd(request,"http_proxy_username",ibp31d.a(cv()));
            }
            if (df().b() > 0)
            {
               ibp31fv.ics_fadd(request,"http_proxy_password",ibp31d.a(df()));
            }
            // Adds one request field per 1-based position from 1 to bs().
            for (pos=1; pos <= bs(); pos+=1)
            {
               ibp31fv.ics_fadd(request,ibp31d.a(j(pos)),ibp31d.a(i(pos)));
            }
            IntPtr response=ibp31fv.ics_send(request);
            if (response==IntPtr.Zero)
            {
               ibp31fv.ics_destroy(request);
               ibp31fv.ics_destroy(response);
               throw new ibp31cz(513, ibp31d.a("Error sending CyberSource ICS order. Response is null."));
            }
            else
            {
               n=ibp31d.a("");
               System.Text.StringBuilder builder=new System.Text.StringBuilder();
               pos=0;
               // Each reply field becomes a name=value line ending in '\n', the layout the
               // name/value parser splits.
               for (; pos < ibp31fv.ics_fcount(response); pos+=1)
               {
                  builder.Append(ibp31fv.ics_fname(response,pos));
                  builder.Append('=');
                  builder.Append(ibp31fv.ics_fget(response,pos));
                  builder.Append('\n');
               }
               n=ibp31d.a(builder.ToString());
               ibp31fv.ics_destroy(request);
               ibp31fv.ics_destroy(response);
               g(n.d());
            }
         }
         finally
         {
            System.Threading.Monitor.Exit(syncRoot);
         }
         return ;
      }
      
      public ibp31d bp()
      {
         ibp31d value=ibp31au.b(og);
      	return value;
      }
      
      public void ag(ibp31d value)
      {
         og=ibp31au.b(value);
         return ;
      }
      
      /// <summary>
      /// AIMHashSecret is read through bp or written through ag, depending on setting.a().
      /// RawRequest and RawResponse are answered only when setting.a() is true. Every other setting
      /// goes to the base class.
      /// </summary>
      protected internal override ibp31d a5(nsoftware.core.ibp31k setting)
      {
         ibp31d result;
         if (setting.a(ibp31d.a("AIMHashSecret")))
         {
            if (setting.a())
            {
               result=bp();
            }
            else
            {
               ag(setting.c());
               result=ibp31dh.d;
            }
         }
         else if (setting.a(ibp31d.a("RawRequest")) && setting.a())
         {
            result=ibp31au.a(b8());
         }
         else if (setting.a(ibp31d.a("RawResponse")) && setting.a())
         {
            result=ibp31au.a(b2());
         }
         else
         {
            result=base.a5(setting);
         }
      	return result;
      }

   }
}
