/*
 * Stores machine records, each a CPU string and a disk string, in a SQLite database under the
 * application's App_Data folder through ODBC. An HTTP handler inserts one record from the
 * request's cpu and harddisk values and writes back the affected-row count. Helper classes read
 * the local machine's processor and disk identity from Linux /proc and /sys files, serialize
 * objects to JSON, cut short random hex strings and send GET requests to a remote API.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Web;

namespace PermissionSystem.Model
{
    public class CsPermission
    {
        public string Cpu;
        public string HardDisk;
    }
}

namespace PermissionSystem.BLL
{
    public class CsPermission
    {
        /// <summary>
        /// Built from the application root when the object is created; each method opens and
        /// disposes its own connection.
        /// </summary>
        string connection = "Driver=SQLite3;Database=" + HttpRuntime.AppDomainAppPath + "App_Data/PermissionSystem.db";
        public int Add(Model.CsPermission model)
        {
            using (OdbcConnection conn = new OdbcConnection(connection))
            {
                conn.Open();
                // Values bind to the two ? markers by position, Cpu first and then HardDisk, which
                // is why the parameter names can stay empty.
                OdbcCommand cmd = new OdbcCommand("insert into CsPermission values(?,?)", conn);
                cmd.Parameters.AddWithValue("", model.Cpu);
                cmd.Parameters.AddWithValue("", model.HardDisk);
                return cmd.ExecuteNonQuery();
            }
        }
        public List<Model.CsPermission> GetModelList(string strWhere)
        {
            List<Model.CsPermission> list = new List<Model.CsPermission>();
            DataTable table = new DataTable();
            // An empty strWhere selects every row; any other value is appended as is after
            // "where".
            new OdbcDataAdapter("select * from CsPermission" + (strWhere == "" ? "" : " where " + strWhere), connection).Fill(table);
            foreach (DataRow row in table.Rows)
            {
                // Columns are read by position, so the first two must hold text; a DBNull cell
                // throws on the cast.
                list.Add(new Model.CsPermission { Cpu = (string)row[0], HardDisk = (string)row[1] });
            }
            return list;
        }
    }
}

public class AddLicense : IHttpHandler
{
    public bool IsReusable { get { return true; } }
    public void ProcessRequest(HttpContext context)
    {
        context.Response.Write(new PermissionSystem.BLL.CsPermission().Add(new PermissionSystem.Model.CsPermission { Cpu = context.Request["cpu"], HardDisk = context.Request["harddisk"] }));
    }
}

namespace Torlalin.Common.Helper
{
    public class JSONHelper
    {
        public static string ToJSON(object obj)
        {
            return new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(obj);
        }
    }
    public class Rand
    {
        public static string GetRandStr(int length)
        {
            // Format "N" yields 32 hex digits, so length must lie between 0 and 32 or Substring
            // throws.
            return Guid.NewGuid().ToString("N").Substring(0, length);
        }
    }
    public class Computer
    {
        public int CpuCount = Environment.ProcessorCount;
        public string ComputerName = Environment.MachineName;
        /// <summary>
        /// Group 2 is the text after the colon on the first "model name" or "CPU part" line, or an
        /// empty string if neither appears.
        /// </summary>
        public string CpuID = System.Text.RegularExpressions.Regex.Match(File.ReadAllText("/proc/cpuinfo"), "(model name|CPU part).*: (.*)").Groups[2].Value;
        /// <summary>
        /// Takes the first existing device among vda, sda and hda; if none exists, Array.Find
        /// returns null and the read path becomes "/device/modalias".
        /// </summary>
        public string DiskID = File.ReadAllText(Array.Find(new string[] { "/sys/block/vda", "/sys/block/sda", "/sys/block/hda" }, Directory.Exists) + "/device/modalias").Trim();
        public static Computer Instance()
        {
            return new Computer();
        }
    }
}

namespace Torlalin.Common.Permission
{
    public class SecurityBuilder
    {
        public string DesKey;
        public string Md5Key;
        public int PropertyId;
        public string APIUrl;
        public string SendGetRequest(string parameter, string method)
        {
            // parameter must already be query text in name=value form, since it is appended after
            // propertyId without encoding.
            return new System.Net.WebClient().DownloadString(APIUrl + "/" + method + "?propertyId=" + PropertyId + "&" + parameter);
        }
    }
}
