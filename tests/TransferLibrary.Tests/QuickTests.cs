/*
 * Each test starts its own Portal, and tQuick.raporAl fetches the report page through it. A
 * signed-in cookie gets the policies of the posted range. With no cookie, the portal's 403 comes
 * back as a WebException.
 */
using System.Collections.Generic;
using System.Net;
using Stubs;
using TBLibrary;
using Xunit;

namespace TransferLibrary.Tests
{
    public class QuickTests
    {
        [Fact]
        public void RaporAralikPoliceleriniListeler()
        {
            using (var portal = new Portal())
            {
                // The January range takes Q-1001 (10.01) and Q-1002 (25.01) and leaves out Q-1003
                // (14.02) and Q-1004 (03.03).
                var quick = new tQuick() { baslangicTarihi = "01.01.2026", bitisTarihi = "31.01.2026" };
                quick.kukiler = new List<CookieBilgisi>() { portal.QuickGiris() };
                string sayfa = quick.raporAl();
                Assert.Contains("Q-1001", sayfa);
                Assert.Contains("Q-1002", sayfa);
                Assert.DoesNotContain("Q-1003", sayfa);
                Assert.DoesNotContain("Q-1004", sayfa);
            }
        }

        [Fact]
        public void OturumKukisiOlmadanIstekReddedilir()
        {
            using (var portal = new Portal())
            {
                var quick = new tQuick() { baslangicTarihi = "01.01.2026", bitisTarihi = "31.01.2026" };
                // kukiler starts empty, so Quick finds no session for the missing cookie and
                // Reddet answers 403.
                var hata = Assert.Throws<WebException>(() => quick.raporAl());
                Assert.Equal(HttpStatusCode.Forbidden, ((HttpWebResponse)hata.Response).StatusCode);
            }
        }
    }
}
