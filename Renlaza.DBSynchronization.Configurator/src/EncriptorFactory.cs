namespace Renlaza.DBSynchronization.Configurator
{
    using AXCommonr;


    /// <summary>
    /// Static wrappers over TCommonrAXClass. Each call creates a new instance and returns the value
    /// written to the out parameter.
    /// </summary>
    public class EncriptorFactory
    {
        /// <summary>
        /// Encrypts the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns>
        /// a <see cref="string"/> with the encrypted data.
        /// </returns>
        static public string Encrypt(string data)
        {
            string dataEncrypt = "";
            TCommonrAXClass encryptor = new TCommonrAXClass();
            encryptor.EncryptDB(data, out dataEncrypt);

            return dataEncrypt;
        }

        /// <summary>
        /// Decripts the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns>
        /// A <see cref="string"/> with the setting data decripted.
        /// </returns>
        static public string Decript(string data)
        {
            string dataDecrypt = "";
            TCommonrAXClass decryptor = new TCommonrAXClass();
            // No result or error is checked here; the string is returned as DecryptDB leaves it.
            decryptor.DecryptDB(data, out dataDecrypt);

            return dataDecrypt;
        }
    }
}
