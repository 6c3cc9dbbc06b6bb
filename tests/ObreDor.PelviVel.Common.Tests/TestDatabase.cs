using System;
using System.Configuration;
using System.IO;
using System.Web;
using MySqlConnector;

namespace ObreDor.PelviVel.Common.Tests
{
    /// <summary>Direct access to the test database, and a request context, for test set-up only.</summary>
    internal static class TestDatabase
    {
        private static readonly string connectionString;

        /// <summary>
        /// Reads the settings before any request: once Mono's System.Web is in use, configuration is read
        /// as a web application's, which a thread outside a request cannot do.
        /// </summary>
        static TestDatabase()
        {
            connectionString = ConfigurationManager.ConnectionStrings["Default"].ConnectionString;
            Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
            Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase("Default");
        }

        public static object Scalar(string sql)
        {
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            {
                connection.Open();
                return new MySqlCommand(sql, connection).ExecuteScalar();
            }
        }

        private static int lastCodeID = new Random().Next(1000, 1000000) * 100;

        /// <summary>A code ID no other test uses in this run.</summary>
        public static int NextCodeID()
        {
            return System.Threading.Interlocked.Increment(ref lastCodeID);
        }

        public static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        /// <summary>A request of an ASP.NET application rooted at the test folder (its Web.config is App.config).</summary>
        public static RequestScope Request(string query)
        {
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appId", "PelviVelTests");
            AppDomain.CurrentDomain.SetData(".hostingVirtualPath", "/");
            AppDomain.CurrentDomain.SetData(".hostingInstallDir", Path.GetDirectoryName(typeof(object).Assembly.Location));
            RequestScope scope = new RequestScope();
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", query), new HttpResponse(scope.Output));
            return scope;
        }

        /// <summary>The current request, with what its response wrote.</summary>
        public class RequestScope : IDisposable
        {
            public readonly StringWriter Output = new StringWriter();

            public void Dispose() { HttpContext.Current = null; }
        }
    }
}
