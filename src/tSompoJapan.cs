/*
 * Downloads a production report from an insurance portal by replaying a browser's requests over
 * one signed-in session. The session is carried by rar and by the cookies kept in kukiler. raporAl
 * runs the steps in a fixed order. Most steps post a form or open a page, read and discard the
 * body, and pass a cookie found in the response headers to kukiGuncelle so that the next step
 * sends it. The steps also share three fields. sfsAna12 reads urunKodu from a page, and sfsAna14,
 * sfsAna15 and sfsAna16 send it back. sfsAna12 and sfsAna17 store their address in link, which
 * sfsAna13, sfsAna14 and sfsAna18 send as the Referer. link2 holds the encoded timestamp that is
 * rebuilt in sfsAna12, sfsAna15 and sfsAna17.
 */
using HtmlAgilityPack;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using TBLibrary;
using bl = tbar.bl;

namespace TransferLibrary
{
  public partial class tSompoJapan : tSigortaSirketi
  {
    // rar: the portal's session id from the user's sign-in; urunKodu: the product picked in
    // sfsAna12; raporNo: the report reference from sfsAna27.
    public string rar;
    private string urunKodu;
    private string raporNo;
    /// <summary>
    /// Set by sfsAna10 to Durum.Log(4) as the report run starts.
    /// </summary>
    public string log;
    /// <summary>
    /// Progress holder whose Durum counter sfsAna10 raises by one on each run.
    /// </summary>
    public BarDurum barDurum = new BarDurum();

    /// <summary>
    /// Fetches the production report of baslangicTarihi to bitisTarihi: runs the steps in the
    /// portal's order and returns the path of the downloaded report, or "" when the download fails.
    /// </summary>
    public string raporAl()
    {
      // No step catches exceptions. If any request fails, for example when GetResponse throws a
      // WebException on an error status, raporAl stops there and never reaches sfsAna28.
      this.sfsAna9();
      this.sfsAna9_1();
      this.sfsAna10();
      this.sfsAna11();
      this.sfsAna11a();
      // sfsAna12 must run before sfsAna14, sfsAna15 and sfsAna16, because they send the urunKodu
      // it reads. sfsAna17 must run before sfsAna18, which sends the link it stores as the
      // Referer.
      this.sfsAna12();
      this.sfsAna13();
      this.sfsAna14();
      this.sfsAna15();
      this.sfsAna16();
      this.sfsAna17();
      this.sfsAna18();
      this.sfsAna19();
      this.sfsAnaCAB();
      this.sfsAna20();
      this.sfsAna21();
      this.sfsAna22();
      this.sfsAna23();
      this.sfsAna24();
      this.sfsAna25();
      this.sfsAna27();
      return this.sfsAna28();
    }

    /// <summary>
    /// Keeps the cookie that a response set ("name=value; attributes") in kukiler, so that the next
    /// step sends it: the entry of the same name gets the new value, else a new entry is added.
    /// </summary>
    private void kukiGuncelle(string kuki, string host)
    {
      // Only the text before the first ';' is used, so attributes such as path or expiry are
      // dropped. For "sid=abc; path=/", cift is "sid=abc", ad is "sid" and deger is "abc".
      string cift = kuki.Split(';')[0];
      // The split is at the first '=', so a value that itself contains '=' stays whole: "t=a=b"
      // gives ad "t" and deger "a=b". A cookie with no '=' makes esittir -1, and Substring(0, -1)
      // throws ArgumentOutOfRangeException.
      int esittir = cift.IndexOf('=');
      string ad = cift.Substring(0, esittir).Trim();
      string deger = cift.Substring(esittir + 1).Trim();
      // Names are compared case-sensitively, and Find returns the first entry only. If two entries
      // with the same name were already in kukiler, only the first one is updated.
      CookieBilgisi kayit = this.kukiler.Find(k => k.Name == ad);
      if (kayit == null)
        this.kukiler.Add(new CookieBilgisi() { Name = ad, Value = deger });
      else
        kayit.Value = deger;
    }

