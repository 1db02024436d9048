using System.Configuration;
using System.Data;
using System.Data.Common;
using FTIFrameNETClass;

namespace LinqDB
{
    /// <summary>
    /// The site's database, named by the ConnectSAL connection string and opened through its provider.
    /// </summary>
    public static class ConnectSAL
    {
        public static DbConnection Connection()
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["ConnectSAL"];
            DbConnection con = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection();
            con.ConnectionString = settings.ConnectionString;
            return con;
        }

        /// <summary>
        /// The command for the SQL, its values bound to @p0, @p1, ...
        /// </summary>
        public static DbCommand Command(DbConnection con, string sql, params object[] values)
        {
            DbCommand cmd = con.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                DbParameter parameter = cmd.CreateParameter();
                parameter.ParameterName = "@p" + i;
                parameter.Value = values[i];
                cmd.Parameters.Add(parameter);
            }
            return cmd;
        }

        public static DataTable GetDT(string sql, params object[] values)
        {
            using (DbConnection con = Connection())
            {
                con.Open();
                DataTable dt = new DataTable();
                using (DbDataReader reader = Command(con, sql, values).ExecuteReader())
                {
                    dt.Load(reader);
                }
                return dt;
            }
        }

        /// <summary>
        /// The field's first value where the condition holds, "" when there is none.
        /// </summary>
        public static string DLookup(string field, string table, string where)
        {
            DataTable dt = GetDT("select " + field + " from " + table + " where " + where);
            return dt.Rows.Count == 0 ? "" : PN.Str(dt.Rows[0][0]);
        }

        /// <summary>
        /// Records what a form looked up, with the process module bound for the request.
        /// </summary>
        public static void TextBoxLog(string form, string type, string ucid, object value)
        {
            GetDT("insert into TextBoxLog (Form, Type, UCID, Value, Module) values (@p0, @p1, @p2, @p3, @p4)", form, type, ucid, value, ProcessModule.Current);
        }
    }
}

namespace LinqDB.ERROR.ErrorHandler
{
    public class ErrorClass
    {
    }
}

namespace LinqDB.TABLE
{
    public class msgTag
    {
    }
}
