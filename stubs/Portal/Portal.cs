// Stand-in for the insurers' web portals (Quick, Sompo Japan) and for the user's sign-in there:
// both are servers that can't be had here. Kestrel on 127.0.0.1, port 0, started in-process. On
// start it fills tbar.bl's table with its own values for every id that the steps ask for (its own
// addresses, paths named after the id, markers, and working forms where HTTP or HTML needs one).
// It keeps each session's state and computes every answer from what the steps sent.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.Extensions.Logging;
using tbar;

namespace Stubs
{
    public partial class Portal : IDisposable
    {
        readonly WebApplication uygulama;
        readonly string proxyKullaniciAdi;
        readonly string proxySifre;

        /// <summary>
        /// The stand-in's own address, http://127.0.0.1:port; the proxy address in proxy mode.
        /// </summary>
        public readonly string Adres;

        /// <summary>
        /// The proxy user whose credentials came with a request, in proxy mode.
        /// </summary>
        public string GorulenProxyKullanicisi;

        public Portal() : this(null, null)
        {
        }

        /// <summary>
        /// With proxy credentials it answers only requests that come to it as a proxy
        /// (absolute-form target) with those credentials, after a 407 challenge, and its table
        /// names a made-up host with dots, which WebProxy does not bypass.
        /// </summary>
        public Portal(string proxyKullaniciAdi, string proxySifre)
        {
            this.proxyKullaniciAdi = proxyKullaniciAdi;
            this.proxySifre = proxySifre;
            WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls("http://127.0.0.1:0");
            uygulama = builder.Build();
            uygulama.Run(Yanitla);
            uygulama.StartAsync().GetAwaiter().GetResult();
            Adres = uygulama.Urls.First();
            string host = proxyKullaniciAdi == null ? new Uri(Adres).Authority : "portal.test";
            TabloyuDoldur("http://" + host, host);
        }

        public void Dispose()
        {
            uygulama.StopAsync().GetAwaiter().GetResult();
        }

        async Task Yanitla(HttpContext ctx)
        {
            if (proxyKullaniciAdi != null)
            {
                string hedef = ctx.Features.Get<IHttpRequestFeature>().RawTarget;
                string beklenen = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(proxyKullaniciAdi + ":" + proxySifre));
                if (!hedef.StartsWith("http://") || ctx.Request.Headers["Proxy-Authorization"] != beklenen)
                {
                    ctx.Response.StatusCode = 407;
                    ctx.Response.Headers["Proxy-Authenticate"] = "Basic realm=\"portal\"";
                    return;
                }
                GorulenProxyKullanicisi = proxyKullaniciAdi;
            }
            var degerler = new Dictionary<string, string>();
            foreach (var deger in ctx.Request.Query)
                degerler[deger.Key] = deger.Value;
            if (ctx.Request.HasFormContentType)
                foreach (var deger in await ctx.Request.ReadFormAsync())
                    degerler[deger.Key] = deger.Value;
            string[] yol = ctx.Request.Path.Value.Split('/');
            string metin = yol[1] == "quick" ? Quick(ctx, yol[2], degerler) : Sompo(ctx, yol[2], degerler);
            if (metin != null)
                await ctx.Response.WriteAsync(metin);
        }

        /// <summary>
        /// What a portal keeps of the date range that the steps posted (dd/MM/yyyy).
        /// </summary>
        class Oturum
        {
            public DateTime? Baslangic;
            public DateTime? Bitis;

            public void TarihleriAl(Dictionary<string, string> degerler)
            {
                if (degerler.ContainsKey("baslangic"))
                    Baslangic = DateTime.ParseExact(degerler["baslangic"], "dd/MM/yyyy", CultureInfo.InvariantCulture);
                if (degerler.ContainsKey("bitis"))
                    Bitis = DateTime.ParseExact(degerler["bitis"], "dd/MM/yyyy", CultureInfo.InvariantCulture);
            }
        }

        class Police
        {
            public string No;
            public DateTime Tarih;
            public string Urun;
            public string Prim;

            public Police(string no, string tarih, string urun, string prim)
            {
                No = no;
                Tarih = DateTime.ParseExact(tarih, "dd.MM.yyyy", CultureInfo.InvariantCulture);
                Urun = urun;
                Prim = prim;
            }
        }