    /// <summary>
    /// Posts a fixed form to the portal, replaying the session cookies from kukiler, and always
    /// returns false. Its only lasting effect is the call to kukiGuncelle when the response headers
    /// match the pattern. sfsAna9_1, sfsAna11a, sfsAna14 and sfsAna16 follow the same shape and differ
    /// only in the form body and Referer.
    /// </summary>
    public bool sfsAna9()
    {
      // The form body is the session id placed between fixed text. It is encoded as UTF-8 so that
      // ContentLength can be set from the exact byte count.
      string data = bl.bcz(632554822) + this.rar + bl.bcz(632541761);
      byte[] bytes = System.Text.Encoding.UTF8.GetBytes(data);
      HttpWebRequest webRequest = (HttpWebRequest) WebRequest.Create(bl.bcz(632541715));
      // A proxy is used when isProxy is set or when the proxy password option is on. Credentials
      // are attached only in the second case. The true argument makes local addresses bypass the
      // proxy.
      if (this.isProxy || Degiskenler.isProxySifreKullan)
      {
        WebProxy webProxy = new WebProxy(this.proxy, true);
        if (Degiskenler.isProxySifreKullan)
          webProxy.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
        webRequest.Proxy = webProxy;
      }
      CookieContainer cookieContainer = new CookieContainer();
      // A new container is built from kukiler on every call, so cookies the portal sets in a
      // response reach later requests only through kukiGuncelle, which keeps them in kukiler. Every
      // cookie is bound to the one fixed Uri whatever the request address is.
      foreach (CookieBilgisi kuki in this.kukiler)
        cookieContainer.Add(new Uri(bl.bcz(632544975)), new System.Net.Cookie(kuki.Name, kuki.Value));
      webRequest.Method = bl.bcz(632801195);
      // HttpWebRequest needs ContentLength set before GetRequestStream. The body written below
      // must be exactly bytes.Length long, or the write or the send fails.
      webRequest.ContentLength = bytes.Length;
      webRequest.CookieContainer = cookieContainer;
      webRequest.Referer = bl.bcz(632541983) + this.rar + bl.bcz(632481577);
      webRequest.Accept = bl.bcz(632786974);
      webRequest.UserAgent = bl.bcz(632799753);
      webRequest.ContentType = bl.bcz(632555243);
      webRequest.Host = bl.bcz(632545101);
      // Headers.Add with a single string takes one "name: value" header line.
      webRequest.Headers.Add(bl.bcz(632799397));
      System.IO.Stream requestStream = webRequest.GetRequestStream();
      requestStream.Write(bytes, 0, bytes.Length);
      requestStream.Close();
      WebResponse response = webRequest.GetResponse();
      WebHeaderCollection headers = response.Headers;
      // The body is read to the end and dropped. Only the headers matter for this step.
      new System.IO.StreamReader(response.GetResponseStream(), System.Text.Encoding.GetEncoding(bl.bcz(632799632))).ReadToEnd();
      // WebHeaderCollection.ToString renders the headers as "name: value" lines. Only this header
      // text is searched, never the body.
      string input = headers.ToString() + Environment.NewLine + Environment.NewLine;
      // Match returns the first occurrence only. Any later match in the headers is not passed to
      // kukiGuncelle.
      Regex regex = new Regex(bl.bcz(632799360), RegexOptions.IgnoreCase);
      Match match = regex.Match(input);
      if (match.Value != string.Empty)
      {
        // The first 12 characters of the match are dropped and the rest is passed to kukiGuncelle with
        // the request host. A match shorter than 12 characters would make Substring throw.
        string value = match.Value.Substring(12);
        this.kukiGuncelle(value, webRequest.Host);
      }
      response.Close();
      // The result is false on every path that completes, so callers cannot use it to tell
      // success.
      return false;
    }

    public bool sfsAna9_1()
    {
      // Differs from sfsAna9 only in the fixed text after rar.
      string data = bl.bcz(632554822) + this.rar + bl.bcz(632541613);
      byte[] bytes = System.Text.Encoding.UTF8.GetBytes(data);
      HttpWebRequest webRequest = (HttpWebRequest) WebRequest.Create(bl.bcz(632541715));
      if (this.isProxy || Degiskenler.isProxySifreKullan)
      {
        WebProxy webProxy = new WebProxy(this.proxy, true);
        if (Degiskenler.isProxySifreKullan)
          webProxy.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
        webRequest.Proxy = webProxy;
      }
      CookieContainer cookieContainer = new CookieContainer();
      foreach (CookieBilgisi kuki in this.kukiler)
        cookieContainer.Add(new Uri(bl.bcz(632544975)), new System.Net.Cookie(kuki.Name, kuki.Value));
      webRequest.Method = bl.bcz(632801195);
      webRequest.ContentLength = bytes.Length;
      webRequest.CookieContainer = cookieContainer;
      webRequest.Referer = bl.bcz(632541983) + this.rar + bl.bcz(632481577);
      webRequest.Accept = bl.bcz(632786974);
      webRequest.UserAgent = bl.bcz(632799753);
      webRequest.ContentType = bl.bcz(632555243);
      webRequest.Host = bl.bcz(632545101);
      webRequest.Headers.Add(bl.bcz(632799397));
      System.IO.Stream requestStream = webRequest.GetRequestStream();
      requestStream.Write(bytes, 0, bytes.Length);
      requestStream.Close();
      WebResponse response = webRequest.GetResponse();
      WebHeaderCollection headers = response.Headers;
      new System.IO.StreamReader(response.GetResponseStream(), System.Text.Encoding.GetEncoding(bl.bcz(632799632))).ReadToEnd();
      string input = headers.ToString() + Environment.NewLine + Environment.NewLine;
      Regex regex = new Regex(bl.bcz(632799360), RegexOptions.IgnoreCase);
      Match match = regex.Match(input);
      if (match.Value != string.Empty)
      {
        string value = match.Value.Substring(12);
        this.kukiGuncelle(value, webRequest.Host);
      }
      response.Close();
      return false;
    }

