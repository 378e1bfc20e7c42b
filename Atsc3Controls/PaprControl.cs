using System.Windows.Forms;

namespace Atsc3Controls
{
    /// <summary>
    /// The place of the PAPR settings on the "PAPR Params" tab, which the main window does not show.
    /// </summary>
    public class PaprControl : UserControl
    {
    }
}
