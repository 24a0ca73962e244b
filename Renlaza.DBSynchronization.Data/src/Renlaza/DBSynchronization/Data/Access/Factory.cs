/*
 * Builds user, profile, project and field filter objects from the current row of a data reader.
 * Each property is read in its own try/catch, so when one read throws, its message goes to the
 * trace, that property keeps its default, and the remaining properties are still read. None of
 * these methods call Read, so the caller must already have the reader on a row and is responsible
 * for moving it on.
 */
using System;
using System.Data;
using Renlaza.DBSynchronization.Data.Objects;

namespace Renlaza.DBSynchronization.Data.Access
{
    /// <summary>
    /// Holds only static methods and no state, so the same reader can be passed to several of them
    /// for one row.
    /// </summary>
    public class Factory
    {
        /// <summary>
        /// Crea une objeto tipo usuario.
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static UserInfo CreateUserInfo( IDataReader dr )
        {
            // A new object is always returned, so even a row with none of these columns produces a
            // UserInfo with every property at its default.
            UserInfo user = new UserInfo();

            try { user.ID = Tools.ToInt32( dr, "codusuario" ); } catch ( Exception exc ) { System.Diagnostics.Trace.WriteLine( exc.Message ); }
            try { user.UserName = Tools.ToString( dr, "username" ); } catch ( Exception exc ) { System.Diagnostics.Trace.WriteLine( exc.Message ); }
            try { user.Title = Tools.ToString( dr, "CHARGESDESCRIPTION" ); } catch ( Exception exc ) { System.Diagnostics.Trace.WriteLine( exc.Message ); }
            try { user.Name = Tools.ToString( dr, "uname" ); } catch ( Exception exc ) { System.Diagnostics.Trace.WriteLine( exc.Message ); }
            try { user.Department = Tools.ToString( dr, "nomdepto" ); } catch ( Exception exc ) { System.Diagnostics.Trace.WriteLine( exc.Message ); }
            try { user.Phone1 = Tools.ToString( dr, "phone1" ); } catch ( Exception exc ) { System.Diagnostics.Trace.WriteLine( exc.Message ); }
            try { user.Phone2 = Tools.ToString( dr, "phone2" ); } catch ( Exception exc ) { System.Diagnostics.Trace.WriteLine( exc.Message ); }
            try { user.Phone3 = Tools.ToString( dr, "phone3" ); } catch ( Exception exc ) { System.Diagnostics.Trace.WriteLine( exc.Message ); }
            try { user.Fax = Tools.ToString( dr, "fax" ); } catch ( Exception exc ) { System.Diagnostics.Trace.WriteLine( exc.Message ); }
            try { user.Movil = Tools.ToString( dr, "mobil" ); } catch ( Exception exc ) { System.Diagnostics.Trace.WriteLine( exc.Message ); }
            try { user.Address = Tools.ToString( dr, "address1" ); } catch ( Exception exc ) { System.Diagnostics.Trace.WriteLine( exc.Message ); }
            try { user.Email = Tools.ToString( dr, "email" ); } catch ( Exception exc ) { System.Diagnostics.Trace.WriteLine( exc.Message ); }
            // Active is true only when user_active reads as 1; 0, 2 or any other value gives
            // false, and a failed read leaves the default.
            try { user.Active = Tools.ToInt32( dr, "user_active" ) == 1; } catch ( Exception exc ) { System.Diagnostics.Trace.WriteLine( exc.Message ); }
            try { user.Company = Tools.ToString( dr, "company" ); } catch ( Exception exc ) { System.Diagnostics.Trace.WriteLine( exc.Message ); }
            try { user.Building = Tools.ToString( dr, "description" ); } catch ( Exception exc ) { System.Diagnostics.Trace.WriteLine( exc.Message ); }
            try { user.Password = Tools.ToString( dr, "clave" ); } catch ( Exception exc ) { System.Diagnostics.Trace.WriteLine( exc.Message ); }
            // CityId and CountryId are read as integers, while City and Country come from the
            // separate description columns.
            try { user.CityId = Tools.ToInt32( dr, "cityid" ); } catch ( Exception exc ) { System.Diagnostics.Trace.WriteLine( exc.Message ); }
            try { user.City = Tools.ToString( dr, "CYTYDESCRIPTION" ); } catch ( Exception exc ) { System.Diagnostics.Trace.WriteLine( exc.Message ); }
            try { user.CountryId = Tools.ToInt32( dr, "countryid" ); } catch ( Exception exc ) { System.Diagnostics.Trace.WriteLine( exc.Message ); }
            try { user.Country = Tools.ToString( dr, "COUNTRYDESCRIPTION" ); } catch ( Exception exc ) { System.Diagnostics.Trace.WriteLine( exc.Message ); }
            try { user.Domain = Tools.ToString( dr, "sync_domain" ); } catch ( Exception exc ) { System.Diagnostics.Trace.WriteLine( exc.Message ); }
            try { user.NumberId = Tools.ToString( dr, "identity_number" ); } catch ( Exception exc ) { System.Diagnostics.Trace.WriteLine( exc.Message ); }
            // The boss id is read as an int and stored as its decimal text, so 42 becomes "42"; a
            // failed read leaves InmediateBossId at its default.
            try { user.InmediateBossId = Tools.ToInt32( dr, "CodJefeInm" ).ToString(); } catch ( Exception exc ) { System.Diagnostics.Trace.WriteLine( exc.Message ); }
            try { user.InmediateBoss = Tools.ToString( dr, "userNameJefeInm" ); } catch ( Exception exc ) { System.Diagnostics.Trace.WriteLine( exc.Message ); }

            return user;
        }

