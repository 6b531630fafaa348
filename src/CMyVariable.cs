namespace OBROVIA
{
    /// <summary>
    /// Shared report values imported statically by CMyWord.
    /// </summary>
    public static class CMyVariable
    {
    }
}
