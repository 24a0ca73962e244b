/*
 * Pairs a kind of field with a string value: Mapping holds one FieldType and its text, both
 * settable after construction, and FieldType lists the kinds of field a mapping can name.
 */
namespace Renlaza.DBSynchronization.Data.Access
{
    using System;

    /// <summary>
    /// Propiedades de mapeo 
    /// </summary>
    public class Mapping
    {
        private FieldType _type;
        private string _value;

        /// <summary>
        /// inicializar
        /// </summary>
        public Mapping(FieldType type, string value)
        {
            _type = type;
            _value = value;
        }

        /// <summary>
        /// Tipo
        /// </summary>
        public FieldType Type
        {
            get { return _type; }
            set { _type = value; }
        }
        
        /// <summary>
        /// Valor
        /// </summary>
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }

    /// <summary>
    /// Members take default values from 0 upward in declared order, ID being 0 and USERSTATUS 17,
    /// so inserting or reordering members changes any stored numeric value.
    /// </summary>
    public enum FieldType
    {
        ID,
        CODPERFIL,
        DOMAIN,
        NAME,
        ALIAS,
        DEPARTMENT,
        PHONE1,
        PHONE2,
        PHONE3,
        MOVIL,
        ADDRESS,
        MAIL,
        ACTIVE,
        CHARGE,
        COMPANY,
        BUILDING,
        PASSWORD,
        USERSTATUS
    }
}
