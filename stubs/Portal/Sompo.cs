// Stand-in for the Sompo Japan portal (part of Portal, see Portal.cs): a sign-in hands out a
// session cookie and the session id rar; every answer sets a new cookie value and refuses one
// older than the value before the current. It offers a product list, issues a report reference
// once the session holds both dates and a product, and serves that report for download.
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using TBLibrary;

namespace Stubs
{
    public partial class Portal
    {
        const string SompoKukiAdi = "SOMPOOTURUM";
        const string TercihliUrun = "Urun B";
        const string YedekUrun = "Urun C";
        // Exactly 13 characters: sfsAna27 takes the reference from 13 characters after its start.
        const string RaporIsareti = "RAPOR_NUMARA=";

        /// <summary>
        /// When false, the product page leaves out the product that the preferred text names.
        /// </summary>
        public bool TercihliUrunVar = true;

        class SompoOturum : Oturum
        {
            public string Rar;
            public string Kuki;
            public string OncekiKuki;
            public string Urun;
            public List<string> Sunulanlar = new List<string>();
            public List<string> Raporlar = new List<string>();
        }

        static readonly Dictionary<string, string> urunler = new Dictionary<string, string>
        {
            { "U1", "Urun A" }, { "U2", TercihliUrun }, { "U3", YedekUrun }
        };

        static readonly Police[] sompoPoliceleri =
        {
            new Police("S-2001", "12.01.2026", "U1", "1.100,00"),
            new Police("S-2002", "20.01.2026", "U2", "2.450,00"),
            new Police("S-2003", "08.02.2026", "U2", "3.120,50"),
            new Police("S-2004", "15.02.2026", "U3", "870,25"),
            new Police("S-2005", "02.03.2026", "U2", "1.999,99"),
            new Police("S-2006", "27.02.2026", "U3", "1.405,10")
        };

        readonly List<SompoOturum> sompoOturumlari = new List<SompoOturum>();

        /// <summary>
        /// The user's sign-in: opens a session and hands back its cookie, for kukiler, and its id,
        /// for rar.
        /// </summary>
        public CookieBilgisi SompoGiris(out string rar)
        {
            var oturum = new SompoOturum() { Rar = YeniDeger(), Kuki = YeniDeger() };
            sompoOturumlari.Add(oturum);
            rar = oturum.Rar;
            return new CookieBilgisi() { Name = SompoKukiAdi, Value = oturum.Kuki };
        }

        string Sompo(HttpContext ctx, string adim, Dictionary<string, string> degerler)
        {
            string kuki = ctx.Request.Cookies[SompoKukiAdi];
            SompoOturum oturum = sompoOturumlari.Find(o => kuki != null && (o.Kuki == kuki || o.OncekiKuki == kuki));
            if (oturum == null)
                return Reddet(ctx, 403);
            oturum.OncekiKuki = oturum.Kuki;
            oturum.Kuki = YeniDeger();
            ctx.Response.Headers.Append("Set-Cookie", SompoKukiAdi + "=" + oturum.Kuki + "; path=/");
            if (adim == "632542863")
            {
                if (!oturum.Raporlar.Contains(Deger(degerler, "rapor")))
                    return Reddet(ctx, 404);
                return "No;Tarih;Urun;Prim\n" + string.Concat(Secilenler(sompoPoliceleri, oturum, oturum.Urun)
                    .Select(p => p.No + ";" + p.Tarih.ToString("dd.MM.yyyy") + ";" + urunler[p.Urun] + ";" + p.Prim + "\n"));
            }
            if (adim != "632541189" && Deger(degerler, "oturum") != oturum.Rar)
                return Reddet(ctx, 404);
            string urun = Deger(degerler, "urun");
            if (urun != null)
            {
                if (!oturum.Sunulanlar.Contains(urun))
                    return Reddet(ctx, 404);
                oturum.Urun = urun;
            }
            oturum.TarihleriAl(degerler);
            if (adim == "632541405" && Deger(degerler, "sayfa") == "liste")
            {
                oturum.Sunulanlar = urunler.Keys.Where(u => TercihliUrunVar || urunler[u] != TercihliUrun).ToList();
                return "<html><body><select id=\"urunler\">" + string.Concat(oturum.Sunulanlar
                    .Select(u => "<option value=\"" + u + "\">" + urunler[u] + "</option>")) + "</select></body></html>";
            }
            if (adim == "632542951")
            {
                if (oturum.Baslangic == null || oturum.Bitis == null || oturum.Urun == null)
                    return "<html><body>Rapor icin tarih ve urun gerekli</body></html>";
                string rapor = YeniDeger();
                oturum.Raporlar.Add(rapor);
                return "<html><body>Islem basarili. Rapor hazir: " + RaporIsareti + rapor + ";</body></html>";
            }
            return "<html><body>" + adim + "</body></html>";
        }
    }
}
