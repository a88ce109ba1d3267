// Stand-in for the third-party Util WPF library, which can't be had here: only what the window
// uses. BulletCheckBox is drawn as a plain CheckBox; the ModBus namespace is empty.
namespace Util.Controls
{
    public class BulletCheckBox : System.Windows.Controls.CheckBox
    {
    }
}

namespace Util.Comm.Protocol.ModBus
{
}
