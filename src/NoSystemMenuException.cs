using System;

namespace Milavik.Ihmp
{
    /// <summary>
    /// Exception levée lors d'une exception relative au menu système
    /// </summary>
    public class NoSystemMenuException : Exception
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="NoSystemMenuException"/>
        /// </summary>
        public NoSystemMenuException() { }
    }
}
