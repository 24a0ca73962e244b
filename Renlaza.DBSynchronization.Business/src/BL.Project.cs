using Renlaza.DBSynchronization.Data.Access;
using Renlaza.DBSynchronization.Data.Objects;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.DirectoryServices;
using System.DirectoryServices.Protocols;

namespace Renlaza.DBSynchronization.Business.Rules {
    /// <summary>
    /// logica de negocio para los proyectos que existen en la base de datos del asincronizador
    /// </summary>
    public class Project {

        #region Atributos privados

        private Data.Access.Project module;        

        #endregion Atributos privados

        #region constructores
        /// <summary>
        /// Inicioaliza 
        /// </summary>
        public Project() {
            module = new Data.Access.Project();
        }

        public Project(string dataBase) {
            module = new Data.Access.Project(dataBase);
        }

        #endregion constructores

        #region Logica de negocio

        /// <summary>
        /// Obtiene los poryectos que existen en la base de datos del asincronizador
        /// </summary>
        public TenantSettings GetAllProject() {
            //obtiene toda la concvifguracion de los proyectos que existen
            TenantSettings tenants = new TenantSettings();
            // Each stored project becomes one TenantConfigSection, filled in place with its
            // servers, sign-in options, rights for new users and mappings before it is added to
            // the result.
            List<TenantConfigSection> projects = module.GetAllProject();
            foreach (TenantConfigSection project in projects) {
                // Passwords are decrypted only when the row is flagged as encrypted, so rows saved
                // as plain text are returned unchanged.
                if (project.IsEncrypt) {
                    project.Password = Util.Decript(project.Password);
                }
                // If several rows are flagged as default, the last one read wins, because each
                // match overwrites DefaultProject.
                if (project.IsDefaultProject) {
                    tenants.DefaultProject = project.Id;
                }
                // The child lists are looked up by IdProjectDb, the database key, and not by Id,
                // which is what DefaultProject stores.
                List<ConectionSerFilt> servers = this.module.GetConectionSerFilt(project.IdProjectDb);
                for (int i = 0; i < servers.Count; i++) {
                    project.ServerFilter.Add(servers[i]);
                }
                List<InfoAuthentication> infoAuth = this.module.GetAuthentication(project.IdProjectDb);
                // All the sign-in option rows for the project are OR-ed into one
                // AuthenticationTypes flag set. No rows gives AuthenticationTypes.None.
                project.LDAPAuthentication = GetTypeAuthentication(infoAuth);
                //configura los asincronizady par ausuarios nuevos
                // Only Value is copied into the new ProjectsConfig, so any other fields from the
                // stored rows are not carried over.
                List<ProjectsConfig> asdks = module.GetAsProjectsForNewUsers(project.IdProjectDb);
                for (int i = 0; i < asdks.Count; i++) {
                    project.Projects.Add(new ProjectsConfig(asdks[i].Value));
                }
                //configura los mappings de los proyectos
                List<MappingsInfo> maping = module.GetMappings(project.IdProjectDb);
                for (int i = 0; i < maping.Count; i++) {
                    // The index is passed rather than the item, so GetTypeMapping reads the same
                    // row the loop is on.
                    MappingInfo mapInfo=GetTypeMapping(maping, i);
                    project.Mappings.Add(mapInfo);   
                }
                // A project is added only after all of its child data is loaded, so an exception
                // part way through leaves it out of the result.
                tenants.Items.Add(project);
            }
            return tenants;
        }
 
        #endregion Logica de negocio

        #region métodos privados

