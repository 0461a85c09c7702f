// Stand-in for ChnCharInfo.dll (Microsoft Visual Studio International Pack), which is not served.
// It holds no reading table: Pinyins is empty, so a caller that reads Pinyins[0] fails and falls back as it does for
// a character the real library cannot read.
using System.Collections.ObjectModel;

namespace Microsoft.International.Converters.PinYinConverter
{
    public class ChineseChar
    {
        public ChineseChar(char ch) { ChineseCharacter = ch; }
        public char ChineseCharacter { get; }
        public ReadOnlyCollection<string> Pinyins { get; } = new ReadOnlyCollection<string>(new string[0]);
    }
}
