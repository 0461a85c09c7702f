/*
 * Checks the printing text rules: formula evaluation, page serial counters, masked formatting and
 * value mapping.
 */
using LORNETIA;
using Xunit;

namespace LORNETIA.Tests
{
    public class TextRulesTests
    {
        [Fact]
        public void CalFormulaEvaluatesBracketsAndTheFourOperators()
        {
            // Traced: (2+3)*4/2 is 10, minus (1-2.5) gives 11.5, then -10+5 leaves 6.5; an empty
            // formula yields -10000.
            Assert.Equal(6.5, CalFormula.Parse("(2+3)*4/2-(1-2.5)-10+5"));
            Assert.Equal(-10000, CalFormula.Parse(""));
        }

        [Fact]
        public void CounterGivesTheSerialOfAPage()
        {
            var c = new Counter();
            c.初始值 = 5;
            c.递增值 = 2;
            c.每几页更新 = 3;
            c.格式化长度 = 4;
            c.前缀 = "SN";
            c.Curpage = 7;
            // Page 7 with a step every 3 pages gives two steps of 2 on top of 5, i.e. 9, padded to
            // four digits after the prefix.
            Assert.Equal("SN0009", c.curvaluestr);
            c.进制参数 = "0123456789ABCDEF";
            c.Curpage = 451;
            Assert.Equal("0131", c.curvaluestr); // 5 + 150*2 = 305 = 0x131
        }

        [Fact]
        public void FormatTextAndConvertDataShapeThePrintedValue()
        {
            Assert.Equal("12-3456", Chartemplate.formatText("123456", "??-????"));
            // Input shorter than the mask stops the output where the input runs out.
            Assert.Equal("12-34", Chartemplate.formatText("1234", "??-????"));
            var map = new ConvertData { sourcedata = "1, 2", destdata = "男,女", defaultvalue = "" };
            // The space after the comma in sourcedata does not stop 2 from matching the second
            // entry.
            Assert.Equal("女", map.getConvertdata("2"));
            Assert.Equal("9", map.getConvertdata("9"));
            map.defaultvalue = "未知";
            Assert.Equal("未知", map.getConvertdata("9"));
        }
    }
}
