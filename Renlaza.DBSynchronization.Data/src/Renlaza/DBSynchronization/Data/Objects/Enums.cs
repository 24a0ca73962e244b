namespace Renlaza.DBSynchronization.Data.Objects
{
    /// <summary>
    /// Fields of a user that a project maps to directory attributes. The files spell several
    /// fields more than one way; every spelling is an alias of the same value.
    /// </summary>
    public enum RenlazaFieldType
    {
        Guid,
        UidLdap = Guid,
        UIDLDAP = Guid,
        Login,
        LoginUser = Login,
        UserName = Login,
        Name,
        FullName = Name,
        Department,
        Phone,
        Phone1 = Phone,
        Phone2,
        Phone3,
        Fax,
        Movil,
        Mobile = Movil,
        Address,
        Email,
        Mail = Email,
        Title,
        Company,
        Building,
        Country,
        City,
        InmediateBoss,
        ImmediateBoss = InmediateBoss,
        NumberId,
        IdentificationCard = NumberId,
        WorkPlaceActive,
        UserState = WorkPlaceActive,
        UserStatus = WorkPlaceActive,
        Status = WorkPlaceActive
    }

    /// <summary>
    /// The user fields a database filter can hold (0 to 6, as FrmConfigFilterDB numbers them),
    /// with the option names the data layer sends for each.
    /// </summary>
    public enum FieldsTypesFilterDB
    {
        Dpto = 0,
        BOOL = Dpto,
        Country = 1,
        DATE = Country,
        City = 2,
        INT16 = City,
        Company = 3,
        INT32 = Company,
        Occupation = 4,
        INT64 = Occupation,
        Profile = 5,
        STRING = Profile,
        Username = 6,
        OTHERS = Username
    }

    /// <summary>
    /// Database engine of a project's connection.
    /// </summary>
    public enum BdEngineType
    {
        SqlServer,
        SQLServer = SqlServer,
        SQLSERVER = SqlServer,
        Oracle,
        ORACLE = Oracle,
        OTHER
    }
}
