using System.Globalization;

internal static class SqlText
{
    public static string Quote(string value)
    {
        // Doubles each single quote so the text fits inside a '...' SQL literal. Null stays null.
        return value == null ? null : value.Replace("'", "''");
    }

    public static string Number(string value)
    {
        decimal number;
        // Invariant culture, so "1,234.5" gives "1234.5". Null or non-numeric input gives "0", so
        // the result is always a bare number.
        if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
        {
            return number.ToString(CultureInfo.InvariantCulture);
        }
        return "0";
    }
}
