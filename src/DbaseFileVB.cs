/*
 * Writes a Visual Basic source file that declares a non-inheritable data-layer class with a
 * private constructor and shared helpers. The helpers open a SqlConnection, build stored-procedure
 * or text commands, and fill a DataSet. The full constructor stores its arguments and calls
 * Generate at once, so creating an instance writes the file. The server, database, user and
 * password values are pasted straight into the connection string literal of the emitted code. The
 * application type decides whether the emitted namespace is prefixed with the given namespace.
 */
using System;
using System.Text;
using System.Data.SqlClient;

namespace CodeGenAPI451
{
    public sealed class DbaseFileVB
    {
        /// <summary>
        /// These settings are filled by the full constructor, and Generate reads them to build the
        /// output. They stay null when the parameterless constructor is used.
        /// </summary>
        string _nameSpace;
        string _fullFileNamePath;
        string _server;
        string _database;
        string _username;
        string _password;
        ApplicationType _appType;
        string _websiteName;

        /// <summary>
        /// Leaves every field unset and writes no file; Generate is private, so an instance built
        /// this way never produces output.
        /// </summary>
        public DbaseFileVB()
        {
        }

        public DbaseFileVB(string fullFileNamePath, string nameSpace, string server,
            string database, string username, string password, ApplicationType appType = ApplicationType.ASPNET, 
            string websiteName = "")
        {
            _fullFileNamePath = fullFileNamePath;
            _nameSpace = nameSpace;
            _server = server;
            _database = database;
            _username = username;
            _password = password;
            _appType = appType;
            // Trim throws when websiteName is null, and that happens before any file is written.
            _websiteName = websiteName.Trim();

            Generate();
        }

        void Generate()
        {
            // StreamWriter creates the file or overwrites an existing one. The using block closes
            // it even if building the text throws.
            using (System.IO.StreamWriter writer =
                new System.IO.StreamWriter(_fullFileNamePath))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("Imports System");
                sb.AppendLine("Imports System.Data");
                sb.AppendLine("Imports System.Data.SqlClient");
                sb.AppendLine("");
                // The two MVC types use the data-layer word alone as the namespace. Every other
                // type, ASPNET45 included, gets it prefixed, e.g. _nameSpace Shop emits Namespace
                // Shop. followed by the word.
                if (_appType == ApplicationType.ASPNETMVC
                    || _appType == ApplicationType.ASPNETMVC5)
                {
                    sb.AppendLine("Namespace " + MyConstants.WordDataLayer);
                }
                else
                {
                    sb.AppendLine("Namespace " + _nameSpace + "." + MyConstants.WordDataLayer);
                }
                sb.AppendLine("     Public NotInheritable Class " + MyConstants.WordDbase);
                sb.AppendLine("         Private Sub New()");
                sb.AppendLine("         End Sub");
                sb.AppendLine("");
                sb.AppendLine("         Public Shared Function GetConnection() As SqlConnection");
                // Values are inserted as given: server db1 and database Sales emit Data
                // Source=db1;Initial Catalog=Sales; followed by the user and password pairs.
                sb.AppendLine("             Dim connectionString As String = \"Data Source=" + _server + ";Initial Catalog=" + _database + ";User ID=" + _username + ";Password=" + _password + "\"");
                sb.AppendLine("             Dim connection As New SqlConnection(connectionString)");
                // The emitted GetConnection opens the connection before returning it, so its
                // callers receive an open connection and are left to close it.
                sb.AppendLine("             connection.Open()");
                sb.AppendLine("             Return connection");
                sb.AppendLine("         End Function");
                sb.AppendLine("");
                // Two GetCommand overloads are emitted, told apart by parameter order. Name first
                // yields a stored-procedure command; connection first yields a text command.
                sb.AppendLine("         Public Shared Function GetCommand(storedProcedureName As String, connection As SqlConnection) As SqlCommand");
                sb.AppendLine("             Dim command As New SqlCommand(storedProcedureName, connection)");
                sb.AppendLine("             command.CommandType = CommandType.StoredProcedure");
                sb.AppendLine("             Return command");
                sb.AppendLine("         End Function");
                sb.AppendLine("");
                sb.AppendLine("         Public Shared Function GetCommand(connection As SqlConnection, sql As String) As SqlCommand");
                sb.AppendLine("             Dim command As New SqlCommand(sql, connection)");
                sb.AppendLine("             command.CommandType = CommandType.Text");
                sb.AppendLine("             Return command");
                sb.AppendLine("         End Function");
                sb.AppendLine("");
                sb.AppendLine("         Public Shared Function GetDbaseDataSet(command As SqlCommand) As DataSet");
                sb.AppendLine("             Dim adapter As New SqlDataAdapter(command)");
                // The emitted GetDbaseDataSet fills a new DataSet through an adapter and disposes
                // only the adapter, leaving the command and its connection to the caller.
                sb.AppendLine("             Dim dataset As DataSet = DirectCast(Activator.CreateInstance(GetType(DataSet)), DataSet)");
                sb.AppendLine("             adapter.Fill(dataset)");
                sb.AppendLine("             adapter.Dispose()");
                sb.AppendLine("             Return dataset");
                sb.AppendLine("         End Function");
                sb.AppendLine("     End Class");
                sb.AppendLine("End Namespace");

                // The text is built in memory first and written in one call.
                writer.Write(sb.ToString());
            }
        }
    }
}
