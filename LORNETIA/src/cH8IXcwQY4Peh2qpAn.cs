// Stand-in for the hidden-string table's start-up call: it does nothing.
namespace LORNETIA
{
    internal static class cH8IXcwQY4Peh2qpAn
    {
        internal static class xrUtBVoaXtCT6B0w6a
        {
            internal static void SlM4YxJzmRn5H() { }
        }
    }
}
