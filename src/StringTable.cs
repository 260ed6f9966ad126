/// <summary>
/// Stands in for the protector's string table, whose data is not part of the source: Get returns
/// the id's decimal digits and decodes nothing.
/// </summary>
internal static class StringTable
{
    public static string Get(int id)
    {
        return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
