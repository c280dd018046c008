// Stands in for Maticsoft.DBUtility.SqlHelper (not served): the static helpers Melvevex's DAL calls,
// doing the real ADO.NET work with System.Data.SqlClient.
using System.Data;
using System.Data.SqlClient;

namespace Maticsoft.DBUtility
{
    public static class SqlHelper
    {
        /// <summary>The connection string every DAL object shares (set by the first one made).</summary>
        public static string yfConString = "";

        static SqlCommand Command(SqlConnection conn, CommandType type, string text, SqlParameter[] parameters)
        {
            SqlCommand cmd = new SqlCommand(text, conn);
            cmd.CommandType = type;
            if (parameters != null)
                foreach (SqlParameter p in parameters)
                    if (p != null) cmd.Parameters.Add(p);
            return cmd;
        }

        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return Run(connectionString, commandType, commandText, commandParameters, cmd => cmd.ExecuteNonQuery());
        }

        public static object ExecuteScalar(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return Run(connectionString, commandType, commandText, commandParameters, cmd => cmd.ExecuteScalar());
        }

        static T Run<T>(string connectionString, CommandType commandType, string commandText, SqlParameter[] commandParameters, System.Func<SqlCommand, T> execute)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = Command(conn, commandType, commandText, commandParameters);
                T result = execute(cmd);
                cmd.Parameters.Clear();
                return result;
            }
        }

        /// <summary>The reader owns its connection: closing the reader closes it.</summary>
        public static SqlDataReader ExecuteReader(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            SqlConnection conn = new SqlConnection(connectionString);
            try
            {
                conn.Open();
                SqlCommand cmd = Command(conn, commandType, commandText, commandParameters);
                SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return reader;
            }
            catch
            {
                conn.Close();
                throw;
            }
        }

        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            DataSet ds = new DataSet();
            FillDataset(connectionString, commandType, commandText, ds, null, commandParameters);
            return ds;
        }

        /// <summary>Fills the data set; result tables are named from tableNames in order.</summary>
        public static void FillDataset(string connectionString, CommandType commandType, string commandText, DataSet dataSet, string[] tableNames, params SqlParameter[] commandParameters)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                SqlDataAdapter adapter = new SqlDataAdapter(Command(conn, commandType, commandText, commandParameters));
                for (int i = 0; tableNames != null && i < tableNames.Length; i++)
                    adapter.TableMappings.Add(i == 0 ? "Table" : "Table" + i, tableNames[i]);
                adapter.Fill(dataSet);
                adapter.SelectCommand.Parameters.Clear();
            }
        }
    }
}
