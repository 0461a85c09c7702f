namespace LORNETIA
{
    // Stand-in for the original's hidden-string table: nothing is decoded. Each entry
    // is its own index as text; Pdf417 needs no other form (a category name, a non-empty default text
    // and a save key are all satisfied by it).
    public static class HZ
    {
        public static readonly string[] Cs = Build(76);

        private static string[] Build(int n)
        {
            string[] s = new string[n];
            for (int i = 0; i < n; i++) s[i] = i.ToString();
            return s;
        }
    }
}
