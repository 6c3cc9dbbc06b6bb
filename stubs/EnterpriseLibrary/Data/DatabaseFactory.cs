// Stand-in for Enterprise Library Data's DatabaseFactory (the real library is not served here).
// CreateDatabase(name) opens the <connectionStrings> entry of that name through the ADO.NET provider
// its providerName names; CreateDatabase() takes the name from <dataConfiguration defaultDatabase="..."/>.
using System.Configuration;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    /// <summary>
    /// The dataConfiguration section: names the default database.
    /// </summary>
    public class DatabaseSettings : ConfigurationSection
    {
        /// <summary>Name of the default connection string.</summary>
        [ConfigurationProperty("defaultDatabase", IsRequired = true)]
        public string DefaultDatabase
        {
            get { return (string)this["defaultDatabase"]; }
        }
    }

    /// <summary>
    /// Creates Database objects from the configuration file.
    /// </summary>
    public static class DatabaseFactory
    {
        /// <summary>The configured default database.</summary>
        public static Database CreateDatabase()
        {
            DatabaseSettings settings = (DatabaseSettings)ConfigurationManager.GetSection("dataConfiguration");
            if (settings == null)
                throw new ConfigurationErrorsException("The dataConfiguration section with defaultDatabase is missing.");
            return CreateDatabase(settings.DefaultDatabase);
        }

        /// <summary>The database of the named connection string.</summary>
        public static Database CreateDatabase(string name)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
            if (settings == null)
                throw new ConfigurationErrorsException("No connection string named '" + name + "'.");
            return new Database(settings.ConnectionString, DbProviderFactories.GetFactory(settings.ProviderName));
        }
    }
}
