/*
 * Wraps one ADO.NET provider chosen by a type name from a DBConfig table that is loaded once and
 * shared by every instance. The connection, command and adapter classes all come from that
 * configuration and are created by reflection. Each instance owns at most one connection in Conn,
 * which Connect or ConnectSqlite must create before any query runs, and which Close or Dispose
 * releases. Query results are filled into a DataTable and then mapped to typed objects,
 * single-column lists or Dyn objects. Static helpers create and open SQLite files and set their
 * passwords through provider methods found by reflection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.RegularExpressions;

namespace ObdaVia
{
    public class DB : IDisposable
    {
        /// <summary>
        /// Holds the adapter of the latest GetDataTable call; it is disposed before a new one is
        /// made and again once Fill ends.
        /// </summary>
        DbDataAdapter adapter;

        public DBConfig DatabaseType { get; private set; }
        /// <summary>
        /// Configurations keyed by type name, shared by all instances and filled on the first
        /// successful LoadDatabaseTypes call.
        /// </summary>
        static Dictionary<string, DBConfig> databaseTypes;

        string connString = string.Empty;

        const string SQLiteConnection = "SQLiteConnection";
        /// <summary>
        /// Only checks the type name and stores the connection string; nothing is opened until
        /// Connect or ConnectSqlite runs. An unknown name, or a configuration that loaded as null,
        /// throws.
        /// </summary>
        public DB(string connStr, string databaseType)
        {
            LoadDatabaseTypes();
            if (databaseTypes?.ContainsKey(databaseType) == true)
            {
                this.connString = connStr;
                this.DatabaseType = databaseTypes[databaseType];
            }
            else
            {
                throw new Exception("Invalid databaseType.");
            }
            
        }

        /// <summary>
        /// The configJson argument matters only while nothing is cached; later calls keep the
        /// cached table whatever they pass. Any error from DBConfig.LoadConfig becomes an exception
        /// with a fixed message.
        /// </summary>
        public static void LoadDatabaseTypes(string configJson = "")
        {
            try
            {
                DB.databaseTypes = DB.databaseTypes?? DBConfig.LoadConfig(configJson);

            }
            catch
            {
                throw new Exception("Invalid db types config.");
            }
        }

        public DbConnection Conn { get; private set; }

        /// <summary>
        /// Returns true at once if already open. Otherwise it reuses a closed Conn object or
        /// creates one from the configured type, sets the connection string again and opens it;
        /// errors from Open reach the caller.
        /// </summary>
        public bool Connect() 
        {
            var connected = false;
            if (Conn?.State == ConnectionState.Open) 
            {
                connected = true;
            }
            else
            {
                Conn = Conn??Activator.CreateInstance(this.DatabaseType.ConnType) as DbConnection;
                Conn.ConnectionString = connString;
                Conn.Open();
                connected = Conn.State== ConnectionState.Open; 
            }
            return connected;
        }
        /// <summary>
        /// A blank password falls back to Connect. With a password it calls the connection's
        /// SetPassword(string) by reflection before Open, but only when the class is named
        /// SQLiteConnection; for other providers it returns false.
        /// </summary>
        private bool ConnectSqlite(string password = "") 
        {
            var connected = false;
            if (string.IsNullOrWhiteSpace(password))
            {
                connected = this.Connect();
            }
            else 
            {
                if (Conn?.State == ConnectionState.Open)
                {
                    connected = true;
                }
                else if(this.DatabaseType.ConnType.Name.Equals(SQLiteConnection))
                {
                    Conn = Conn==null? Activator.CreateInstance(this.DatabaseType.ConnType) as DbConnection: Conn;
                    Conn.ConnectionString = connString;
                    this.DatabaseType.ConnType.GetMethod("SetPassword", new Type[] { typeof(string) }).Invoke(Conn, new object[] { password });
                    Conn.Open();
                    connected = Conn.State == ConnectionState.Open;
                }
            }
            return connected;
        }
        public bool IsConnection 
        {
            get 
            {
                return Conn?.State == ConnectionState.Open;
            }
        }

        /// <summary>
        /// Errors while closing or disposing are ignored, and Conn is cleared so the next Connect
        /// builds a fresh connection object.
        /// </summary>
        public void Close() 
        {
            if(Conn!=null)
            {
                try
                {
                    if (Conn.State != ConnectionState.Closed)
                    {
                        Conn.Close();
                    }

                    Conn.Dispose();
                }
                catch
                {
                   
                }
                Conn = null;
            }
        }
      
        public void Dispose() {
            this.Close();
        }

        /// <summary>
        /// The command takes whatever Conn holds at the time, so Connect must have run first;
        /// callers dispose it.
        /// </summary>
        DbCommand GetCmd() {
            var cmd = Activator.CreateInstance(this.DatabaseType.CmdType) as DbCommand;
            cmd.Connection = this.Conn;
            return cmd;
        }
        /// <summary>
        /// Returns false without doing anything when the file exists or no configuration uses a
        /// SQLiteConnection class. The provider's static CreateFile makes the file, and a password
        /// is then applied through ChangePassword.
        /// </summary>
        public static bool CreatSqliteFile(string filePath, string password = "") 
        {
            var created = false;
            if (!File.Exists(filePath)) 
            {
                LoadDatabaseTypes();
                var types = databaseTypes?.Values.Where(t => t.ConnType.Name.Equals(SQLiteConnection));
                if (types?.Any() == true) 
                {
                    var dtype = types.First();
                    
                    try
                    {
                        dtype.ConnType.GetMethod("CreateFile").Invoke(null, new object[] { filePath });
                        if (File.Exists(filePath))
                        {
                            if (string.IsNullOrWhiteSpace(password)) 
                            {
                                created = true;
                            }
                            else 
                            {
                                // The new file has no password yet, so this connection opens
                                // without one; the using block closes it after ChangePassword.
                                using (var sDb = new DB("Data Source=" + filePath, dtype.TypeName))
                                {
                                    if (sDb.Connect()) 
                                    {
                                        dtype.ConnType.GetMethod("ChangePassword", new Type[] { typeof(string) }).Invoke(sDb.Conn, new object[] { password });
                                        created = true;
                                    }
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // Failures are only written to debug output, and the method returns false.
                        // A file created here but left without its password is removed, so a
                        // later call can create it again.
                        Debug.WriteLine(ex.ToString());
                        if (!string.IsNullOrWhiteSpace(password) && File.Exists(filePath))
                        {
                            File.Delete(filePath);
                        }
                    }
                }
            }
            return created;
        }
        /// <summary>
        /// Only for an existing file. The ref argument is replaced by a new DB before connecting,
        /// so the caller gets it even when the result is false; a failed Open throws.
        /// </summary>
        public static bool ConnectSqlite(string filePath, ref DB db, string password = "")
        {
            var connected = false;
            if (File.Exists(filePath))
            {
                LoadDatabaseTypes();
                var types = databaseTypes?.Values.Where(t => t.ConnType.Name.Equals(SQLiteConnection));
                if (types?.Any() == true)
                {
                    var dtype = types.First();

                    db = new DB("Data Source=" + filePath, dtype.TypeName);

                    if (db.ConnectSqlite(password)) 
                    {
                        connected = true;
                    }

                }
            }
            return connected;
        }
        /// <summary>
        /// Binds each pair through AddWithValue, looked up by reflection on the parameter
        /// collection's runtime type, then returns the provider's affected-row count; the command
        /// is disposed either way.
        /// </summary>
        public int ExecuteNonQuery(string sql, params KeyValuePair<string,object>[] parameters) {
            var cmd = GetCmd();
            var affected = -1;
            try {
                cmd.CommandText = sql;
                // The method is invoked only inside the loop, so with no parameters a collection
                // lacking AddWithValue still lets the SQL run.
                var methodInfo = cmd.Parameters.GetType().GetMethod("AddWithValue");
                foreach (var p in parameters) 
                {
                    methodInfo.Invoke(cmd.Parameters, new object[] { p.Key, p.Value });
                }

                affected = cmd.ExecuteNonQuery();
            }
            catch (Exception ex) 
            {
                throw ex;
            }
            finally
            {
                cmd?.Dispose();
            }

            return affected;

        }
        public int ExecuteNonQuery(string sql)
        {
            var cmd = GetCmd();
            var affected = -1;
            try
            {
                cmd.CommandText = sql;
                affected = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                cmd?.Dispose();
            }
            

            
            return affected;
            

        }

        /// <summary>
        /// Reads the first column of the first row; a value that Convert.ChangeType cannot turn
        /// into T raises an exception to the caller.
        /// </summary>
        public T ExecuteScalar<T>(string sql) {
            var cmd = GetCmd();
            T t = default(T);
            try
            {
                cmd.CommandText = sql;
                var value = cmd.ExecuteScalar();
                // SQL NULL and a null result (no rows) give default(T); a value of another type,
                // such as a 64-bit count read as int, is converted to T.
                t = value == null || value == DBNull.Value ? t : value is T ? (T)value : (T)Convert.ChangeType(value, typeof(T));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                cmd?.Dispose();
            }
            

            
            return t;
            
            
        }

        /// <summary>
        /// A new adapter is built through the (string, connection) constructor of the configured
        /// adapter type and fills a fresh table with every row returned.
        /// </summary>
        public DataTable GetDataTable(string sql) 
        {
            adapter?.Dispose();
            DataTable dtbl  =null;
            try
            {
                adapter = Activator.CreateInstance(this.DatabaseType.AdapterType, new object[] { sql, this.Conn }) as DbDataAdapter;
                dtbl = new DataTable();
                adapter.Fill(dtbl);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                adapter?.Dispose();
            }
            

            
            return dtbl;
        }

        /// <summary>
        /// T needs a public parameterless constructor. Each non-null column goes to a public field
        /// of the same case-sensitive name, else a property, without conversion, so its runtime
        /// type must fit the member. Returns null when there are no columns.
        /// </summary>
        public List<T> GetInsts<T>(string sql) {

            List<T> lst = null;
            var dtbl = this.GetDataTable(sql);

            if (!IsDataTableNull(dtbl)) 
            {
                var type = typeof(T);
                lst = new List<T>();
                foreach (DataRow row in dtbl.Rows)
                {
                    var inst = (T)Activator.CreateInstance(type);
                    foreach (DataColumn col in dtbl.Columns)
                    {
                        if (row[col.ColumnName] != DBNull.Value)
                        {
                            var field = type.GetField(col.ColumnName);
                            if (field == null)
                            {
                                var property = type.GetProperty(col.ColumnName);
                                if (property == null) 
                                {
                                    // A column with no matching field or property is skipped; the
                                    // rest of the row is still mapped.
                                    continue;
                                }
                                property.SetValue(inst, row[col.ColumnName], null);
                            }
                            else
                            {
                                field.SetValue(inst, row[col.ColumnName]);
                            }
                        }
                    }
                    lst.Add(inst);
                }
                dtbl.Clear();
                dtbl.Dispose();
            }

            return lst;
        }

        /// <summary>
        /// Only the first column is read and cast straight to T: an Int64 column read as
        /// List&lt;int&gt; throws, unlike ExecuteScalar, which converts. DBNull becomes default(T).
        /// </summary>
        public List<T> ReadToList<T>(string sql)
        {

            List<T> lst = null;
            var dtbl = this.GetDataTable(sql);

            if (!IsDataTableNull(dtbl) && dtbl.Columns.Count > 0)
            {
                lst = new List<T>();
                for (var i = 0; i < dtbl.Rows.Count; i++)
                {
                    var value = dtbl.Rows[i][0];
                    lst.Add(value == DBNull.Value ? default(T) : (T)value);
                }

                dtbl.Clear();
                dtbl.Dispose();
            }

            return lst;
        }

        /// <summary>
        /// Each row becomes a Dyn over a column-name-to-value dictionary, with DBNull turned into
        /// null; no columns gives null, not an empty list.
        /// </summary>
        public List<object> GetInsts(string sql)
        {

            List<object> lst = null;
            var dtbl = this.GetDataTable(sql);

            if (!IsDataTableNull(dtbl))
            {
                lst = new List<object>();
                foreach (DataRow row in dtbl.Rows)
                {
                    Dictionary<string, object> values = new Dictionary<string, object>();
                    foreach (DataColumn col in dtbl.Columns)
                    {
                        var val = row[col.ColumnName];
                        values.Add(col.ColumnName, val == DBNull.Value ? null : val);
                    }
                    lst.Add(new Dyn(values));
                }
                dtbl.Clear();
                dtbl.Dispose();
                return lst;
            }
            return null;
        }
        /// <summary>
        /// Names that are blank or hold characters other than word characters, dots, brackets,
        /// backticks and double quotes give false without a query, since the name goes into the SQL
        /// text. A count is never negative, so success means true and any error, such as a missing
        /// table, means false.
        /// </summary>
        public bool IsTableExist(string table) 
        {
            var exists = false;
            if (string.IsNullOrWhiteSpace(table) || !Regex.IsMatch(table, @"^[\w\.\[\]`""]+$"))
            {
                return exists;
            }
            var cmd = this.GetCmd();
            
            try
            {
                cmd.CommandText = $"SELECT count(1) FROM {table}";
                var count = Convert.ToInt64(cmd.ExecuteScalar());
                exists = count > -1;
            }
            catch
            {
                
            }
            finally
            {
                cmd?.Dispose();
            }
           

            

            return exists;

        }

        /// <summary>
        /// A table with columns but no rows is not counted as null, so callers get an empty list
        /// for it.
        /// </summary>
        public static bool IsDataTableNull(DataTable dtbl)
        {
            return dtbl == null || dtbl.Rows == null || dtbl.Columns == null|| dtbl.Columns.Count==0;
           
        }


       
    }



}
