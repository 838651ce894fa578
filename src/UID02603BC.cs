/*
 * Drives one web panel that reads and edits ZNRIGHTM rows keyed by ROLE_CODE and UID_CODE. OnInit
 * copies the database name, event arguments and view status from the view object into the base
 * action, and Process then opens a writable StreamContext, gives it to the model and calls
 * base.Process. Process rolls back and records an exception on any failure and closes the context
 * at the end. The handlers pass the view's entity to the matching model method. Default, Update,
 * AddNew and Delete commit only when that method returns no exceptions, and Render writes the
 * view's values out.
 */
using System;
using System.Web;
using Ixlelin;
using Dot;
using System.Collections.Generic;
using Ixlelin.Framework;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.UI.HTML;
using Dot.StreamObject;


namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Keeps one model (_UID02603BM) and one view (_UID02603BV). The view owns the entity, the
    /// panel context and the exception list that every handler writes back to.
    /// </summary>
    public class UID02603BUI : Ixlelin.Framework.Business.BaseAction
    {
        private const string ZFILE_NAME = "UID02603BC";
        private const string IXLELIN_EDITION = "MIN";

        /// <summary>
        /// Shared by OnRetrieve and OnUserDef, which each overwrite UDEF_CODE. Data entries are set
        /// only on the LOOKUP path, so on later calls in the same instance they keep their earlier
        /// values.
        /// </summary>
        private Ixlelin.Framework.Business.XEventArgs _XEventArgs = new Ixlelin.Framework.Business.XEventArgs();
        private UID02603BM _UID02603BM = new UID02603BM();
        private Ixlelin.Framework.UI.WebLookup objWebLookup = new Ixlelin.Framework.UI.WebLookup();
        private Ixlelin.Framework.UI.WebOption objWebOption = new Ixlelin.Framework.UI.WebOption();
        private Ixlelin.Framework.UI.WebCellsPanel oWebWxfPanel = new Ixlelin.Framework.UI.WebCellsPanel();
        private Ixlelin.Framework.ZZCaptions _Captions = new Ixlelin.Framework.ZZCaptions();
        private UID02603BV _UID02603BV = new UID02603BV();

        public UID02603BUI()
        {
        }

        /// <summary>
        /// Builds the query entity from the view and the panel context, calls the model's
        /// Retrieves, and applies the result only when its status comes back "Verified". Besides
        /// the named codes, it is also called with "NEXT" from OnDelete, which matches no branch.
        /// </summary>
        public override void OnRetrieve(string cDefined_Code)
        {
            _XEventArgs.UDEF_CODE = cDefined_Code;

            // The view's current entity is reused as the query template, so the fields set below
            // go into it directly.
            UID02603BE oUID02603BE = _UID02603BV.Entity;

            if (cDefined_Code == "LOOKUP")
            {
                if (_UID02603BV.ZZWebOption != "")
                {
                    // A named column searches only that column. The lookup text and column are
                    // saved in the panel context under "UID02603B" so ACTIVETAB can restore them.
                    if (_UID02603BV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
                    {
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02603BV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02603BV.ZZWebOption;

                        _UID02603BV.ZZPanels["UID02603B", "lookup"] = _UID02603BV.ZZLookup;
                        _UID02603BV.ZZPanels["UID02603B", "column"] = _UID02603BV.ZZWebOption;
                    }
                    else
                    {
                        // Builds a ';'-led list of eight ZNRIGHTM columns for an any-column
                        // search. The panel context stores the marker "ZZLOOKUP_ANY_COLUMN", not
                        // this list, so a restored tab gets the option back and the list is
                        // rebuilt on the next lookup.
                        string cLookupColumnName = "";

                        cLookupColumnName += ";ZNRIGHTM.ROLE_CODE";
                        cLookupColumnName += ";ZNRIGHTM.UID_CODE";
						
						cLookupColumnName += ";ZNRIGHTM.ACCESS_RT_CODE01";
                        cLookupColumnName += ";ZNRIGHTM.ACCESS_RT_CODE02";
                        cLookupColumnName += ";ZNRIGHTM.ACCESS_RT_CODE03";
                        cLookupColumnName += ";ZNRIGHTM.ACCESS_RT_CODE04";
                        cLookupColumnName += ";ZNRIGHTM.ACCESS_RT_CODE05";
                        cLookupColumnName += ";ZNRIGHTM.ACCESS_RT_CODE06";
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02603BV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = cLookupColumnName;

                        _UID02603BV.ZZPanels["UID02603B", "lookup"] = _UID02603BV.ZZLookup;
                        _UID02603BV.ZZPanels["UID02603B", "column"] = "ZZLOOKUP_ANY_COLUMN";
                    }
                }
				else
				{
                    // With no column chosen the lookup searches UID_CODE. The panel's "column"
                    // slot keeps the web option, which ACTIVETAB later reads back.
                    _XEventArgs.Data["LOOKUP_DATA"] = _UID02603BV.ZZLookup;
                    _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "UID_CODE";

                    _UID02603BV.ZZPanels["UID02603B", "lookup"] = _UID02603BV.ZZLookup;
                    _UID02603BV.ZZPanels["UID02603B", "column"] = _UID02603BV.ZZWebOption;
				}
            }
            else if (cDefined_Code == "PICKUP")
            {
				// Parses ZZEventOpts in the form PK_DATA produces: '|' between pairs, '=' between
				// key and value, and each pair Base64-decoded. For example, a row with ROLE_CODE
				// R1 and UID_CODE U7 yields the keys ROLE_CODE and UID_CODE with those values.
				Ixlelin.Framework.Util.Spliter oSpliter = new Ixlelin.Framework.Util.Spliter(_UID02603BV.ZZEventOpts);
				oSpliter.Separator   = '|';
				oSpliter.Separatorb  = '=';
				oSpliter.DecodeBase64 = true;
                oSpliter.Split();
            
				oUID02603BE.ROLE_CODE = oSpliter["ROLE_CODE"];
				oUID02603BE.UID_CODE = oSpliter["UID_CODE"];
				
            }
			else if (cDefined_Code == "ACTIVETAB")
            {
                // Restores the lookup text, column option and stage that an earlier LOOKUP saved
                // for this panel, plus the panel's view status.
                _UID02603BV.ZZLookup = _UID02603BV.ZZPanels["UID02603B", "lookup"];
                _UID02603BV.ZZWebOption = _UID02603BV.ZZPanels["UID02603B", "column"];
				_UID02603BV.ZZEventStage  = _UID02603BV.ZZPanels["UID02603B", "stage"];
                oWebWxfPanel.VIEW_STATUS = _UID02603BV.ZZPanels.getVContexts("UID02603B","view_status");
				
				oUID02603BE.ROLE_CODE = _UID02603BV.ZZPanels["UID02603A","XROLE_CODE"];
				  
				
            }
            
            // Runs for every code and replaces any ROLE_CODE set above, PICKUP's included, with
            // XROLE_CODE from the UID02603A panel context. The query is therefore always scoped to
            // that role.
            oUID02603BE.ROLE_CODE = _UID02603BV.ZZPanels["UID02603A","XROLE_CODE"];
           
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");                           				
            // Success is judged by DATA_STATUS_CODE, not by the exception count. The entity's
            // default status is "Unproven", so the view keeps its old entity unless the model sets
            // "Verified".
            UID02603BE rsUID02603BE = _UID02603BM.Retrieves(_XEventArgs, oUID02603BE);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + rsUID02603BE.DATA_STATUS_CODE);                       	
			
			foreach(LogisticException oException in rsUID02603BE.Exceptions)
			{
				ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oException.Name + " - " + oException.Logistic + " - " + oException.Refx);
			}
			
			ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + rsUID02603BE.Exceptions.Count);
			ZZTrace.Debug(ZFILE_NAME, rsUID02603BE.ROLE_CODE);
            ZZTrace.Debug(ZFILE_NAME, rsUID02603BE.UID_CODE);

			// Both branches do the same thing: on "Verified" they replace the view's entity and
			// copy the event status and stage into the view's status fields.
			if (cDefined_Code == "LOOKUP")
			{
				if (rsUID02603BE.DATA_STATUS_CODE == "Verified")
				{		
					_UID02603BV.Entity = rsUID02603BE;
					
					_UID02603BV.ZZVIEW_STATUS_CODE = _UID02603BV.ZZEventStatus;
					_UID02603BV.ZZVIEW_STAGEU_CODE = _UID02603BV.ZZEventStage;
				}
			}
			else
			{			
				if (rsUID02603BE.DATA_STATUS_CODE == "Verified")
				{		
					_UID02603BV.Entity = rsUID02603BE;
					
					_UID02603BV.ZZVIEW_STATUS_CODE = _UID02603BV.ZZEventStatus;
					_UID02603BV.ZZVIEW_STAGEU_CODE = _UID02603BV.ZZEventStage;
				}
			}

            // Always replaces the view's exception list with the retrieve result's list, even when
            // the entity was not applied.
            _UID02603BV.Exceptions = rsUID02603BE.Exceptions;
        }

        /// <summary>
        /// Asks the model for default values based on the current entity. Only with an empty
        /// exception list does it commit, store the result and update the view status and stage.
        /// The exception list is copied back either way.
        /// </summary>
        public override void OnDefault()
        {
            UID02603BE rsUID02603BE = _UID02603BM.Default(_UID02603BV.Entity);
            if (rsUID02603BE.Exceptions.Count == 0)
            {
                 Trans.Commit();
    
                 _UID02603BV.Entity = rsUID02603BE;
      
                 _UID02603BV.ZZVIEW_STATUS_CODE = _UID02603BV.ZZEventStatus;
                 _UID02603BV.ZZVIEW_STAGEU_CODE = _UID02603BV.ZZEventStage;
            }
            _UID02603BV.Exceptions = rsUID02603BE.Exceptions;
        }

        /// <summary>
        /// Same flow as OnDefault, but it calls Update and traces the returned status and each
        /// exception before deciding whether to commit.
        /// </summary>
        public override void OnUpdate()
        {
            UID02603BE rsUID02603BE = _UID02603BM.Update(_UID02603BV.Entity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + rsUID02603BE.DATA_STATUS_CODE);                       	
			
			foreach(LogisticException oException in rsUID02603BE.Exceptions)
			{
				ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oException.Name + " - " + oException.Logistic + " - " + oException.Refx);
			}
			
			ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + rsUID02603BE.Exceptions.Count);
			
            if (rsUID02603BE.Exceptions.Count == 0)
            {
                 Trans.Commit();

                 _UID02603BV.Entity = rsUID02603BE;
      
                 _UID02603BV.ZZVIEW_STATUS_CODE = _UID02603BV.ZZEventStatus;
                 _UID02603BV.ZZVIEW_STAGEU_CODE = _UID02603BV.ZZEventStage;
            }
            _UID02603BV.Exceptions = rsUID02603BE.Exceptions;
        }

        /// <summary>
        /// Same commit-on-no-exceptions flow for inserts. On failure the view keeps the entity the
        /// user entered, and the model's exceptions are shown.
        /// </summary>
        public override void OnAddNew()
        {
            UID02603BE rsUID02603BE = _UID02603BM.AddNew(_UID02603BV.Entity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + rsUID02603BE.DATA_STATUS_CODE);                       	
			
			foreach(LogisticException oException in rsUID02603BE.Exceptions)
			{
				ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oException.Name + " - " + oException.Logistic + " - " + oException.Refx);
			}
			
			ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + rsUID02603BE.Exceptions.Count);
			
            if (rsUID02603BE.Exceptions.Count == 0)
            {
                 Trans.Commit();

                 _UID02603BV.Entity = rsUID02603BE;

                 _UID02603BV.ZZVIEW_STATUS_CODE = _UID02603BV.ZZEventStatus;
                 _UID02603BV.ZZVIEW_STAGEU_CODE = _UID02603BV.ZZEventStage;
            }

            _UID02603BV.Exceptions = rsUID02603BE.Exceptions;
        }

        /// <summary>
        /// After a committed delete, OnRetrieve("NEXT") reloads the view's entity, matching none of
        /// OnRetrieve's named branches.
        /// </summary>
        public override void OnDelete()
        {
            UID02603BE rsUID02603BE = _UID02603BM.Delete(_UID02603BV.Entity);
            if (rsUID02603BE.Exceptions.Count == 0)
            {
                Trans.Commit();

                OnRetrieve("NEXT");

                _UID02603BV.ZZVIEW_STATUS_CODE = _UID02603BV.ZZEventStatus;
                _UID02603BV.ZZVIEW_STAGEU_CODE = _UID02603BV.ZZEventStage;
            }
            // Replaces whatever exception list OnRetrieve("NEXT") just set with the delete
            // result's list.
            _UID02603BV.Exceptions = rsUID02603BE.Exceptions;
        }
                        

		/// <summary>
		/// Passes the action and defined codes, the view's current status and the fixed sender
		/// "UID02603B" to the model's UserDefine. The entity and view codes are replaced only when
		/// no exceptions come back, and this handler makes no Commit call.
		/// </summary>
		public override void OnUserDef(string cAction_Code, string cDefined_Code)
        {
            _XEventArgs.UDEF_CODE = cDefined_Code;
            _XEventArgs.Events    = cAction_Code;
            // Read before the call, because the success path below overwrites ZZVIEW_STATUS_CODE
            // with ZZEventStatus.
            _XEventArgs.STATUS_CODE  =  _UID02603BV.ZZVIEW_STATUS_CODE;
            _XEventArgs.Sender = "UID02603B";

            UID02603BE rsUID02603BE = _UID02603BM.UserDefine(_XEventArgs, _UID02603BV.Entity);
            if (rsUID02603BE.Exceptions.Count == 0)
            {
                _UID02603BV.Entity = rsUID02603BE;
    
                _UID02603BV.ZZVIEW_STATUS_CODE = _UID02603BV.ZZEventStatus;
                _UID02603BV.ZZVIEW_STAGEU_CODE = _UID02603BV.ZZEventStage;

				ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
            }
            _UID02603BV.Exceptions = rsUID02603BE.Exceptions;
        }
        
        /// <summary>
        /// Handlers call Trans.Commit, and the model uses the same Trans, so both depend on the
        /// context created here. DbName comes from OnInit.
        /// </summary>
        public override void Process()
        {
            try
            {
                Trans = new StreamContext(DbName);
                Trans.Writeable = true;
    
                _UID02603BM.Trans = Trans;
                // The model gets the transaction and ZZLiveBlock and is initialized before
                // base.Process runs, so it is ready for any handler.
                _UID02603BM.ZZLiveBlock = _UID02603BV.ZZLiveBlock;
                _UID02603BM.Initialize();
                base.Process();

                ZZTrace.Debug(ZFILE_NAME, "Process");
            }
            catch (LogisticException e)
            {
                // A LogisticException is added to the view as it is. A rollback failure is logged
                // and does not replace the recorded error.
                _UID02603BV.Exceptions.Add(e);
                ZZTrace.Error(ZFILE_NAME, e);
    
                try
                {
                    Trans.RollBack();
                }
                catch(Exception e1)
                {
                    ZZTrace.Error(ZFILE_NAME, e1);                 
                }
            }
            catch(Exception e)
            { 
                // Other exception types are wrapped as a LogisticException with sender
                // "UID02603B", the exception type name and its message, so the view shows a single
                // exception type. A rollback failure here is swallowed without logging.
                _UID02603BV.Exceptions.Add(new LogisticException("UID02603B", e.GetType().Name, e.Message));
                ZZTrace.Error(ZFILE_NAME, e);
    
                try
                {
                    Trans.RollBack();
                }
                catch(Exception)
                {
                }
            }
            finally
            {
                // Trans is assigned first inside try. If the StreamContext constructor throws,
                // Trans is not set here and there is nothing to close.
                if (Trans != null)
                {
                    Trans.Close();
                }
                ZZTrace.Debug(ZFILE_NAME, "Finally");
            }
        }

        /// <summary>
        /// Must run before Process, because Process builds its StreamContext from the DbName copied
        /// here. The view is initialized from the HttpContext first so that its values exist to
        /// copy.
        /// </summary>
        public override void OnInit(HttpContext objHttpContext)
        {
            _UID02603BV.OnInit(objHttpContext);

            DbName = _UID02603BV.DbName;
            ZZEventArgs = _UID02603BV.ZZEventArgs;
            ZZVIEW_STATUS_CODE = _UID02603BV.ZZVIEW_STATUS_CODE;
            // The model receives the logon id directly from the view.
            _UID02603BM.ZZLOGON_ID = _UID02603BV.ZZLOGON_ID;
            _UID02603BV.setValue();

		}

        /// <summary>
        /// getValue runs before Render so the view is refreshed before it is written out.
        /// </summary>
        public override void Render(System.Web.UI.HtmlTextWriter objTextWriter)
        {
            _UID02603BV.getValue();
            _UID02603BV.Render(objTextWriter);
        }
    }
    
    
    
    
    /// <summary>
    /// One ZNRIGHTM row plus bookkeeping fields. Properties carrying AttributeMapping name their
    /// table and column, and ROLE_NAME01 and UID_NAME01 map to a table named VARIABLE instead of
    /// ZNRIGHTM.
    /// </summary>
    public class UID02603BE : Dot.StreamObject.EntityObject
    {
        private string _ROLE_CODE = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ROLE_CODE")]
        public string ROLE_CODE
        {
            get { return _ROLE_CODE; }
            set { _ROLE_CODE = value; }
        }
        private string _ROLE_NAME01 = "";
        [Dot.StreamObject.AttributeMapping(TableName = "VARIABLE", ColumnName = "ROLE_NAME01")]
        public string ROLE_NAME01
        {
            get { return _ROLE_NAME01; }
            set { _ROLE_NAME01 = value; }
        }
        private string _UID_CODE = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "UID_CODE")]
        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }
        private string _UID_NAME01 = "";
        [Dot.StreamObject.AttributeMapping(TableName = "VARIABLE", ColumnName = "UID_NAME01")]
        public string UID_NAME01
        {
            get { return _UID_NAME01; }
            set { _UID_NAME01 = value; }
        }
        private bool _ALLOW_ACCESS = false;
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ALLOW_ACCESS")]
        public bool ALLOW_ACCESS
        {
            get { return _ALLOW_ACCESS; }
            set { _ALLOW_ACCESS = value; }
        }
        private bool _ALLOW_ADDNEW = false;
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ALLOW_ADDNEW")]
        public bool ALLOW_ADDNEW
        {
            get { return _ALLOW_ADDNEW; }
            set { _ALLOW_ADDNEW = value; }
        }
        private bool _ALLOW_UPDATE = false;
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ALLOW_UPDATE")]
        public bool ALLOW_UPDATE
        {
            get { return _ALLOW_UPDATE; }
            set { _ALLOW_UPDATE = value; }
        }
        private bool _ALLOW_DELETE = false;
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ALLOW_DELETE")]
        public bool ALLOW_DELETE
        {
            get { return _ALLOW_DELETE; }
            set { _ALLOW_DELETE = value; }
        }
        private string _ACCESS_RT_CODE01 = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ACCESS_RT_CODE01")]
        public string ACCESS_RT_CODE01
        {
            get { return _ACCESS_RT_CODE01; }
            set { _ACCESS_RT_CODE01 = value; }
        }
        private string _ACCESS_RT_CODE02 = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ACCESS_RT_CODE02")]
        public string ACCESS_RT_CODE02
        {
            get { return _ACCESS_RT_CODE02; }
            set { _ACCESS_RT_CODE02 = value; }
        }
        private string _ACCESS_RT_CODE03 = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ACCESS_RT_CODE03")]
        public string ACCESS_RT_CODE03
        {
            get { return _ACCESS_RT_CODE03; }
            set { _ACCESS_RT_CODE03 = value; }
        }
        private string _ACCESS_RT_CODE04 = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ACCESS_RT_CODE04")]
        public string ACCESS_RT_CODE04
        {
            get { return _ACCESS_RT_CODE04; }
            set { _ACCESS_RT_CODE04 = value; }
        }
        private string _ACCESS_RT_CODE05 = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ACCESS_RT_CODE05")]
        public string ACCESS_RT_CODE05
        {
            get { return _ACCESS_RT_CODE05; }
            set { _ACCESS_RT_CODE05 = value; }
        }
        private string _ACCESS_RT_CODE06 = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ACCESS_RT_CODE06")]
        public string ACCESS_RT_CODE06
        {
            get { return _ACCESS_RT_CODE06; }
            set { _ACCESS_RT_CODE06 = value; }
        }
        
        /// <summary>
        /// Filled by the model, then handed to the view by the handlers. An empty list is what
        /// Default, Update, AddNew, Delete and UserDef treat as success.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();

        private string _DATA_ATVT_CODE = "";
        /// <summary>
        /// Starts as "Unproven". OnRetrieve applies a result only when this reads "Verified".
        /// </summary>
        private string _DATA_STATUS_CODE = "Unproven";
        private string _ATVT_CODE = "";
        private string _P_DATA = "";
        private Dot.StreamObject.Wxf _Wxf = new Dot.StreamObject.Wxf();
        private string _USECURITY_CODE1 = "";
        private string _USECURITY_CODE2 = "";
        private string _USECURITY_CODE3 = "";
        private string _USECURITY_CODE4 = "";
        private string _USECURITY_CODE5 = "";
        private string _USECURITY_CODE6 = "";
        private int _USECURITY_RIGHT = 50;
        private string _UZADD_DATE = "";
        private string _UZADD_USER = "";
        private string _UZCHG_DATE = "";
        private string _UZCHG_USER = "";
        
        public string DATA_STATUS_CODE
        {
            get { return _DATA_STATUS_CODE; }
            set { _DATA_STATUS_CODE = value; }
        }

        public string DATA_ATVT_CODE
        {
            get { return _DATA_ATVT_CODE; }
            set { _DATA_ATVT_CODE = value; }
        }
        
        public string ATVT_CODE
        {
            get { return _ATVT_CODE; }
            set { _ATVT_CODE = value; }
        }

		public string P_DATA
		{
            get { return _P_DATA; }
            set { _P_DATA = value; }
		}

        public Dot.StreamObject.Wxf Wxf
        {
            get { return _Wxf; }
            set { _Wxf = value; }
        }		

		/// <summary>
		/// Key for the row in the format that the PICKUP branch of OnRetrieve parses. Each
		/// "name=value" pair is Base64-encoded separately and the two are joined with '|', so
		/// values may contain '|' or '=' without breaking the split.
		/// </summary>
		public string PK_DATA
		{
			get
			{
				return ZZGeneral.Base64Encoder("ROLE_CODE=" + ROLE_CODE) + "|" + ZZGeneral.Base64Encoder("UID_CODE=" + UID_CODE);
			}
		}
        public string USECURITY_CODE1
        {
            get { return _USECURITY_CODE1; }
            set { _USECURITY_CODE1 = value; }
        }

        public string USECURITY_CODE2
        {
            get { return _USECURITY_CODE2; }
            set { _USECURITY_CODE2 = value; }
        }

        public string USECURITY_CODE3
        {
            get { return _USECURITY_CODE3; }
            set { _USECURITY_CODE3 = value; }
        }

        public string USECURITY_CODE4
        {
            get { return _USECURITY_CODE4; }
            set { _USECURITY_CODE4 = value; }
        }

        public string USECURITY_CODE5
        {
            get { return _USECURITY_CODE5; }
            set { _USECURITY_CODE5 = value; }
        }

        public string USECURITY_CODE6
        {
            get { return _USECURITY_CODE6; }
            set { _USECURITY_CODE6 = value; }
        }

        public int USECURITY_RIGHT
        {
            get { return _USECURITY_RIGHT; }
            set { _USECURITY_RIGHT = value; }
        }

        public string UZADD_DATE
        {
            get { return _UZADD_DATE; }
            set { _UZADD_DATE = value; }
        }

        public string UZADD_USER
        {
            get { return _UZADD_USER; }
            set { _UZADD_USER = value; }
        }

        public string UZCHG_DATE
        {
            get { return _UZCHG_DATE; }
            set { _UZCHG_DATE = value; }
        }

        public string UZCHG_USER
        {
            get { return _UZCHG_USER; }
            set { _UZCHG_USER = value; }
        }
    }
}