        /// <summary>
        /// The policies of the session's range, and of the product when one is named.
        /// </summary>
        static IEnumerable<Police> Secilenler(Police[] policeler, Oturum oturum, string urun)
        {
            return policeler.Where(p => p.Tarih >= oturum.Baslangic && p.Tarih <= oturum.Bitis && (urun == null || p.Urun == urun));
        }

        static string Deger(Dictionary<string, string> degerler, string ad)
        {
            string deger;
            return degerler.TryGetValue(ad, out deger) ? deger : null;
        }

        static string YeniDeger()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 16);
        }

        static string Reddet(HttpContext ctx, int durum)
        {
            ctx.Response.StatusCode = durum;
            return null;
        }

        void TabloyuDoldur(string kok, string host)
        {
            Dictionary<int, string> t = bl.Tablo;
            t.Clear();
            // Quick: its addresses, with the session id in the query or the form body.
            t[632426735] = host;
            t[632428431] = kok + "/";
            t[632433280] = kok + "/quick/632433280";
            t[632433497] = kok + "/quick/";
            t[632433211] = kok + "/quick/632433211?z=";
            t[632432659] = kok + "/quick/632432659";
            t[632434300] = kok + "/quick/632434300?z=";
            foreach (int id in new[] { 632433021, 632432927, 632432815, 632434436 })
                t[id] = kok + "/quick/" + id + "?oturum=";
            t[632434605] = "&baslangic=";
            t[632434548] = "&bitis=";
            t[632553591] = QuickOturumIsareti;
            t[632779899] = ";";
            // Sompo Japan: its addresses, the product list, the report page and the download.
            t[632545101] = host;
            t[632544975] = kok + "/";
            t[632541715] = kok + "/sompo/632541715";
            t[632541189] = kok + "/sompo/632541189";
            t[632541293] = kok + "/sompo/632541293?z=";
            t[632542863] = kok + "/sompo/632542863?rapor=";
            foreach (int id in new[] { 632541983, 632542206, 632541405, 632541871, 632542096, 632542951, 632543041 })
                t[id] = kok + "/sompo/" + id + "?oturum=";
            t[632481195] = "&baslangic=";
            t[632541565] = "&bitis=";
            t[632438737] = "&urun=";
            t[632486891] = "&urun=";
            t[632480778] = "&urun=";
            t[632480899] = "//select[@id='urunler']";
            t[632480944] = "option";
            t[632688825] = "value";
            t[632438734] = TercihliUrun;
            t[632480915] = YedekUrun;
            t[632486485] = "Islem basarili";
            t[632486436] = "Rapor hazir";
            t[632486448] = RaporIsareti;
            t[632486412] = ";";
            t[632542826] = "sompo_rapor.txt";
            t[632799360] = "Set-Cookie: [^;\\r\\n]+";
            // Both: the form body's start, the pieces of addresses, and the forms HTTP needs.
            t[632554822] = "oturum=";
            t[632480831] = "&oturum=";
            t[632480991] = "&sayfa=liste&z=";
            t[632486847] = "&sayfa=rapor&z=";
            t[632554871] = "&z=";
            t[632555119] = "&z=";
            t[632799926] = "GET";
            t[632801195] = "POST";
            t[632786974] = "text/html";
            t[632799468] = "*/*";
            t[632543194] = "text/plain";
            t[632799753] = "TransferLibrary";
            t[632794181] = "TransferLibrary";
            t[632555243] = "application/x-www-form-urlencoded";
            t[632799632] = "utf-8";
            t[632557206] = "yyyyMMdd";
            t[632557212] = "dd.MM.yyyy";
            t[632732757] = "0";
            t[632732723] = "|";
            foreach (int id in new[] { 632799397, 632777069, 632632542 })
                t[id] = "X-Adim-" + id + ": 1";
            // The rest of a form body or an address: a step mark named after the id.
            foreach (int id in new[] { 632432705, 632434388, 632434161, 632434196, 632556730, 632555488, 632481577,
                                       632541761, 632541613, 632541444, 632486811, 632486777, 632486695, 632486710 })
                t[id] = "&adim=" + id;
        }
    }
}