    public bool sfsAna10()
    {
      // log and the progress counter are updated before the request. They therefore reflect this
      // step even when the request then throws.
      this.log = Durum.Log(4);
      ++this.barDurum.Durum;
      // Each '.' in baslangicTarihi becomes '/', so a date written with dots is posted with
      // slashes. The value is not checked or parsed, so any other separators pass through
      // unchanged.
      string data = bl.bcz(632554822) + this.rar + bl.bcz(632481195) + this.baslangicTarihi.Replace('.', '/') + bl.bcz(632556730);
      byte[] bytes = System.Text.Encoding.UTF8.GetBytes(data);
      HttpWebRequest webRequest = (HttpWebRequest) WebRequest.Create(bl.bcz(632541715));
      if (this.isProxy || Degiskenler.isProxySifreKullan)
      {
        WebProxy webProxy = new WebProxy(this.proxy, true);
        if (Degiskenler.isProxySifreKullan)
          webProxy.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
        webRequest.Proxy = webProxy;
      }
      CookieContainer cookieContainer = new CookieContainer();
      foreach (CookieBilgisi kuki in this.kukiler)
        cookieContainer.Add(new Uri(bl.bcz(632544975)), new System.Net.Cookie(kuki.Name, kuki.Value));
      webRequest.Method = bl.bcz(632801195);
      webRequest.ContentLength = bytes.Length;
      webRequest.CookieContainer = cookieContainer;
      webRequest.Referer = bl.bcz(632541983) + this.rar + bl.bcz(632481577);
      webRequest.Accept = bl.bcz(632786974);
      webRequest.UserAgent = bl.bcz(632799753);
      webRequest.ContentType = bl.bcz(632555243);
      webRequest.Host = bl.bcz(632545101);
      webRequest.Headers.Add(bl.bcz(632799397));
      System.IO.Stream requestStream = webRequest.GetRequestStream();
      requestStream.Write(bytes, 0, bytes.Length);
      requestStream.Close();
      WebResponse response = webRequest.GetResponse();
      WebHeaderCollection headers = response.Headers;
      new System.IO.StreamReader(response.GetResponseStream(), System.Text.Encoding.GetEncoding(bl.bcz(632799632))).ReadToEnd();
      string input = headers.ToString() + Environment.NewLine + Environment.NewLine;
      Regex regex = new Regex(bl.bcz(632799360), RegexOptions.IgnoreCase);
      Match match = regex.Match(input);
      if (match.Value != string.Empty)
      {
        string value = match.Value.Substring(12);
        this.kukiGuncelle(value, webRequest.Host);
      }
      response.Close();
      return false;
    }

    public bool sfsAna11()
    {
      // Same form as sfsAna10 with the same closing text, but bitisTarihi goes into a different
      // field. The same '.' to '/' replacement applies.
      string data = bl.bcz(632554822) + this.rar + bl.bcz(632541565) + this.bitisTarihi.Replace('.', '/') + bl.bcz(632556730);
      byte[] bytes = System.Text.Encoding.UTF8.GetBytes(data);
      HttpWebRequest webRequest = (HttpWebRequest) WebRequest.Create(bl.bcz(632541715));
      if (this.isProxy || Degiskenler.isProxySifreKullan)
      {
        WebProxy webProxy = new WebProxy(this.proxy, true);
        if (Degiskenler.isProxySifreKullan)
          webProxy.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
        webRequest.Proxy = webProxy;
      }
      CookieContainer cookieContainer = new CookieContainer();
      foreach (CookieBilgisi kuki in this.kukiler)
        cookieContainer.Add(new Uri(bl.bcz(632544975)), new System.Net.Cookie(kuki.Name, kuki.Value));
      webRequest.Method = bl.bcz(632801195);
      webRequest.ContentLength = bytes.Length;
      webRequest.CookieContainer = cookieContainer;
      webRequest.Referer = bl.bcz(632541983) + this.rar + bl.bcz(632481577);
      webRequest.Accept = bl.bcz(632786974);
      webRequest.UserAgent = bl.bcz(632799753);
      webRequest.ContentType = bl.bcz(632555243);
      webRequest.Host = bl.bcz(632545101);
      webRequest.Headers.Add(bl.bcz(632799397));
      System.IO.Stream requestStream = webRequest.GetRequestStream();
      requestStream.Write(bytes, 0, bytes.Length);
      requestStream.Close();
      WebResponse response = webRequest.GetResponse();
      WebHeaderCollection headers = response.Headers;
      new System.IO.StreamReader(response.GetResponseStream(), System.Text.Encoding.GetEncoding(bl.bcz(632799632))).ReadToEnd();
      string input = headers.ToString() + Environment.NewLine + Environment.NewLine;
      Regex regex = new Regex(bl.bcz(632799360), RegexOptions.IgnoreCase);
      Match match = regex.Match(input);
      if (match.Value != string.Empty)
      {
        string value = match.Value.Substring(12);
        this.kukiGuncelle(value, webRequest.Host);
      }
      response.Close();
      return false;
    }

