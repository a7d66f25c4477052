using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using Milavik.Collecteur;

namespace Milavik.Ihmp.Data
{
    /// <summary>
    /// A test on a variable of the collector: the whole value, or its bit NumBit, compared with
    /// Value.
    /// </summary>
    public class Condition : VariableDC
    {
        public enum TypeOperator { EGAL, SUP, INF }

        public TypeOperator Operator { get; set; }
        public int Value { get; set; }
        public int NumBit { get; set; }

        /// <summary>The group that reads this condition's variable, set by ReadControlApiObjects.</summary>
        internal GroupGuard Group;

        public Condition()
        {
            NumBit = -1;
        }

        /// <summary>
        /// Tests a value read from the collector: a number, a boolean or the text of one. A
        /// variable that has no value makes the condition false.
        /// </summary>
        internal bool Test(object valeur)
        {
            if (valeur == null)
                return false;
            int v = ToInt(valeur);
            if (NumBit != -1)
                v = (v >> NumBit) & 1;
            switch (Operator)
            {
                case TypeOperator.SUP: return v > Value;
                case TypeOperator.INF: return v < Value;
                default: return v == Value;
            }
        }

        /// <summary>
        /// Writes, through the ClientDC of its group, a value that gives the condition that state.
        /// When a bit is tested, only that bit of the current value changes.
        /// </summary>
        public void WriteCondition(string operation, bool state)
        {
            int valeur;
            switch (Operator)
            {
                case TypeOperator.SUP: valeur = state ? Value + 1 : Value; break;
                case TypeOperator.INF: valeur = state ? Value - 1 : Value; break;
                default: valeur = state ? Value : (Value == 0 ? 1 : 0); break;
            }

            SortedList sl = new SortedList();
            sl.Add(Name, null);
            if (NumBit != -1)
            {
                Group.ClientDC.Variables_ReadValue(operation, sl);
                int courant = (sl[Name] == null) ? 0 : ToInt(sl[Name]);
                valeur = ((valeur & 1) == 1) ? courant | (1 << NumBit) : courant & ~(1 << NumBit);
            }
            sl[Name] = valeur;
            Group.ClientDC.Variables_WriteValue(operation, sl);
        }

        static int ToInt(object valeur)
        {
            bool b;
            if (valeur is bool)
                return (bool)valeur ? 1 : 0;
            if (valeur is string && bool.TryParse((string)valeur, out b))
                return b ? 1 : 0;
            return Convert.ToInt32(valeur, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>A condition with the text that describes it.</summary>
    public class Message : Condition
    {
        public string Text { get; set; }
    }

    /// <summary>A status light: Index (0 to 9) is its button, shown in Color with Text while true.</summary>
    public class Light : Message
    {
        public int Index { get; set; }
        public Color Color { get; set; }
    }
}
