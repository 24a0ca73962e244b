/*
 * Bundles tenant section details, connection info, a Query and its QueryParams list as public
 * fields.
 */
using System.Collections.Generic;
using Renlaza.DBSynchronization.Data.Objects;

namespace Renlaza.DBSynchronization.Configurator
{
   public  class ConfigElement
    {

       public TenantConfigSection Details;
       public DataBaseConnectionInfo Connection;
       public Query Query;
       public List<QueryParams> Params;
    }
}
