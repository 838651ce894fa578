// The start of UID02603B: a stand-in for the framework's web host, which can't be had. It does the
// host's part and no more: signs in the logon it is given, builds a request from a query string,
// runs the screen's action (OnInit, Process, Render) and prints the page; or, as the lookup window,
// runs the model's Search and prints the list.
using System;
using System.IO;
using System.Security.Principal;
using System.Web;
using System.Web.UI;
using Mono.Data.Sqlite;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;

namespace Ixlelin.UserPanel
{
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2 || (args[0] != "page" && args[0] != "search"))
            {
                Console.Error.WriteLine("usage: UID02603BStart.exe page|search LOGON [QUERY]");
                return 2;
            }
            if (!File.Exists(ZZSetting.AppSettings["DbName"])) CreateDatabase(ZZSetting.AppSettings["DbName"]);
            string cQuery = args.Length > 2 ? args[2] : "";
            Console.Out.Write(args[0] == "page" ? Page(args[1], cQuery) : Search(args[1], cQuery));
            return 0;
        }

        /// <summary>
        /// Makes the database file from the schema that ships with the screen.
        /// </summary>
        public static void CreateDatabase(string cDbName)
        {
            using (StreamReader oReader = new StreamReader(typeof(UID02603BM).Assembly.GetManifestResourceStream("UID02603B.sql")))
            using (SqliteConnection oConnection = new SqliteConnection("Data Source=" + cDbName))
            {
                oConnection.Open();
                new SqliteCommand(oReader.ReadToEnd(), oConnection).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// One request of the page, cQuery as its query string, by the signed-in cLogon.
        /// </summary>
        public static string Page(string cLogon, string cQuery)
        {
            StringWriter oPage = new StringWriter();
            HttpContext objHttpContext = new HttpContext(new HttpRequest("UID02603B.aspx", "http://localhost/UID02603B.aspx", cQuery), new HttpResponse(oPage));
            objHttpContext.User = new GenericPrincipal(new GenericIdentity(cLogon), new string[0]);
            UID02603BUI objAction = new UID02603BUI();
            objAction.OnInit(objHttpContext);
            objAction.Process();
            objAction.Render(new HtmlTextWriter(oPage));
            return oPage.ToString();
        }

        /// <summary>
        /// The lookup list for T1/V1 to T3/V3 of cQuery, as the signed-in cLogon: the Wxf, or the refusal.
        /// </summary>
        public static string Search(string cLogon, string cQuery)
        {
            XEventArgs objEventArgs = new XEventArgs();
            objEventArgs.Data = HttpUtility.ParseQueryString(cQuery);
            objEventArgs.Top = 10;
            UID02603BM objModel = new UID02603BM();
            objModel.Trans = new StreamContext(ZZSetting.AppSettings["DbName"]);
            objModel.ZZLiveBlock = ZZSetting.AppSettings["ZZLiveBlock"];
            objModel.ZZLOGON_ID = cLogon;
            try
            {
                objModel.Initialize();
                UID02603BE rsUID02603BE = objModel.Search(objEventArgs, new UID02603BE());
                string cList = rsUID02603BE.Wxf.ToString();
                foreach (LogisticException oException in rsUID02603BE.Exceptions)
                {
                    cList += oException.Name + " " + oException.Logistic + " " + oException.Refx + Environment.NewLine;
                }
                return cList;
            }
            finally
            {
                objModel.Trans.Close();
            }
        }
    }
}
