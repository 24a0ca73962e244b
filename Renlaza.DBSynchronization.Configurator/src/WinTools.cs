namespace Renlaza.DBSynchronization.Configurator
{
    using System;
    using System.Diagnostics;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;
    using System.Text.RegularExpressions;
    using Microsoft.Win32;

    /// <summary>
    /// Provee utilidades windows.
    /// </summary>
    public class WinTools
    {
        /// <summary>
        /// Obtiene el mensaje que corresponde al tipo dado.
        /// </summary>
        /// <param name="mType">enumenrador del que se recupera el mensaje</param>
        /// <returns>mensaje correspondiente</returns>
        public static string GetMessage(MessageType mType)
        {
            try
            {
                // Messages are read from the assembly that contains FrmMain.
                Assembly asm = typeof(FrmMain).Assembly;
                ResourceManager rm = new ResourceManager("Renlaza.DBSynchronization.Configurator.Language.Messages", asm);
                // Follows Application.CurrentCulture; a missing key gives null from
                // ResourceManager.
                return rm.GetString(mType.ToString(), Application.CurrentCulture);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("RENLAZA SYNC " + ex.Message);
                // If the resources cannot be loaded, the enum name is shown instead, e.g.
                // "Server".
                return mType.ToString();
            }
        }

        /// <summary>
        /// Obtiene el mensaje que corresponde al tipo dado.
        /// </summary>
        /// <param name="mType">enumenrador del que se recupera el mensaje</param>
        /// <param name="asm">Assembly where to find the message</param>
        /// <returns>mensaje correspondiente</returns>
        public static string GetMessage(MessageType mType, Assembly asm)
        {
            try
            {
                ResourceManager rm = new ResourceManager("Renlaza.DBSynchronization.Configurator.Language.Messages", asm);
                return rm.GetString(mType.ToString(), Application.CurrentCulture);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("RENLAZA SYNC " + ex.Message);
                return mType.ToString();
            }
        }

        /// <summary>
        /// Comprueba que la url proporcionada es de un webservice de webcomm.
        /// </summary>
        /// <param name="url">url</param>
        /// <returns>True si es un url valida de un servicio de webcomm</returns>
        public static bool IsWebcommUrl(string url)
        {
            string pattern = @"http://.*";
            Regex rgx = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (rgx.IsMatch(url) && url.EndsWith("/monitoring.asmx"))
                return true;
            return false;
        }

        /// <summary>
        /// Recupera la ruta del servicio 
        /// </summary>
        /// <returns></returns>
        public static string GetServicePath()
        {
            const string KEY_NAME = @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\RENLAZA Active Directory Sync";
            // Registry.GetValue returns null if the key is absent and "" if only the value is
            // absent.
            object _path = Registry.GetValue(KEY_NAME, "ImagePath", "");

            if (_path != null)
            {
                string _result = _path.ToString();
                // Drops the quotes the path may be wrapped in: "C:\Svc\sync.exe" in quotes becomes
                // C:\Svc\sync.exe, and an unquoted path or an empty value stays as it is.
                _result = _result.Trim('"');
                return _result;
            }
            else
                return "";
        }

    }
}
