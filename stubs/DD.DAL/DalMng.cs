// Stand-in for DD.DAL.DalMng, the data-access helper the factory uses to look up a unit's firmware
// version in CoreDB. The original library is not served by any package registry; this one runs the
// named stored procedure through MySqlConnector (CoreDB runs on MariaDB here, see db/CoreDB.sql).
using System.Collections.Generic;
using System.Data;
using MySqlConnector;

namespace DD.DAL
{
    public class DalMng
    {
        private readonly string m_sConnectionString;

        public DalMng(string sConnectionString)
        {
            m_sConnectionString = sConnectionString;
        }

        /// <summary>
        /// Runs the stored procedure with the given parameters and returns its first result set.
        /// </summary>
        public DataTable ExecuteProcedure(string sProcedureName, Dictionary<string, object> parameters)
        {
            using (var connection = new MySqlConnection(m_sConnectionString))
            using (var command = new MySqlCommand(sProcedureName, connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                foreach (var parameter in parameters)
                    command.Parameters.AddWithValue(parameter.Key, parameter.Value);
                connection.Open();
                var table = new DataTable();
                using (var reader = command.ExecuteReader())
                    table.Load(reader);
                return table;
            }
        }
    }
}
