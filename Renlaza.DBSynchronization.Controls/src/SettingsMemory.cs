/*
 * Holds process-wide static state that every caller shares: a list of query strings and a boolean
 * flag that starts false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renlaza.DBSynchronization.Controls.Properties;

namespace Renlaza.DBSynchronization.Controls
{
    #region SettingsMemory
    /// <summary>
    /// Class SettingsMemory
    /// </summary>
    public class SettingsMemory
    {
        /// <summary>
        /// Starts empty, and every caller reads and changes this same list instance.
        /// </summary>
        public static List<String> lqLastQueries = new List<String>();
        public static bool canAbort = false;
    }
    #endregion
}
