// Stand-in for TelvoroControl.XPTabControl, the maker's styled tab control: a plain TabControl.
namespace TelvoroControl
{
    public class XPTabControl : System.Windows.Forms.TabControl
    {
    }
}
