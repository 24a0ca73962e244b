using Renlaza.ASDK.Business.Rules;
using Renlaza.ASDK.Common.Entities;
using Renlaza.DBSynchronization.Data.Access;
using Renlaza.DBSynchronization.Data.Objects;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Renlaza.DBSynchronization.Business.Rules {
	/// <summary>
	/// logica de negocio para los sincronizadores activos por empresa
	/// </summary>
	public class CompanySync {

		#region atributos privados

		private Data.Access.CompanySync module;

        #endregion atributos privados

        #region constructores

        /// <summary>
        /// inicializa la instancia
        /// </summary>
        public CompanySync() {
			module = new Data.Access.CompanySync();
		}

        #endregion constructores

        #region logica de negocio

        /// <summary>
        /// Obtiene una lista de las empresas disponibles
        /// </summary>
        public List<ComboValue> ListCompany() {
            List<ComboValue> combo = new List<ComboValue>();
            // Id -1 is the "Seleccione" placeholder entry. It is not a real vendor.
            combo.Add(new ComboValue { Id = -1, Value = "Seleccione" });
            
            // This local variable hides the class field, so the vendor list comes from the ASDK
            // rules layer and not from the sync data access layer.
            Renlaza.ASDK.Business.Rules.Vendor module = new Renlaza.ASDK.Business.Rules.Vendor();
            // The argument 1 is passed on unchanged to ListVendor.
            List<Renlaza.ASDK.Common.Entities.Vendor> vendors = module.ListVendor(1);
            foreach (Renlaza.ASDK.Common.Entities.Vendor item in vendors) {
                ComboValue comboValue = new ComboValue();
                comboValue.Id = item.VendorId;
                comboValue.Value = item.Company;
                combo.Add(comboValue);
            }
            // Where the placeholder ends up after sorting depends on how ComboValue compares its
            // entries.
            combo.Sort();
            return combo;
        }

        /// <summary>
        /// Obtiene la consultas que existen en la base de datos
        /// </summary>
        public Query GetQuery(int project_Id) {
            return module.GetConfigQuery(project_Id);
        }

        /// <summary>
        /// Ejecuta la consulta que existe en la base de datos
        /// </summary>
        public void ExecuteQuery(List<QueryParams> maps,int userId,Query query) {
            string email=null;
            string newPwd=null;
            string admin = null;
            string adminAlt= null;
            // The parameters are positional: 0 is email, 1 is new password, 2 is admin, 3 is
            // alternate admin. Fewer than four leave the rest null, and extra entries are ignored.
            for (int i = 0; i < maps.Count; i++) {
                if (i==0) {
                    email=maps[i].Value;
                } else if (i == 1) {
                    newPwd=maps[i].Value;
                } else if (i == 2) {
                    admin = maps[i].Value;
                } else if (i == 3) {
                    adminAlt = maps[i].Value;
                }
            }
            module.ExecuteQuery(userId, query, email, newPwd, admin, adminAlt);
        }

        /// <summary>
        /// Obtiene la consulta que aun no se ha parametrisado para ver si hay que parametrisarla o no
        /// </summary>
        public Query GetQueryParametrized(int project_Id) {
            return module.GetQueryParametrized(project_Id);
        }

        /// <summary>
        /// Obiene una lista con los valores de la consulta que se ingresaron
        /// </summary>
        public List<QueryParams> GetQueryParams(int queryId) {
            return module.GetConfigQueryParams(queryId);
        }

        /// <summary>
        /// Obiene una lista con los valores de la consulta que se ingresaron
        /// sin parametrizar para revisar si hay que parametrizarlos o no
        /// </summary>
        public List<QueryParams> GetQueryParamsParametrized(int queryId) {
            return module.GetQueryParamsParametrized(queryId);
        }

        /// <summary>
        /// adiciona una consulta
        /// </summary>
        public int AddQuery(Query query) {
            return module.AddQuery(query);
        }

        /// <summary>
        /// adiciona los parametros de la consulta
        /// </summary>
        public int AddQueryParams(List<QueryParams> listQuery,int idQuery) {
            // One insert is made per parameter, with no transaction here, so a failure part way
            // through leaves the earlier rows saved.
            foreach (QueryParams item in listQuery) {
                module.AddQueryParams(item, idQuery);
            }
            // The return value is always 0 and carries no key.
            return 0;
        }

        /// <summary>
        /// Indica si ya se ejecutaron todos los parametros de la consulta
        /// </summary>
        public void ExecuteParams(int queryId) {
            module.ExecuteParams(queryId);
        }

        /// <summary>
        /// Elimina la consulta que tenia asociado un proyecto dado
        /// </summary>
        public void DeleteQuery(int projectId) {
            this.module.DeleteQuery(projectId);
        }

        #endregion logica de negocio

    }
}
