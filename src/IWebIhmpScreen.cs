/*
 * A screen that ActionManager shows for Web buttons and then navigates to the button's command.
 */
using System.Windows.Forms;

namespace Milavik.Ihmp
{
    public interface IWebIhmpScreen:IIhmpScreen
    {
        void Navigate(string url);
    }
}
