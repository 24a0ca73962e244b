using System;

namespace Renlaza.DBSynchronization.Data.Objects
{
    /// <summary>A profile of the tenant database.</summary>
    public class ProfileInfo
    {
        public int ProfileId { get; set; }
        public string ProfileName { get; set; }
    }

    /// <summary>A project of the tenant database.</summary>
    public class ProjectInfo
    {
        public int ProjectId { get; set; }
        public string ProjectName { get; set; }
    }

    /// <summary>One value a database filter field can take.</summary>
    public class DbFieldsFilterInfo
    {
        public int FieldId { get; set; }
        public string FieldDescription { get; set; }
    }

    /// <summary>A row of the mapping catalog, or a project's mapping with its value.</summary>
    public class MappingsInfo
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }

    /// <summary>A row of the directory authentication catalog.</summary>
    public class InfoAuthentication
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>An entry of a combo box; entries sort by Id.</summary>
    public class ComboValue : IComparable<ComboValue>
    {
        public int Id { get; set; }
        public string Value { get; set; }

        public int CompareTo(ComboValue other)
        {
            return Id.CompareTo(other.Id);
        }
    }

    /// <summary>The company query of a project.</summary>
    public class Query
    {
        public int Id { get; set; }
        public int Project_id { get; set; }
        public string Sentence { get; set; }
        public string Destination_Table { get; set; }
        public string Params { get; set; }
        public int ParamsCount { get; set; }
    }

    /// <summary>A parameter of the company query.</summary>
    public class QueryParams
    {
        public int Id { get; set; }
        public int ParamId { get; set; }
        public int Query_id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Presicion { get; set; }
        public int Length { get; set; }
        public string Source_Field { get; set; }
        public string Value { get; set; }
    }

    /// <summary>Source and log that the service's event entries go to.</summary>
    public static class EventLogName
    {
        public static string Source = "RENLAZA Active Directory Sync";
        public static string Log = "Renlaza LDAP Sync Service";
    }

    /// <summary>Utility methods of the business layer.</summary>
    public interface IUtil
    {
        string[] GetAvailableDomains();
        System.Collections.Generic.List<ProfileInfo> ListProfiles();
        System.Collections.Generic.List<ProjectInfo> ListProjects();
    }
}
