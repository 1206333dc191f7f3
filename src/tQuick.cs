/*
 * Fetches a report from a web portal by replaying a fixed chain of HTTP requests. Each step is a
 * GET or a form POST with the same proxy, cookie and header setup, and only the last page is kept.
 * The steps share state through fields. oturumNo, read from ppv's page, goes into later URLs,
 * bodies and Referers. link holds the address of the last step that sets it and is the Referer for
 * the steps after. link2 is a URL-encoded clock stamp rebuilt by each step that needs one. raporAl
 * is the only public member and fixes the order; running a step early sends an empty or stale
 * session id.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using HtmlAgilityPack;
using TBLibrary;
using tbar;
using System.Globalization;
using System.Web;

namespace TransferLibrary
{
    public partial class tQuick : tSigortaSirketi
    {
        // The portal's session id, read from ppv's page; every later step carries it.
        private string oturumNo;

        /// <summary>
        /// Fetches the production report of baslangicTarihi to bitisTarihi: runs the steps in the
        /// portal's order and returns the report page.
        /// </summary>
        public string raporAl()
        {
            // twp opens the portal with the preset cookies and no session id. raporAl throws away
            // its page, like every step's result except pqi's, so only the request itself counts
            // here.
            twp();
            // ppv sets both oturumNo and link. ppw reads link as its Referer, so ppw must run
            // after ppv and before pqd, which overwrites link.
            ppv();
            ppw();
            ppx();
            // ppy and ppz request the same address and differ only in their Referer.
            ppy();
            ppz();
            // pqa, pqb and pqc all POST to one address. pqb and pqc also rewrite and send the two
            // date fields.
            pqa();
            pqb();
            pqc();
            // pqd replaces link, so pqe through pqh send pqd's address as their Referer instead of
            // ppv's.
            pqd();
            pqe();
            pqf();
            pqg();
            pqh();
            // The body of this last response is what raporAl returns. pqi also overwrites link on
            // the way out.
            return pqi();
        }

        // uri den nesne olustur
        // http request ten nesne olustur
        // cookie container kullan
        // request hazrlayvve
        // response gonder
        // responsu oku

        private string twp()
        {
            // The start address is fixed. This step carries no session id and sends a fixed
            // Referer rather than one built from oturumNo.
            var request = (HttpWebRequest)WebRequest.Create(bl.bcz(632433280));
            // A proxy is used when either flag is set, but credentials are added only when
            // isProxySifreKullan is true, so isProxy alone gives a proxy without login. The second
            // WebProxy argument makes local addresses bypass the proxy. Every step repeats this
            // same block.
            if (isProxy || Degiskenler.isProxySifreKullan)
            {
                var proxyObject = new WebProxy(proxy, true);
                if (Degiskenler.isProxySifreKullan)
                {
                    proxyObject.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
                }
                request.Proxy = proxyObject;
            }
            // Every step builds a new container from kukiler, all under one fixed Uri, so each
            // request sends exactly the cookies in kukiler. Cookies the server sets in a response
            // stay in that request's local container, and nothing here copies them forward.
            var cookies = new CookieContainer();
            foreach (CookieBilgisi acookie in kukiler)
            {
                cookies.Add(new Uri(bl.bcz(632428431)), new Cookie(acookie.Name, acookie.Value));
            }
            request.CookieContainer = cookies;
            request.Method = bl.bcz(632799926);
            request.Accept = bl.bcz(632786974);
            request.Referer = bl.bcz(632433497);
            request.UserAgent = bl.bcz(632799753);
            request.Host = bl.bcz(632426735);
            // GetResponse throws WebException on a failed connection or an error status. That
            // exception leaves raporAl, and the remaining steps do not run.
            var response = request.GetResponse();
            StreamReader response_reader = new StreamReader(response.GetResponseStream());
            String response_text = response_reader.ReadToEnd();
            response.Close();
            return response_text;
        }
        /// <summary>
        /// Loads the session page, saves its URL in link and takes the session id from it into oturumNo.
        /// </summary>
        private string ppv()
        {
            // The clock is read once, so every part of the stamp below comes from the same
            // instant.
            DateTime nw = DateTime.Now;
            int j = nw.Year;
            int j2 = nw.Month;
            int j3 = nw.Day;
            // j4 is the day of the month as text. Below 10 it gets a fixed prefix, so day 7
            // becomes that prefix followed by "7", while day 23 stays "23".
            String j4 = (nw.Day >= 10)
                ? nw.Day.ToString()
                : bl.bcz(632732757) + nw.Day.ToString();
            // ToLongTimeString uses the current culture, while sta and eta use the invariant
            // culture, so the time part can look different on different machines.
            String j5 = nw.ToLongTimeString();
            // sta and eta both format today's date at midnight, rebuilt from year, month and day,
            // using two different format strings.
            String sta = new DateTime(j, j2, j3).ToString(bl.bcz(632557206), CultureInfo.InvariantCulture);
            String eta = new DateTime(j, j2, j3).ToString(bl.bcz(632557212), CultureInfo.InvariantCulture);
            // eta, sta, j4, j5 and the year are joined in that order with one fixed separator,
            // then URL-encoded as a single string. For example, a time of 14:05:09 becomes
            // 14%3a05%3a09, and a space becomes '+'.
            link2 = HttpUtility.UrlEncode(eta + bl.bcz(632732723) + sta + bl.bcz(632732723) + j4 + bl.bcz(632732723) + j5 + bl.bcz(632732723) + j.ToString());

            // The session page is addressed by a fixed prefix followed directly by the encoded
            // stamp.
            String reqAdd = bl.bcz(632433211)+ link2;
            var request = (HttpWebRequest)WebRequest.Create(reqAdd);
            if (isProxy || Degiskenler.isProxySifreKullan)
            {
                var proxyObject = new WebProxy(proxy, true);
                if (Degiskenler.isProxySifreKullan)
                {
                    proxyObject.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
                }
                request.Proxy = proxyObject;
            }
            var cookies = new CookieContainer();
            foreach (CookieBilgisi acookie in kukiler)
            {
                cookies.Add(new Uri(bl.bcz(632428431)), new Cookie(acookie.Name, acookie.Value));
            }
            request.CookieContainer = cookies;
            request.Method = bl.bcz(632799926);
            request.Accept = bl.bcz(632799468);                   
            request.UserAgent = bl.bcz(632799753);
            request.Host = bl.bcz(632426735);
            // Headers.Add with one argument takes a whole "name:value" line, so this fixed value
            // holds both the header name and its value.
            request.Headers.Add(bl.bcz(632799397));
            var response = request.GetResponse();
            StreamReader response_reader = new StreamReader(response.GetResponseStream());
            String response_text = response_reader.ReadToEnd();

            // oturumNo changes only when the marker is found; otherwise it keeps its earlier value.
            if (response_text.IndexOf(bl.bcz(632553591)) > -1)
            {
                // The id starts 13 characters after the marker begins. If the marker begins at
                // index 200, baslangic is 213. With the end marker found at 245, the id is the 32
                // characters from 213 to 244.
                int baslangic = response_text.IndexOf(bl.bcz(632553591)) + 13;
                // The search for the end marker starts at baslangic, so an end marker earlier in
                // the page is ignored. If none follows, bitis is -1 and Substring throws
                // ArgumentOutOfRangeException.
                int bitis = response_text.IndexOf(bl.bcz(632779899), baslangic);
                // oturumNo is the session id that every later request puts in its URL, form body or
                // Referer, so this method must run before them.
                oturumNo = response_text.Substring(baslangic, bitis - baslangic);
            }
            // link is set even when no id was found. It is the full address including the stamp,
            // so ppw's Referer matches exactly what ppv requested.
            link = reqAdd;
            response.Close();
            return response_text;
        }
        /// <summary>
        /// Needs oturumNo from ppv and uses the link that ppv saved as its Referer.
        /// </summary>
        private string ppw()
        {
            // The stamp is rebuilt from the clock here, so link2 now holds this call's moment
            // rather than ppv's.
            DateTime nw = DateTime.Now;
            int j = nw.Year;
            int j2 = nw.Month;
            int j3 = nw.Day;
            String j4 = (nw.Day >= 10)
                ? nw.Day.ToString()
                : bl.bcz(632732757) + nw.Day.ToString();
            String j5 = nw.ToLongTimeString();
            String sta = new DateTime(j, j2, j3).ToString(bl.bcz(632557206), CultureInfo.InvariantCulture);
            String eta = new DateTime(j, j2, j3).ToString(bl.bcz(632557212), CultureInfo.InvariantCulture);
            link2 = HttpUtility.UrlEncode(eta + bl.bcz(632732723) + sta + bl.bcz(632732723) + j4 + bl.bcz(632732723) + j5 + bl.bcz(632732723) + j.ToString());

            // The id is placed between a fixed prefix and a fixed suffix; an empty oturumNo still
            // builds a URL but without the session.
            var request = (HttpWebRequest)WebRequest.Create(bl.bcz(632433021) + oturumNo+bl.bcz(632555488));
            if (isProxy || Degiskenler.isProxySifreKullan)
            {
                var proxyObject = new WebProxy(proxy, true);
                if (Degiskenler.isProxySifreKullan)
                {
                    proxyObject.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
                }
                request.Proxy = proxyObject;
            }
            var cookies = new CookieContainer();
            foreach (CookieBilgisi acookie in kukiler)
            {
                cookies.Add(new Uri(bl.bcz(632428431)), new Cookie(acookie.Name, acookie.Value));
            }
            request.CookieContainer = cookies;
            request.Method = bl.bcz(632799926);
            // This Referer is ppv's saved address, and it stays correct only while no step between
            // ppv and ppw changes link.
            request.Referer = link;
            request.Accept = bl.bcz(632799468);
            request.UserAgent = bl.bcz(632799753);
            request.Host = bl.bcz(632426735);
            request.Headers.Add(bl.bcz(632799397));
            request.Headers.Add(bl.bcz(632777069));
            var response = request.GetResponse();
            StreamReader response_reader = new StreamReader(response.GetResponseStream());
            String response_text = response_reader.ReadToEnd();

           
            response.Close();
            return response_text;
        }
        /// <summary>
        /// Requests the page at a fixed prefix, oturumNo and a fixed suffix, with ppw's address as
        /// Referer. ppy, pqa and pqb later send this same address as their Referer.
        /// </summary>
        private string ppx()
        {
            var request = (HttpWebRequest)WebRequest.Create(bl.bcz(632432927) + oturumNo + bl.bcz(632481577));
            if (isProxy || Degiskenler.isProxySifreKullan)
            {
                var proxyObject = new WebProxy(proxy, true);
                if (Degiskenler.isProxySifreKullan)
                {
                    proxyObject.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
                }
                request.Proxy = proxyObject;
            }
            var cookies = new CookieContainer();
            foreach (CookieBilgisi acookie in kukiler)
            {
                cookies.Add(new Uri(bl.bcz(632428431)), new Cookie(acookie.Name, acookie.Value));
            }
            request.CookieContainer = cookies;
            request.Method = bl.bcz(632799926);
            // This Referer is rebuilt from oturumNo rather than read from link, and it equals the
            // address ppw requested.
            request.Referer = bl.bcz(632433021) + oturumNo + bl.bcz(632555488);
            request.Accept = bl.bcz(632799468);
            request.UserAgent = bl.bcz(632799753);
            request.Host = bl.bcz(632426735);
            request.Headers.Add(bl.bcz(632777069));
            request.Headers.Add(bl.bcz(632799397));
            var response = request.GetResponse();
            StreamReader response_reader = new StreamReader(response.GetResponseStream());
            String response_text = response_reader.ReadToEnd();
            response.Close();
            return response_text;
        }
        /// <summary>
        /// Requests a fixed prefix followed by oturumNo, with ppx's address as Referer. ppz and pqe
        /// request this same address.
        /// </summary>
        private string ppy()
        {
            var request = (HttpWebRequest)WebRequest.Create(bl.bcz(632432815) + oturumNo);
            if (isProxy || Degiskenler.isProxySifreKullan)
            {
                var proxyObject = new WebProxy(proxy, true);
                if (Degiskenler.isProxySifreKullan)
                {
                    proxyObject.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
                }
                request.Proxy = proxyObject;
            }
            var cookies = new CookieContainer();
            foreach (CookieBilgisi acookie in kukiler)
            {
                cookies.Add(new Uri(bl.bcz(632428431)), new Cookie(acookie.Name, acookie.Value));
            }
            request.CookieContainer = cookies;
            request.Method = bl.bcz(632799926);
            request.Referer = bl.bcz(632432927) + oturumNo + bl.bcz(632481577);
            request.Accept = bl.bcz(632799468);
            request.UserAgent = bl.bcz(632799753);
            request.Host = bl.bcz(632426735);
            request.Headers.Add(bl.bcz(632777069));
            var response = request.GetResponse();
            StreamReader response_reader = new StreamReader(response.GetResponseStream());
            String response_text = response_reader.ReadToEnd();
            response.Close();
            return response_text;
        }
        /// <summary>
        /// Sends the same request as ppy but with ppw's address as Referer; the other headers are
        /// the same.
        /// </summary>
        private string ppz()
        {
            var request = (HttpWebRequest)WebRequest.Create(bl.bcz(632432815) + oturumNo);
            if (isProxy || Degiskenler.isProxySifreKullan)
            {
                var proxyObject = new WebProxy(proxy, true);
                if (Degiskenler.isProxySifreKullan)
                {
                    proxyObject.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
                }
                request.Proxy = proxyObject;
            }
            var cookies = new CookieContainer();
            foreach (CookieBilgisi acookie in kukiler)
            {
                cookies.Add(new Uri(bl.bcz(632428431)), new Cookie(acookie.Name, acookie.Value));
            }
            request.CookieContainer = cookies;
            request.Method = bl.bcz(632799926);
            request.Referer = bl.bcz(632433021) + oturumNo + bl.bcz(632555488);
            request.Accept = bl.bcz(632799468);
            request.UserAgent = bl.bcz(632799753);
            request.Host = bl.bcz(632426735);
            request.Headers.Add(bl.bcz(632777069));
            var response = request.GetResponse();
            StreamReader response_reader = new StreamReader(response.GetResponseStream());
            String response_text = response_reader.ReadToEnd();
            response.Close();
            return response_text;
        }
        /// <summary>
        /// Form POSTs share one target address and differ only in the body built around oturumNo.
        /// </summary>
        private string pqa()
        {

            // The body is fixed text around oturumNo and has no user values, so only the session
            // id changes between runs.
            string postData = bl.bcz(632554822) + oturumNo + bl.bcz(632432705);
            var request = (HttpWebRequest)WebRequest.Create(bl.bcz(632432659));
            // ContentLength below counts UTF-8 bytes, not characters, so a multi-byte character in
            // the body still gives the correct length.
            byte[] postBytes = Encoding.UTF8.GetBytes(postData);
            if (isProxy || Degiskenler.isProxySifreKullan)
            {
                var proxyObject = new WebProxy(proxy, true);
                if (Degiskenler.isProxySifreKullan)
                {
                    proxyObject.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
                }
                request.Proxy = proxyObject;
            }
            var cookies = new CookieContainer();
            foreach (CookieBilgisi acookie in kukiler)
            {
                cookies.Add(new Uri(bl.bcz(632428431)), new Cookie(acookie.Name, acookie.Value));
            }
            // HttpWebRequest needs ContentLength set before GetRequestStream, and the bytes
            // written must match it exactly, or it throws.
            request.Method = bl.bcz(632801195);
            request.ContentLength = postBytes.Length;
            request.CookieContainer = cookies;
            request.Referer = bl.bcz(632432927) + oturumNo + bl.bcz(632481577);
            request.Accept = bl.bcz(632786974);
            request.UserAgent = bl.bcz(632799753);
            request.ContentType = bl.bcz(632555243);
            request.Host = bl.bcz(632426735);
            request.Headers.Add(bl.bcz(632632542));
            request.Headers.Add(bl.bcz(632799397));
            // The stream is closed before GetResponse, so the whole body has been handed over
            // before the reply is awaited.
            Stream requestStream = request.GetRequestStream();
            requestStream.Write(postBytes, 0, postBytes.Length);
            requestStream.Close();
            var response = request.GetResponse();
            // POST replies are decoded with a named encoding from a fixed value. The GET steps let
            // StreamReader fall back to UTF-8 with byte-order-mark detection.
            StreamReader response_reader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding(bl.bcz(632799632)));
            String response_text = response_reader.ReadToEnd();
            response.Close();
            return response_text;
        }
        /// <summary>
        /// Sends the start date in the form body. It writes back to baslangicTarihi, replacing each
        /// '.' with '/', so a day.month.year value becomes day/month/year and stays that way. A
        /// second run finds no dots and sends the value unchanged.
        /// </summary>
        private string pqb()
        {
            baslangicTarihi=baslangicTarihi.Replace('.', '/');
            // The date goes between fixed text without URL encoding, so its slashes appear in the
            // body as they are.
            string postData = bl.bcz(632554822) + oturumNo + bl.bcz(632434605) + baslangicTarihi + bl.bcz(632556730);
            var request = (HttpWebRequest)WebRequest.Create(bl.bcz(632432659));
            byte[] postBytes = Encoding.UTF8.GetBytes(postData);
            if (isProxy || Degiskenler.isProxySifreKullan)
            {
                var proxyObject = new WebProxy(proxy, true);
                if (Degiskenler.isProxySifreKullan)
                {
                    proxyObject.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
                }
                request.Proxy = proxyObject;
            }
            var cookies = new CookieContainer();
            foreach (CookieBilgisi acookie in kukiler)
            {
                cookies.Add(new Uri(bl.bcz(632428431)), new Cookie(acookie.Name, acookie.Value));
            }
            request.Method = bl.bcz(632801195);
            request.ContentLength = postBytes.Length;
            request.CookieContainer = cookies;
            request.Referer = bl.bcz(632432927) + oturumNo + bl.bcz(632481577);
            request.Accept = bl.bcz(632786974);
            request.UserAgent = bl.bcz(632799753);
            request.ContentType = bl.bcz(632555243);
            request.Host = bl.bcz(632426735);
            request.Headers.Add(bl.bcz(632632542));
            request.Headers.Add(bl.bcz(632799397));
            Stream requestStream = request.GetRequestStream();
            requestStream.Write(postBytes, 0, postBytes.Length);
            requestStream.Close();
            var response = request.GetResponse();
            StreamReader response_reader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding(bl.bcz(632799632)));
            String response_text = response_reader.ReadToEnd();
            response.Close();
            return response_text;
        }
        /// <summary>
        /// Works like pqb for bitisTarihi, with the same lasting rewrite of the field, but sends
        /// ppw's address as Referer instead of ppx's.
        /// </summary>
        private string pqc()
        {
            bitisTarihi=bitisTarihi.Replace('.', '/');
            string postData = bl.bcz(632554822) + oturumNo + bl.bcz(632434548)+ bitisTarihi + bl.bcz(632556730);
            var request = (HttpWebRequest)WebRequest.Create(bl.bcz(632432659));
            byte[] postBytes = Encoding.UTF8.GetBytes(postData);
            if (isProxy || Degiskenler.isProxySifreKullan)
            {
                var proxyObject = new WebProxy(proxy, true);
                if (Degiskenler.isProxySifreKullan)
                {
                    proxyObject.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
                }
                request.Proxy = proxyObject;
            }
            var cookies = new CookieContainer();
            foreach (CookieBilgisi acookie in kukiler)
            {
                cookies.Add(new Uri(bl.bcz(632428431)), new Cookie(acookie.Name, acookie.Value));
            }
            request.Method = bl.bcz(632801195);
            request.ContentLength = postBytes.Length;
            request.CookieContainer = cookies;
            request.Referer = bl.bcz(632433021) + oturumNo + bl.bcz(632555488);
            request.Accept = bl.bcz(632786974);
            request.UserAgent = bl.bcz(632799753);
            request.ContentType = bl.bcz(632555243);
            request.Host = bl.bcz(632426735);
            request.Headers.Add(bl.bcz(632632542));
            request.Headers.Add(bl.bcz(632799397));
            Stream requestStream = request.GetRequestStream();
            requestStream.Write(postBytes, 0, postBytes.Length);
            requestStream.Close();
            var response = request.GetResponse();
            StreamReader response_reader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding(bl.bcz(632799632)));
            String response_text = response_reader.ReadToEnd();
            response.Close();
            return response_text;
        }
        /// <summary>
        /// Builds a new stamp and requests a fixed prefix, oturumNo, a fixed middle and the stamp.
        /// After reading the reply it saves that address in link for the next four steps.
        /// </summary>
        private string pqd()
        {
            DateTime nw = DateTime.Now;
            int j = nw.Year;
            int j2 = nw.Month;
            int j3 = nw.Day;
            String j4 = (nw.Day >= 10)
                ? nw.Day.ToString()
                : bl.bcz(632732757) + nw.Day.ToString();
            String j5 = nw.ToLongTimeString();
            String sta = new DateTime(j, j2, j3).ToString(bl.bcz(632557206), CultureInfo.InvariantCulture);
            String eta = new DateTime(j, j2, j3).ToString(bl.bcz(632557212), CultureInfo.InvariantCulture);
            link2 = HttpUtility.UrlEncode(eta + bl.bcz(632732723) + sta + bl.bcz(632732723) + j4 + bl.bcz(632732723) + j5 + bl.bcz(632732723) + j.ToString());

            // pqi uses the same prefix and oturumNo with a different fixed middle, so the two
            // addresses differ only there and in the stamp.
            String reqAdd = bl.bcz(632434436)+ oturumNo + bl.bcz(632480991) + link2;
            var request = (HttpWebRequest)WebRequest.Create(reqAdd);
            if (isProxy || Degiskenler.isProxySifreKullan)
            {
                var proxyObject = new WebProxy(proxy, true);
                if (Degiskenler.isProxySifreKullan)
                {
                    proxyObject.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
                }
                request.Proxy = proxyObject;
            }
            var cookies = new CookieContainer();
            foreach (CookieBilgisi acookie in kukiler)
            {
                cookies.Add(new Uri(bl.bcz(632428431)), new Cookie(acookie.Name, acookie.Value));
            }
            request.CookieContainer = cookies;
            request.Method = bl.bcz(632799926);
            request.Referer = bl.bcz(632433021) + oturumNo + bl.bcz(632555488);
            request.Accept = bl.bcz(632799468);
            request.UserAgent = bl.bcz(632799753);
            request.Host = bl.bcz(632426735);
            request.Headers.Add(bl.bcz(632777069));
            var response = request.GetResponse();
            StreamReader response_reader = new StreamReader(response.GetResponseStream());
            String response_text = response_reader.ReadToEnd();
            // link changes only after the reply has been read; an exception before this point
            // leaves ppv's address in it.
            link = reqAdd;
            response.Close();
            return response_text;
        }
        /// <summary>
        /// Requests the same address as ppy and ppz, this time with pqd's saved address as Referer
        /// and a different Accept value.
        /// </summary>
        private string pqe()
        {
            DateTime nw = DateTime.Now;
            int j = nw.Year;
            int j2 = nw.Month;
            int j3 = nw.Day;
            String j4 = (nw.Day >= 10)
                ? nw.Day.ToString()
                : bl.bcz(632732757) + nw.Day.ToString();
            String j5 = nw.ToLongTimeString();
            String sta = new DateTime(j, j2, j3).ToString(bl.bcz(632557206), CultureInfo.InvariantCulture);
            String eta = new DateTime(j, j2, j3).ToString(bl.bcz(632557212), CultureInfo.InvariantCulture);
            link2 = HttpUtility.UrlEncode(eta + bl.bcz(632732723) + sta + bl.bcz(632732723) + j4 + bl.bcz(632732723) + j5 + bl.bcz(632732723) + j.ToString());

            var request = (HttpWebRequest)WebRequest.Create(bl.bcz(632432815)+oturumNo);
            if (isProxy || Degiskenler.isProxySifreKullan)
            {
                var proxyObject = new WebProxy(proxy, true);
                if (Degiskenler.isProxySifreKullan)
                {
                    proxyObject.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
                }
                request.Proxy = proxyObject;
            }
            var cookies = new CookieContainer();
            foreach (CookieBilgisi acookie in kukiler)
            {
                cookies.Add(new Uri(bl.bcz(632428431)), new Cookie(acookie.Name, acookie.Value));
            }
            request.CookieContainer = cookies;
            request.Method = bl.bcz(632799926);
            request.Referer = link;
            request.Accept = bl.bcz(632786974);
            request.UserAgent = bl.bcz(632799753);
            request.Host = bl.bcz(632426735);
            request.Headers.Add(bl.bcz(632777069));
            var response = request.GetResponse();
            StreamReader response_reader = new StreamReader(response.GetResponseStream());
            String response_text = response_reader.ReadToEnd();
            response.Close();
            return response_text;
        }
        /// <summary>
        /// A form POST with fixed text around oturumNo, like pqa, but with pqd's address as Referer
        /// and a different body ending.
        /// </summary>
        private string pqf()
        {
            string postData = bl.bcz(632554822) + oturumNo + bl.bcz(632434388);
            var request = (HttpWebRequest)WebRequest.Create(bl.bcz(632432659));
            byte[] postBytes = Encoding.UTF8.GetBytes(postData);
            if (isProxy || Degiskenler.isProxySifreKullan)
            {
                var proxyObject = new WebProxy(proxy, true);
                if (Degiskenler.isProxySifreKullan)
                {
                    proxyObject.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
                }
                request.Proxy = proxyObject;
            }
            var cookies = new CookieContainer();
            foreach (CookieBilgisi acookie in kukiler)
            {
                cookies.Add(new Uri(bl.bcz(632428431)), new Cookie(acookie.Name, acookie.Value));
            }
            request.Method = bl.bcz(632801195);
            request.ContentLength = postBytes.Length;
            request.CookieContainer = cookies;
            request.Referer = link;
            request.Accept = bl.bcz(632786974);
            request.UserAgent = bl.bcz(632799753);
            request.ContentType = bl.bcz(632555243);
            request.Host = bl.bcz(632426735);
            request.Headers.Add(bl.bcz(632632542));
            request.Headers.Add(bl.bcz(632799397));
            Stream requestStream = request.GetRequestStream();
            requestStream.Write(postBytes, 0, postBytes.Length);
            requestStream.Close();
            var response = request.GetResponse();
            StreamReader response_reader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding(bl.bcz(632799632)));
            String response_text = response_reader.ReadToEnd();
            response.Close();
            return response_text;
        }
        /// <summary>
        /// Reads link as its Referer without changing it, so pqh still sees pqd's address.
        /// </summary>
        private string pqg()
        {
            DateTime nw = DateTime.Now;
            int j = nw.Year;
            int j2 = nw.Month;
            int j3 = nw.Day;
            String j4 = (nw.Day >= 10)
                ? nw.Day.ToString()
                : bl.bcz(632732757) + nw.Day.ToString();
            String j5 = nw.ToLongTimeString();
            String sta = new DateTime(j, j2, j3).ToString(bl.bcz(632557206), CultureInfo.InvariantCulture);
            String eta = new DateTime(j, j2, j3).ToString(bl.bcz(632557212), CultureInfo.InvariantCulture);
            link2 = HttpUtility.UrlEncode(eta + bl.bcz(632732723) + sta + bl.bcz(632732723) + j4 + bl.bcz(632732723) + j5 + bl.bcz(632732723) + j.ToString());

            // Here the stamp comes before the session id: fixed prefix, link2, a fixed separator,
            // oturumNo and a fixed end. The other stamped addresses put oturumNo first.
            String reqAdd = bl.bcz(632434300) + link2 + bl.bcz(632480831) +oturumNo+ bl.bcz(632434196);
            var request = (HttpWebRequest)WebRequest.Create(reqAdd);
            if (isProxy || Degiskenler.isProxySifreKullan)
            {
                var proxyObject = new WebProxy(proxy, true);
                if (Degiskenler.isProxySifreKullan)
                {
                    proxyObject.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
                }
                request.Proxy = proxyObject;
            }
            var cookies = new CookieContainer();
            foreach (CookieBilgisi acookie in kukiler)
            {
                cookies.Add(new Uri(bl.bcz(632428431)), new Cookie(acookie.Name, acookie.Value));
            }
            request.CookieContainer = cookies;
            request.Method = bl.bcz(632799926);
            request.Referer = link;
            request.Accept = bl.bcz(632786974);
            request.UserAgent = bl.bcz(632799753);
            request.Host = bl.bcz(632426735);
            request.Headers.Add(bl.bcz(632777069));
            var response = request.GetResponse();
            StreamReader response_reader = new StreamReader(response.GetResponseStream());
            String response_text = response_reader.ReadToEnd();
            response.Close();
            return response_text;
        }
        /// <summary>
        /// The last form POST has the same shape as pqf with another fixed body ending, and it also
        /// sends pqd's address as Referer.
        /// </summary>
        private string pqh()
        {
            string postData = bl.bcz(632554822) + oturumNo + bl.bcz(632434161);
            var request = (HttpWebRequest)WebRequest.Create(bl.bcz(632432659));
            byte[] postBytes = Encoding.UTF8.GetBytes(postData);
            if (isProxy || Degiskenler.isProxySifreKullan)
            {
                var proxyObject = new WebProxy(proxy, true);
                if (Degiskenler.isProxySifreKullan)
                {
                    proxyObject.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
                }
                request.Proxy = proxyObject;
            }
            var cookies = new CookieContainer();
            foreach (CookieBilgisi acookie in kukiler)
            {
                cookies.Add(new Uri(bl.bcz(632428431)), new Cookie(acookie.Name, acookie.Value));
            }
            request.Method = bl.bcz(632801195);
            request.ContentLength = postBytes.Length;
            request.CookieContainer = cookies;
            request.Referer = link;
            request.Accept = bl.bcz(632786974);
            request.UserAgent = bl.bcz(632799753);
            request.ContentType = bl.bcz(632555243);
            request.Host = bl.bcz(632426735);
            request.Headers.Add(bl.bcz(632632542));
            request.Headers.Add(bl.bcz(632799397));
            Stream requestStream = request.GetRequestStream();
            requestStream.Write(postBytes, 0, postBytes.Length);
            requestStream.Close();
            var response = request.GetResponse();
            StreamReader response_reader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding(bl.bcz(632799632)));
            String response_text = response_reader.ReadToEnd();
            response.Close();
            return response_text;
        }
        /// <summary>
        /// Builds a final stamp and fetches the page whose body raporAl returns. This step sends no
        /// Referer header.
        /// </summary>
        private string pqi()
        {
            DateTime nw = DateTime.Now;
            int j = nw.Year;
            int j2 = nw.Month;
            int j3 = nw.Day;
            String j4 = (nw.Day >= 10)
                ? nw.Day.ToString()
                : bl.bcz(632732757) + nw.Day.ToString();
            String j5 = nw.ToLongTimeString();
            String sta = new DateTime(j, j2, j3).ToString(bl.bcz(632557206), CultureInfo.InvariantCulture);
            String eta = new DateTime(j, j2, j3).ToString(bl.bcz(632557212), CultureInfo.InvariantCulture);
            link2 = HttpUtility.UrlEncode(eta + bl.bcz(632732723) + sta + bl.bcz(632732723) + j4 + bl.bcz(632732723) + j5 + bl.bcz(632732723) + j.ToString());

            // Uses pqd's prefix and oturumNo with a different fixed middle, then the stamp.
            String reqAdd = bl.bcz(632434436) + oturumNo + bl.bcz(632486847) + link2;
            var request = (HttpWebRequest)WebRequest.Create(reqAdd);
            if (isProxy || Degiskenler.isProxySifreKullan)
            {
                var proxyObject = new WebProxy(proxy, true);
                if (Degiskenler.isProxySifreKullan)
                {
                    proxyObject.Credentials = new NetworkCredential(Degiskenler.proxyKullaniciAdi, Degiskenler.proxySifre);
                }
                request.Proxy = proxyObject;
            }
            var cookies = new CookieContainer();
            foreach (CookieBilgisi acookie in kukiler)
            {
                cookies.Add(new Uri(bl.bcz(632428431)), new Cookie(acookie.Name, acookie.Value));
            }
            request.CookieContainer = cookies;
            request.Method = bl.bcz(632799926);
            request.Accept = bl.bcz(632786974);
            request.UserAgent = bl.bcz(632799753);
            request.Host = bl.bcz(632426735);
            request.Headers.Add(bl.bcz(632777069));
            request.Headers.Add(bl.bcz(632799397));
            var response = request.GetResponse();
            StreamReader response_reader = new StreamReader(response.GetResponseStream());
            String response_text = response_reader.ReadToEnd();
            // link is set to this address after the reply is read, so it holds pqi's address once
            // raporAl returns.
            link = reqAdd;
            response.Close();
            return response_text;
        }
    }
}
