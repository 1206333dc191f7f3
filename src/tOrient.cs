/*
 * Parses a text amount into a decimal using the culture named by vt.kultur, accepting surrounding
 * spaces, leading or trailing signs, a decimal point, thousands separators and a currency symbol.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;

using System.Globalization;


namespace TransferLibrary
{
  public partial class tOrient
  {
    #region [============== primDuzenle ==============]
    public decimal primDuzenle(string deger)
    {
      decimal sayi;
      System.Globalization.NumberStyles style;
      System.Globalization.CultureInfo culture;
      // The trailing-sign flag means "125-" parses as -125, the same as "-125".
      style = System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite |
              System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowTrailingSign |
              System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands |
              System.Globalization.NumberStyles.AllowCurrencySymbol;
      // Separators and currency symbol follow the culture named by vt.kultur, so "1.234,50" and
      // "1,234.50" parse differently.
      culture = System.Globalization.CultureInfo.CreateSpecificCulture(vt.kultur);
      // The TryParse result is not checked. On null, empty or unparsable text it leaves sayi at
      // zero, so bad input and a real zero both return 0 without an exception.
      Decimal.TryParse(deger, style, culture, out sayi);
      return sayi;
    }
    #endregion

  }
}