        /// <summary>
        /// Turns a stored mapping name into a RenlazaFieldType. The names must match exactly, in
        /// upper case. A name that matches nothing keeps the default Type of a new MappingInfo but
        /// still keeps its Value.
        /// </summary>
        private static MappingInfo GetTypeMapping(List<MappingsInfo> listMapping, int i) {
            MappingInfo mapInfo = new MappingInfo();
            if (listMapping[i].Name == "USERNAME") {
                mapInfo.Type = RenlazaFieldType.UserName;
            } else if (listMapping[i].Name == "MAIL") {
                mapInfo.Type = RenlazaFieldType.Email;
            } else if (listMapping[i].Name == "NAME") {
                mapInfo.Type = RenlazaFieldType.FullName;
            } else if (listMapping[i].Name == "DEPARTMENT") {
                mapInfo.Type = RenlazaFieldType.Department;
            } else if (listMapping[i].Name == "PHONE1") {
                mapInfo.Type = RenlazaFieldType.Phone1;
            } else if (listMapping[i].Name == "PHONE2") {
                mapInfo.Type = RenlazaFieldType.Phone2;
            } else if (listMapping[i].Name == "PHONE3") {
                mapInfo.Type = RenlazaFieldType.Phone3;
            }
            // This starts a separate if chain, but the names in the chains never overlap, so at
            // most one assignment happens.
            if (listMapping[i].Name == "FAX") {
                mapInfo.Type = RenlazaFieldType.Fax;
            } else if (listMapping[i].Name == "MOVIL") {
                mapInfo.Type = RenlazaFieldType.Mobile;
            } else if (listMapping[i].Name == "TITLE") {
                mapInfo.Type = RenlazaFieldType.Title;
            } else if (listMapping[i].Name == "COMPANY") {
                mapInfo.Type = RenlazaFieldType.Company;
            }
            if (listMapping[i].Name == "BUILDING") {
                mapInfo.Type = RenlazaFieldType.Building;
            } else if (listMapping[i].Name == "ADDRESS") {
                mapInfo.Type = RenlazaFieldType.Address;
            } else if (listMapping[i].Name == "COUNTRY") {
                mapInfo.Type = RenlazaFieldType.Country;
            } else if (listMapping[i].Name == "CITY") {
                mapInfo.Type = RenlazaFieldType.City;
            } else if (listMapping[i].Name.ToUpper() == "UIDLDAP") {
                mapInfo.Type = RenlazaFieldType.UidLdap;
            }else if (listMapping[i].Name == "INMEDIATEBOSS") {
                mapInfo.Type =RenlazaFieldType.InmediateBoss;
            } else if (listMapping[i].Name == "NUMBERID") {
                mapInfo.Type = RenlazaFieldType.IdentificationCard;
            } else if (listMapping[i].Name == "USERSTATUS") {
                mapInfo.Type = RenlazaFieldType.Status;
            }
            // Value is the directory attribute to read for this field and is copied as stored.
            mapInfo.Value = listMapping[i].Value;
            return mapInfo;
        }

        /// <summary>
        /// Builds a bit-flag combination from the option names. Unknown names are ignored and
        /// repeated names have no extra effect, because OR is idempotent.
        /// </summary>
        private static AuthenticationTypes GetTypeAuthentication(List<InfoAuthentication> infoAuth) {
            // None is 0, so OR-ing it in leaves the result unchanged. A list holding only "None"
            // gives 0.
            AuthenticationTypes typeAuth = AuthenticationTypes.None;
            for (int i = 0; i < infoAuth.Count; i++) {
                if (infoAuth[i].Name == "None") {
                    typeAuth = typeAuth|AuthenticationTypes.None;
                } else if (infoAuth[i].Name == "Secure") {
                    typeAuth = typeAuth|AuthenticationTypes.Secure;
                } else if (infoAuth[i].Name == "Encryption") {
                    typeAuth = typeAuth|AuthenticationTypes.Encryption;
                } else if (infoAuth[i].Name == "SecureSocketsLayer") {
                    typeAuth = typeAuth|AuthenticationTypes.Encryption;
                } else if (infoAuth[i].Name == "ReadonlyServer") {
                    typeAuth = typeAuth|AuthenticationTypes.ReadonlyServer;
                } else if (infoAuth[i].Name == "Anonymous") {
                    typeAuth = typeAuth|AuthenticationTypes.Anonymous;
                } else if (infoAuth[i].Name == "FastBind") {
                    typeAuth = typeAuth|AuthenticationTypes.FastBind;
                } else if (infoAuth[i].Name == "Signing") {
                    typeAuth = typeAuth|AuthenticationTypes.Signing;
                } else if (infoAuth[i].Name == "Sealing") {
                    typeAuth = typeAuth|AuthenticationTypes.Sealing;
                } else if (infoAuth[i].Name == "Delegation") {
                    typeAuth = typeAuth|AuthenticationTypes.Delegation;
                } else if (infoAuth[i].Name == "ServerBind") {
                    typeAuth = typeAuth|AuthenticationTypes.ServerBind;
                }
            }
            return typeAuth;
        }

        #endregion métodos privados

        #region metodos públicos

        /// <summary>
        /// Obtiene la autenticacion de LDAP
        /// </summary>
        public List<InfoAuthentication> GetAuthentication(int idProject) {
            return this.module.GetAuthentication(idProject);
        }

        /// <summary>
        /// Obtiene la lista de los filtros de servidores
        /// </summary>
        public List<ConectionSerFilt> GetConectionSerFilt(int idProject) {
            return this.module.GetConectionSerFilt(idProject);
        }

