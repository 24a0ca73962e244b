/*
 * Maps the ADDBSettings configuration section onto objects. The section holds a default project
 * name and a default collection whose "project" elements each become a TenantConfigSection keyed
 * by id. Properties marked with ConfigurationProperty read and write the element's stored values,
 * so only they are loaded from and saved to the file. The plain auto-properties and the three
 * child lists share ElementList as a base and exist only in memory.
 */
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.DirectoryServices;

namespace Renlaza.DBSynchronization.Data.Objects
{
    /// <summary>
    /// The ADDBSettings section of the service's configuration: the default project and the
    /// projects ("tenants").
    /// </summary>
    public class TenantSettings : ConfigurationSection
    {
        /// <summary>
        /// Gives "" when the attribute is missing.
        /// </summary>
        [ConfigurationProperty("defaultProject", DefaultValue = "")]
        public string DefaultProject
        {
            get { return (string)this["defaultProject"]; }
            set { this["defaultProject"] = value; }
        }

        /// <summary>
        /// The empty name together with IsDefaultCollection lets project elements sit directly
        /// inside ADDBSettings, with no wrapping element.
        /// </summary>
        [ConfigurationProperty("", IsDefaultCollection = true)]
        public TenantConfigCollection Items
        {
            // Reads through the same empty key that the attribute declares.
            get { return (TenantConfigCollection)this[""]; }
        }
    }

    /// <summary>The projects of ADDBSettings, keyed by their Id.</summary>
    [ConfigurationCollection(typeof(TenantConfigSection), AddItemName = "project")]
    public class TenantConfigCollection : ConfigurationElementCollection, IEnumerable<TenantConfigSection>
    {
        /// <summary>
        /// The configuration system calls this to create the object for each project element it
        /// reads.
        /// </summary>
        protected override ConfigurationElement CreateNewElement()
        {
            return new TenantConfigSection();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // Id defaults to "", so projects saved without an id all share the key "".
            return ((TenantConfigSection)element).Id ?? "";
        }

        public void Add(TenantConfigSection tenant)
        {
            // Passing false asks the base class not to throw when a project with the same Id is
            // already present.
            BaseAdd(tenant, false);
        }

        /// <summary>
        /// The new modifier hides the base's non-generic enumerator, so a foreach over a
        /// TenantConfigCollection yields typed TenantConfigSection items in the base collection's
        /// order.
        /// </summary>
        public new IEnumerator<TenantConfigSection> GetEnumerator()
        {
            IEnumerator items = base.GetEnumerator();
            while (items.MoveNext())
                yield return (TenantConfigSection)items.Current;
        }
    }

    /// <summary>
    /// One sync project: the directory it reads, the database it writes and how.
    /// </summary>
    public class TenantConfigSection : ConfigurationElement
    {
        /// <summary>
        /// IsKey makes id the project's identity within TenantConfigCollection.
        /// </summary>
        [ConfigurationProperty("id", IsKey = true, DefaultValue = "")]
        public string Id { get { return (string)this["id"]; } set { this["id"] = value; } }

        [ConfigurationProperty("dataBase", DefaultValue = "")]
        public string DataBase { get { return (string)this["dataBase"]; } set { this["dataBase"] = value; } }

        [ConfigurationProperty("domain", DefaultValue = "")]
        public string Domain { get { return (string)this["domain"]; } set { this["domain"] = value; } }

        [ConfigurationProperty("userName", DefaultValue = "")]
        public string UserName { get { return (string)this["userName"]; } set { this["userName"] = value; } }

        [ConfigurationProperty("password", DefaultValue = "")]
        public string Password { get { return (string)this["password"]; } set { this["password"] = value; } }

        /// <summary>
        /// Stored as a double, so fractional values survive; the value is 0 when the attribute is
        /// absent.
        /// </summary>
        [ConfigurationProperty("period", DefaultValue = 0D)]
        public double Period { get { return (double)this["period"]; } set { this["period"] = value; } }

        [ConfigurationProperty("order", DefaultValue = 0)]
        public int Order { get { return (int)this["order"]; } set { this["order"] = value; } }

        [ConfigurationProperty("modifyAD", DefaultValue = false)]
        public bool ModifyAD { get { return (bool)this["modifyAD"]; } set { this["modifyAD"] = value; } }

        [ConfigurationProperty("modifyDB", DefaultValue = false)]
        public bool ModifyDB { get { return (bool)this["modifyDB"]; } set { this["modifyDB"] = value; } }

        [ConfigurationProperty("defaultPassword", DefaultValue = "")]
        public string DefaultPassword { get { return (string)this["defaultPassword"]; } set { this["defaultPassword"] = value; } }

        [ConfigurationProperty("filterDB", DefaultValue = "")]
        public string FilterDB { get { return (string)this["filterDB"]; } set { this["filterDB"] = value; } }

        [ConfigurationProperty("pageSize", DefaultValue = 0)]
        public int PageSize { get { return (int)this["pageSize"]; } set { this["pageSize"] = value; } }

