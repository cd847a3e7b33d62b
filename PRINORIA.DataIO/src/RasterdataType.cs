using System;

namespace PRINORIA.DataIO
{
    /// <summary>
    /// Values are set explicitly, so each member keeps its number if the members are reordered.
    /// </summary>
    public enum RasterdataType
    { 
        /// <summary>
        /// Integer
        /// </summary>
        Ras_Integer = 0,
        /// <summary>
        /// Byte
        /// </summary>
        Ras_Byte = 1,
        /// <summary>
        /// Double
        /// </summary>
        Ras_Double = 2,
        /// <summary>
        /// Unknown
        /// </summary>
        Ras_Unknown = 3
    }
}
