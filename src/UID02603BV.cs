/*
 * Binds the UID02603B screen between an HTTP request and an HTML form. The constructor collects,
 * by reflection, the mapped properties of UID02603BE followed by four audit properties. OnInit
 * must run first, because every later read goes through the request it stores. After that,
 * setValue copies posted fields into Entity, and getValue snapshots Entity into oValues and
 * records the stage and view status in ZZPanels. Render writes the form only from that snapshot,
 * so getValue must precede it. Hidden inputs then carry the event state and ZZPanels back on the
 * next post.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Reflection;
using System.Collections.Generic;
using Ixlelin.Framework;
using Ixlelin.Framework.UI;
using Dot.StreamObject;


namespace Ixlelin.UserPanel
{
    /// <summary>
    /// The view of UID02603B: reads the request into the entity and the event fields, and writes the
    /// page, one HTML form that posts them back. ZZPanels travels in a hidden field.
    /// </summary>
    public class UID02603BV
    {
        /// <summary>
        /// Options of the ZZWebOption select, written after an empty option; the posted choice
        /// comes back in ZZWebOption.
        /// </summary>
        private static readonly string[] LOOKUP_COLUMNS = { "ZZLOOKUP_ANY_COLUMN", "ZNRIGHTM.ROLE_CODE", "ZNRIGHTM.UID_CODE",
            "ZNRIGHTM.ACCESS_RT_CODE01", "ZNRIGHTM.ACCESS_RT_CODE02", "ZNRIGHTM.ACCESS_RT_CODE03",
            "ZNRIGHTM.ACCESS_RT_CODE04", "ZNRIGHTM.ACCESS_RT_CODE05", "ZNRIGHTM.ACCESS_RT_CODE06" };
        /// <summary>
        /// Each entry becomes a submit button named ZZEventArgs, and only the clicked button's
        /// value is posted. "RETRIEVE,NEXT" has the form "ACTION,CODE"; "UPDATE" has the form
        /// "ACTION".
        /// </summary>
        private static readonly string[] EVENTS = { "RETRIEVE,FIRST", "RETRIEVE,PREV", "RETRIEVE,NEXT", "RETRIEVE,LAST",
            "RETRIEVE,LOOKUP", "RETRIEVE,CANCEL", "DEFAULT", "ADDNEW", "UPDATE", "DELETE" };
        /// <summary>
        /// Rendered with a readonly attribute, but only when their value is not a bool.
        /// </summary>
        private static readonly string[] READONLY = { "ROLE_NAME01", "UID_NAME01" };
        /// <summary>
        /// Appended to oFields after the mapped properties and also rendered read-only. setValue
        /// skips any of them that lack AttributeMapping, so a posted audit value is not written
        /// back.
        /// </summary>
        private static readonly string[] AUDIT = { "UZADD_DATE", "UZADD_USER", "UZCHG_DATE", "UZCHG_USER" };

        /// <summary>
        /// Null until OnInit, so Read, and with it setValue, throws a NullReferenceException if
        /// called earlier.
        /// </summary>
        private HttpRequest objRequest;
        private List<PropertyInfo> oFields = new List<PropertyInfo>();
        /// <summary>
        /// Keyed by property name, so a name that appears twice in oFields is shown once, with the
        /// later value.
        /// </summary>
        private Dictionary<string, object> oValues = new Dictionary<string, object>();

        public UID02603BE Entity = new UID02603BE();
        public List<LogisticException> Exceptions = new List<LogisticException>();
        public string DbName = "";
        public string ZZLiveBlock = "";
        public string ZZLOGON_ID = "";
        public string ZZEventArgs = "";
        public string ZZEventOpts = "";
        public string ZZEventStage = "";
        public string ZZEventStatus = "";
        public string ZZVIEW_STATUS_CODE = "";
        public string ZZVIEW_STAGEU_CODE = "";
        public string ZZLookup = "";
        public string ZZWebOption = "";
        /// <summary>
        /// Empty until OnInit replaces it with the decoded posted ZZPanels string.
        /// </summary>
        public WebPanels ZZPanels = new WebPanels("");

        public UID02603BV()
        {
            // The entity's mapped fields, then the audit fields, as the page shows them.
            foreach (PropertyInfo oProperty in typeof(UID02603BE).GetProperties())
            {
                if (Attribute.IsDefined(oProperty, typeof(AttributeMapping))) oFields.Add(oProperty);
            }
            foreach (string cName in AUDIT)
            {
                // Each AUDIT name must be a public property of UID02603BE. GetProperty returns
                // null otherwise, and getValue then fails on that null entry.
                oFields.Add(typeof(UID02603BE).GetProperty(cName));
            }
        }

        public void OnInit(HttpContext objHttpContext)
        {
            objRequest = objHttpContext.Request;
            ZZLOGON_ID = objHttpContext.User.Identity.Name;
            // Unlike ZZLiveBlock, this gets no "" fallback and stays null when the setting is
            // absent.
            DbName = ZZSetting.AppSettings["DbName"];
            ZZLiveBlock = ZZSetting.AppSettings["ZZLiveBlock"] ?? "";
            ZZEventArgs = Read("ZZEventArgs");
            ZZEventOpts = Read("ZZEventOpts");
            ZZEventStage = Read("ZZEventStage");
            ZZEventStatus = Read("ZZEventStatus");
            ZZVIEW_STATUS_CODE = Read("ZZVIEW_STATUS_CODE");
            ZZVIEW_STAGEU_CODE = Read("ZZVIEW_STAGEU_CODE");
            ZZLookup = Read("ZZLookup");
            ZZWebOption = Read("ZZWebOption");
            // Each '|' part is Base64-decoded; a part that is not valid Base64 makes the
            // constructor throw a FormatException.
            ZZPanels = new WebPanels(Read("ZZPanels"));
        }

        private string Read(string cName)
        {
            // The HttpRequest indexer looks through query string, form, cookies and server
            // variables; an absent name yields "".
            return objRequest[cName] ?? "";
        }

        /// <summary>
        /// Fills the entity's mapped fields from the request; a flag is set when its checkbox is posted.
        /// </summary>
        public void setValue()
        {
            foreach (PropertyInfo oProperty in oFields)
            {
                if (!Attribute.IsDefined(oProperty, typeof(AttributeMapping))) continue;
                string cValue = Read(oProperty.Name);
                // A bool becomes true for any non-empty posted value. A checked box posts "Y" and
                // gives true; an unchecked box posts nothing, giving "" and false. Every other
                // mapped property receives the raw string, so it must be of type string.
                oProperty.SetValue(Entity, oProperty.PropertyType == typeof(bool) ? (object)(cValue != "") : cValue, null);
            }
        }

        /// <summary>
        /// Takes the entity's values for the page, and keeps the stage and view status in ZZPanels.
        /// </summary>
        public void getValue()
        {
            // Clearing first keeps fields from an earlier call out of the snapshot.
            oValues.Clear();
            foreach (PropertyInfo oProperty in oFields)
            {
                oValues[oProperty.Name] = oProperty.GetValue(Entity, null);
            }
            // Stored under panel "UID02603B"; the hidden field later carries Base64 of
            // "UID02603B.stage=<code>", with parts joined by '|'.
            ZZPanels["UID02603B", "stage"] = ZZVIEW_STAGEU_CODE;
            ZZPanels["UID02603B", "view_status"] = ZZVIEW_STATUS_CODE;
        }

        public void Render(HtmlTextWriter objTextWriter)
        {
            objTextWriter.AddAttribute("method", "post");
            objTextWriter.RenderBeginTag(HtmlTextWriterTag.Form);
            foreach (KeyValuePair<string, object> oValue in oValues)
            {
                objTextWriter.RenderBeginTag(HtmlTextWriterTag.Label);
                objTextWriter.WriteEncodedText(oValue.Key + " ");
                // Attributes added before Input attach to the input tag it opens, so "checked"
                // lands on the checkbox, whose value is "Y".
                if (oValue.Value is bool)
                {
                    if ((bool)oValue.Value) objTextWriter.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                    Input(objTextWriter, "checkbox", oValue.Key, "Y");
                }
                else
                {
                    if (Array.IndexOf(READONLY, oValue.Key) >= 0 || Array.IndexOf(AUDIT, oValue.Key) >= 0) objTextWriter.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "readonly");
                    // Convert.ToString gives "" for null and formats a date in the current
                    // culture.
                    Input(objTextWriter, "text", oValue.Key, Convert.ToString(oValue.Value));
                }
                objTextWriter.RenderEndTag();
                objTextWriter.WriteBreak();
                objTextWriter.WriteLine();
            }
            objTextWriter.RenderBeginTag(HtmlTextWriterTag.Label);
            objTextWriter.Write("ZZLookup ");
            Input(objTextWriter, "text", "ZZLookup", ZZLookup);
            objTextWriter.RenderEndTag();
            objTextWriter.AddAttribute(HtmlTextWriterAttribute.Name, "ZZWebOption");
            objTextWriter.RenderBeginTag(HtmlTextWriterTag.Select);
            // The empty option comes first; it is marked selected when ZZWebOption is "".
            Option(objTextWriter, "");
            foreach (string cColumn in LOOKUP_COLUMNS)
            {
                Option(objTextWriter, cColumn);
            }
            objTextWriter.RenderEndTag();
            objTextWriter.WriteBreak();
            objTextWriter.WriteLine();
            // Posts the entity's PK_DATA back under ZZEventOpts, in place of the ZZEventOpts value
            // read by OnInit.
            Input(objTextWriter, "hidden", "ZZEventOpts", Entity.PK_DATA);
            Input(objTextWriter, "hidden", "ZZEventStatus", ZZEventStatus);
            Input(objTextWriter, "hidden", "ZZEventStage", ZZEventStage);
            Input(objTextWriter, "hidden", "ZZVIEW_STATUS_CODE", ZZVIEW_STATUS_CODE);
            Input(objTextWriter, "hidden", "ZZVIEW_STAGEU_CODE", ZZVIEW_STAGEU_CODE);
            // Re-encodes every panel value, so values read on this request survive to the next
            // one.
            Input(objTextWriter, "hidden", "ZZPanels", ZZPanels.ToString());
            foreach (string cEvent in EVENTS)
            {
                Input(objTextWriter, "submit", "ZZEventArgs", cEvent);
            }
            // The list is written even when Exceptions is empty.
            objTextWriter.RenderBeginTag(HtmlTextWriterTag.Ul);
            foreach (LogisticException oException in Exceptions)
            {
                objTextWriter.RenderBeginTag(HtmlTextWriterTag.Li);
                objTextWriter.WriteEncodedText(oException.Name + " " + oException.Logistic + " " + oException.Refx);
                objTextWriter.RenderEndTag();
            }
            objTextWriter.RenderEndTag();
            // Closes the form begun at the top.
            objTextWriter.RenderEndTag();
            objTextWriter.WriteLine();
        }

        private void Input(HtmlTextWriter objTextWriter, string cType, string cName, string cValue)
        {
            objTextWriter.AddAttribute(HtmlTextWriterAttribute.Type, cType);
            objTextWriter.AddAttribute(HtmlTextWriterAttribute.Name, cName);
            objTextWriter.AddAttribute(HtmlTextWriterAttribute.Value, cValue);
            objTextWriter.RenderBeginTag(HtmlTextWriterTag.Input);
            objTextWriter.RenderEndTag();
        }

        private void Option(HtmlTextWriter objTextWriter, string cColumn)
        {
            // Marks the option equal to the posted choice, so the selection survives the post.
            if (cColumn == ZZWebOption) objTextWriter.AddAttribute(HtmlTextWriterAttribute.Selected, "selected");
            objTextWriter.AddAttribute(HtmlTextWriterAttribute.Value, cColumn);
            objTextWriter.RenderBeginTag(HtmlTextWriterTag.Option);
            objTextWriter.WriteEncodedText(cColumn);
            objTextWriter.RenderEndTag();
        }
    }
}