        [ConfigurationProperty("defaultUserPath", DefaultValue = "")]
        public string DefaultUserPath { get { return (string)this["defaultUserPath"]; } set { this["defaultUserPath"] = value; } }

        [ConfigurationProperty("enable", DefaultValue = false)]
        public bool Enable { get { return (bool)this["enable"]; } set { this["enable"] = value; } }

        [ConfigurationProperty("isDefaultProject", DefaultValue = false)]
        public bool IsDefaultProject { get { return (bool)this["isDefaultProject"]; } set { this["isDefaultProject"] = value; } }

        [ConfigurationProperty("uidLdap", DefaultValue = "")]
        public string UidLdap { get { return (string)this["uidLdap"]; } set { this["uidLdap"] = value; } }

        [ConfigurationProperty("port", DefaultValue = "")]
        public string Port { get { return (string)this["port"]; } set { this["port"] = value; } }

        [ConfigurationProperty("alternativeMethod", DefaultValue = false)]
        public bool AlternativeMethod { get { return (bool)this["alternativeMethod"]; } set { this["alternativeMethod"] = value; } }

        [ConfigurationProperty("ssl", DefaultValue = false)]
        public bool SSL { get { return (bool)this["ssl"]; } set { this["ssl"] = value; } }

        /// <summary>
        /// Gives AuthenticationTypes.None when the attribute is absent.
        /// </summary>
        [ConfigurationProperty("ldapAuthentication", DefaultValue = AuthenticationTypes.None)]
        public AuthenticationTypes LDAPAuthentication { get { return (AuthenticationTypes)this["ldapAuthentication"]; } set { this["ldapAuthentication"] = value; } }

        [ConfigurationProperty("profileId", DefaultValue = 0)]
        public int ProfileId { get { return (int)this["profileId"]; } set { this["profileId"] = value; } }

        [ConfigurationProperty("company_Load", DefaultValue = "")]
        public string Company_Load { get { return (string)this["company_Load"]; } set { this["company_Load"] = value; } }

        /// <summary>Key of the project in the sync database; 0 while it is not stored.</summary>
        public int IdProjectDb { get; set; }
        /// <summary>
        /// These members have no ConfigurationProperty attribute, so saving the section drops them
        /// and loading leaves them at their defaults: null, 0 or false.
        /// </summary>
        public int? Default_Company { get; set; }
        public bool IsEncrypt { get; set; }
        public int ProjectId { get; set; }
        public string Server { get; set; }
        public string Filter { get; set; }

        /// <summary>
        /// The three lists are created once with the element and have no setter, so they are
        /// changed only through Add and Clear. Like the members above, they are not part of the
        /// saved section.
        /// </summary>
        public ServerElementCollection ServerFilter { get; } = new ServerElementCollection();
        public MappingsElementCollection Mappings { get; } = new MappingsElementCollection();
        public ProjectsElementCollection Projects { get; } = new ProjectsElementCollection();
    }

    /// <summary>An ordered list of items, as the project's child lists use it.</summary>
    public class ElementList<T>
    {
        /// <summary>
        /// Items returns the list itself, so changes made through it show in Count and to every
        /// other holder of the list.
        /// </summary>
        public List<T> Items { get; } = new List<T>();
        public int Count { get { return Items.Count; } }
        public void Add(T item) { Items.Add(item); }
        public void Clear() { Items.Clear(); }
    }

    /// <summary>The directory servers of a project, each with its search filter.</summary>
    public class ServerElementCollection : ElementList<ConectionSerFilt> { }

    /// <summary>The field mappings of a project.</summary>
    public class MappingsElementCollection : ElementList<MappingInfo> { }

    /// <summary>The projects that new users of a project are given.</summary>
    public class ProjectsElementCollection : ElementList<ProjectsConfig> { }

    /// <summary>A directory server (LDAP path) and the filter its users are searched with.</summary>
    public class ConectionSerFilt
    {
        /// <summary>
        /// Public fields rather than properties. connectionId stays 0 unless it is assigned, and
        /// neither constructor sets it.
        /// </summary>
        public int connectionId;
        public string name;
        public string filter;

        public ConectionSerFilt() { }

        public ConectionSerFilt(string name, string filter)
        {
            this.name = name;
            this.filter = filter;
        }
    }

    /// <summary>A user field and the directory attribute it maps to.</summary>
    public class MappingInfo
    {
        /// <summary>
        /// Type may hold any alias of RenlazaFieldType, and aliases are equal values: Login,
        /// LoginUser and UserName all compare equal.
        /// </summary>
        public RenlazaFieldType Type { get; set; }
        public string Value { get; set; }

        public MappingInfo() { }

        public MappingInfo(RenlazaFieldType type, string value)
        {
            Type = type;
            Value = value;
        }
    }

    /// <summary>Id (as text) of a project that new users are given.</summary>
    public class ProjectsConfig
    {
        public string Value { get; set; }

        public ProjectsConfig() { }

        public ProjectsConfig(string value)
        {
            Value = value;
        }
    }
}