        /// <summary>
        /// Obtiene el connectionStringSettings del proyecto
        /// </summary>
        public ConnectionStringSettings GetConnectionString(int idProject) {
            bool isEncript = false;
            // The data layer reports through the out flag whether the stored string is encrypted.
            // Only then is it decrypted.
            ConnectionStringSettings connSettings= this.module.GetConnectionString(idProject,out isEncript);
            if (isEncript) {
                connSettings.ConnectionString=Util.Decript(connSettings.ConnectionString);
            }
            return connSettings;
        }

        /// <summary>
        /// Obtiene los proyectos a los cualesse daran accceso de un usuario nuevo
        /// </summary>
        public List<ProjectsConfig> GetAsProjectsForNewUsers(int idProject) {
            return this.module.GetAsProjectsForNewUsers(idProject);
        }

        /// <summary>
        /// Obtiene los mapeos del proyecto
        /// </summary>
        public List<MappingsInfo> GetMappings(int idProject) {
            return this.module.GetMappings(idProject);
        }

        /// <summary>
        /// obtiene el id el name y la descripcion de las autenticaciones de LDAP
        /// </summary>
        public List<InfoAuthentication> GetInfoAuthentication() {
            return this.module.GetInfoAuthentication();
        }

        /// <summary>
        /// obtiene El id, el nombre el nombre físico y el displayname de un mapping
        /// </summary>
        public List<MappingsInfo> GetInfoMappings() {
            return this.module.GetInfoMappings();
        }

        /// <summary>
        /// Adiciona un proyecto a la base de datos
        /// </summary>
        public int Add(TenantConfigSection configProject) {
            // The password is encrypted before it is saved, so the caller's object now holds
            // ciphertext after this call.
            configProject.Password = Util.Encrypt(configProject.Password);
           return this.module.Add(configProject);
        }

        /// <summary>
        /// Establece la autenticacion de LDAP para un proyecot
        /// </summary>
        public void SetAuthentication(int idAuthentica,int idProject) {
            this.module.SetAuthentication(idAuthentica, idProject);
        }
 
        /// <summary>
        /// Establece el filtro de servidores para un proyecto
        /// </summary>
        public void SetConectionSerFilt(ConectionSerFilt obj, int idProject) {
            this.module.SetConectionSerFilt(obj, idProject);
        }

        /// <summary>
        /// Establece el connectionStringSettings para un proyecto
        /// </summary>
        public void SetConnectionString(ConnectionStringSettings obj, int idProject) {
            // The caller's ConnectionStringSettings is changed in place to hold the encrypted
            // string. The true argument records it as encrypted, which lets GetConnectionString
            // decrypt it later.
            obj.ConnectionString = Util.Encrypt(obj.ConnectionString);
            this.module.SetConnectionString(obj, idProject, true);
        }

        /// <summary>
        /// Establece les proyectos a los cuales se debe dar accceso a los usuarios nuevos de un proyecto
        /// </summary>
        public void SetAsProjectsForNewUsers(int idAsdk, int idProject) {
            this.module.SetAsProjectsForNewUsers(idAsdk, idProject);
        }

        /// <summary>
        /// Establece los mapeos de un proyecto
        /// </summary>
        public void SetMappings(int idMapping,string valueMapping, int idProject) {
            this.module.SetMappings(idMapping, valueMapping, idProject);
        }

        /// <summary>
        /// Actualiza un proyecto
        /// </summary>
        public void Update(TenantConfigSection configProject) {
            // Update always encrypts. Passing a password that is already encrypted would encrypt
            // it a second time.
            configProject.Password = Util.Encrypt(configProject.Password);
            this.module.Update(configProject);
        }

        /// <summary>
        /// Elimina un proyecto
        /// </summary>
        public void DeleteProject(int idProject) {
            this.module.DeleteProject(idProject);
        }

        /// <summary>
        /// Elimina un filtro de servidores
        /// </summary>
        public void DeleteConectionSerFilt(int idProject) {
            this.module.DeleteConectionSerFilt(idProject);
        }

        /// <summary>
        /// Elimina un connectionStringSettings
        /// </summary>
        public void DeleteConnectionString(int idProject) {
            this.module.DeleteConnectionString(idProject);
        }

        /// <summary>
        /// Elimina los proyectos asosciados de usuarios nuevos de un asincronizador
        /// </summary>
        public void DeleteProjectsUsers(int idProject) {
            this.module.DeleteProjectsUsers(idProject);
        }

        /// <summary>
        /// Elimina el tipo de autenticacion de LDAP de un proyecto
        /// </summary>
        public void DeleteAuthentication(int idProject) {
            this.module.DeleteAuthentication(idProject);
        }

        #endregion metodos públicos

    }
}
