/*
 * Limits a double-valued property, in designers such as a property grid, to a drop-down of four
 * fixed values. It marks the list as standard and exclusive, so no value outside it can be picked.
 */
using System.ComponentModel;

namespace LORNETIA
{
    class AngleItem : DoubleConverter
    {
        /// 列表框是否以列出所有值：这里是下拉框
        /// <param name="context" />
        /// <returns />
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// 获取列表框里的所有值
        /// <param name="context" />
        /// <returns />
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {

            // Only these four values are offered, listed in this order.
            return new StandardValuesCollection(new double[] { 0,90,180,270 });
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            //为 true 限制为下拉列表中的选项；
            return true;
        }
    }
}
