// Stand-in for ChnCharInfo.dll (Microsoft Visual Studio International Pack), which is not served.
// It hands on to ICU4N.Transliterator ("Han-Latin; Latin-NumericPinyin"): Pinyins holds the one reading ICU gives, in
// ChnCharInfo's form (upper case, tone digit last, 5 for the neutral tone: 张 gives ZHANG1). A character without a
// reading gets no Pinyins, so a caller that reads Pinyins[0] fails as it does for one the real library cannot read.
using System.Collections.ObjectModel;
using ICU4N.Text;

namespace Microsoft.International.Converters.PinYinConverter
{
    public class ChineseChar
    {
        static readonly Transliterator pinyin = Transliterator.GetInstance("Han-Latin; Latin-NumericPinyin");

        public ChineseChar(char ch)
        {
            string s = pinyin.Transliterate(ch.ToString()).ToUpperInvariant();
            Pinyins = new ReadOnlyCollection<string>(s == ch.ToString() ? new string[0] : new[] { char.IsDigit(s, s.Length - 1) ? s : s + "5" });
        }
        public ReadOnlyCollection<string> Pinyins { get; }
    }
}
