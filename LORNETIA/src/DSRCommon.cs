namespace LORNETIA
{
    // Stand-in for the original's hidden-string lookup: nothing is decoded. It returns
    // the key itself, except where the code needs a value of a given form: the key pattern "{0}{1}" of
    // the other drawing classes, and the font name "宋体" that DrawText uses.
    public static class DSRCommon
    {
        public static string getDesPwd(string key)
        {
            if (key == "SomethingLikeField") return "{0}{1}";
            if (key == "MyTextbox") return "宋体";
            return key;
        }
    }
}
