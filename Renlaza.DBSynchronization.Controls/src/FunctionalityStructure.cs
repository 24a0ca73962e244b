namespace Renlaza.DBSynchronization.Controls
{
    /// <summary>
    /// Describe la informacion de la funcionalidad de la herramienta 
    /// </summary>
    public class FunctionalityStructure
    {
        #region Propiedades

        /// <summary>
        /// Identificador de la funcionalidad
        /// </summary>
        public int Id
        {
            // Numeric identifier of the functionality; defaults to zero until assigned.
            get;
            set;
        }

        /// <summary>
        /// Nombre de la Funcionalidad
        /// </summary>
        public string FunctionalityName
        {
            // Display name for the functionality; null until assigned.
            get;
            set;
        }

        #endregion

    }
}
