using System.Windows.Forms;

namespace LORNETIA
{
    public partial class Formmain : Form
    {
    }
}