    public bool sfsAna11a()
    {
      string data = bl.bcz(632554822) + this.rar + bl.bcz(632541444);
      byte[] bytes = System.Text.Encoding.UTF8.GetBytes(data);
      HttpWebRequest webRequest = (HttpWebRequest) WebRequest.Create(bl.bcz(632541715));
      if (this.isProxy || Degiskenler.isProxySifreKullan)
      {
        WebProxy webProxy = new WebProxy(this.proxy, true);
        if (Degiskenler.isProxySifreKullan)
          webProxy.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
        webRequest.Proxy = webProxy;
      }
      CookieContainer cookieContainer = new CookieContainer();
      foreach (CookieBilgisi kuki in this.kukiler)
        cookieContainer.Add(new Uri(bl.bcz(632544975)), new System.Net.Cookie(kuki.Name, kuki.Value));
      webRequest.Method = bl.bcz(632801195);
      webRequest.ContentLength = bytes.Length;
      webRequest.CookieContainer = cookieContainer;
      // The Referer switches here from the page used by sfsAna9 to sfsAna11 to the product page.
      // sfsAna12, sfsAna15 and sfsAna16 send the same product page as their Referer.
      webRequest.Referer = bl.bcz(632542206) + this.rar + bl.bcz(632555488);
      webRequest.Accept = bl.bcz(632786974);
      webRequest.UserAgent = bl.bcz(632799753);
      webRequest.ContentType = bl.bcz(632555243);
      webRequest.Host = bl.bcz(632545101);
      webRequest.Headers.Add(bl.bcz(632799397));
      System.IO.Stream requestStream = webRequest.GetRequestStream();
      requestStream.Write(bytes, 0, bytes.Length);
      requestStream.Close();
      WebResponse response = webRequest.GetResponse();
      WebHeaderCollection headers = response.Headers;
      new System.IO.StreamReader(response.GetResponseStream(), System.Text.Encoding.GetEncoding(bl.bcz(632799632))).ReadToEnd();
      string input = headers.ToString() + Environment.NewLine + Environment.NewLine;
      Regex regex = new Regex(bl.bcz(632799360), RegexOptions.IgnoreCase);
      Match match = regex.Match(input);
      if (match.Value != string.Empty)
      {
        string value = match.Value.Substring(12);
        this.kukiGuncelle(value, webRequest.Host);
      }
      response.Close();
      return false;
    }

