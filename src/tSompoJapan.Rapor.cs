/*
 * Runs a fixed sequence of HTTP exchanges with one web host, and the steps share session state
 * through the partial class's fields. The steps from sfsAna19 through sfsAna25 each build a fresh
 * CookieContainer from kukiler, optionally route through a proxy and send one request. Each then
 * takes the first match of the bl.bcz(632799360) pattern in the response headers and passes it to
 * kukiGuncelle, without its first 12 characters. The field link carries an earlier page address
 * forward as the Referer, and sfsAna19 and sfsAna27 overwrite it. sfsAna27 extracts raporNo from
 * its response body, and sfsAna28 then downloads that report to a temp file through
 * CopyStreamFile, so those two must run in that order.
 */
namespace TransferLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.Globalization;
    using System.IO;
    using System.IO.Compression;
    using System.Net;
    using System.Net.Security;
    using System.Text;
    using System.Web;
    using ExcelDataReader;
    using HtmlAgilityPack;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using tbar;
    using TBLibrary;
    using System.Text.RegularExpressions;


    public partial class tSompoJapan
    {
        /// <summary>
        /// Sends a request whose address ends in a URL-encoded timestamp taken from the current
        /// local time, then records that address in link so later steps send it as their Referer.
        /// It returns false whenever it completes, so a failed request shows up only as an
        /// exception from GetResponse.
        /// </summary>
        public bool sfsAna19()
        {
            HttpWebRequest httpWebRequest;
            int num;
            int num2;
            int num3;
            string requestUriString;
            CookieContainer cookieContainer;
            Match match;
            WebProxy proxy;

            string DayOfDate, TimeDate, d2, d3;
            WebHeaderCollection responseHeaders;
            string input;
            string value;
            int day;

            // DateTime.Now is read once, and every date and time part below comes from that one
            // snapshot, so the year, day and time cannot disagree if the clock passes midnight
            // while this method runs.
            DateTime currentDate = DateTime.Now;
            num = currentDate.Year;
            num2 = currentDate.Month;
            num3 = currentDate.Day;

            // Days 10 to 31 are used as plain digits, and days 1 to 9 get the text from
            // bl.bcz(632732757) in front. For example, on the 7th DayOfDate is that prefix
            // followed by "7", and on the 23rd it is just "23".
            if (currentDate.Day >= 10)
            {

                day = currentDate.Day;
                DayOfDate = day.ToString();
            }
            else
            {
                string tmp = bl.bcz(632732757);
                day = currentDate.Day;
                DayOfDate = tmp + day.ToString();
            }
            // ToLongTimeString formats with the current thread culture, unlike d2 and d3 below,
            // which use the invariant culture, so this part of the timestamp can differ between
            // machines with different regional settings.
            TimeDate = currentDate.ToLongTimeString();
            // Rebuilding the date from year, month and day drops the time of day, so any time
            // fields in the two formats below come out as midnight.
            currentDate = new DateTime(num, num2, num3);
            d2 = currentDate.ToString(bl.bcz(632557206), CultureInfo.InvariantCulture);
            currentDate = new DateTime(num, num2, num3);
            d3 = currentDate.ToString(bl.bcz(632557212), CultureInfo.InvariantCulture);
            // The five parts are joined with the separator from bl.bcz(632732723) and URL-encoded
            // as one string, so any characters in the separator or the time text that are not
            // URL-safe are escaped before they reach the query. The result is also kept in the
            // field link2.
            link2 = HttpUtility.UrlEncode(d3 + bl.bcz(632732723) + d2 + bl.bcz(632732723) + DayOfDate + bl.bcz(632732723) + TimeDate + bl.bcz(632732723) + num.ToString());
            // The address is a fixed prefix, then rar, then a second fixed piece, then link2. rar
            // is inserted as it is, without encoding.
            requestUriString = bl.bcz(632542096) + rar + bl.bcz(632554871) + link2;
            httpWebRequest = (HttpWebRequest)WebRequest.Create(requestUriString);
            // A new container is built on every call and dropped at the end, so cookies the server
            // sets in this response are not kept in it. The only value carried forward is what is
            // handed to kukiGuncelle below.
            cookieContainer = new CookieContainer();
            {
                foreach (CookieBilgisi item in kukiler)
                {
                    // Every stored cookie is registered against the same fixed address from
                    // bl.bcz(632544975). If two entries share a name, the later one replaces the
                    // earlier in the container.
                    cookieContainer.Add(new Uri(bl.bcz(632544975)), new Cookie(item.Name, item.Value));
                }
                // A proxy is used when either flag is set, and credentials are attached only when
                // Degiskenler.isProxySifreKullan is true, so that flag alone still turns the proxy
                // on. BypassOnLocal lets local addresses skip the proxy.
                if ((isProxy || Degiskenler.isProxySifreKullan))
                {
                    // this.proxy is needed here because the local variable named proxy hides the
                    // field that holds the proxy address.
                    proxy = new WebProxy(this.proxy, BypassOnLocal: true);
                    if (Degiskenler.isProxySifreKullan)
                    {
                        proxy.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
                    }
                    httpWebRequest.Proxy = proxy;
                }
                // Referer is the address that an earlier step saved in link.
                httpWebRequest.Referer = link;
                httpWebRequest.CookieContainer = cookieContainer;
                httpWebRequest.Method = bl.bcz(632799926);
                httpWebRequest.Accept = bl.bcz(632786974);
                httpWebRequest.UserAgent = bl.bcz(632799753);
                // Setting Host overrides the value taken from the request address. Every request
                // in this class uses the same bl.bcz(632545101) value.
                httpWebRequest.Host = bl.bcz(632545101);
                // The single-string overload of WebHeaderCollection.Add expects text in name:value
                // form and throws ArgumentException when there is no colon.
                httpWebRequest.Headers.Add(bl.bcz(632799397));
                // GetResponse throws WebException for error status codes and for connection
                // failures, so the code after it runs only for a response with a non-error status.
                var response = httpWebRequest.GetResponse();
            responseHeaders = response.Headers;
            string str = new StreamReader(response.GetResponseStream()).ReadToEnd();
            HtmlDocument htmlDocument = new HtmlDocument();
            htmlDocument.LoadHtml(str);
            // WebHeaderCollection.ToString renders each header as a "name: value" line, so the
            // regex runs over that text rather than over the parsed collection.
            input = responseHeaders.ToString() + Environment.NewLine + Environment.NewLine;
            Regex regex = new Regex(bl.bcz(632799360), RegexOptions.IgnoreCase);
                // Only the first match is used, and any later headers that also match are ignored.
                match = regex.Match(input);
                // Match.Value is an empty string when nothing matched, so no update happens in
                // that case.
                if (match.Value != string.Empty)
                {
                    // Substring(12) keeps everything after the first 12 characters of the match. A
                    // match of exactly 12 characters yields an empty value, and a shorter one
                    // throws ArgumentOutOfRangeException.
                    value = match.Value.Substring(12);
                    // The cookie value is handed to kukiGuncelle together with the request Host, so
                    // the later requests in the sequence are meant to send the refreshed server
                    // session.
                    kukiGuncelle(value, httpWebRequest.Host);
                }
                // link is updated only after the response arrives, so if GetResponse throws, the
                // previous Referer stays in place for the next attempt.
                link = requestUriString;
                response.Close();
                // The return value does not depend on the response, so callers get false from
                // every completed call.
                return false;
            }
        }

        /// <summary>
        /// Sends a request to a fixed address that involves no rar value and sets no Referer. The
        /// match it finds is passed to kukiGuncelle as in the other steps, and link is left
        /// untouched.
        /// </summary>
        public bool sfsAnaCAB()
        {
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(bl.bcz(632541189));
            CookieContainer cookieContainer;
            cookieContainer = new CookieContainer();
            {
                foreach (CookieBilgisi item in kukiler)
                {
                    cookieContainer.Add(new Uri(bl.bcz(632544975)), new Cookie(item.Name, item.Value));
                }
                Match match;
                if (isProxy || Degiskenler.isProxySifreKullan)
                {
                    // Here the local is named proxy2, so the unqualified proxy refers to the field
                    // that holds the proxy address.
                    WebProxy proxy2 = new WebProxy(proxy, BypassOnLocal: true);
                    if (Degiskenler.isProxySifreKullan)
                    {
                        proxy2.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
                    }
                    httpWebRequest.Proxy = proxy2;
                }
                httpWebRequest.CookieContainer = cookieContainer;
                httpWebRequest.Method = bl.bcz(632799926);
                // This Accept value, from bl.bcz(632543194), is used by this step alone.
                httpWebRequest.Accept = bl.bcz(632543194);
                httpWebRequest.UserAgent = bl.bcz(632799753);
                httpWebRequest.Host = bl.bcz(632545101);
                httpWebRequest.Headers.Add(bl.bcz(632799397));
                var response = httpWebRequest.GetResponse();
                WebHeaderCollection responseHeaders = response.Headers;
                string body = new StreamReader(response.GetResponseStream()).ReadToEnd();
                HtmlDocument htmlDocument = new HtmlDocument();
                htmlDocument.LoadHtml(body);
                string str = responseHeaders.ToString() + Environment.NewLine + Environment.NewLine;
                Regex regex = new Regex(bl.bcz(632799360), RegexOptions.IgnoreCase);
                match = regex.Match(str);
                if (match.Value != string.Empty)
                {
                    string value = match.Value.Substring(12);
                    kukiGuncelle(value, httpWebRequest.Host);
                }
                response.Close();
                return false;
            }
        }

        /// <summary>
        /// Requests the address made from bl.bcz(632541871) with rar appended, sending link as the
        /// Referer. Unlike sfsAna19, it does not store its own address in link.
        /// </summary>
        public bool sfsAna20()
        {
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(bl.bcz(632541871) + rar);
            CookieContainer cookieContainer;
            cookieContainer = new CookieContainer();
            {
                foreach (CookieBilgisi item in kukiler)
                {
                    cookieContainer.Add(new Uri(bl.bcz(632544975)), new Cookie(item.Name, item.Value));
                }
                Match match;
                if (isProxy || Degiskenler.isProxySifreKullan)
                {
                    WebProxy proxy2 = new WebProxy(proxy, BypassOnLocal: true);
                    if (Degiskenler.isProxySifreKullan)
                    {
                        proxy2.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
                    }
                    httpWebRequest.Proxy = proxy2;
                }
                httpWebRequest.CookieContainer = cookieContainer;
                httpWebRequest.Referer = link;
                httpWebRequest.Method = bl.bcz(632799926);
                httpWebRequest.Accept = bl.bcz(632786974);
                httpWebRequest.UserAgent = bl.bcz(632799753);
                httpWebRequest.Host = bl.bcz(632545101);
                httpWebRequest.Headers.Add(bl.bcz(632799397));
                var response = httpWebRequest.GetResponse();
                WebHeaderCollection responseHeaders = response.Headers;
                string body = new StreamReader(response.GetResponseStream()).ReadToEnd();
                HtmlDocument htmlDocument = new HtmlDocument();
                htmlDocument.LoadHtml(body);
                string str = responseHeaders.ToString() + Environment.NewLine + Environment.NewLine;
                Regex regex = new Regex(bl.bcz(632799360), RegexOptions.IgnoreCase);
                match = regex.Match(str);
                if (match.Value != string.Empty)
                {
                    string value = match.Value.Substring(12);
                    kukiGuncelle(value, httpWebRequest.Host);
                }
                response.Close();
                return false;
            }
        }

        /// <summary>
        /// Builds its address from the bl.bcz(632541983) prefix, then rar, then a final piece.
        /// sfsAna22 and sfsAna23 share the same prefix and differ from this method only in that
        /// final piece.
        /// </summary>
        public bool sfsAna21()
        {
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(bl.bcz(632541983) + rar + bl.bcz(632486777));
            CookieContainer cookieContainer;
            cookieContainer = new CookieContainer();
            {
                foreach (CookieBilgisi item in kukiler)
                {
                    cookieContainer.Add(new Uri(bl.bcz(632544975)), new Cookie(item.Name, item.Value));
                }
                Match match;
                if (isProxy || Degiskenler.isProxySifreKullan)
                {
                    WebProxy proxy2 = new WebProxy(proxy, BypassOnLocal: true);
                    if (Degiskenler.isProxySifreKullan)
                    {
                        proxy2.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
                    }
                    httpWebRequest.Proxy = proxy2;
                }
                httpWebRequest.CookieContainer = cookieContainer;
                // link is read here but not written, so sfsAna20 through sfsAna25 all send the
                // Referer that was current before they ran.
                httpWebRequest.Referer = link;
                httpWebRequest.Method = bl.bcz(632799926);
                httpWebRequest.Accept = bl.bcz(632786974);
                httpWebRequest.UserAgent = bl.bcz(632799753);
                httpWebRequest.Host = bl.bcz(632545101);
                httpWebRequest.Headers.Add(bl.bcz(632799397));
                var response = httpWebRequest.GetResponse();
                WebHeaderCollection responseHeaders = response.Headers;
                string body = new StreamReader(response.GetResponseStream()).ReadToEnd();
                HtmlDocument htmlDocument = new HtmlDocument();
                htmlDocument.LoadHtml(body);
                string str = responseHeaders.ToString() + Environment.NewLine + Environment.NewLine;
                Regex regex = new Regex(bl.bcz(632799360), RegexOptions.IgnoreCase);
                match = regex.Match(str);
                if (match.Value != string.Empty)
                {
                    string value = match.Value.Substring(12);
                    kukiGuncelle(value, httpWebRequest.Host);
                }
                response.Close();
                return false;
            }
        }

        /// <summary>
        /// Performs the same exchange as sfsAna21, with the final address piece taken from
        /// bl.bcz(632486695). It returns false on completion and leaves link unchanged.
        /// </summary>
        public bool sfsAna22()
        {
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(bl.bcz(632541983) + rar + bl.bcz(632486695));
            CookieContainer cookieContainer;
            cookieContainer = new CookieContainer();
            {
                foreach (CookieBilgisi item in kukiler)
                {
                    cookieContainer.Add(new Uri(bl.bcz(632544975)), new Cookie(item.Name, item.Value));
                }
                Match match;
                if (isProxy || Degiskenler.isProxySifreKullan)
                {
                    WebProxy proxy2 = new WebProxy(proxy, BypassOnLocal: true);
                    if (Degiskenler.isProxySifreKullan)
                    {
                        proxy2.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
                    }
                    httpWebRequest.Proxy = proxy2;
                }
                httpWebRequest.CookieContainer = cookieContainer;
                httpWebRequest.Referer = link;
                httpWebRequest.Method = bl.bcz(632799926);
                httpWebRequest.Accept = bl.bcz(632786974);
                httpWebRequest.UserAgent = bl.bcz(632799753);
                httpWebRequest.Host = bl.bcz(632545101);
                httpWebRequest.Headers.Add(bl.bcz(632799397));
                var response = httpWebRequest.GetResponse();
                WebHeaderCollection responseHeaders = response.Headers;
                string body = new StreamReader(response.GetResponseStream()).ReadToEnd();
                HtmlDocument htmlDocument = new HtmlDocument();
                htmlDocument.LoadHtml(body);
                string str = responseHeaders.ToString() + Environment.NewLine + Environment.NewLine;
                Regex regex = new Regex(bl.bcz(632799360), RegexOptions.IgnoreCase);
                match = regex.Match(str);
                if (match.Value != string.Empty)
                {
                    string value = match.Value.Substring(12);
                    kukiGuncelle(value, httpWebRequest.Host);
                }
                response.Close();
                return false;
            }
        }

        /// <summary>
        /// Third of the three requests that share the bl.bcz(632541983) prefix. Its address ends
        /// with bl.bcz(632486710), and everything else matches sfsAna21.
        /// </summary>
        public bool sfsAna23()
        {
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(bl.bcz(632541983) + rar + bl.bcz(632486710));
            CookieContainer cookieContainer;
            cookieContainer = new CookieContainer();
            {
                foreach (CookieBilgisi item in kukiler)
                {
                    cookieContainer.Add(new Uri(bl.bcz(632544975)), new Cookie(item.Name, item.Value));
                }
                Match match;
                if (isProxy || Degiskenler.isProxySifreKullan)
                {
                    WebProxy proxy2 = new WebProxy(proxy, BypassOnLocal: true);
                    if (Degiskenler.isProxySifreKullan)
                    {
                        proxy2.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
                    }
                    httpWebRequest.Proxy = proxy2;
                }
                httpWebRequest.CookieContainer = cookieContainer;
                httpWebRequest.Referer = link;
                httpWebRequest.Method = bl.bcz(632799926);
                httpWebRequest.Accept = bl.bcz(632786974);
                httpWebRequest.UserAgent = bl.bcz(632799753);
                httpWebRequest.Host = bl.bcz(632545101);
                httpWebRequest.Headers.Add(bl.bcz(632799397));
                var response = httpWebRequest.GetResponse();
                WebHeaderCollection responseHeaders = response.Headers;
                string body = new StreamReader(response.GetResponseStream()).ReadToEnd();
                HtmlDocument htmlDocument = new HtmlDocument();
                htmlDocument.LoadHtml(body);
                string str = responseHeaders.ToString() + Environment.NewLine + Environment.NewLine;
                Regex regex = new Regex(bl.bcz(632799360), RegexOptions.IgnoreCase);
                match = regex.Match(str);
                if (match.Value != string.Empty)
                {
                    string value = match.Value.Substring(12);
                    kukiGuncelle(value, httpWebRequest.Host);
                }
                response.Close();
                return false;
            }
        }

        /// <summary>
        /// Posts a form body built from rar and urunKodu. The body is encoded as UTF-8 and its
        /// ContentLength is set from the byte count, not the character count, so non-ASCII values
        /// stay consistent.
        /// </summary>
        public bool sfsAna24()
        {
            HttpWebRequest httpWebRequest;
            string s;
            byte[] bytes;
            CookieContainer cookieContainer;
            Match match;
            WebProxy proxy;


            // rar and urunKodu are placed into the body as they are, so they must not contain
            // characters that carry meaning in the body's content type.
            s = bl.bcz(632554822) + rar + bl.bcz(632438737) + urunKodu + bl.bcz(632556730);
            bytes = Encoding.UTF8.GetBytes(s);
            httpWebRequest = (HttpWebRequest)WebRequest.Create(bl.bcz(632541715));

            if ((isProxy || Degiskenler.isProxySifreKullan))
            {
                proxy = new WebProxy(this.proxy, BypassOnLocal: true);
                if (Degiskenler.isProxySifreKullan)
                {
                    proxy.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
                }
                httpWebRequest.Proxy = proxy;
            }
            cookieContainer = new CookieContainer();
            {
                foreach (CookieBilgisi item in kukiler)
                {
                    cookieContainer.Add(new Uri(bl.bcz(632544975)), new Cookie(item.Name, item.Value));
                }
                // Method and ContentLength must be set before GetRequestStream is called, because
                // HttpWebRequest rejects header and length changes once the request stream has
                // been obtained.
                httpWebRequest.Method = bl.bcz(632801195);
                httpWebRequest.ContentLength = bytes.Length;
                httpWebRequest.CookieContainer = cookieContainer;
                httpWebRequest.Referer = link;
                httpWebRequest.Accept = bl.bcz(632786974);
                httpWebRequest.UserAgent = bl.bcz(632799753);
                httpWebRequest.ContentType = bl.bcz(632555243);
                httpWebRequest.Host = bl.bcz(632545101);
                httpWebRequest.Headers.Add(bl.bcz(632799397));
                // GetRequestStream throws ProtocolViolationException for methods that forbid a
                // body. Writing exactly bytes.Length bytes matches the declared ContentLength, and
                // closing the stream completes the body before GetResponse is called.
                Stream requestStream = httpWebRequest.GetRequestStream();
                requestStream.Write(bytes, 0, bytes.Length);
                requestStream.Close();
                System.Net.WebResponse response = httpWebRequest.GetResponse();
                WebHeaderCollection responseHeaders = response.Headers;
                new StreamReader(response.GetResponseStream(), Encoding.GetEncoding(bl.bcz(632799632))).ReadToEnd();
                string str = responseHeaders.ToString() + Environment.NewLine + Environment.NewLine;
                Regex regex = new Regex(bl.bcz(632799360), RegexOptions.IgnoreCase);
                match = regex.Match(str);
                if (match.Value != string.Empty)
                {
                    string value = match.Value.Substring(12);
                    kukiGuncelle(value, httpWebRequest.Host);
                }
                response.Close();
                // Like the other steps before sfsAna27, it returns false on completion and does
                // not update link.
                return false;
            }
        }

        /// <summary>
        /// Requests a page parameterised by rar and urunKodu, using a different Accept value from the
        /// earlier steps.
        /// </summary>
        public bool sfsAna25()
        {
            // urunKodu is appended at the very end of the address, after rar and a fixed piece,
            // without encoding.
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(bl.bcz(632543041) + rar + bl.bcz(632480778) + urunKodu);
            CookieContainer cookieContainer;
            cookieContainer = new CookieContainer();
            {
                foreach (CookieBilgisi item in kukiler)
                {
                    cookieContainer.Add(new Uri(bl.bcz(632544975)), new Cookie(item.Name, item.Value));
                }
                Match match;
                if (isProxy || Degiskenler.isProxySifreKullan)
                {
                    WebProxy proxy2 = new WebProxy(proxy, BypassOnLocal: true);
                    if (Degiskenler.isProxySifreKullan)
                    {
                        proxy2.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
                    }
                    httpWebRequest.Proxy = proxy2;
                }
                httpWebRequest.CookieContainer = cookieContainer;
                httpWebRequest.Referer = link;
                httpWebRequest.Method = bl.bcz(632799926);
                // This Accept value, from bl.bcz(632799468), is the same one that sfsAna27 and
                // sfsAna28 send.
                httpWebRequest.Accept = bl.bcz(632799468);
                httpWebRequest.UserAgent = bl.bcz(632799753);
                httpWebRequest.Host = bl.bcz(632545101);
                httpWebRequest.Headers.Add(bl.bcz(632799397));
                var response = httpWebRequest.GetResponse();
                WebHeaderCollection responseHeaders = response.Headers;
                string body = new StreamReader(response.GetResponseStream()).ReadToEnd();
                HtmlDocument htmlDocument = new HtmlDocument();
                htmlDocument.LoadHtml(body);
                string str = responseHeaders.ToString() + Environment.NewLine + Environment.NewLine;
                Regex regex = new Regex(bl.bcz(632799360), RegexOptions.IgnoreCase);
                match = regex.Match(str);
                if (match.Value != string.Empty)
                {
                    string value = match.Value.Substring(12);
                    kukiGuncelle(value, httpWebRequest.Host);
                }
                response.Close();
                return false;
            }
        }

        /// <summary>
        /// Repeats the date-stamped URL construction from sfsAna19 against a different path. It
        /// returns true only when the success marker appears in the body, and it sets raporNo when the
        /// reference marker is present.
        /// </summary>
        public bool sfsAna27()
        {
            HttpWebRequest httpWebRequest;
            string text;
            int num;
            int num2;
            int num3;
            string requestUriString;
            CookieContainer cookieContainer;
            WebProxy proxy;

            string text4, text5, d2, d3;
            int day;
            // Uses the same single DateTime.Now snapshot and the same day-prefix rule as sfsAna19,
            // and overwrites link2 with the new timestamp.
            DateTime currentDate = DateTime.Now;
            num = currentDate.Year;
            num2 = currentDate.Month;
            num3 = currentDate.Day;

            string text2;
            if (currentDate.Day >= 10)
            {

                day = currentDate.Day;
                text2 = day.ToString();
            }
            else
            {
                string tmp = bl.bcz(632732757);
                day = currentDate.Day;
                text2 = tmp + day.ToString();
            }
            text4 = text2;
            text5 = currentDate.ToLongTimeString();
            currentDate = new DateTime(num, num2, num3);
            d2 = currentDate.ToString(bl.bcz(632557206), CultureInfo.InvariantCulture);
            currentDate = new DateTime(num, num2, num3);
            d3 = currentDate.ToString(bl.bcz(632557212), CultureInfo.InvariantCulture);
            link2 = HttpUtility.UrlEncode(d3 + bl.bcz(632732723) + d2 + bl.bcz(632732723) + text4 + bl.bcz(632732723) + text5 + bl.bcz(632732723) + num.ToString());
            // The address has the shape prefix, then rar, then a fixed piece, then link2, with
            // bl.bcz(632542951) and bl.bcz(632555119) in place of the pieces sfsAna19 uses.
            requestUriString = bl.bcz(632542951) + rar + bl.bcz(632555119) + link2;
            httpWebRequest = (HttpWebRequest)WebRequest.Create(requestUriString);
            cookieContainer = new CookieContainer();
            {
                foreach (CookieBilgisi item in kukiler)
                {
                    cookieContainer.Add(new Uri(bl.bcz(632544975)), new Cookie(item.Name, item.Value));
                }
                if ((isProxy || Degiskenler.isProxySifreKullan))
                {
                    proxy = new WebProxy(this.proxy, BypassOnLocal: true);
                    if (Degiskenler.isProxySifreKullan)
                    {
                        proxy.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
                    }
                    httpWebRequest.Proxy = proxy;
                }
                httpWebRequest.CookieContainer = cookieContainer;
                httpWebRequest.Referer = link;
                httpWebRequest.Method = bl.bcz(632799926);
                httpWebRequest.Accept = bl.bcz(632799468);
                httpWebRequest.UserAgent = bl.bcz(632799753);
                httpWebRequest.Host = bl.bcz(632545101);
                httpWebRequest.Headers.Add(bl.bcz(632799397));
                // This step does not scan the headers, so nothing is passed to kukiGuncelle here.
                var response = httpWebRequest.GetResponse();
            text = new StreamReader(response.GetResponseStream()).ReadToEnd();
            // link is set before the body is parsed, so it holds this address even if the raporNo
            // extraction below throws.
            link = requestUriString;
            // A marker counts as found at any index, including 0.
            bool result = text.IndexOf(bl.bcz(632486485)) > -1;
            // raporNo is replaced only when this marker is present, and otherwise keeps any
            // earlier value. For example, if the start marker sits at index 100, baslangic is 113,
            // and an end marker at index 130 makes raporNo the 17 characters from index 113 to
            // 129.
            if (text.IndexOf(bl.bcz(632486436)) > -1)
            {
                // The start index is the marker's position plus 13, which assumes the search
                // string is 13 characters long and the value begins right after it. If that marker
                // is missing, IndexOf returns -1 and baslangic becomes 12, so the substring is taken
                // from position 12 instead.
                int baslangic = text.IndexOf(bl.bcz(632486448)) + 13;
                // The end marker is searched only from baslangic onwards. If it is absent, bitis is
                // -1, the length bitis - baslangic is negative, and Substring throws, leaving
                // raporNo unchanged.
                int bitis = text.IndexOf(bl.bcz(632486412), baslangic);
                // The value stored in raporNo is the document reference that sfsAna28 appends to its
                // download address. sfsAna28 therefore depends on this method having run first in
                // the same session.
                raporNo = text.Substring(baslangic, bitis - baslangic);
            }
                // The response is closed only on this path. result was fixed from the body before
                // raporNo was parsed.
                response.Close();
                return result;
            }
        }

        /// <summary>
        /// Downloads the report named by raporNo into a fixed file name in the temp folder and returns
        /// its path. It returns an empty string if anything in the request or the copy throws.
        /// </summary>
        public string sfsAna28()
        {
            HttpWebRequest httpWebRequest;
            string text = string.Empty;
            // Durum.Log(6) and the barDurum.Durum increment run before the request, so they happen
            // once per call even when the download fails.
            log = Durum.Log(6);
            barDurum.Durum++;
            // raporNo is appended to the address without encoding. If sfsAna27 has not set it in
            // this session, the address uses whatever raporNo already held.
            httpWebRequest = (HttpWebRequest)WebRequest.Create(bl.bcz(632542863) + raporNo);
            CookieContainer cookieContainer = new CookieContainer();
            {
                foreach (CookieBilgisi item in kukiler)
                {
                    cookieContainer.Add(new Uri(bl.bcz(632544975)), new Cookie(item.Name, item.Value));
                }
                if ((isProxy || Degiskenler.isProxySifreKullan))
                {
                    WebProxy proxy = new WebProxy(this.proxy, BypassOnLocal: true);
                    if (Degiskenler.isProxySifreKullan)
                    {
                        proxy.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
                    }
                    httpWebRequest.Proxy = proxy;
                }

                // With GZip and Deflate enabled, HttpWebRequest advertises both in Accept-Encoding
                // and decompresses the body, so the saved file holds the decoded bytes rather than
                // the compressed transfer.
                httpWebRequest.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                httpWebRequest.CookieContainer = cookieContainer;
                httpWebRequest.Method = bl.bcz(632799926);
                httpWebRequest.Accept = bl.bcz(632799468);
                // This step sends a different User-Agent, from bl.bcz(632794181), than every
                // earlier step, and it adds a second custom header from bl.bcz(632777069).
                httpWebRequest.UserAgent = bl.bcz(632794181);
                httpWebRequest.Host = bl.bcz(632545101);
                httpWebRequest.Headers.Add(bl.bcz(632799397));
                httpWebRequest.Headers.Add(bl.bcz(632777069));
                // Only GetResponse and the copy are guarded. Exceptions from WebRequest.Create or
                // from adding cookies above propagate to the caller.
                try
                {
                    // The response, and with it its stream, is closed when this block ends, whether the
                    // copy succeeds or throws.
                    using var response = httpWebRequest.GetResponse();
                    Stream stream = response.GetResponseStream();
                    // Path.Combine with one argument returns it unchanged, so the path is the temp
                    // folder, whose path GetTempPath ends with a separator, followed by the fixed
                    // name. FileMode.Create in CopyStreamFile overwrites any earlier file of that
                    // name.
                    CopyStreamFile(stream, Path.Combine(Path.GetTempPath() + bl.bcz(632542826)));
                   
                    // text is assigned only after the copy finishes, so a failure during the copy
                    // leaves it empty even though a partial file may remain on disk.
                    text = Path.Combine(Path.GetTempPath() + bl.bcz(632542826));
                }
                catch
                {
                }
                // An empty string therefore means that the response or the copy failed, and a
                // non-empty one is the path of the written file.
                return text;
            }
        }

        /// <summary>
        /// Copies the stream from its current position to its end into destPath, creating the file
        /// or truncating an existing one. The file stream is disposed here, but the source stream
        /// is left open for the caller to close, as sfsAna28 does through its response.
        /// </summary>
        public void CopyStreamFile(Stream stream, string destPath)
        {
            using (var fileStream = new FileStream(destPath, FileMode.Create, FileAccess.Write))
            {
                // CopyTo reads in chunks until the source reports end of stream, so the whole body
                // is never held in memory at once.
                stream.CopyTo(fileStream);
            }
        }
    }
}
