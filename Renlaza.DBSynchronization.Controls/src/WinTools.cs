using System;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Diagnostics;
using System.Data;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using Microsoft.Win32;

using Renlaza.DBSynchronization.Data;
using Renlaza.DBSynchronization.Controls.Properties;

namespace Renlaza.DBSynchronization.Controls
{
    #region WinTools

    /// <summary>
    /// Herramientas comunes para los formularios
    /// </summary>
    public class WinTools
    {
        /// <summary>
        /// Carga el mensaje de acuerdo a su id
        /// </summary>
        /// <param name="mType">Tipo de mensaje</param>
        /// <returns>El mensaje localizado, o el nombre del tipo si no se puede cargar</returns>
        public static String GetMessage(MessageType mType)
        {
            // Resources are read from the assembly that called this method, so each calling
            // assembly needs its own embedded Messages resources.
            try
            {
                //Obtiene el ensamblado que hace la llamada al método
                Assembly currentAssembly = Assembly.GetCallingAssembly();

                //cargar los resourses
                ResourceManager rm = new ResourceManager("Renlaza.DBSynchronization.Controls.Language.Messages", currentAssembly);

                // The enum member name is used as the resource key.
                return rm.GetString(mType.ToString());
            }
            catch (Exception ex)
            {
                // Failures are only traced, and callers still get a usable string.
                Trace.WriteLine(ex.Message);
                // Falls back to the enum member name.
                return mType.ToString();
            }

        }
    }
    #endregion
}