    /// <summary>
    /// Opens a page whose address carries a timestamp, then picks the option value that later steps
    /// post back as urunKodu. It also stores the address in link as the Referer for sfsAna13.
    /// </summary>
    public bool sfsAna12()
    {
      DateTime now = DateTime.Now;
      int year = now.Year;
      int month = now.Month;
      int day = now.Day;
      string str1;
      // str4 is the day of the month. A fixed prefix is added only for days 1 to 9: day 7 gives
      // the prefix followed by "7", while day 23 gives just "23".
      if (now.Day >= 10)
      {
        str1 = now.Day.ToString();
      }
      else
      {
        string str2 = bl.bcz(632732757);
        string str3 = now.Day.ToString();
        str1 = str2 + str3;
      }
      string str4 = str1;
      // The time of day is taken from the full current time, before now is reset to midnight.
      // Unlike the date parts, it uses the current culture's long time format.
      string toLongTimeString = now.ToLongTimeString();
      // now is rebuilt as midnight of the same date, so the two format strings see only the date.
      // They use the invariant culture, so their output does not depend on the machine's settings.
      now = new DateTime(year, month, day);
      string str5 = now.ToString(bl.bcz(632557206), CultureInfo.InvariantCulture);
      now = new DateTime(year, month, day);
      string str6 = now.ToString(bl.bcz(632557212), CultureInfo.InvariantCulture);
      // The five parts are joined with the same separator and URL-encoded as one string, so the
      // separators and the time characters are percent-encoded inside the query. link2 is
      // overwritten again by sfsAna15 and sfsAna17.
      this.link2 = HttpUtility.UrlEncode(str6 + bl.bcz(632732723) + str5 + bl.bcz(632732723) + str4 + bl.bcz(632732723) + toLongTimeString + bl.bcz(632732723) + year.ToString());
      string address = bl.bcz(632541405) + this.rar + bl.bcz(632480991) + this.link2;
      HttpWebRequest webRequest = (HttpWebRequest) WebRequest.Create(address);
      CookieContainer cookieContainer = new CookieContainer();
      foreach (CookieBilgisi kuki in this.kukiler)
        cookieContainer.Add(new Uri(bl.bcz(632544975)), new System.Net.Cookie(kuki.Name, kuki.Value));
      if (this.isProxy || Degiskenler.isProxySifreKullan)
      {
        WebProxy webProxy = new WebProxy(this.proxy, true);
        if (Degiskenler.isProxySifreKullan)
          webProxy.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
        webRequest.Proxy = webProxy;
      }
      webRequest.Referer = bl.bcz(632542206) + this.rar + bl.bcz(632555488);
      webRequest.CookieContainer = cookieContainer;
      webRequest.Method = bl.bcz(632799926);
      webRequest.Accept = bl.bcz(632799468);
      webRequest.UserAgent = bl.bcz(632799753);
      webRequest.Host = bl.bcz(632545101);
      webRequest.Headers.Add(bl.bcz(632799397));
      WebResponse response = webRequest.GetResponse();
      WebHeaderCollection headers = response.Headers;
      string html = new System.IO.StreamReader(response.GetResponseStream()).ReadToEnd();
      // In HtmlAgilityPack, ElementsFlags is static. Removing this entry changes how every later
      // parse in the process treats that element, not just this page.
      HtmlNode.ElementsFlags.Remove(bl.bcz(632480944));
      HtmlDocument htmlDocument = new HtmlDocument();
      htmlDocument.LoadHtml(html);
      // SelectSingleNode returns null when nothing matches, which is why the loop below uses ?.
      // with an empty array as the fallback.
      HtmlNode htmlNode = htmlDocument.DocumentNode.SelectSingleNode(bl.bcz(632480899));
      // flag decides which text the children are matched on. If the whole page contains the first
      // text, only a child with that text is taken. Otherwise a child with the second text is
      // taken.
      bool flag = html.IndexOf(bl.bcz(632438734)) > -1;
      // If the page has no such element or no child matches, urunKodu keeps its previous value. A child
      // without the attribute sets urunKodu to an empty string.
      foreach (HtmlNode childNode in (IEnumerable<HtmlNode>) htmlNode?.ChildNodes ?? new HtmlNode[0])
      {
        if (flag)
        {
          if (childNode.InnerText.IndexOf(bl.bcz(632438734)) > -1)
          {
            this.urunKodu = childNode.GetAttributeValue(bl.bcz(632688825), string.Empty);
            break;
          }
        }
        else if (childNode.InnerText.IndexOf(bl.bcz(632480915)) > -1)
        {
          this.urunKodu = childNode.GetAttributeValue(bl.bcz(632688825), string.Empty);
          break;
        }
      }
      string input = headers.ToString() + Environment.NewLine + Environment.NewLine;
      Regex regex = new Regex(bl.bcz(632799360), RegexOptions.IgnoreCase);
      Match match = regex.Match(input);
      if (match.Value != string.Empty)
      {
        string value = match.Value.Substring(12);
        this.kukiGuncelle(value, webRequest.Host);
      }
      // link is set only after the page is parsed and the cookie kept. An exception earlier in
      // this step leaves link with its previous value.
      this.link = address;
      response.Close();
      return false;
    }

