/*
 * Checks that application files under the base directory have not changed since a recorded
 * baseline. Verify(ref) loads the XML config, creating it if it is missing. When the config's
 * file-name or file-type patterns are non-empty, InitBase hashes every matching file with MD5,
 * hands the hashes to the config and clears the patterns. Otherwise the private Verify recomputes
 * each stored hash and throws on the first mismatch. Both paths rely on the static basePath that
 * Verify(ref) sets first, because stored keys are paths relative to it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace ObdaVia
{
    public sealed class FileVerify
    {
        /// <summary>
        /// Resolved on the first Verify call and kept for later calls; a value already set is never
        /// replaced.
        /// </summary>
        private static string configPath = null;
        private static string basePath = null;

        /// <summary>
        /// Returns true when a baseline was recorded or when every stored hash still matches; on
        /// false, error holds the message of the step that failed, e.g. "bin\a.exe is invalid."
        /// </summary>
        public static bool Verify(ref string error)
        {
            bool result = false;
            error = string.Empty;

            basePath = basePath ?? AppDomain.CurrentDomain.BaseDirectory;
            configPath = configPath ?? Path.Combine(basePath, "ObdaViaConfig.xml");
            XML config = null;
            try
            {
                // A missing config is written with a default that lists *.exe under verify_types
                // and leaves verify_files empty.
                if (!File.Exists(configPath))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n");
                    sb.Append("<appSettings>\r\n");
                    sb.Append("<!--Configuration for common functions such as cross-domain, file verification ect.-->\r\n");
                    sb.Append("  <add key=\"verify_types\" value=\"*.exe\" />\r\n");
                    sb.Append("  <add key=\"verify_files\" value=\"\" />\r\n");
                    sb.Append("</appSettings>");
                    File.WriteAllText(configPath, sb.ToString(), Encoding.UTF8);
                }
                config = new XML(configPath);
            }
            catch(Exception ex)
            {
                error = ex.Message;
            }

            try
            {
                if (config != null)
                {
                    if (!string.IsNullOrWhiteSpace(config.Files) || !string.IsNullOrWhiteSpace(config.Types))
                    {
                        InitBase(config);
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }

            try
            {
                // Runs only when no baseline was just recorded and neither earlier step set error;
                // a mismatch thrown by Verify(config) leaves result false.
                if (!result && config != null && string.IsNullOrEmpty(error))
                {
                    Verify(config);
                    result = true;
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }

            return result;
        }

        private static void InitBase(XML config)
        {
            // Patterns are '|'-separated, so "*.exe|*.dll" gives two search patterns; empty pieces
            // and duplicates are dropped.
            List<string> names = config.Files.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Distinct().ToList();
            List<string> types = config.Types.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Distinct().ToList();

            DirectoryInfo dirInfo = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            Dictionary<string, string> fileInfos = new Dictionary<string, string>();
            names.ForEach(n =>
            {
                var infos = dirInfo.GetFiles(n, SearchOption.AllDirectories);
                if (infos == null) { return; }
                infos.ToList().ForEach(i =>
                {
                    // Keys are relative paths: with basePath C:\App\, C:\App\bin\a.exe becomes
                    // bin\a.exe; a file matched by several patterns is kept only once.
                    string name = i.FullName.Replace(basePath, string.Empty);
                    if (!fileInfos.ContainsKey(name))
                    {
                        fileInfos.Add(name, i.FullName);
                    }
                });
            });
            types.ForEach(t =>
            {
                var infos = dirInfo.GetFiles(t, SearchOption.AllDirectories);
                if (infos == null) { return; }
                infos.ToList().ForEach(i =>
                {
                    string name = i.FullName.Replace(basePath, string.Empty);
                    if (!fileInfos.ContainsKey(name))
                    {
                        fileInfos.Add(name, i.FullName);
                    }
                });
            });

            string[] fKeys = fileInfos.Keys.ToArray();
            ParallelOptions options = new ParallelOptions();
            options.MaxDegreeOfParallelism = 5;
            // Each full-path value is replaced by that file's hash, with at most five files hashed
            // at a time.
            Parallel.ForEach(fKeys, options, k =>
            {
                fileInfos[k] = GetFileHash(fileInfos[k]);
            });

            config.SetItems(fileInfos);
            config.Files = string.Empty;
            config.Types = string.Empty;
        }

        private static void Verify(XML config)
        {
            Dictionary<string, string> fileInfos = config.GetItems();
            if (fileInfos?.Count > 0)
            {
                string errFile = string.Empty;
                ParallelOptions options = new ParallelOptions();
                options.MaxDegreeOfParallelism = 5;
                Parallel.ForEach(fileInfos, options, (i, loopState) =>
                {
                    // Path.Combine rebuilds the full path from the relative key; stored files that
                    // no longer exist are skipped rather than reported.
                    string file = Path.Combine(basePath, i.Key);
                    if (File.Exists(file) && !i.Value.Equals(GetFileHash(file)))
                    {
                        errFile = i.Key;
                        // Break stops further iterations from starting; the recorded key is turned
                        // into an exception after the loop.
                        loopState.Break();
                    }
                });
                if (!string.IsNullOrWhiteSpace(errFile))
                {
                    throw new Exception($"{errFile} is invalid.");
                }
            }
        }

        #region Private Methods

        private static string GetFileHash(string filePath)
        {
            using (var md5 = new MD5CryptoServiceProvider())
            {
                using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // Gives the MD5 digest as 32 uppercase hex characters without dashes, the same
                    // form InitBase stores and Verify compares.
                    return BitConverter.ToString(md5.ComputeHash(fs)).Replace("-", string.Empty);
                }
            }
        }
        #endregion
    }
}
