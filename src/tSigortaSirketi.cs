using System.Collections.Generic;
using TBLibrary;

namespace TransferLibrary
{
    /// <summary>
    /// What every portal class needs: the cookies of the user's sign-in, the proxy and the date
    /// range (dd.MM.yyyy) that the caller sets, and the addresses the steps pass on as Referer.
    /// </summary>
    public class tSigortaSirketi
    {
        public List<CookieBilgisi> kukiler = new List<CookieBilgisi>();
        public bool isProxy;
        public string proxy;
        public string baslangicTarihi;
        public string bitisTarihi;
        protected string link;
        protected string link2;
    }
}
