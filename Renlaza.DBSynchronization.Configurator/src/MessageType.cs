namespace Renlaza.DBSynchronization.Configurator
{
    /// <summary>
    /// Allow to set the message to show
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// To show error message openning the file
        /// </summary>
        ERROR_OPEN_CONFIG_FILE = 0,
        /// <summary>
        /// To show message file not found
        /// </summary>
        CONFIG_FILE_NOT_FOUND = 1,
        /// <summary>
        /// To show message wrong webservice on project
        /// </summary>
        WRONG_WEBSERVICE = 2,
        /// <summary>
        /// To show message start service
        /// </summary>
        START_SERVICE = 3,
        /// <summary>
        /// To show message end service
        /// </summary>
        END_SERVICE = 4,
        /// <summary>
        /// To show message service finish slow
        /// </summary>
        SERVICE_NEED_MORE_TIME = 5,
        /// <summary>
        /// To show message confirmating exit
        /// </summary>
        SURE_OF_EXIT = 6,
        /// <summary>
        /// Msg retry conection
        /// </summary>
        CONFIG_RETRY = 7,
        /// <summary>
        /// Msg wrong timeSpan format
        /// </summary>
        WRONG_TIMESPAN = 8,
        /// <summary>
        /// Msg wrong parameters
        /// </summary>
        WRONG_PARAMETERS = 9,
        /// <summary>
        /// Msg wrong conectionName
        /// </summary>
        WRONGCONEXIONNAME = 10,
        /// <summary>
        /// Msg wrong userName
        /// </summary>
        WRONGUSERNAME = 11,
        /// <summary>
        /// Msg wrong Server
        /// </summary>
        WRONGSERVERNAME = 12,
        /// <summary>
        /// Msg Configuration saving succesfull
        /// </summary>
        CONFIGURATION_SAVING_SUCCESS = 13,
        /// <summary>
        /// Msg Configuration saving succesfull, RestartServices
        /// </summary>
        CONFIGURATION_RESTART_DATE = 14,
        /// <summary>
        /// Msg Conection Succesfull
        /// </summary>
        CONEXIONSUCCES = 15,
        /// <summary>
        /// Msg wrong ProjectName
        /// </summary>
        PROJECTBADNAME = 16,
        /// <summary>
        /// Msg Schedule project
        /// </summary>
        PROJECTSOPENED = 17,
        /// <summary>
        /// Msg Configuration saving succesfull, Reset
        /// </summary>
        RESETDATE = 18,
        /// <summary>
        /// Msg wrong period
        /// </summary>
        WRONGPERIOD = 19,
        /// <summary>
        /// Msg wrong Domain
        /// </summary>
        WRONGDOMAIN = 20,
        /// <summary>
        /// Msg wrong sync type
        /// </summary>
        WRONGSYNCTYPE = 21,
        /// <summary>
        /// Msg wrong default password
        /// </summary>
        WRONGDEFAULTPASSWORD = 22,
        /// <summary>
        /// Msg confirm delete
        /// </summary>
        SURETODELETE = 23,
        /// <summary>
        /// Msg wrong project
        /// </summary>
        WRONGPROJECT = 24,
        /// <summary>
        /// Msg wrong database
        /// </summary>
        WRONGDATABASE = 25,
        /// <summary>
        /// Msg wrong string connection
        /// </summary>
        ERROR_CONNECTION = 26,
        /// <summary>
        /// Hay mas de un proyecto Default
        /// </summary>
        MAXDEFAULTPROJECT = 27,
        /// <summary>
        /// Every member has an explicit number, so moving or inserting a member does not shift any
        /// other member's value. Give a new member the next free number, 56, because two members
        /// sharing a value compare as equal and the name Enum.ToString() returns for that value
        /// becomes ambiguous.
        /// </summary>
        WRONG_ENABLED_PROJECT = 28,
        
        /// <summary>
        /// Configurar filtro Servidor
        /// </summary>
        CONFIGSERVERFILTER = 29,
        /// <summary>
        /// validacion de vacios Server
        /// </summary>
        Server = 30,
        /// <summary>
        /// validacion de vacios Filter
        /// </summary>
        Filter = 31,
        /// <summary>
        /// Members 32 through 40 run in an unbroken sequence, so the numbering is the only thing
        /// tying each name to its value. Renumbering any of them changes what that name equals as
        /// an integer.
        /// </summary>
        Adicionar = 32,
        Delete = 33,
        Salir = 34,
        AddConnection = 35,
        ConnectionName = 36,
        SelectProject = 37,
        ErrorServer = 38,
        Apply = 39,
        Clean = 40,
        
        /// <summary>
        /// ¿Requiere una cadena de conexion?
        /// </summary>
        MsjRequiresConnection = 41,
        /// <summary>
        /// ¿Requiere parametros?
        /// </summary>
        MsjRequiresParams = 42,
        /// <summary>
        /// No puede haber menos de 0 y mas de 5
        /// </summary>
        MsjMaxParams = 43,
        /// <summary>
        /// ¿Requiere una consulta?
        /// </summary>
        MsjRequiresQuery = 44,
        /// <summary>
        /// ¿Requiere diligenciar los parametros?
        /// </summary>
        MsjRequiresValuesParams = 45,
        /// <summary>
        /// The Company members take 46 through 49 as one block. Any code that converts between
        /// these names and their integers relies on these exact values staying fixed.
        /// </summary>
        CompanyDefault = 46,
        CompanySynchronizer = 47,
        CompanyQuery = 48,
        CompanyNone = 49,

        /// <summary>
        /// The location fields take 50 through 54 in a row, directly after the Company block.
        /// Adding a location member here would collide with CompanyRequired at 55 unless it takes a
        /// number above 55.
        /// </summary>
        City = 50,
        Department = 51,
        Country = 52,
        Address = 53,
        Building = 54,

        /// <summary>
        /// This is the highest value in the enum. The trailing comma is legal C#, so a new member
        /// can go after this line without editing it.
        /// </summary>
        CompanyRequired = 55,
    }
}