    public bool sfsAna13()
    {
      // A GET to a fixed address with rar appended. Its Referer is the address sfsAna12 stored in
      // link.
      HttpWebRequest webRequest = (HttpWebRequest) WebRequest.Create(bl.bcz(632541871) + this.rar);
      CookieContainer cookieContainer = new CookieContainer();
      foreach (CookieBilgisi kuki in this.kukiler)
        cookieContainer.Add(new Uri(bl.bcz(632544975)), new System.Net.Cookie(kuki.Name, kuki.Value));
      if (this.isProxy || Degiskenler.isProxySifreKullan)
      {
        WebProxy webProxy = new WebProxy(this.proxy, true);
        if (Degiskenler.isProxySifreKullan)
          webProxy.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
        webRequest.Proxy = webProxy;
      }
      webRequest.Referer = this.link;
      webRequest.CookieContainer = cookieContainer;
      webRequest.Method = bl.bcz(632799926);
      webRequest.Accept = bl.bcz(632786974);
      webRequest.UserAgent = bl.bcz(632799753);
      webRequest.Host = bl.bcz(632545101);
      webRequest.Headers.Add(bl.bcz(632799397));
      WebResponse response = webRequest.GetResponse();
      WebHeaderCollection headers = response.Headers;
      string html = new System.IO.StreamReader(response.GetResponseStream()).ReadToEnd();
      // The page is parsed but nothing is taken from it. Only a cookie from the headers carries
      // forward.
      new HtmlDocument().LoadHtml(html);
      string input = headers.ToString() + Environment.NewLine + Environment.NewLine;
      Regex regex = new Regex(bl.bcz(632799360), RegexOptions.IgnoreCase);
      Match match = regex.Match(input);
      if (match.Value != string.Empty)
      {
        string value = match.Value.Substring(12);
        this.kukiGuncelle(value, webRequest.Host);
      }
      response.Close();
      return false;
    }

    public bool sfsAna14()
    {
      // Posts urunKodu back to the portal. sfsAna12 must run first, or this step sends a stale or empty
      // value.
      string data = bl.bcz(632554822) + this.rar + bl.bcz(632438737) + this.urunKodu + bl.bcz(632556730);
      byte[] bytes = System.Text.Encoding.UTF8.GetBytes(data);
      HttpWebRequest webRequest = (HttpWebRequest) WebRequest.Create(bl.bcz(632541715));
      if (this.isProxy || Degiskenler.isProxySifreKullan)
      {
        WebProxy webProxy = new WebProxy(this.proxy, true);
        if (Degiskenler.isProxySifreKullan)
          webProxy.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
        webRequest.Proxy = webProxy;
      }
      CookieContainer cookieContainer = new CookieContainer();
      foreach (CookieBilgisi kuki in this.kukiler)
        cookieContainer.Add(new Uri(bl.bcz(632544975)), new System.Net.Cookie(kuki.Name, kuki.Value));
      webRequest.Method = bl.bcz(632801195);
      webRequest.ContentLength = bytes.Length;
      webRequest.CookieContainer = cookieContainer;
      // At this point link still holds sfsAna12's address, because sfsAna17 has not yet replaced
      // it.
      webRequest.Referer = this.link;
      webRequest.Accept = bl.bcz(632786974);
      webRequest.UserAgent = bl.bcz(632799753);
      webRequest.ContentType = bl.bcz(632555243);
      webRequest.Host = bl.bcz(632545101);
      webRequest.Headers.Add(bl.bcz(632799397));
      System.IO.Stream requestStream = webRequest.GetRequestStream();
      requestStream.Write(bytes, 0, bytes.Length);
      requestStream.Close();
      WebResponse response = webRequest.GetResponse();
      WebHeaderCollection headers = response.Headers;
      new System.IO.StreamReader(response.GetResponseStream(), System.Text.Encoding.GetEncoding(bl.bcz(632799632))).ReadToEnd();
      string input = headers.ToString() + Environment.NewLine + Environment.NewLine;
      Regex regex = new Regex(bl.bcz(632799360), RegexOptions.IgnoreCase);
      Match match = regex.Match(input);
      if (match.Value != string.Empty)
      {
        string value = match.Value.Substring(12);
        this.kukiGuncelle(value, webRequest.Host);
      }
      response.Close();
      return false;
    }

