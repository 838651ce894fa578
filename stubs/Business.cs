// Stand-in for the maker's framework Ixlelin.Framework.Business and Ixlelin.Framework.UI, which can't be
// had: the action and model bases, the event arguments, the web controls and the panels that a page carries.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
    public class XEventArgs
    {
        public string UDEF_CODE { get; set; }
        public string Events { get; set; }
        public string STATUS_CODE { get; set; }
        public string Sender { get; set; }
        public int Top { get; set; }
        public NameValueCollection Data = new NameValueCollection();
    }

    public class BLogic
    {
        public StreamContext Trans { get; set; }
        public string ZZLiveBlock { get; set; }
        public string ZZLOGON_ID { get; set; }
    }

    /// <summary>
    /// The action of one screen. The host calls OnInit, Process and Render once a request; Process
    /// dispatches ZZEventArgs, "ACTION" or "ACTION,CODE", to its handler.
    /// </summary>
    public abstract class BaseAction
    {
        public StreamContext Trans { get; set; }
        public string DbName { get; set; }
        public string ZZEventArgs { get; set; }
        public string ZZVIEW_STATUS_CODE { get; set; }

        public virtual void OnInit(HttpContext objHttpContext) { }
        public virtual void Render(HtmlTextWriter objTextWriter) { }
        public virtual void OnRetrieve(string cDefined_Code) { }
        public virtual void OnDefault() { }
        public virtual void OnAddNew() { }
        public virtual void OnUpdate() { }
        public virtual void OnDelete() { }
        public virtual void OnUserDef(string cAction_Code, string cDefined_Code) { }

        public virtual void Process()
        {
            string[] cParts = (ZZEventArgs ?? "").Split(new char[] { ',' }, 2);
            switch (cParts[0])
            {
                case "ADDNEW": OnAddNew(); break;
                case "UPDATE": OnUpdate(); break;
                case "DELETE": OnDelete(); break;
                case "DEFAULT": OnDefault(); break;
                case "RETRIEVE":
                    if (cParts.Length > 1) OnRetrieve(cParts[1]);
                    break;
                default:
                    if (cParts.Length > 1) OnUserDef(cParts[0], cParts[1]);
                    break;
            }
        }
    }
}

namespace Ixlelin.Framework.UI
{
    public class WebLookup
    {
    }

    public class WebOption
    {
    }

    public class WebCellsPanel
    {
        public string VIEW_STATUS { get; set; }
    }

    /// <summary>
    /// Values kept by panel and key, that travel with the page as one string: the Base64 of each
    /// "panel.key=value", joined with '|'. A missing value reads as empty.
    /// </summary>
    public class WebPanels
    {
        private Spliter oSpliter;

        public WebPanels(string cPanels)
        {
            oSpliter = new Spliter(cPanels);
            oSpliter.Separator = '|';
            oSpliter.Separatorb = '=';
            oSpliter.DecodeBase64 = true;
            oSpliter.Split();
        }

        public string this[string cPanel, string cKey]
        {
            get { return oSpliter[cPanel + "." + cKey]; }
            set { oSpliter.oValues[cPanel + "." + cKey] = value ?? ""; }
        }

        public string getVContexts(string cPanel, string cKey)
        {
            return this[cPanel, cKey];
        }

        public override string ToString()
        {
            List<string> oParts = new List<string>();
            foreach (KeyValuePair<string, string> oValue in oSpliter.oValues)
            {
                oParts.Add(ZZGeneral.Base64Encoder(oValue.Key + "=" + oValue.Value));
            }
            return string.Join("|", oParts);
        }
    }
}

namespace Ixlelin.Framework.UI.HTML
{
}
