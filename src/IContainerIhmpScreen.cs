/*
 * A screen that hosts child screens, has its own ActionManager, and provides a default button.
 */
using System.Windows.Forms;
using System.Collections.Generic;

namespace Milavik.Ihmp
{
    public interface IContainerIhmpScreen: IIhmpScreen
    {
        Control GetEmplacement();

        IhmpButton DefaultButton();

        void SetChildScreenList(List<IIhmpScreen> list);

        /// <summary>
        /// May return null; ActionManager walks past containers that have no manager.
        /// </summary>
        ActionManager GetActionManager();
    }
}
