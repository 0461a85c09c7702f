/*
 * Checks the model side of template elements without drawing. It covers the DrawText formats
 * (Chinese capital amounts and cheque dates, age and sex from an identity number, substrings,
 * counters) and filling mixed-field text from a grid row through Formmain's private settext. It
 * also covers keeping rotation and aspect settings on copies, and a save and load round trip of
 * the remaining element kinds through GraphicsList.Save and Serializer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LORNETIA;
using Xunit;

namespace LORNETIA.Tests
{
    public class DrawModelTests
    {
        // As printing does: the row value goes to Text, Draw prints getFormatText().
        static string Printed(DrawObject.Format format, string value)
        {
            // A default-built DrawText; only the format and Text feed getFormatText here.
            var t = new DrawText();
            t.格式 = format;
            t.Text = value;
            return t.getFormatText();
        }

        [Fact]
        public void DrawTextPrintsAmountsInChineseCapitals()
        {
            Assert.Equal("壹仟陆佰捌拾元叁角贰分", Printed(DrawObject.Format.大写金额, "1680.32"));
            // In 100700 the empty thousands place between 拾万 and 柒佰 prints as one 零, and an amount
            // with no jiao or fen ends in 整. The cheque format writes 零 after 元 because the units
            // digit is 0. In the cheque date, month 01 gets a leading 零 and day 15 is written 壹拾伍.
            Assert.Equal("壹拾万零柒佰元整", Printed(DrawObject.Format.大写金额, "100700"));
            Assert.Equal("壹仟陆佰捌拾元零叁角整", Printed(DrawObject.Format.支票大写金额, "1680.3"));
            Assert.Equal("贰零贰肆年零壹月壹拾伍日", Printed(DrawObject.Format.支票日期, "20240115"));
        }

        [Fact]
        public void DrawTextTakesAgeAndSexFromAnIdNumber()
        {
            // Three days before the 30th birthday, with seven or eight leap days since birth.
            DateTime birth = DateTime.Today.AddYears(-30).AddDays(3);
            // The number is six region digits, the eight-digit birth date and four more
            // characters, 18 in all.
            Assert.Equal("29", Printed(DrawObject.Format.身份证取年龄, "110105" + birth.ToString("yyyyMMdd") + "123X"));
            // Only the 17th character differs between these two numbers: 3 gives 男 and 4 gives 女.
            Assert.Equal("男", Printed(DrawObject.Format.身份证取性别, "11010519900101123X"));
            Assert.Equal("女", Printed(DrawObject.Format.身份证取性别, "110105199001011242"));
        }

        [Fact]
        public void DrawTextCutsASubstring()
        {
            var t = new DrawText();
            t.Text = "ABCDEFG";
            // The start position counts from 0, so start 2 with length 3 takes C, D and E. With a
            // separator and length 0, the start picks a piece instead, so 1 gives the second
            // piece, "bb".
            t.取子串.开始位置 = 2;
            t.取子串.长度 = 3;
            Assert.Equal("CDE", t.getFormatText());
            t.Text = "a|bb|c";
            t.取子串.长度 = 0;
            t.取子串.开始位置 = 1;
            t.取子串.分隔符 = "|";
            Assert.Equal("bb", t.getFormatText());
        }

        [Fact]
        public void DrawTextAppendsItsCounterValue()
        {
            var t = new DrawText();
            t.Text = "NO.";
            t.计数器.是否计数器 = true;
            t.计数器.初始值 = 5;
            t.计数器.格式化长度 = 3;
            t.计数器.插入位置 = 0;
            t.计数器.Curpage = 3;
            // The expected 007 is the value 7 zero-padded to 格式化长度 3 and placed after the text. 7
            // matches 初始值 5 + Curpage 3 − 1.
            Assert.Equal("NO.007", t.getFormatText());
        }

        [Fact]
        public void MixfieldTextIsFilledFromAGridRow()
        {
            // 28 columns, so letter AB has a cell: A is index 0, B is index 1 and AB is index 27.
            var grid = new DataGridView { ColumnCount = 28 };
            grid.Rows.Add();
            DataGridViewRow row = grid.Rows[0];
            row.Cells[0].Value = "张三";
            row.Cells[1].Value = 30;
            row.Cells[27].Value = "X1";
            // As printing fills a row into the template's mixed-field text.
            var text = new DrawText { mixfield = "[字段:A]([字段:B]岁) [AB] [备注]" };
            var list = new GraphicsList();
            list.Add(text);
            using (var fm = new Formmain(new string[0]))
            {
                // The form's own element list is swapped for one that holds only this text, so
                // settext fills just this element.
                typeof(Formmain).GetField("graphicsList", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(fm, list);
                typeof(Formmain).GetMethod("settext", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fm, new object[] { row });
            }
            Assert.Equal("张三(30岁) X1 [备注]", text.Text);
        }

        [Fact]
        public void CopiesKeepTheRotationAndTheAspectFlag()
        {
            // The image carries both 旋转角度 and 保持纵横比; the barcode carries only the angle.
            var picture = new DrawImage(11, 12, 80, 50, new Bitmap(8, 8)) { 旋转角度 = 90, 保持纵横比 = true, Copyed = true };
            var code = new Barcode39(11, 81, 120, 40) { 旋转角度 = 270, Copyed = true };
            var pictureCopy = (DrawImage)picture.CopySelf();
            Assert.Equal(90, pictureCopy.旋转角度);
            Assert.True(pictureCopy.保持纵横比);
            Assert.Equal(270, ((Barcode39)code.CopySelf()).旋转角度);
        }

        // The kinds that DesignerTests.SavedTemplateOpensTheSame leaves out (it holds a text, a box and a combined field):
        // each saves and loads its place, text and field in its own SaveToStream and LoadFromStream.
        [Fact]
        public void EveryOtherElementKindGoesThroughSaveAndBack()
        {
            var objs = new List<DrawObject> {
                new DrawLine(2, 3, 60, 40), new DrawHLine(1, 30, 80, 30),
                new DrawVLine(5, 1, 5, 40), new DrawEllipse(6, 7, 30, 15),
                new DrawRoundRectangle(8, 9, 40, 20), new DrawGrid(1, 2, 150, 150, 3, 2),
                new DrawImage(11, 12, 80, 50, new Bitmap(8, 8)), new DrawSeal(40, 41),
                new Barcode128b(10, 80, 120, 40), new Barcode39(11, 81, 120, 40), new Barcode93(12, 82, 120, 40),
                new BarcodeEAN(13, 83, 120, 40), new BarcodeUPC(14, 84, 120, 40), new Barcodeitf14(15, 85, 120, 40),
                new BarcodeGS1_128(16, 86, 120, 40), new Pdf417(17, 87, 120, 40), new Qrcode(18, 88, 60, 60), new DetailBand(60, 100, 300, 80, 5),
            };
            var list = new GraphicsList();
            for (int i = 0; i < objs.Count; i++)
            {
                // Field cycles through the enum values 1 to 5. Text gets a 12-digit number whose
                // last digit is i % 10; images get no text.
                objs[i].Field = (DrawObject.Fields)(i % 5 + 1);
                if (!(objs[i] is DrawImage)) objs[i].Text = "69012345678" + (i % 10);
                list.Add(objs[i]);
            }
            string file = Path.GetTempFileName();
            list.Save(file);
            // The file is read back with Serializer and deleted before the comparisons.
            GraphicsList back = new Serializer().DeSerializeObject(file);
            File.Delete(file);
            // Element order is kept, so items are compared by index on type, position, Text and
            // Field.
            Assert.Equal(list.Count, back.Count);
            for (int i = 0; i < list.Count; i++)
            {
                DrawObject a = list[i], b = back[i];
                Assert.Equal(a.GetType(), b.GetType());
                Assert.Equal(a.左边距, b.左边距);
                Assert.Equal(a.上边距, b.上边距);
                Assert.Equal(a.Text, b.Text);
                Assert.Equal(a.Field, b.Field);
            }
        }
    }
}
