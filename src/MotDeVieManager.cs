using System;
using System.Collections.Generic;
using Milavik.Collecteur;
using Milavik.Ihmp.Data;
using System.IO;
using System.Collections;
using System.Threading;

namespace Milavik.Ihmp
{
    /// <summary>
    /// Writes the same counter to every life-word variable, one write per period.
    /// </summary>
    public class MotDeVieManager
    {
        List<VariableDC> _motsDeVie;
        int _Val;
        int _Freq;
        private ClientDC m_ClientDC;
        Timer _TimerWrite;
        bool _Stop;

        public MotDeVieManager()
        {
            _motsDeVie = new List<VariableDC>();
            _Val = 0;
            _Stop = true;
            // No due time is given, so the timer stays idle until Init arms it.
            _TimerWrite = new Timer(new TimerCallback(timerTick));
        }

        public void Init(WrapperDC serverDc, Diagnostic diagParent, StringWriter strWr)
        {
            m_ClientDC = new ClientDC(diagParent, serverDc, Milavik.Ihmp.Properties.Resources.IDS_LIFE_WORD);

            string path = XmlDataTools.ContexteIhmpWin.SpecificDataPah + @"ihmpLifeWord.xml";
            _motsDeVie = IhmpXmlDataTools.ReadObjects<VariableDC>(path, @"//MotDeVie", strWr, XmlDataTools.ContexteIhmpWin);
            try
            {
                // A missing or unparsable Frequence falls back to 1000 ms.
                _Freq = Int32.Parse(XmlDataTools.ReadNodeTextValue(path, @"//Frequence", strWr, XmlDataTools.ContexteIhmpWin));
            }
            catch (Exception)
            {
                _Freq = 1000;
            }

            // An infinite period makes the timer one-shot. Each tick rearms it after writing, so
            // writes never overlap.
            _TimerWrite.Change(_Freq, Timeout.Infinite);
        }

        public void Launch()
        {
            _Stop = false;
            // A tick that came while stopped didn't rearm the timer.
            _TimerWrite.Change(_Freq, Timeout.Infinite);
        }

        public void Stop()
        {
            _Stop = true;
        }
        void WriteMotsDeVie()
        {
            // Increments before writing, so the sequence is 1..255, then 0.
            this._Val++;
            if (_Val >= 256) _Val = 0;
            SortedList sl = new SortedList();
            foreach (VariableDC v in this._motsDeVie)
            {
                // A Name listed twice is written once.
                sl[v.Name] = _Val;
            }

            m_ClientDC.Variables_WriteValue("WriteMotsDeVie", sl);
        }

        void timerTick(object state)
        {
            // Returns without rearming while stopped; Launch rearms the timer.
            if (_Stop) return;
            try
            {
                WriteMotsDeVie();
            }
            catch
            {
                // Indisponibilité du collecteur : le mot de vie suivant part à la période suivante.
            }
            try
            {
                _TimerWrite.Change(_Freq, Timeout.Infinite);
            }
            catch { }
        }
    }
}
