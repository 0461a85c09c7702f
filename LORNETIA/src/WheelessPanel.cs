using System;
using System.Windows.Forms;

namespace LORNETIA
{
    /// <summary>
    /// 画布容器：自己不随滚轮滚动，滚轮交给设计窗口的竖滚动条
    /// </summary>
    public class WheelessPanel : Panel
    {
        public Form1 form;

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            Wheel(e.Delta);
        }

        public void Wheel(int delta)
        {
            if (form == null) return;
            VScrollBar bar = form.vScrollBar1;
            int value = bar.Value - delta / 120 * bar.SmallChange * 3;
            value = Math.Max(bar.Minimum, Math.Min(value, bar.Maximum - bar.LargeChange + 1));
            bar.Value = value;
            form.drawArea.Top = -value;
        }
    }
}