        /// <summary>
        /// Crea un objeto de perfil desde un registro.
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        internal static ProfileInfo CreateProfileInfo( IDataReader dr )
        {
            // Profile info
            ProfileInfo profileInfo = new ProfileInfo();

            // Internal, so only code in this assembly builds profiles from a row this way.
            try { profileInfo.ProfileId = Tools.ToInt32( dr, "codperfil" ); } catch ( Exception exc ) { System.Diagnostics.Trace.WriteLine( exc.Message ); }
            try { profileInfo.ProfileName = Tools.ToString( dr, "nomperfil" ); } catch ( Exception exc ) { System.Diagnostics.Trace.WriteLine( exc.Message ); }
            try { profileInfo.ProfileName = Tools.ToString( dr, "nomperfil" ); } catch ( Exception exc ) { System.Diagnostics.Trace.WriteLine( exc.Message ); }

            return profileInfo;
        }

        /// <summary>
        /// Crea un objeto de proyecto desde un registro.
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        internal static ProjectInfo CreateProjectInfo(IDataReader dr)
        {
            // Project info
            ProjectInfo projectInfo = new ProjectInfo();

            // fl_int_id is the project id here, while CreateFieldFilterInfo reads the same column
            // name as a field id, so its meaning depends on which result set the reader holds.
            try { projectInfo.ProjectId = Tools.ToInt32( dr, "fl_int_id" ); } catch (Exception exc) { System.Diagnostics.Trace.WriteLine( exc.Message ); }
            try { projectInfo.ProjectName = Tools.ToString( dr, "fl_str_project_name" ); } catch (Exception exc) { System.Diagnostics.Trace.WriteLine( exc.Message ); }
            
            return projectInfo;
        }

        internal static DbFieldsFilterInfo CreateFieldFilterInfo(IDataReader dr)
        {
            // Field filter info
            DbFieldsFilterInfo fieldFilterInfo = new DbFieldsFilterInfo();
   
            // As in the other methods, a failed read of fl_int_id leaves FieldId at its default
            // and still lets the description be read.
            try { fieldFilterInfo.FieldId = Tools.ToInt32(dr, "fl_int_id"); }
            catch (Exception exc) { System.Diagnostics.Trace.WriteLine(exc.Message); }
            try { fieldFilterInfo.FieldDescription = Tools.ToString(dr, "fl_str_Description"); }
            catch (Exception exc) { System.Diagnostics.Trace.WriteLine(exc.Message); }
            return fieldFilterInfo;
        }


     }
}
