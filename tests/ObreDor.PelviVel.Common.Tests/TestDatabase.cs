/*
 * Test-only plumbing: direct MySQL access, unique IDs and fake ASP.NET requests. The static
 * constructor reads the configuration and sets the AppDomain data that System.Web hosting looks
 * up, so an HttpContext can be built in a test process. Initialize exists only to make that
 * constructor run first. RequestScope makes a context current for the thread, TestWorkerRequest
 * records what the response sends, and Handle joins the two to run a handler and decode its
 * output. Refuse installs a MySQL trigger that rejects matching writes until it is disposed.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Hosting;
using MySqlConnector;

namespace ObreDor.PelviVel.Common.Tests
{
    /// <summary>Direct access to the test database, and ASP.NET requests, for test set-up only.</summary>
    internal static class TestDatabase
    {
        private static readonly string connectionString;
        /// <summary>
        /// Next(1000, 1000000) times 100 gives a start between 100000 and 99999900, so separate
        /// runs against one database rarely reuse a code.
        /// </summary>
        private static int lastCodeID = new Random().Next(1000, 1000000) * 100;

        /// <summary>
        /// Reads the settings before any request: once Mono's System.Web is in use, configuration is read
        /// as a web application's, which a thread outside a request cannot do.
        /// </summary>
        static TestDatabase()
        {
            // The values from the calls below are discarded; they only force the configuration to
            // be read now.
            connectionString = ConfigurationManager.ConnectionStrings["Default"].ConnectionString;
            Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
            Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase("Default");
            ObreDor.PelviVel.SystemFramework.ApplicationConfiguration.VirtualCachePath.ToString();
            // These keys give the hosting code the application's physical and virtual roots and an
            // id.
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appId", "PelviVelTests");
            AppDomain.CurrentDomain.SetData(".hostingVirtualPath", "/");
            // The framework folder, found from the location of the assembly that defines object.
            AppDomain.CurrentDomain.SetData(".hostingInstallDir", Path.GetDirectoryName(typeof(object).Assembly.Location));
        }

        /// <summary>Called by every test class before its tests touch System.Web.</summary>
        public static void Initialize()
        {
        }

        public static object Scalar(string sql)
        {
            // Opens a new connection on every call and disposes it afterwards. The result is the
            // first column of the first row.
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            {
                connection.Open();
                return new MySqlCommand(sql, connection).ExecuteScalar();
            }
        }

        /// <summary>Makes the database refuse the INSERT or UPDATE (action) of a table's rows that match a condition on NEW, until disposed.</summary>
        public static IDisposable Refuse(string action, string table, string condition)
        {
            // A unique name lets several refusals coexist without clashing.
            string trigger = Unique("Test_Refuse");
            // The condition is SQL over NEW, e.g. "NEW.Id = 5". SIGNAL SQLSTATE '45000' makes
            // MySQL abort the statement with a user-defined error.
            Scalar("CREATE TRIGGER " + trigger + " BEFORE " + action + " ON " + table + " FOR EACH ROW IF " + condition + " THEN SIGNAL SQLSTATE '45000'; END IF");
            // Disposing drops the trigger, so use the result in a using block.
            return new Undo(() => Scalar("DROP TRIGGER " + trigger));
        }

        private class Undo : IDisposable
        {
            private readonly Action action;
            public Undo(Action action) { this.action = action; }
            public void Dispose() { action(); }
        }

        /// <summary>A code ID no other test uses in this run.</summary>
        public static int NextCodeID()
        {
            // Interlocked keeps values distinct across tests running in parallel; the first call
            // returns the start plus 1.
            return System.Threading.Interlocked.Increment(ref lastCodeID);
        }

        public static string Unique(string prefix)
        {
            // The prefix plus the first 12 hex digits of a GUID.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        /// <summary>A request of an ASP.NET application rooted at the test folder (its Web.config is App.config).</summary>
        public static RequestScope Request(string query)
        {
            return new RequestScope(new TestWorkerRequest(query, null, null));
        }

        /// <summary>Runs a handler for a GET (body null) or a multipart POST, and answers the response's text.</summary>
        public static TestWorkerRequest Handle(IHttpHandler handler, string query, byte[] multipartBody = null)
        {
            // The content type is only reported for a POST (see GetKnownRequestHeader), so a GET
            // ignores it.
            TestWorkerRequest request = new TestWorkerRequest(query, multipartBody, "multipart/form-data; boundary=" + Boundary);
            using (RequestScope scope = new RequestScope(request))
            {
                // as the ASP.NET pipeline does: Response.End ends the handler
                typeof(HttpContext).GetMethod("BeginTimeoutPossible", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(scope.Context, null);
                try
                {
                    handler.ProcessRequest(scope.Context);
                }
                catch (System.Threading.ThreadAbortException)
                {
                    // Response.End aborts the thread; resetting the abort lets the test carry on
                    // with the response.
                    System.Threading.Thread.ResetAbort();
                }
                // Flushing pushes buffered output through SendResponseFromMemory or
                // SendResponseFromFile into Body, which is then decoded with the response's own
                // encoding.
                scope.Context.Response.Flush();
                request.Text = scope.Context.Response.ContentEncoding.GetString(request.Body.ToArray());
            }
            return request;
        }

        public const string Boundary = "----PelviVelBoundary";

        /// <summary>A multipart body: fields as name=value pairs, files as (field, file name, content).</summary>
        public static byte[] Multipart(string[] fields, params Tuple<string, string, byte[]>[] files)
        {
            MemoryStream body = new MemoryStream();
            Action<string> write = text => { byte[] bytes = Encoding.UTF8.GetBytes(text); body.Write(bytes, 0, bytes.Length); };
            foreach (string field in fields)
            {
                // Splits at the first '=' only, so a value may itself contain '='.
                string[] pair = field.Split(new[] { '=' }, 2);
                write("--" + Boundary + "\r\nContent-Disposition: form-data; name=\"" + pair[0] + "\"\r\n\r\n" + pair[1] + "\r\n");
            }
            foreach (Tuple<string, string, byte[]> file in files)
            {
                // Every file part is labelled text/plain, whatever its content.
                write("--" + Boundary + "\r\nContent-Disposition: form-data; name=\"" + file.Item1 + "\"; filename=\"" + file.Item2
                    + "\"\r\nContent-Type: text/plain\r\n\r\n");
                body.Write(file.Item3, 0, file.Item3.Length);
                write("\r\n");
            }
            // The closing boundary ends with "--".
            write("--" + Boundary + "--\r\n");
            return body.ToArray();
        }

        /// <summary>The current request.</summary>
        public class RequestScope : IDisposable
        {
            public readonly HttpContext Context;

            public RequestScope(TestWorkerRequest request)
            {
                Context = new HttpContext(request);
                // The context is current for this thread only. Dispose sets it to null and does
                // not restore any earlier one.
                HttpContext.Current = Context;
            }

            public void Dispose() { HttpContext.Current = null; }
        }

        /// <summary>A request handed to ASP.NET, that keeps what the response sends.</summary>
        public class TestWorkerRequest : SimpleWorkerRequest
        {
            private readonly byte[] body;
            private readonly string contentType;
            public readonly MemoryStream Body = new MemoryStream();
            public readonly NameValueCollection Headers = new NameValueCollection();
            public string Text;

            /// <summary>
            /// The virtual root is "/", the physical root is the test folder and the page is
            /// Handler.ashx. Output goes to TextWriter.Null because the overrides below capture the
            /// response.
            /// </summary>
            public TestWorkerRequest(string query, byte[] body, string contentType)
                : base("/", AppDomain.CurrentDomain.BaseDirectory, "Handler.ashx", query, TextWriter.Null)
            {
                this.body = body;
                this.contentType = contentType;
            }

            /// <summary>
            /// A body makes the request a POST; no body makes it a GET.
            /// </summary>
            public override string GetHttpVerbName() { return body == null ? "GET" : "POST"; }
            public override byte[] GetPreloadedEntityBody() { return body; }
            /// <summary>
            /// The whole body counts as preloaded, so no further reads are needed and
            /// ReadEntityBody returns 0.
            /// </summary>
            public override bool IsEntireEntityBodyIsPreloaded() { return true; }
            public override int ReadEntityBody(byte[] buffer, int size) { return 0; }

            public override string GetKnownRequestHeader(int index)
            {
                // Content type and length are supplied only when there is a body; every other
                // header comes from the base class.
                if (body != null && index == HeaderContentType) return contentType;
                if (body != null && index == HeaderContentLength) return body.Length.ToString();
                return base.GetKnownRequestHeader(index);
            }

            /// <summary>
            /// Headers are stored by name, and a later one with the same name replaces the earlier
            /// one.
            /// </summary>
            public override void SendKnownResponseHeader(int index, string value) { Headers[GetKnownResponseHeaderName(index)] = value; }
            public override void SendUnknownResponseHeader(string name, string value) { Headers[name] = value; }
            public override void SendResponseFromMemory(byte[] data, int length) { Body.Write(data, 0, length); }

            public override void SendResponseFromFile(string filename, long offset, long length)
            {
                byte[] data = File.ReadAllBytes(filename);
                // A negative length means everything from the offset to the end of the file.
                Body.Write(data, (int)offset, length < 0 ? data.Length - (int)offset : (int)length);
            }
        }
    }
}
