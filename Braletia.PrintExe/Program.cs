/*
 * Runs a print preview from a single command-line argument and reports the outcome through a
 * result file and the exit code. The argument is decoded into six fields: data path, config path,
 * width, height, result path and culture name. The culture selects the UI language before the data
 * and config JSON files are parsed. The parsed objects are passed to CTGPrint for the preview, and
 * its result is serialized as JSON to the result path.
 */
using Braletia.Common;
using Braletia.Common.Toolkit;
using Braletia.Print.PrintCore;
using Braletia.Print.PrintData;
using ObdaVia;
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace Braletia.PrintExe
{
    public class Program
    {
        /// <summary>
        /// Returns 1 once a preview has been produced and its result written, and 0 on any exception
        /// or when the argument does not split into exactly six fields.
        /// </summary>
        public static int Main(string[] args)
        {
            int result = 0;
            try
            {
                FileLog.Instance.Error(String.Join(", ", args));
                // Example: "d.json|split|c.json|split|800|split|600|split|r.json|split|en-US"
                // splits into six fields. A missing args[0] throws, which the outer catch turns
                // into 0.
                var fields=args[0].Replace("|space|", " ").Replace("|split|", "|").Split('|');
                // The parallel loop means the fields may appear in the log in any order.
                fields.AsParallel().ForAll(s => { FileLog.Instance.Error(s); });
                if (fields.Length == 6)
                {
                    FileLog.Instance.Error("----" + fields.Length);
                    string dataPath = fields[0];
                    string configPath = fields[1];
                    // A non-numeric width or height makes int.Parse throw, so the run returns 0.
                    int width = int.Parse(fields[2]);
                    int height = int.Parse(fields[3]);
                    string rusultPath = fields[4];
                    System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo(fields[5]);
                    Thread.CurrentThread.CurrentUICulture =ci;
                    BraletiaTool.SetLanguage(CommonFunc.LoadLanguage(Thread.CurrentThread.CurrentUICulture.Name));
                    var dataJson = File.ReadAllText(dataPath);
                    var configJson = File.ReadAllText(configPath);
                    CTGDataPre printdata = CommonFuncs.ParseJson<CTGDataPre>(dataJson);
                    PrintConfig pconfig = CommonFuncs.ParseJson<PrintConfig>(configJson);
                    pconfig.IfInit = true;
                    var ctgp = new CTGPrint(printdata, pconfig, null);
                    // The preview is written to the config's FileNamePath, not to the result path.
                    var printResult= ctgp.PreviewExe(pconfig.FileNamePath, width,height);
                    try
                    {
                        // Deleting first means AppendAllText leaves only this run's JSON in the
                        // file.
                        if (File.Exists(rusultPath))
                        {
                            File.Delete(rusultPath);
                        }
                        var resultJson = CommonFuncs.GetJson(printResult);
                        File.AppendAllText(rusultPath, resultJson, System.Text.Encoding.UTF8);
                        result = 1;
                    }
                    catch(Exception ex)
                    {
                        // A write failure is logged here and leaves the result at 0.
                        FileLog.Instance.Error(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                FileLog.Instance.Error(ex);
                result = 0;
            }
            FileLog.Instance.Error("exe result:" + result);
            return result;

        }
    }
}
