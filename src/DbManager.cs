using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace SekreterTakipProgrami
{
    /// <summary>
    /// One command on a new connection to the database named in App.config; Depo adds the
    /// parameters to DataCommand and then runs the query through one of the methods below.
    /// </summary>
    public class DbManager
    {
        private SqlCommand dataCommand;

        public DbManager()
        {
            dataCommand = new SqlCommand();
            dataCommand.Connection = new SqlConnection(ConfigurationManager.ConnectionStrings["SekreterTakip"].ConnectionString);
        }

        public SqlCommand DataCommand
        {
            get { return dataCommand; }
        }

        public int RunCommand(string query)
        {
            dataCommand.CommandText = query;
            using (dataCommand.Connection)
            {
                dataCommand.Connection.Open();
                return dataCommand.ExecuteNonQuery();
            }
        }

        public object ExecuteScalar(string query)
        {
            dataCommand.CommandText = query;
            using (dataCommand.Connection)
            {
                dataCommand.Connection.Open();
                return dataCommand.ExecuteScalar();
            }
        }

        public DataTable GetDataTable(string query)
        {
            dataCommand.CommandText = query;
            DataTable dt = new DataTable();
            using (dataCommand.Connection)
            {
                new SqlDataAdapter(dataCommand).Fill(dt);
            }
            return dt;
        }
    }
}
