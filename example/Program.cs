// Plays the agency program's part: starts the stand-in portal, signs in there, fetches the Quick
// and Sompo Japan reports for the date range given, and reads the premium texts given.
// Usage: dotnet run --project example -- <start dd.MM.yyyy> <end dd.MM.yyyy> [premium text ...]
using System;
using System.Collections.Generic;
using System.IO;
using Stubs;
using TBLibrary;
using TransferLibrary;

class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: example <start dd.MM.yyyy> <end dd.MM.yyyy> [premium text ...]");
            return 2;
        }
        var orient = new tOrient();
        for (int i = 2; i < args.Length; i++)
            Console.WriteLine("Prim \"" + args[i] + "\" = " + orient.primDuzenle(args[i]));

        using (var portal = new Portal())
        {
            var quick = new tQuick();
            quick.kukiler = new List<CookieBilgisi>() { portal.QuickGiris() };
            quick.baslangicTarihi = args[0];
            quick.bitisTarihi = args[1];
            Console.WriteLine("Quick raporu:");
            Console.WriteLine(quick.raporAl());

            var sompo = new tSompoJapan();
            sompo.kukiler = new List<CookieBilgisi>() { portal.SompoGiris(out sompo.rar) };
            sompo.baslangicTarihi = args[0];
            sompo.bitisTarihi = args[1];
            string dosya = sompo.raporAl();
            Console.WriteLine("Sompo Japan raporu (" + dosya + "):");
            Console.WriteLine(dosya == "" ? "indirilemedi" : File.ReadAllText(dosya));
        }
        return 0;
    }
}
