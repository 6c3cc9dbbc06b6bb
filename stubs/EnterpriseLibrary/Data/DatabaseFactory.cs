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

        /// <summary>The configured default database.</summary>
        public static Database CreateDatabase()
        {
            lock (databases)
            {
                if (databases.ContainsKey(""))
                    return databases[""];
            }
            DatabaseSettings settings = (DatabaseSettings)ConfigurationManager.GetSection("dataConfiguration");
            if (settings == null)
                throw new ConfigurationErrorsException("The dataConfiguration section with defaultDatabase is missing.");
            return Remember("", CreateDatabase(settings.DefaultDatabase));
        }

        /// <summary>The database of the named connection string.</summary>
        public static Database CreateDatabase(string name)
        {
            lock (databases)
            {
                if (databases.ContainsKey(name))
                    return databases[name];
            }
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
            if (settings == null)
                throw new ConfigurationErrorsException("No connection string named '" + name + "'.");
            return Remember(name, new Database(settings.ConnectionString, DbProviderFactories.GetFactory(settings.ProviderName)));
        }

        private static Database Remember(string name, Database objDatabase)
        {
            lock (databases)
            {
                databases[name] = objDatabase;
            }
            return objDatabase;
        }
    }
}
