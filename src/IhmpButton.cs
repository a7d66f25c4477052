using System;
using System.Windows.Forms;

namespace Milavik.Ihmp
{
    /// <summary>
    /// A button of a screen, run by an ActionManager: Ecran and Link show the screen coded
    /// Command, Exe starts the program Command, Web shows the page Command on the web screen.
    /// Context (an Object[]) goes to the screen shown, before the action's parameters.
    /// </summary>
    public class IhmpButton : Button
    {
        public enum TypeButton { Ecran, Exe, Web, Link }

        public TypeButton Type { get; set; }
        public string Command { get; set; }
        public Object Context { get; set; }

        public IhmpButton(string text, TypeButton type, string command)
        {
            Text = text;
            Type = type;
            Command = command;
        }
    }
}
