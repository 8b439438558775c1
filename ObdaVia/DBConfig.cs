/*
 * Builds a map from database type names to the ADO.NET connection, command and adapter types found
 * in provider assemblies listed in JSON. LoadConfig uses the JSON text it is given or, when given
 * none, reads db_types_config.json from the application's base directory. Each entry names an
 * assembly, a namespace and a type name. The assembly is loaded and its public types in that
 * namespace are sorted by the Db base class they derive from. The entry is kept under its type
 * name only when a connection type was found.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Web;
using System.Web.Script.Serialization;
using System.Linq;
using System.Data.Common;
using System.Reflection;


namespace ObdaVia
{
    public class DBConfig
    {
        /// <summary>
        /// Key under which the entry is stored in the dictionary LoadConfig returns, taken from
        /// DB_Type_Name.
        /// </summary>
        public string TypeName { get; private set; }
        /// <summary>
        /// Set on every entry that reaches the returned dictionary; CmdType and AdapterType stay
        /// null when the namespace has no matching subclass.
        /// </summary>
        internal Type ConnType { get; private set; }
        internal Type CmdType { get; private set; }
        internal Type AdapterType { get; private set; }

        /// <summary>
        /// Returns null when no JSON text is found at all, and an empty dictionary when the JSON
        /// holds no usable entry.
        /// </summary>
        public static Dictionary<string, DBConfig> LoadConfig(string configJson = "")
        {
            Dictionary<string, DBConfig> dbConfigs = null;

            string json = string.Empty;

            if (string.IsNullOrWhiteSpace(configJson))
            {
                var dbTypesConfigPath = System.IO.Path.Combine(
                    System.AppDomain.CurrentDomain.BaseDirectory,
                    "db_types_config.json"
                );

                if (File.Exists(dbTypesConfigPath))
                {
                    json = File.ReadAllText(dbTypesConfigPath);
                }
            }
            else
            {
                json = configJson;
            }

            if (!string.IsNullOrWhiteSpace(json))
            {
                dbConfigs = new Dictionary<string, DBConfig>();

                JavaScriptSerializer serializer = new JavaScriptSerializer();

                // The JSON root is read as an array of objects, and each object's dictionary is
                // wrapped so its keys can be read as dynamic members in the loop below.
                var dbConfigsRaw = (serializer.DeserializeObject(json) as object[])
                    .Select(c => new Dyn(c as Dictionary<string, object>)).ToList();

                foreach (dynamic config in dbConfigsRaw)
                {
                    // Entries lacking a namespace or a type name are skipped without error.
                    if (!string.IsNullOrWhiteSpace(config.DB_Type_NameSpace) && !string.IsNullOrWhiteSpace(config.DB_Type_Name))
                    {
                        Assembly assembly = null;

                        try
                        {
                            // LoadWithPartialName takes a display name; if it throws or finds
                            // nothing, the value is tried again as a file path, with ".dll"
                            // appended when missing.
                            assembly = Assembly.LoadWithPartialName(config.DB_Type_Assembly);
                            if (assembly == null)
                            {
                                throw new FileNotFoundException(config.DB_Type_Assembly);
                            }
                        }
                        catch
                        {
                            try
                            {
                                assembly = Assembly.LoadFrom(
                                        !config.DB_Type_Assembly.ToLower().EndsWith(".dll") ?
                                            string.Format("{0}.dll", config.DB_Type_Assembly) :
                                            config.DB_Type_Assembly
                                        );
                            }
                            catch
                            {
                            }
                        }

                        if (assembly != null)
                        {
                            var dbConfig = new DBConfig();

                            dbConfig.TypeName = config.DB_Type_Name;

                            // Only public types whose namespace equals DB_Type_NameSpace exactly
                            // are examined; types with no namespace are excluded.
                            IEnumerable<Type> typesFoundInAssembly = assembly.GetExportedTypes()
                                    .Where(t => !string.IsNullOrWhiteSpace(t.Namespace) && t.Namespace.Equals(config.DB_Type_NameSpace)
                                        );

                            foreach (var typeInAssembly in typesFoundInAssembly)
                            {
                                // IsSubclassOf follows the whole base chain, so indirect
                                // subclasses count; if several types match one base class, the
                                // last one enumerated is kept.
                                if (typeInAssembly.IsSubclassOf(typeof(DbConnection)))
                                {
                                    dbConfig.ConnType = typeInAssembly;
                                }
                                else if (typeInAssembly.IsSubclassOf(typeof(DbCommand)))
                                {
                                    dbConfig.CmdType = typeInAssembly;
                                }
                                else if (typeInAssembly.IsSubclassOf(typeof(DbDataAdapter)))
                                {
                                    dbConfig.AdapterType = typeInAssembly;
                                }
                            }

                            // Dictionary.Add throws when two loaded entries share the same
                            // DB_Type_Name.
                            if (dbConfig.ConnType != null)
                            {
                                dbConfigs.Add(dbConfig.TypeName, dbConfig);
                            }
                        }
                    }
                }
            }

            return dbConfigs;
        }
    }
}
