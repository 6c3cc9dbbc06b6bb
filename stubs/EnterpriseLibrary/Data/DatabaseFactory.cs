// Stand-in for Enterprise Library Data's DatabaseFactory (the real library is not served here).
// CreateDatabase(name) opens the <connectionStrings> entry of that name through the ADO.NET provider
// its providerName names; CreateDatabase() takes the name from <dataConfiguration defaultDatabase="..."/>.
// Each database is read from the configuration once, as the real library does.
using System.Collections.Generic;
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
        private static readonly Dictionary<string, Database> databases = new Dictionary<string, Database>();
        private static string defaultDatabase;

        /// <summary>The configured default database.</summary>
        public static Database CreateDatabase()
        {
            if (defaultDatabase == null)
            {
                DatabaseSettings settings = (DatabaseSettings)ConfigurationManager.GetSection("dataConfiguration");
                if (settings == null)
                    throw new ConfigurationErrorsException("The dataConfiguration section with defaultDatabase is missing.");
                defaultDatabase = settings.DefaultDatabase;
            }
            return CreateDatabase(defaultDatabase);
        }

        /// <summary>The database of the named connection string.</summary>
        public static Database CreateDatabase(string name)
        {
            lock (databases)
            {
                Database objDatabase;
                if (!databases.TryGetValue(name, out objDatabase))
                {
                    ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
                    if (settings == null)
                        throw new ConfigurationErrorsException("No connection string named '" + name + "'.");
                    objDatabase = new Database(settings.ConnectionString, DbProviderFactories.GetFactory(settings.ProviderName));
                    databases.Add(name, objDatabase);
                }
                return objDatabase;
            }
        }
    }
}