    /// <summary>
    /// Rebuilds the timestamp exactly as sfsAna12 does. It then puts it into an address that also
    /// carries rar and urunKodu, so urunKodu must already be set.
    /// </summary>
    public bool sfsAna15()
    {
      DateTime now = DateTime.Now;
      int year = now.Year;
      int month = now.Month;
      int day = now.Day;
      string str1;
      if (now.Day >= 10)
      {
        str1 = now.Day.ToString();
      }
      else
      {
        string str2 = bl.bcz(632732757);
        string str3 = now.Day.ToString();
        str1 = str2 + str3;
      }
      string str4 = str1;
      // DateTime.Now is read again here, so the time part, and so link2, generally differs from
      // the value built in sfsAna12.
      string toLongTimeString = now.ToLongTimeString();
      now = new DateTime(year, month, day);
      string str5 = now.ToString(bl.bcz(632557206), CultureInfo.InvariantCulture);
      now = new DateTime(year, month, day);
      string str6 = now.ToString(bl.bcz(632557212), CultureInfo.InvariantCulture);
      this.link2 = HttpUtility.UrlEncode(str6 + bl.bcz(632732723) + str5 + bl.bcz(632732723) + str4 + bl.bcz(632732723) + toLongTimeString + bl.bcz(632732723) + year.ToString());
      // link2 is placed before rar and urunKodu here, while sfsAna12 and sfsAna17 append it at the end
      // of their addresses.
      string address = bl.bcz(632541293) + this.link2 + bl.bcz(632480831) + this.rar + bl.bcz(632480778) + this.urunKodu;
      HttpWebRequest webRequest = (HttpWebRequest) WebRequest.Create(address);
      CookieContainer cookieContainer = new CookieContainer();
      foreach (CookieBilgisi kuki in this.kukiler)
        cookieContainer.Add(new Uri(bl.bcz(632544975)), new System.Net.Cookie(kuki.Name, kuki.Value));
      if (this.isProxy || Degiskenler.isProxySifreKullan)
      {
        WebProxy webProxy = new WebProxy(this.proxy, true);
        if (Degiskenler.isProxySifreKullan)
          webProxy.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
        webRequest.Proxy = webProxy;
      }
      // The Referer is the product page, and link is left unchanged, so it still holds sfsAna12's
      // address for sfsAna14's successor steps.
      webRequest.Referer = bl.bcz(632542206) + this.rar + bl.bcz(632555488);
      webRequest.CookieContainer = cookieContainer;
      webRequest.Method = bl.bcz(632799926);
      webRequest.Accept = bl.bcz(632799468);
      webRequest.UserAgent = bl.bcz(632799753);
      webRequest.Host = bl.bcz(632545101);
      webRequest.Headers.Add(bl.bcz(632799397));
      WebResponse response = webRequest.GetResponse();
      WebHeaderCollection headers = response.Headers;
      string html = new System.IO.StreamReader(response.GetResponseStream()).ReadToEnd();
      new HtmlDocument().LoadHtml(html);
      string input = headers.ToString() + Environment.NewLine + Environment.NewLine;
      Regex regex = new Regex(bl.bcz(632799360), RegexOptions.IgnoreCase);
      Match match = regex.Match(input);
      if (match.Value != string.Empty)
      {
        string value = match.Value.Substring(12);
        this.kukiGuncelle(value, webRequest.Host);
      }
      response.Close();
      return false;
    }

    public bool sfsAna16()
    {
      // Posts urunKodu in a different form field from sfsAna14, with the product page as the Referer.
      string data = bl.bcz(632554822) + this.rar + bl.bcz(632486891) + this.urunKodu + bl.bcz(632556730);
      byte[] bytes = System.Text.Encoding.UTF8.GetBytes(data);
      HttpWebRequest webRequest = (HttpWebRequest) WebRequest.Create(bl.bcz(632541715));
      if (this.isProxy || Degiskenler.isProxySifreKullan)
      {
        WebProxy webProxy = new WebProxy(this.proxy, true);
        if (Degiskenler.isProxySifreKullan)
          webProxy.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
        webRequest.Proxy = webProxy;
      }
      CookieContainer cookieContainer = new CookieContainer();
      foreach (CookieBilgisi kuki in this.kukiler)
        cookieContainer.Add(new Uri(bl.bcz(632544975)), new System.Net.Cookie(kuki.Name, kuki.Value));
      webRequest.Method = bl.bcz(632801195);
      webRequest.ContentLength = bytes.Length;
      webRequest.CookieContainer = cookieContainer;
      // Same product-page Referer as sfsAna11a, not link.
      webRequest.Referer = bl.bcz(632542206) + this.rar + bl.bcz(632555488);
      webRequest.Accept = bl.bcz(632786974);
      webRequest.UserAgent = bl.bcz(632799753);
      webRequest.ContentType = bl.bcz(632555243);
      webRequest.Host = bl.bcz(632545101);
      webRequest.Headers.Add(bl.bcz(632799397));
      System.IO.Stream requestStream = webRequest.GetRequestStream();
      requestStream.Write(bytes, 0, bytes.Length);
      requestStream.Close();
      WebResponse response = webRequest.GetResponse();
      WebHeaderCollection headers = response.Headers;
      new System.IO.StreamReader(response.GetResponseStream(), System.Text.Encoding.GetEncoding(bl.bcz(632799632))).ReadToEnd();
      string input = headers.ToString() + Environment.NewLine + Environment.NewLine;
      Regex regex = new Regex(bl.bcz(632799360), RegexOptions.IgnoreCase);
      Match match = regex.Match(input);
      if (match.Value != string.Empty)
      {
        string value = match.Value.Substring(12);
        this.kukiGuncelle(value, webRequest.Host);
      }
      response.Close();
      return false;
    }

