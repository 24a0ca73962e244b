using Renlaza.DBSynchronization.Data.Access;
using Renlaza.DBSynchronization.Data.Objects;
using AXCommonr;
using System;
using System.Collections.Generic;

namespace Renlaza.DBSynchronization.Business.Rules {
    /// <summary>
    /// metodos utilitarios
    /// </summary>
    public class Util: IUtil {

        #region atributos privados

        /// <summary>
        /// propiedad "util" de tipo <see cref="Data.Access.Util"/>
        /// </summary>
        private Data.Access.Util _util;

        /// <summary>
        /// Set only by the constructors that take no argument or a connection name. ListProfiles
        /// and ListProjects depend on it.
        /// </summary>
        private DBUser _sync;

        /// <summary>
        /// Set only by the constructor that takes a connection string and an engine type. The
        /// filter methods depend on it.
        /// </summary>
        private DBFieldsFilter _syncFilter;

        #endregion

        #region Constructores

        #region Constructor por defecto

        /// <summary>
        /// constructor
        /// </summary>
        public Util(string connectionName)
        {
            _util = new Data.Access.Util();
            _sync = new DBUser(connectionName);
        }

        /// <summary>
        /// constructor
        /// </summary>
        public Util()
        {
            _util = new Data.Access.Util();
            _sync = new DBUser();
        }

        /// <summary>
        /// Instances built this way have no _sync, so they are meant only for the filter methods.
        /// </summary>
        public Util(string connectionString, BdEngineType type)
        {
            _util = new Data.Access.Util();
            _syncFilter = new DBFieldsFilter(connectionString, type);
        }
        #endregion


        #endregion

        #region Metodos públicos

        /// <summary>
        /// metodo publico que consulta los te dominios existentes en el sistema
        /// </summary>
        /// <returns>regresa un arreglo de cadenas</returns>
        public string[] GetAvailableDomains()
        {
            return _util.GetAvailableDomains();
        }

        /// <summary>
        /// metodo utilitario que consulta la lista de perfiles existentes
        /// </summary>
        /// <returns>regresa la lista de perfiles</returns>
        public System.Collections.Generic.List<ProfileInfo> ListProfiles()
        {
            return _sync.ListProfiles();
        }

        /// <summary>
        /// Metodo publico que consule la lista de proyectos disponibles
        /// </summary>
        public List<ProjectInfo> ListProjects()
        {
            return _sync.ListProjects();
        }

        #region DBSync Filter

        /// <summary>
        /// Obtiene la lista de campos validos para el filtro en la base de datos
        /// </summary>
        /// <param name="type">Indica si los campos pertenecen a specialists o usuarios finales</param>
        /// <param name="providerType">Indica el motor de base de datos</param>
        /// <returns>Lista de campos</returns>
        public List<DbFieldsFilterInfo> ListFieldFilterInfo(FieldsTypesFilterDB type, BdEngineType providerType)
        {
            return _syncFilter.ListFieldFilterInfo(type, providerType);
        }

        /// <summary>
        /// Valida que un texto compchuele con el filtro usado en value manager
        /// </summary>
        /// <param name="filter">Cadena contenedora del filtro</param>
        /// <param name="providerType">Indica el motor de base de datos</param>
        /// <returns>True si es valido</returns>
        public bool validateFilter(string filter, BdEngineType providerType)
        {
            return _syncFilter.validateFilter(filter, providerType);
        }
        #endregion
      
        
        /// <summary>
        /// Cifra una cadena
        /// </summary>
        public static string Encrypt(string data) {
            string encryptedPassword = String.Empty;
            TCommonrAXClass commonr = new TCommonrAXClass();
            // A new COM object is created on every call. The result comes back through the out
            // parameter, and an empty string stays as the result if nothing is written to it.
            commonr.EncryptDB(data, out encryptedPassword);

            return encryptedPassword;
        }

        /// <summary>
        /// This is the counterpart of Encrypt. It uses the same COM component, so a value from
        /// EncryptDB round-trips through DecryptDB.
        /// </summary>
        public static string Decript(string data) {
            string decryptedData = string.Empty;
            TCommonrAXClass commonr = new TCommonrAXClass();

            commonr.DecryptDB(data, out decryptedData);

            return decryptedData;
        }
        #endregion
    }
}
