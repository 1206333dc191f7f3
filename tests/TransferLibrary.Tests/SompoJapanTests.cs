/*
 * These tests run tSompoJapan.raporAl against a Portal started per test. The report keeps the
 * preferred product's policies in range and falls back to the spare product when the preferred one
 * isn't offered. A failed download or file write yields an empty string. Proxy credentials go out
 * only when Degiskenler turns them on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using Stubs;
using TBLibrary;
using Xunit;

namespace TransferLibrary.Tests
{
    public class SompoJapanTests
    {
        /// <summary>
        /// Signs in the way the program does: the cookie goes into kukiler and the session id into
        /// rar, over the range 01.01–28.02.2026.
        /// </summary>
        static tSompoJapan GirisYapilmis(Portal portal)
        {
            var sompo = new tSompoJapan() { baslangicTarihi = "01.01.2026", bitisTarihi = "28.02.2026" };
            sompo.kukiler = new List<CookieBilgisi>() { portal.SompoGiris(out sompo.rar) };
            return sompo;
        }

        [Fact]
        public void RaporSecilenUrununAralikPoliceleriniTutar()
        {
            using (var portal = new Portal())
            {
                var sompo = GirisYapilmis(portal);
                string rapor = File.ReadAllText(sompo.raporAl());
                // The preferred product is U2, so S-2002 and S-2003 match. S-2005 (02.03) is out
                // of range, and S-2001 (U1) and S-2004 (U3) are other products.
                Assert.Contains("S-2002", rapor);
                Assert.Contains("S-2003", rapor);
                Assert.DoesNotContain("S-2001", rapor);
                Assert.DoesNotContain("S-2004", rapor);
                Assert.DoesNotContain("S-2005", rapor);
                // kukiGuncelle keeps each refreshed cookie in the entry of the same name.
                Assert.Single(sompo.kukiler);
            }
        }

        [Fact]
        public void TercihliUrunYoksaYedekUrunRaporlanir()
        {
            // Without U2 in the list, U3 is chosen, which gives S-2004 (15.02) and S-2006 (27.02).
            using (var portal = new Portal() { TercihliUrunVar = false })
            {
                string rapor = File.ReadAllText(GirisYapilmis(portal).raporAl());
                Assert.Contains("S-2004", rapor);
                Assert.Contains("S-2006", rapor);
                Assert.DoesNotContain("S-2002", rapor);
            }
        }

        [Fact]
        public void IndirmeBasarisizsaBosDoner()
        {
            using (var portal = new Portal())
            {
                // This is a fresh sign-in with none of the earlier steps, so no report reference
                // exists and the test expects an empty string.
                Assert.Equal("", GirisYapilmis(portal).sfsAna28());
            }
        }

        [Fact]
        public void RaporYazilamazsaBosDonerVeBaglantiBirakilir()
        {
            using (var portal = new Portal())
            {
                // A folder where the report file goes makes the copy fail after the response came.
                string dosya = Path.Combine(Path.GetTempPath(), tbar.bl.bcz(632542826));
                File.Delete(dosya);
                Directory.CreateDirectory(dosya);
                try
                {
                    Assert.Equal("", GirisYapilmis(portal).raporAl());
                    // After the failed write, no established TCP connection to the portal's port
                    // may remain open.
                    int port = new Uri(portal.Adres).Port;
                    Assert.DoesNotContain(IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpConnections(),
                        b => b.RemoteEndPoint.Port == port && b.State == TcpState.Established);
                }
                finally
                {
                    Directory.Delete(dosya);
                }
            }
        }

        [Fact]
        public void ProxyUzerindenKimlikBilgileriyleRaporAlinir()
        {
            using (var portal = new Portal("ajans", "gizli"))
            {
                // Degiskenler is static and shared across tests, so the finally block switches the
                // flag off again.
                Degiskenler.isProxySifreKullan = true;
                Degiskenler.proxyKullaniciAdi = "ajans";
                Degiskenler.proxySifre = "gizli";
                try
                {
                    var sompo = GirisYapilmis(portal);
                    // In proxy mode the portal answers only absolute-form requests carrying
                    // matching Basic credentials, and it records the user it saw.
                    sompo.proxy = portal.Adres;
                    Assert.Contains("S-2002", File.ReadAllText(sompo.raporAl()));
                    Assert.Equal("ajans", portal.GorulenProxyKullanicisi);
                }
                finally
                {
                    Degiskenler.isProxySifreKullan = false;
                }
            }
        }

        [Fact]
        public void ProxySifreKapaliysaKimlikGonderilmezVeProxyReddeder()
        {
            using (var portal = new Portal("ajans", "gizli"))
            {
                var sompo = GirisYapilmis(portal);
                // Proxy use is on but isProxySifreKullan is off, so no Proxy-Authorization is sent
                // and the portal answers 407.
                sompo.isProxy = true;
                sompo.proxy = portal.Adres;
                var hata = Assert.Throws<WebException>(() => sompo.raporAl());
                Assert.Equal(HttpStatusCode.ProxyAuthenticationRequired, ((HttpWebResponse)hata.Response).StatusCode);
            }
        }
    }
}
