/*
 * Returns one domain name per domain controller found through the Active Directory API for the
 * current domain context, in the order FindAll returns the controllers.
 */
using System.Collections.Generic;

namespace Renlaza.DBSynchronization.Data.Access
{
    public class Util
    {
        public Util()
        {

        }

        public string[] GetAvailableDomains()
        {
            System.DirectoryServices.ActiveDirectory.DirectoryContext context = new System.DirectoryServices.ActiveDirectory.DirectoryContext(System.DirectoryServices.ActiveDirectory.DirectoryContextType.Domain);

            System.DirectoryServices.ActiveDirectory.DomainControllerCollection dcc = System.DirectoryServices.ActiveDirectory.DomainController.FindAll(context);

            List<string> lstDomains = new List<string>();

            // Two controllers in the same domain give that name twice; no duplicates are removed.
            for (int cont = 0; cont < dcc.Count; cont++)
            {
                lstDomains.Add(dcc[cont].Domain.Name);
            }

            return lstDomains.ToArray();
        }
    }
}
