/*
 * Contract for any screen ActionManager can show: a screen code used as its map key,
 * initialisation, and context updates.
 */
using System;
using System.Xml;
using Milavik.Ihmp.Data;
using Milavik.Collecteur;
using System.IO;
namespace Milavik.Ihmp
{
    public interface IIhmpScreen
    {
        /// <summary>
        /// After each action, this receives the button's context values followed by the action
        /// parameters.
        /// </summary>
        void UpdateContext(params Object[] param);

        string GetCodeEcran();

        void Init(WrapperDC wrapperDc, Diagnostic diagParent, ActionManager ActionManager, XmlNode xmlNode, StringWriter writeLoad);
    }
}
