// Stand-in for the Quick portal (part of Portal, see Portal.cs): a sign-in hands out a session
// cookie, ppv's page a new session id that every later request must carry, and the report page
// lists the portal's own policies of the date range that the session posted.
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using TBLibrary;

namespace Stubs
{
    public partial class Portal
    {
        const string QuickKukiAdi = "QUICKOTURUM";
        // Exactly 13 characters: ppv takes the id from 13 characters after its start.
        const string QuickOturumIsareti = "QUICK_OTURUM=";

        class QuickOturum : Oturum
        {
            public string Kimlik;
        }

        static readonly Police[] quickPoliceleri =
        {
            new Police("Q-1001", "10.01.2026", null, "1.250,00"),
            new Police("Q-1002", "25.01.2026", null, "980,40"),
            new Police("Q-1003", "14.02.2026", null, "2.310,75"),
            new Police("Q-1004", "03.03.2026", null, "640,00")
        };

        // Keyed by the session cookie's value.
        readonly Dictionary<string, QuickOturum> quickOturumlari = new Dictionary<string, QuickOturum>();

        /// <summary>
        /// The user's sign-in: opens a session and hands back its cookie, for kukiler.
        /// </summary>
        public CookieBilgisi QuickGiris()
        {
            var kuki = new CookieBilgisi() { Name = QuickKukiAdi, Value = YeniDeger() };
            quickOturumlari[kuki.Value] = new QuickOturum();
            return kuki;
        }

        string Quick(HttpContext ctx, string adim, Dictionary<string, string> degerler)
        {
            QuickOturum oturum;
            if (!quickOturumlari.TryGetValue(ctx.Request.Cookies[QuickKukiAdi] ?? "", out oturum))
                return Reddet(ctx, 403);
            if (adim == "632433280")
                return "<html><body>Quick</body></html>";
            if (adim == "632433211")
            {
                oturum.Kimlik = YeniDeger();
                return "<html><script>var oturum = '" + QuickOturumIsareti + oturum.Kimlik + ";';</script></html>";
            }
            if (Deger(degerler, "oturum") != oturum.Kimlik)
                return Reddet(ctx, 404);
            oturum.TarihleriAl(degerler);
            if (adim == "632434436" && Deger(degerler, "sayfa") == "rapor")
                return "<html><body><table>" + string.Concat(Secilenler(quickPoliceleri, oturum, null)
                    .Select(p => "<tr><td>" + p.No + "</td><td>" + p.Tarih.ToString("dd.MM.yyyy") + "</td><td>" + p.Prim + "</td></tr>"))
                    + "</table></body></html>";
            return "<html><body>" + adim + "</body></html>";
        }
    }
}