    public bool sfsAna17()
    {
      DateTime now = DateTime.Now;
      int year = now.Year;
      int month = now.Month;
      int day = now.Day;
      string str1;
      if (now.Day >= 10)
      {
        str1 = now.Day.ToString();
      }
      else
      {
        string str2 = bl.bcz(632732757);
        string str3 = now.Day.ToString();
        str1 = str2 + str3;
      }
      string str4 = str1;
      string toLongTimeString = now.ToLongTimeString();
      now = new DateTime(year, month, day);
      string str5 = now.ToString(bl.bcz(632557206), CultureInfo.InvariantCulture);
      now = new DateTime(year, month, day);
      string str6 = now.ToString(bl.bcz(632557212), CultureInfo.InvariantCulture);
      this.link2 = HttpUtility.UrlEncode(str6 + bl.bcz(632732723) + str5 + bl.bcz(632732723) + str4 + bl.bcz(632732723) + toLongTimeString + bl.bcz(632732723) + year.ToString());
      // Uses the same leading address as sfsAna12 but a different middle part before link2. Unlike
      // sfsAna12, no Referer is set, so the request goes without one.
      string address = bl.bcz(632541405) + this.rar + bl.bcz(632486847) + this.link2;
      HttpWebRequest webRequest = (HttpWebRequest) WebRequest.Create(address);
      CookieContainer cookieContainer = new CookieContainer();
      foreach (CookieBilgisi kuki in this.kukiler)
        cookieContainer.Add(new Uri(bl.bcz(632544975)), new System.Net.Cookie(kuki.Name, kuki.Value));
      if (this.isProxy || Degiskenler.isProxySifreKullan)
      {
        WebProxy webProxy = new WebProxy(this.proxy, true);
        if (Degiskenler.isProxySifreKullan)
          webProxy.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
        webRequest.Proxy = webProxy;
      }
      webRequest.CookieContainer = cookieContainer;
      webRequest.Method = bl.bcz(632799926);
      webRequest.Accept = bl.bcz(632799468);
      webRequest.UserAgent = bl.bcz(632799753);
      webRequest.Host = bl.bcz(632545101);
      webRequest.Headers.Add(bl.bcz(632799397));
      WebResponse response = webRequest.GetResponse();
      WebHeaderCollection headers = response.Headers;
      string html = new System.IO.StreamReader(response.GetResponseStream()).ReadToEnd();
      new HtmlDocument().LoadHtml(html);
      string input = headers.ToString() + Environment.NewLine + Environment.NewLine;
      Regex regex = new Regex(bl.bcz(632799360), RegexOptions.IgnoreCase);
      Match match = regex.Match(input);
      if (match.Value != string.Empty)
      {
        string value = match.Value.Substring(12);
        this.kukiGuncelle(value, webRequest.Host);
      }
      // link is replaced with this address, so sfsAna18 sends it as its Referer.
      this.link = address;
      response.Close();
      return false;
    }

    public bool sfsAna18()
    {
      // Built from the same prefix as the Referer of sfsAna9 to sfsAna11, with rar and a different
      // tail.
      HttpWebRequest webRequest = (HttpWebRequest) WebRequest.Create(bl.bcz(632541983) + this.rar + bl.bcz(632486811));
      CookieContainer cookieContainer = new CookieContainer();
      foreach (CookieBilgisi kuki in this.kukiler)
        cookieContainer.Add(new Uri(bl.bcz(632544975)), new System.Net.Cookie(kuki.Name, kuki.Value));
      if (this.isProxy || Degiskenler.isProxySifreKullan)
      {
        WebProxy webProxy = new WebProxy(this.proxy, true);
        if (Degiskenler.isProxySifreKullan)
          webProxy.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
        webRequest.Proxy = webProxy;
      }
      // link holds sfsAna17's address here, set by the step just before this one in raporAl.
      webRequest.Referer = this.link;
      webRequest.CookieContainer = cookieContainer;
      webRequest.Method = bl.bcz(632799926);
      webRequest.Accept = bl.bcz(632786974);
      webRequest.UserAgent = bl.bcz(632799753);
      webRequest.Host = bl.bcz(632545101);
      webRequest.Headers.Add(bl.bcz(632799397));
      WebResponse response = webRequest.GetResponse();
      WebHeaderCollection headers = response.Headers;
      string html = new System.IO.StreamReader(response.GetResponseStream()).ReadToEnd();
      // The parsed page is not used. As in the other GET steps, only a cookie from the headers is
      // kept.
      new HtmlDocument().LoadHtml(html);
      string input = headers.ToString() + Environment.NewLine + Environment.NewLine;
      Regex regex = new Regex(bl.bcz(632799360), RegexOptions.IgnoreCase);
      Match match = regex.Match(input);
      if (match.Value != string.Empty)
      {
        string value = match.Value.Substring(12);
        this.kukiGuncelle(value, webRequest.Host);
      }
      response.Close();
      // Always false, like the other steps, whatever the response contained.
      return false;
    }
  }
}
