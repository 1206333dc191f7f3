using System.Collections.Generic;

namespace TBLibrary
{
    /// <summary>
    /// Program-wide settings: when isProxySifreKullan is on, every request goes through the proxy
    /// with this user and password.
    /// </summary>
    public static class Degiskenler
    {
        public static bool isProxySifreKullan;
        public static string proxyKullaniciAdi;
        public static string proxySifre;
    }

    /// <summary>
    /// One cookie of the user's sign-in, sent again with every request.
    /// </summary>
    public class CookieBilgisi
    {
        public string Name;
        public string Value;
    }

    /// <summary>
    /// Texts of the progress entries that the steps write to their log.
    /// </summary>
    public static class Durum
    {
        static readonly Dictionary<int, string> loglar = new Dictionary<int, string>
        {
            { 4, "Tarih aralığı gönderiliyor" },
            { 6, "Rapor indiriliyor" }
        };

        public static string Log(int no)
        {
            string metin;
            return loglar.TryGetValue(no, out metin) ? metin : string.Empty;
        }
    }

    /// <summary>
    /// Progress counter that the steps advance as they go.
    /// </summary>
    public class BarDurum
    {
        public int Durum;
    }
}
