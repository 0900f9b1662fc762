// Stand-in for the string table of the hidden-strings build. The strings stay hidden: each id
// gives a placeholder made from the id alone, the same text for the same id.
internal static class StringTable
{
    public static string jv(int id)
    {
        return "#" + id;
    }
}
