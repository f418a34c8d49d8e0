using System.Data;
using System.Data.SqlClient;

namespace CodeGenAPI451
{
    /// <summary>
    /// Runs queries against the SQL Server database the code is generated from.
    /// </summary>
    public class Dbase
    {
        private string _connectionString;

        /// <summary>
        /// The path is the folder the code is generated into; the queries do not need it.
        /// </summary>
        public Dbase(string connectionString, string path)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// Fills a DataSet with the result of sql, run as command text when isText is true and
        /// as the name of a stored procedure otherwise. Returns null when the query fails,
        /// for example when the database cannot be reached.
        /// </summary>
        public DataSet GetDataSet(string sql, bool isText)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(_connectionString))
                using (SqlCommand command = new SqlCommand(sql, connection))
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    command.CommandType = isText ? CommandType.Text : CommandType.StoredProcedure;
                    DataSet ds = new DataSet();
                    adapter.Fill(ds);
                    return ds;
                }
            }
            catch (SqlException)
            {
                return null;
            }
        }
    }
}
