/*
 * Maintains rows of the ZNRIGHTM table, each keyed by ROLE_CODE plus UID_CODE and carrying four
 * ALLOW_ flags and six ACCESS_RT_CODE values, which are exchanged with callers through UID02603BE
 * entities. Initialize must run first, because it hands the transaction, logon id and live block
 * to the ZZDefault, XConvert, permission and setting helpers that the later calls use. Verify
 * checks the codes against ZNROLETM, ZUPRGHDM and ZNRTCDTM, and AddNew and Update both run it
 * before writing. Default fills empty fields, Search lists rows from query QID02603B into a Wxf,
 * and Retrieves pages through rows or looks one up. Errors go back as LogisticException entries in
 * the entity's Exceptions list, and the query fields and _DataPermission.TABLE_NAME are scratch
 * state that each step sets before it uses them.
 */
namespace Ixlelin.UserPanel{
	using System;
	using System.Web;
	using System.Data;
	using System.Security.Cryptography;
	using System.IO;
	using System.Collections.Generic;
	using Dot.StreamObject;
	using Ixlelin.Framework.Business;
	using Ixlelin.Framework.Util;
	using Ixlelin.Framework;
	using Ixlelin.Entity;

/// <summary>
/// Trans, ZZLiveBlock and ZZLOGON_ID come from BLogic and must already hold their values when
/// Initialize copies them out to the helpers.
/// </summary>
public class UID02603BM : BLogic
{
	/// <summary>
	/// Run this after the inherited Trans, ZZLiveBlock and ZZLOGON_ID are set, because it only
	/// passes their current values on to the helpers. _DocsPermission gets no logon id here because
	/// each of its AccessRight calls receives ZZLOGON_ID directly.
	/// </summary>
	public void Initialize() {
		this.objDefault.ZZLiveBlock = this.ZZLiveBlock;
		this.objDefault.Trans = this.Trans;
		this.objDefault.ZZLOGON_ID = this.ZZLOGON_ID;
		this._Convert.ZZLiveBlock = this.ZZLiveBlock;
		this._Convert.Trans = this.Trans;
		this._DataPermission.ZZLiveBlock = this.ZZLiveBlock;
		this._DataPermission.Trans = this.Trans;
		// TABLE_NAME chooses the table that the next permission call works on. It starts as
		// ZNRIGHTM, and the lookups below switch it to ZNROLETM, ZUPRGHDM or ZNRTCDTM just before
		// each AccessCondition call.
		this._DataPermission.TABLE_NAME = "ZNRIGHTM";
		this._DataPermission.ZZLOGON_ID = this.ZZLOGON_ID;
		// DataAccessRight runs once here with ZNRIGHTM selected. AddNew selects ZNRIGHTM and runs
		// it again right before it reads ACCESS_AUTH.
		this._DataPermission.DataAccessRight();
		this._DocsPermission.ZZLiveBlock = this.ZZLiveBlock;
		this._DocsPermission.Trans = this.Trans;
		this._Setting.ZZLOGON_ID = this.ZZLOGON_ID;
		this._Setting.Trans = this.Trans;
	}
	#region Fields
	/// <summary>
	/// Tag passed to every ZZTrace.Debug call, so each trace line shows which class wrote it.
	/// </summary>
	private const string ZFILE_NAME = "UID02603BM";
	private const string IXLELIN_EDITION = "MIN";
	/// <summary>
	/// Supplies the per-field values used by Default. The constructor sets its UID_CODE, and
	/// Initialize gives it the transaction and logon id.
	/// </summary>
	private Ixlelin.Framework.ZZDefault objDefault = new Ixlelin.Framework.ZZDefault();
	/// <summary>
	/// Scratch query objects shared by all lookup blocks. Each block builds a new CriteriaRetrieve
	/// and Condition and reassigns the container before reading it, so no value carries over from
	/// one call to the next.
	/// </summary>
	CriteriaRetrieve objRetrieveEntity;
	List<EntityObject> objEntityContainer;
	Condition objCondition;
	/// <summary>
	/// Adds row-level restrictions to a Condition through AccessCondition, UpdateCondition and
	/// DeleteCondition, and fills ACCESS_AUTH through DataAccessRight; every use here sets or
	/// relies on TABLE_NAME first.
	/// </summary>
	ZZDataPermission _DataPermission = new ZZDataPermission();
	/// <summary>
	/// Checks rights on screen code UID02603B by action name: ACCESS, ADDNEW, UPDATE or DELETE.
	/// </summary>
	ZZDocsPermission _DocsPermission = new ZZDocsPermission();
	/// <summary>
	/// Read only by Retrieves, for the ZZOrderByAsc switch that sets the sort direction.
	/// </summary>
	ZZSetting _Setting = new ZZSetting();
	/// <summary>
	/// Turns the ZADD_DATE and ZCHG_DATE values into the string fields UZADD_DATE and UZCHG_DATE.
	/// </summary>
	XConvert _Convert = new XConvert();
	#endregion
	public UID02603BM(){
		// Set before any Default call. It uses the same UID02603B code that the permission checks
		// and Search pass, not the class name.
		this.objDefault.UID_CODE = "UID02603B";
	}
	#region Interface 存檔前,存檔時欄位檢核
	/******************************************************
	*$Method     :<b>UID02603BE Verify(UID02603BE _Entity)<b>
	*$Description:前端欄位檢核
	*$Parameters :_Entity,欄位值
    *$Return     : UID02603BE
	******************************************************/
	public UID02603BE Verify(UID02603BE _Entity) {
		// ROLE_CODE and UID_CODE must be non-null on entry, because Trim runs before the empty
		// check. Trimming first means a value made only of spaces is reported as DataMiss.
		_Entity.ROLE_CODE = _Entity.ROLE_CODE.Trim();
		_Entity.UID_CODE = _Entity.UID_CODE.Trim();
        //====[Verify Required]====
		if (Util.IsNullOrEmpty(_Entity.ROLE_CODE)) {
            _Entity.Exceptions.Add(new LogisticException("ROLE_CODE","DataMiss",""));
		}
		if (Util.IsNullOrEmpty(_Entity.UID_CODE)) {
            _Entity.Exceptions.Add(new LogisticException("UID_CODE","DataMiss",""));
		}
        //====[Verify Table_ZNROLETM]====
		if (!Util.IsNullOrEmpty(_Entity.ROLE_CODE)) {
			// A code is accepted only when a row exists and its Verified flag is set. The field is
			// then rewritten with the stored ROLE_CODE, so later steps save the table's value
			// rather than the typed one. Top is 1 because only the first match is read.
			objRetrieveEntity = new CriteriaRetrieve(typeof(ZNROLETMEntity));
			objRetrieveEntity.Top = 1;
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("ROLE_CODE",_Entity.ROLE_CODE);
			// TABLE_NAME must be switched before AccessCondition so the restriction added to
			// objCondition is built for ZNROLETM. The blocks below repeat this step for their own
			// tables.
			_DataPermission.TABLE_NAME = "ZNROLETM";
			_DataPermission.AccessCondition(objCondition);
			objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
			if (objEntityContainer.Count == 0) {
	            _Entity.Exceptions.Add(new LogisticException("ROLE_CODE","DataNotFd",_Entity.ROLE_CODE));
			}else{
				ZNROLETMEntity oZNROLETMEntity = ((ZNROLETMEntity)(objEntityContainer[0]));
				if (oZNROLETMEntity.Verified) {
					_Entity.ROLE_CODE = oZNROLETMEntity.ROLE_CODE;
				}else{
		            _Entity.Exceptions.Add(new LogisticException("ROLE_CODE","DataNotFd",_Entity.ROLE_CODE));
				}
			}
		}
        //====[Verify Table_ZUPRGHDM]====
		if (!Util.IsNullOrEmpty(_Entity.UID_CODE)) {
			// Same pattern for UID_CODE against ZUPRGHDM. A missing row and an unverified row both
			// give DataNotFd, with the rejected value as the third argument.
			objRetrieveEntity = new CriteriaRetrieve(typeof(ZUPRGHDMEntity));
			objRetrieveEntity.Top = 1;
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("UID_CODE",_Entity.UID_CODE);
			_DataPermission.TABLE_NAME = "ZUPRGHDM";
			_DataPermission.AccessCondition(objCondition);
			objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
			if (objEntityContainer.Count == 0) {
	            _Entity.Exceptions.Add(new LogisticException("UID_CODE","DataNotFd",_Entity.UID_CODE));
			}else{
				ZUPRGHDMEntity oZUPRGHDMEntity = ((ZUPRGHDMEntity)(objEntityContainer[0]));
				if (oZUPRGHDMEntity.Verified) {
					_Entity.UID_CODE = oZUPRGHDMEntity.UID_CODE;
				}else{
		            _Entity.Exceptions.Add(new LogisticException("UID_CODE","DataNotFd",_Entity.UID_CODE));
				}
			}
		}
        //====[Verify Table_ZNRTCDTM]====
		if (!Util.IsNullOrEmpty(_Entity.ACCESS_RT_CODE01)) {
			objRetrieveEntity = new CriteriaRetrieve(typeof(ZNRTCDTMEntity));
			objRetrieveEntity.Top = 1;
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("ACCESS_RT_CODE",_Entity.ACCESS_RT_CODE01);
			_DataPermission.TABLE_NAME = "ZNRTCDTM";
			_DataPermission.AccessCondition(objCondition);
			objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
			if (objEntityContainer.Count == 0) {
	            _Entity.Exceptions.Add(new LogisticException("ACCESS_RT_CODE01","DataNotFd",_Entity.ACCESS_RT_CODE01));
			}else{
				ZNRTCDTMEntity oZNRTCDTMEntity = ((ZNRTCDTMEntity)(objEntityContainer[0]));
				if (oZNRTCDTMEntity.Verified) {
					_Entity.ACCESS_RT_CODE01 = oZNRTCDTMEntity.ACCESS_RT_CODE;
				}else{
		            _Entity.Exceptions.Add(new LogisticException("ACCESS_RT_CODE01","DataNotFd",_Entity.ACCESS_RT_CODE01));
				}
			}
		}
		// Slot 02 repeats the slot 01 check; the six blocks differ only in the entity field and
		// the name given to the exception.
		if (!Util.IsNullOrEmpty(_Entity.ACCESS_RT_CODE02)) {
			objRetrieveEntity = new CriteriaRetrieve(typeof(ZNRTCDTMEntity));
			objRetrieveEntity.Top = 1;
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("ACCESS_RT_CODE",_Entity.ACCESS_RT_CODE02);
			_DataPermission.TABLE_NAME = "ZNRTCDTM";
			_DataPermission.AccessCondition(objCondition);
			objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
			if (objEntityContainer.Count == 0) {
	            _Entity.Exceptions.Add(new LogisticException("ACCESS_RT_CODE02","DataNotFd",_Entity.ACCESS_RT_CODE02));
			}else{
				ZNRTCDTMEntity oZNRTCDTMEntity = ((ZNRTCDTMEntity)(objEntityContainer[0]));
				if (oZNRTCDTMEntity.Verified) {
					_Entity.ACCESS_RT_CODE02 = oZNRTCDTMEntity.ACCESS_RT_CODE;
				}else{
		            _Entity.Exceptions.Add(new LogisticException("ACCESS_RT_CODE02","DataNotFd",_Entity.ACCESS_RT_CODE02));
				}
			}
		}
		// Slot 03. For example, if ACCESS_RT_CODE03 holds a code with no ZNRTCDTM row, one
		// DataNotFd entry tagged ACCESS_RT_CODE03 is added and the field keeps the entered value.
		if (!Util.IsNullOrEmpty(_Entity.ACCESS_RT_CODE03)) {
			objRetrieveEntity = new CriteriaRetrieve(typeof(ZNRTCDTMEntity));
			objRetrieveEntity.Top = 1;
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("ACCESS_RT_CODE",_Entity.ACCESS_RT_CODE03);
			_DataPermission.TABLE_NAME = "ZNRTCDTM";
			_DataPermission.AccessCondition(objCondition);
			objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
			if (objEntityContainer.Count == 0) {
	            _Entity.Exceptions.Add(new LogisticException("ACCESS_RT_CODE03","DataNotFd",_Entity.ACCESS_RT_CODE03));
			}else{
				ZNRTCDTMEntity oZNRTCDTMEntity = ((ZNRTCDTMEntity)(objEntityContainer[0]));
				if (oZNRTCDTMEntity.Verified) {
					_Entity.ACCESS_RT_CODE03 = oZNRTCDTMEntity.ACCESS_RT_CODE;
				}else{
		            _Entity.Exceptions.Add(new LogisticException("ACCESS_RT_CODE03","DataNotFd",_Entity.ACCESS_RT_CODE03));
				}
			}
		}
		// Slot 04, same rules.
		if (!Util.IsNullOrEmpty(_Entity.ACCESS_RT_CODE04)) {
			objRetrieveEntity = new CriteriaRetrieve(typeof(ZNRTCDTMEntity));
			objRetrieveEntity.Top = 1;
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("ACCESS_RT_CODE",_Entity.ACCESS_RT_CODE04);
			_DataPermission.TABLE_NAME = "ZNRTCDTM";
			_DataPermission.AccessCondition(objCondition);
			objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
			if (objEntityContainer.Count == 0) {
	            _Entity.Exceptions.Add(new LogisticException("ACCESS_RT_CODE04","DataNotFd",_Entity.ACCESS_RT_CODE04));
			}else{
				ZNRTCDTMEntity oZNRTCDTMEntity = ((ZNRTCDTMEntity)(objEntityContainer[0]));
				if (oZNRTCDTMEntity.Verified) {
					_Entity.ACCESS_RT_CODE04 = oZNRTCDTMEntity.ACCESS_RT_CODE;
				}else{
		            _Entity.Exceptions.Add(new LogisticException("ACCESS_RT_CODE04","DataNotFd",_Entity.ACCESS_RT_CODE04));
				}
			}
		}
		// Slot 05, same rules.
		if (!Util.IsNullOrEmpty(_Entity.ACCESS_RT_CODE05)) {
			objRetrieveEntity = new CriteriaRetrieve(typeof(ZNRTCDTMEntity));
			objRetrieveEntity.Top = 1;
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("ACCESS_RT_CODE",_Entity.ACCESS_RT_CODE05);
			_DataPermission.TABLE_NAME = "ZNRTCDTM";
			_DataPermission.AccessCondition(objCondition);
			objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
			if (objEntityContainer.Count == 0) {
	            _Entity.Exceptions.Add(new LogisticException("ACCESS_RT_CODE05","DataNotFd",_Entity.ACCESS_RT_CODE05));
			}else{
				ZNRTCDTMEntity oZNRTCDTMEntity = ((ZNRTCDTMEntity)(objEntityContainer[0]));
				if (oZNRTCDTMEntity.Verified) {
					_Entity.ACCESS_RT_CODE05 = oZNRTCDTMEntity.ACCESS_RT_CODE;
				}else{
		            _Entity.Exceptions.Add(new LogisticException("ACCESS_RT_CODE05","DataNotFd",_Entity.ACCESS_RT_CODE05));
				}
			}
		}
		// Slot 06, the last of the optional codes.
		if (!Util.IsNullOrEmpty(_Entity.ACCESS_RT_CODE06)) {
			objRetrieveEntity = new CriteriaRetrieve(typeof(ZNRTCDTMEntity));
			objRetrieveEntity.Top = 1;
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("ACCESS_RT_CODE",_Entity.ACCESS_RT_CODE06);
			_DataPermission.TABLE_NAME = "ZNRTCDTM";
			_DataPermission.AccessCondition(objCondition);
			objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
			if (objEntityContainer.Count == 0) {
	            _Entity.Exceptions.Add(new LogisticException("ACCESS_RT_CODE06","DataNotFd",_Entity.ACCESS_RT_CODE06));
			}else{
				ZNRTCDTMEntity oZNRTCDTMEntity = ((ZNRTCDTMEntity)(objEntityContainer[0]));
				if (oZNRTCDTMEntity.Verified) {
					_Entity.ACCESS_RT_CODE06 = oZNRTCDTMEntity.ACCESS_RT_CODE;
				}else{
		            _Entity.Exceptions.Add(new LogisticException("ACCESS_RT_CODE06","DataNotFd",_Entity.ACCESS_RT_CODE06));
				}
			}
		}
		// Returns the same object that was passed in, now holding any rewritten codes and all
		// collected exceptions.
		return _Entity;
	}
	/// <summary>
	/// Verifies each entity in input order. The result list holds the same objects, each with its
	/// own Exceptions, and a failure in one does not stop the loop. An empty input gives an empty
	/// list.
	/// </summary>
	public List<UID02603BE> Verify(List<UID02603BE> _Entitys) {
		List<UID02603BE> oList = new List<UID02603BE>();
		foreach(UID02603BE Entity in _Entitys) {
			oList.Add(Verify(Entity));
		}
		return oList;
	}
	#endregion
	#region Interface 補上預設值
	/******************************************************
	*$Method     :<b>UID02603BE Default(UID02603BE _Entity)<b>
	*$Description:補上預設值
	*$Parameters :_Entity,欄位值
    *$Return     : UID02603BE
	******************************************************/
	public UID02603BE Default(UID02603BE _Entity) {
		// Each getDefault call gets the field name and the current value, and its result replaces
		// the field. UID_CODE is set here before the lookup below, so a code filled in by default
		// also gets its name.
		_Entity.ROLE_NAME01 = objDefault.getDefault("ROLE_NAME01",_Entity.ROLE_NAME01);
		_Entity.UID_CODE = objDefault.getDefault("UID_CODE",_Entity.UID_CODE);
		_Entity.UID_NAME01 = objDefault.getDefault("UID_NAME01",_Entity.UID_NAME01);
		_Entity.ALLOW_ACCESS = objDefault.getDefault("ALLOW_ACCESS",_Entity.ALLOW_ACCESS);
		_Entity.ALLOW_ADDNEW = objDefault.getDefault("ALLOW_ADDNEW",_Entity.ALLOW_ADDNEW);
		_Entity.ALLOW_UPDATE = objDefault.getDefault("ALLOW_UPDATE",_Entity.ALLOW_UPDATE);
		_Entity.ALLOW_DELETE = objDefault.getDefault("ALLOW_DELETE",_Entity.ALLOW_DELETE);
		_Entity.ACCESS_RT_CODE01 = objDefault.getDefault("ACCESS_RT_CODE01",_Entity.ACCESS_RT_CODE01);
		_Entity.ACCESS_RT_CODE02 = objDefault.getDefault("ACCESS_RT_CODE02",_Entity.ACCESS_RT_CODE02);
		_Entity.ACCESS_RT_CODE03 = objDefault.getDefault("ACCESS_RT_CODE03",_Entity.ACCESS_RT_CODE03);
		_Entity.ACCESS_RT_CODE04 = objDefault.getDefault("ACCESS_RT_CODE04",_Entity.ACCESS_RT_CODE04);
		_Entity.ACCESS_RT_CODE05 = objDefault.getDefault("ACCESS_RT_CODE05",_Entity.ACCESS_RT_CODE05);
		_Entity.ACCESS_RT_CODE06 = objDefault.getDefault("ACCESS_RT_CODE06",_Entity.ACCESS_RT_CODE06);
		ZZTrace.Debug(ZFILE_NAME,"_Entity.UID_CODE="+_Entity.UID_CODE);
		// When UID_CODE names a verified ZUPRGHDM row, UID_CODE takes the stored value and
		// UID_NAME01 takes ABBR_NAME, replacing any default set above. Otherwise both stay as they
		// are and, unlike Verify, no exception is added.
		if (!Util.IsNullOrEmpty(_Entity.UID_CODE)) {
			objRetrieveEntity = new CriteriaRetrieve(typeof(ZUPRGHDMEntity));
			objRetrieveEntity.Top = 1;
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("UID_CODE",_Entity.UID_CODE);
			_DataPermission.TABLE_NAME = "ZUPRGHDM";
			_DataPermission.AccessCondition(objCondition);
			objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
			ZZTrace.Debug(ZFILE_NAME,"ZUPRGHDM"+objEntityContainer.Count);
			if (objEntityContainer.Count > 0) {
				ZUPRGHDMEntity oZUPRGHDMEntity = ((ZUPRGHDMEntity)(objEntityContainer[0]));
				if (oZUPRGHDMEntity.Verified) {
					_Entity.UID_CODE = oZUPRGHDMEntity.UID_CODE;
					_Entity.UID_NAME01 = oZUPRGHDMEntity.ABBR_NAME;
				}else{
				}
			}else{
			}
		}
		return _Entity;
	}
	/// <summary>
	/// List form of Default, applied to each entity in input order.
	/// </summary>
	public List<UID02603BE> Default(List<UID02603BE> _Entitys) {
		List<UID02603BE> oList = new List<UID02603BE>();
		foreach(UID02603BE Entity in _Entitys) {
			oList.Add(Default(Entity));
		}
		return oList;
	}
	#endregion
	#region interface 搜尋符合條件的資料清單,如果 XEventArgs.Top=1只回傳一筆
	/******************************************************
	*$Method     :<b>UID02603BE Search(XEventArgs objEventArgs, UID02603BE _Entity) <b>
	*$Description:搜尋符合條件的資料清單,如果 XEventArgs.Top=1只回傳一筆
	*$Parameters :_Entity,欄位值
	*            ,objEventArgs,事件物件
    *$Return     : UID02603BE
	******************************************************/
	public UID02603BE Search(XEventArgs objEventArgs,UID02603BE _Entity) {
		// Without ACCESS right on UID02603B the call returns at once with NotAccessRight and no
		// Wxf.
		if (_DocsPermission.AccessRight("UID02603B", ZZLOGON_ID, "ACCESS")==false) {
			_Entity.Exceptions.Add(new LogisticException("UID02603B","NotAccessRight",""));
			return _Entity;
		}
		// ZZSQLStatement builds the statement for query QID02603B. Restrict is set to one more
		// than the requested Top, while QueryRows below is given Top itself.
		ZZSQLStatement oZZSQLStatement = new ZZSQLStatement();
		oZZSQLStatement.Trans = Trans;
		oZZSQLStatement.UID_CODE = "UID02603B";
		oZZSQLStatement.ZZLiveBlock = this.ZZLiveBlock;
		oZZSQLStatement.Restrict = objEventArgs.Top + 1;
		oZZSQLStatement.Process("QID02603B");
		ZZQLite oZZQLite = oZZSQLStatement.oZZQLite;
		// Three filter pairs come from the event data: T1 to T3 with the values V1 to V3, passed
		// to AddXWhereClause as given. Make must run after all the clauses are added so that
		// SQLStatement includes them.
		oZZQLite.AddXWhereClause("",objEventArgs.Data["T1"],objEventArgs.Data["V1"]);
		oZZQLite.AddXWhereClause("",objEventArgs.Data["T2"],objEventArgs.Data["V2"]);
		oZZQLite.AddXWhereClause("",objEventArgs.Data["T3"],objEventArgs.Data["V3"]);
		oZZQLite.Make();
		//-------build output table------
		QueryRows oDataRows = new QueryRows(Trans);
		oDataRows.CommandText = oZZQLite.SQLStatement;
		oDataRows.Top = objEventArgs.Top;
		oDataRows.Open();
		//-------Build Wxf Language File------
		Wxf oWxf = new Wxf();
		oWxf.XDeclareStart();
		foreach(AttributeMapping oMapping in oZZQLite.AttributeMappings) {
			oWxf.XDeclare(oMapping);
		}
		oWxf.XDeclareFinal();
		ZZCOLUMN oZZCOLUMN = new ZZCOLUMN();
		oZZCOLUMN.Trans = Trans;
		// Copies each row into the Wxf by position: the I-th value of the row goes to the I-th
		// AttributeMapping, so the column order of the query must match the order of the mappings.
		for (;oDataRows.EOF == false;oDataRows.MoveNext() ) {
			string PK_DATA = "";
			oWxf.AddNew();
			int I=0;
			foreach(AttributeMapping oMapping in oZZQLite.AttributeMappings) {
				object objTemp = oDataRows[I];
				oWxf[oMapping.Name] = objTemp;
				// Loads column metadata for the mapped table and column. When PK_COLUMN_BIT is
				// set, the value becomes part of the row's key string.
				oZZCOLUMN.getDefault(oMapping.TableName,oMapping.ColumnName);
						if (oZZCOLUMN.PK_COLUMN_BIT) {
							// Key parts are joined with '|' in mapping order, each being the
							// encoded text COLUMN=value. For key columns ROLE_CODE = R1 and
							// UID_CODE = U1, PK_DATA is Base64Encoder("ROLE_CODE=R1") + "|" +
							// Base64Encoder("UID_CODE=U1"). A row with no key columns gets an
							// empty PK_DATA.
							if (PK_DATA!="") {
								PK_DATA+="|";
							}
							PK_DATA+= ZZGeneral.Base64Encoder(oMapping.ColumnName+"="+objTemp);
						}
				I=I+1;
			}
			oWxf.PK_DATA = PK_DATA;
			// Update stores the row started by AddNew, after PK_DATA has been set.
			oWxf.Update();				
		}
		// The rows reach the caller only through _Entity.Wxf; no other entity field is filled from
		// them.
		oDataRows.Close();
		_Entity.Wxf = oWxf;
		return _Entity;
	}
	#endregion
	#region Interface 回傳符合條件的資料,如果有多筆時,使用WXF Language File回傳
	/******************************************************
	*$Method     :<b> UID02603BE Retrieves(XEventArgs objEventArgs,UID02603BE _Entity) <b>
	*$Description:回傳符合條件的資料,如果有多筆時,使用WXF Language File回傳
	*$Parameters :_Entity,欄位值
	*            ,objEventArgs,事件物件
    *$Return     : UID02603BE
	******************************************************/
	public UID02603BE Retrieves(XEventArgs objEventArgs,UID02603BE _Entity) {
		// Same ACCESS check as Search.
		if (_DocsPermission.AccessRight("UID02603B", ZZLOGON_ID, "ACCESS")==false) {
			_Entity.Exceptions.Add(new LogisticException("UID02603B","NotAccessRight",""));
			return _Entity;
		}
		List<UID02603BE> oUID02603BEs = new List<UID02603BE>();
		// Builds one ZNRIGHTM query whose filter and sort come from UDEF_CODE. Only the first
		// returned row is used, so the sort decides which row that is.
		CriteriaRetrieve objCriteriaRetrieve = new CriteriaRetrieve(typeof(ZNRIGHTMEntity));
		objCriteriaRetrieve.Top = objEventArgs.Top;
		objCondition = objCriteriaRetrieve.NewCondition();
		// ZZOrderByAsc defaults to YES, meaning ascending by UID_CODE. FIRST uses that direction
		// and LAST reverses it, and both then take the first row of their order.
		bool OrderByAsc =  _Setting.getBoolean("ZZOrderByAsc","YES");
		switch (objEventArgs.UDEF_CODE) {
			case "FIRST":
				objCriteriaRetrieve.OrderBy("UID_CODE",OrderByAsc);
				break;
			case "LAST":
				objCriteriaRetrieve.OrderBy("UID_CODE",!OrderByAsc);
				break;
			// NEXT moves past the current key, using P_DATA as the position when it is not empty
			// and UID_CODE otherwise. With ascending order and UID_CODE B, the condition is
			// UID_CODE > B sorted ascending, so the first row is the smallest code after B.
			case "NEXT":
				if      (_Entity.P_DATA=="" ) {
					if (OrderByAsc) {
						objCondition.GreaterThan("UID_CODE",_Entity.UID_CODE);
					}else{
						objCondition.LessThan("UID_CODE",_Entity.UID_CODE);
					}
				}else if (OrderByAsc) {
					objCondition.GreaterThan("UID_CODE",_Entity.P_DATA);
				}else{
					objCondition.LessThan("UID_CODE",_Entity.P_DATA);
				}
				objCriteriaRetrieve.OrderBy("UID_CODE",OrderByAsc);
				break;
			// PREV always starts from UID_CODE, ignores P_DATA, and sorts the other way. With
			// ascending order and UID_CODE B, the first row is the largest code below B.
			case "PREV":
				if      (OrderByAsc==true ) {
					objCondition.LessThan("UID_CODE",_Entity.UID_CODE);
				}else{
					objCondition.GreaterThan("UID_CODE",_Entity.UID_CODE);
				}
				objCriteriaRetrieve.OrderBy("UID_CODE",!OrderByAsc);
				break;
			// CANCEL adds no filter of its own here, but the ROLE_CODE filter added after the
			// switch still applies.
			case "CANCEL":
				objCriteriaRetrieve.OrderBy("UID_CODE",OrderByAsc);
				break;
			// LOOKUP reads a ';'-separated list of column names from LOOKUP_COLUMN_NAME and
			// applies the same LOOKUP_DATA text to each one through Expression.
			case "LOOKUP":
				ZZTrace.Debug(ZFILE_NAME,"...LOOKUP_COLUMN_NAME...["+objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
				ZZTrace.Debug(ZFILE_NAME,"...LOOKUP_DATA...["+objEventArgs.Data["LOOKUP_DATA"]);
				string strLookupColumnName;
				string strData;						
				strLookupColumnName = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
				strData = objEventArgs.Data["LOOKUP_DATA"];
				// The appended ';' means Split always returns at least one element. For
				// LOOKUP_COLUMN_NAME "A;B" the array is A, B and an empty string.
				strLookupColumnName += ";";
				string[] strLookupColumnNames = strLookupColumnName.Split(';');
				for (int j=0;j<strLookupColumnNames.Length;j++) {
					string oLookupColumnName = strLookupColumnNames[j];
					// When the event data holds more than one entry, each column's expression goes
					// into a new sub-condition from NewCondition; otherwise it is added to
					// objCondition itself.
					if (objEventArgs.Data.Count > 1 ) {
						Condition objSecondary = objCondition.NewCondition();
						objSecondary.Expression(oLookupColumnName,strData);
					}else{
						objCondition.Expression(oLookupColumnName,strData);
					}
				}
				objCriteriaRetrieve.OrderBy("UID_CODE",OrderByAsc);
				break;
			// ACTIVETAB narrows the query to the current UID_CODE when one is set.
			case "ACTIVETAB":
				if (_Entity.UID_CODE!= "") {
					objCondition.Equals("UID_CODE",_Entity.UID_CODE);
				}
				objCriteriaRetrieve.OrderBy("UID_CODE",OrderByAsc);
				break;
			// Any other UDEF_CODE, including an empty one, filters by whichever of ROLE_CODE and
			// UID_CODE are filled. With both empty, rows come back in UID_CODE order.
			default:
				if (_Entity.ROLE_CODE!= "") {
					objCondition.Equals("ROLE_CODE",_Entity.ROLE_CODE);
				}
				if (_Entity.UID_CODE!= "") {
					objCondition.Equals("UID_CODE",_Entity.UID_CODE);
				}
				objCriteriaRetrieve.OrderBy("UID_CODE",OrderByAsc);
				break;
		}
		// The data permission is added after the switch so that it covers every branch. A
		// non-empty ROLE_CODE is then always added too, so NEXT and PREV stay inside the current
		// role.
		_DataPermission.AccessCondition(objCondition);
		if (!Util.IsNullOrEmpty(_Entity.ROLE_CODE)) {
		objCondition.Equals("ROLE_CODE",_Entity.ROLE_CODE);
		}
		List<ZNRIGHTMEntity> objZNRIGHTMEntitys = Trans.RetrieveEntitys<ZNRIGHTMEntity>(objCriteriaRetrieve);
		ZZTrace.Debug(ZFILE_NAME,"...123456...["+objZNRIGHTMEntitys.Count);
		// An empty result is reported by mode: NEXT gives DataEOF, PREV gives DataBOF, and FIRST
		// and LAST give DataBlank, each returning with no fields changed. LOOKUP and ACTIVETAB
		// return without an exception, and CANCEL only marks DATA_STATUS_CODE as Verified.
		if (objZNRIGHTMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "NEXT") {
			_Entity.Exceptions.Add(new LogisticException("UID_CODE","DataEOF","DataEOF"));
			return _Entity;
		}else if (objZNRIGHTMEntitys.Count == 0 && objEventArgs.UDEF_CODE== "PREV") {
			_Entity.Exceptions.Add(new LogisticException("UID_CODE","DataBOF","DataBOF"));
			return _Entity;
		}else if (objZNRIGHTMEntitys.Count == 0 && (objEventArgs.UDEF_CODE=="FIRST"||objEventArgs.UDEF_CODE=="LAST")) {
			_Entity.Exceptions.Add(new LogisticException("UID_CODE","DataBlank","DataBlank"));
			return _Entity;
		}else if (objZNRIGHTMEntitys.Count == 0 && objEventArgs.UDEF_CODE=="LOOKUP") {
		}else if (objZNRIGHTMEntitys.Count == 0 && objEventArgs.UDEF_CODE=="ACTIVETAB") {	
		}else if (objZNRIGHTMEntitys.Count == 0) {
			if (objEventArgs.UDEF_CODE=="CANCEL") {
				_Entity.DATA_STATUS_CODE = "Verified";
			}
		}else{
			// On a hit, the first row overwrites every key, flag, access code, audit and security
			// field of _Entity.
			ZNRIGHTMEntity oZNRIGHTMEntity = objZNRIGHTMEntitys[0];
			ZZTrace.IXLELIN_DEBUG_LOG = true;
			_Entity.ROLE_CODE = oZNRIGHTMEntity.ROLE_CODE;
			_Entity.UID_CODE = oZNRIGHTMEntity.UID_CODE;
			_Entity.ALLOW_ACCESS = oZNRIGHTMEntity.ALLOW_ACCESS;
			_Entity.ALLOW_ADDNEW = oZNRIGHTMEntity.ALLOW_ADDNEW;
			_Entity.ALLOW_UPDATE = oZNRIGHTMEntity.ALLOW_UPDATE;
			_Entity.ALLOW_DELETE = oZNRIGHTMEntity.ALLOW_DELETE;
			_Entity.ACCESS_RT_CODE01 = oZNRIGHTMEntity.ACCESS_RT_CODE01;
			_Entity.ACCESS_RT_CODE02 = oZNRIGHTMEntity.ACCESS_RT_CODE02;
			_Entity.ACCESS_RT_CODE03 = oZNRIGHTMEntity.ACCESS_RT_CODE03;
			_Entity.ACCESS_RT_CODE04 = oZNRIGHTMEntity.ACCESS_RT_CODE04;
			_Entity.ACCESS_RT_CODE05 = oZNRIGHTMEntity.ACCESS_RT_CODE05;
			_Entity.ACCESS_RT_CODE06 = oZNRIGHTMEntity.ACCESS_RT_CODE06;
			// Dates pass through XConvert, so the entity holds strings rather than DateTime
			// values.
			_Entity.UZADD_DATE = _Convert.ToDateTimeString(oZNRIGHTMEntity.ZADD_DATE);
			_Entity.UZADD_USER = oZNRIGHTMEntity.ZADD_USER;
			_Entity.UZCHG_DATE = _Convert.ToDateTimeString(oZNRIGHTMEntity.ZCHG_DATE);
			_Entity.UZCHG_USER = oZNRIGHTMEntity.ZCHG_USER;
			_Entity.USECURITY_CODE1 = oZNRIGHTMEntity.ZSECURITY_CODE1;
			_Entity.USECURITY_CODE2 = oZNRIGHTMEntity.ZSECURITY_CODE2;
			_Entity.USECURITY_CODE3 = oZNRIGHTMEntity.ZSECURITY_CODE3;
			_Entity.USECURITY_CODE4 = oZNRIGHTMEntity.ZSECURITY_CODE4;
			_Entity.USECURITY_CODE5 = oZNRIGHTMEntity.ZSECURITY_CODE5;
			_Entity.USECURITY_CODE6 = oZNRIGHTMEntity.ZSECURITY_CODE6;
		ZZTrace.Debug(ZFILE_NAME,"_Entity.ROLE_CODE="+_Entity.ROLE_CODE);
		// Fills ROLE_NAME01 from ZNROLETM for the role just loaded. A missing or unverified role
		// leaves the name as it was and adds no exception.
		if (!Util.IsNullOrEmpty(_Entity.ROLE_CODE)) {
			objRetrieveEntity = new CriteriaRetrieve(typeof(ZNROLETMEntity));
			objRetrieveEntity.Top = 1;
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("ROLE_CODE",_Entity.ROLE_CODE);
			_DataPermission.TABLE_NAME = "ZNROLETM";
			_DataPermission.AccessCondition(objCondition);
			objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
			ZZTrace.Debug(ZFILE_NAME,"ZNROLETM"+objEntityContainer.Count);
			if (objEntityContainer.Count > 0) {
				ZNROLETMEntity oZNROLETMEntity = ((ZNROLETMEntity)(objEntityContainer[0]));
				if (oZNROLETMEntity.Verified) {
					_Entity.ROLE_CODE = oZNROLETMEntity.ROLE_CODE;
					_Entity.ROLE_NAME01 = oZNROLETMEntity.ROLE_NAME01;
				}else{
				}
			}else{
			}
		}
		ZZTrace.Debug(ZFILE_NAME,"_Entity.UID_CODE="+_Entity.UID_CODE);
		// Fills UID_NAME01 from ZUPRGHDM.ABBR_NAME in the same way.
		if (!Util.IsNullOrEmpty(_Entity.UID_CODE)) {
			objRetrieveEntity = new CriteriaRetrieve(typeof(ZUPRGHDMEntity));
			objRetrieveEntity.Top = 1;
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("UID_CODE",_Entity.UID_CODE);
			_DataPermission.TABLE_NAME = "ZUPRGHDM";
			_DataPermission.AccessCondition(objCondition);
			objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
			ZZTrace.Debug(ZFILE_NAME,"ZUPRGHDM"+objEntityContainer.Count);
			if (objEntityContainer.Count > 0) {
				ZUPRGHDMEntity oZUPRGHDMEntity = ((ZUPRGHDMEntity)(objEntityContainer[0]));
				if (oZUPRGHDMEntity.Verified) {
					_Entity.UID_CODE = oZUPRGHDMEntity.UID_CODE;
					_Entity.UID_NAME01 = oZUPRGHDMEntity.ABBR_NAME;
				}else{
				}
			}else{
			}
		}
		// Verified status is set only on this found-row path and on an empty CANCEL.
		_Entity.DATA_STATUS_CODE = "Verified";
		}
      // Every path returns the same entity object that was passed in.
      return _Entity;
	}
	#endregion
	#region Interface AddNew
	/******************************************************
	*$Method     :<b>UID02603BE AddNew(UID02603BE _Entity)<b>
	*$Description:新增
	*$Parameters :_Entity,欄位值
    *$Return     : UID02603BE
	******************************************************/
	public UID02603BE AddNew(UID02603BE _Entity) {
		// The ADDNEW right is checked before anything else, so a caller without it gets only
		// NotAddnewRight and no Verify output.
		if (_DocsPermission.AccessRight("UID02603B", ZZLOGON_ID, "ADDNEW")==false) {
			_Entity.Exceptions.Add(new LogisticException("UID02603B","NotAddnewRight",""));
			return _Entity;
		}
		_Entity.ATVT_CODE = "ADDNEW";
		// Verify rewrites the codes first. Any exception it adds stops the insert before ZNRIGHTM
		// is read or written.
		_Entity = Verify(_Entity);
		if (_Entity.Exceptions.Count > 0) {
			return _Entity;
		}
		ZNRIGHTMEntity oZNRIGHTMEntity = new ZNRIGHTMEntity();
		ZZHDKeyLib oZZHDKeyLib = new ZZHDKeyLib();
		oZZHDKeyLib.Trans = Trans;
		// The key pair is loaded into a new entity to look for an existing row. A Verified result
		// means this ROLE_CODE and UID_CODE pair is already used, and DataExist is returned.
		// Otherwise the same object, still holding the key, is filled and saved as the new row.
		oZNRIGHTMEntity.ROLE_CODE = _Entity.ROLE_CODE;
		oZNRIGHTMEntity.UID_CODE = _Entity.UID_CODE;
		Trans.RetrieveEntity(oZNRIGHTMEntity);
		if (oZNRIGHTMEntity.Verified) {
			_Entity.Exceptions.Add(new LogisticException("UID_CODE","DataExist",_Entity.UID_CODE));
			return _Entity;
		}
		// The audit fields record the local current time and the logon id. The ZCHG fields are not
		// set on insert.
		oZNRIGHTMEntity.ZADD_DATE = System.DateTime.Now;
		oZNRIGHTMEntity.ZADD_USER = ZZLOGON_ID;
		// TABLE_NAME is set back to ZNRIGHTM and DataAccessRight runs again because Verify left
		// TABLE_NAME on another table. ACCESS_AUTH then supplies the six security codes and the
		// SECURITY_RIGHT stored on the new row.
		_DataPermission.TABLE_NAME = "ZNRIGHTM";
		_DataPermission.DataAccessRight();
		oZNRIGHTMEntity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
		oZNRIGHTMEntity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
		oZNRIGHTMEntity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
		oZNRIGHTMEntity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
		oZNRIGHTMEntity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
		oZNRIGHTMEntity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
		oZNRIGHTMEntity.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");
		//Assign Fields
		_Entity.UZADD_DATE = _Convert.ToDateTimeString(oZNRIGHTMEntity.ZADD_DATE);
		_Entity.UZADD_USER = oZNRIGHTMEntity.ZADD_USER;
		_Entity.UZCHG_DATE = _Convert.ToDateTimeString(oZNRIGHTMEntity.ZCHG_DATE);
		_Entity.UZCHG_USER = oZNRIGHTMEntity.ZCHG_USER;
		_Entity.USECURITY_CODE1 = oZNRIGHTMEntity.ZSECURITY_CODE1;
		_Entity.USECURITY_CODE2 = oZNRIGHTMEntity.ZSECURITY_CODE2;
		_Entity.USECURITY_CODE3 = oZNRIGHTMEntity.ZSECURITY_CODE3;
		_Entity.USECURITY_CODE4 = oZNRIGHTMEntity.ZSECURITY_CODE4;
		_Entity.USECURITY_CODE5 = oZNRIGHTMEntity.ZSECURITY_CODE5;
		_Entity.USECURITY_CODE6 = oZNRIGHTMEntity.ZSECURITY_CODE6;
		oZNRIGHTMEntity.ROLE_CODE = _Entity.ROLE_CODE;
		oZNRIGHTMEntity.UID_CODE = _Entity.UID_CODE;
		oZNRIGHTMEntity.ALLOW_ACCESS = _Entity.ALLOW_ACCESS;
		oZNRIGHTMEntity.ALLOW_ADDNEW = _Entity.ALLOW_ADDNEW;
		oZNRIGHTMEntity.ALLOW_UPDATE = _Entity.ALLOW_UPDATE;
		oZNRIGHTMEntity.ALLOW_DELETE = _Entity.ALLOW_DELETE;
		oZNRIGHTMEntity.ACCESS_RT_CODE01 = _Entity.ACCESS_RT_CODE01;
		oZNRIGHTMEntity.ACCESS_RT_CODE02 = _Entity.ACCESS_RT_CODE02;
		oZNRIGHTMEntity.ACCESS_RT_CODE03 = _Entity.ACCESS_RT_CODE03;
		oZNRIGHTMEntity.ACCESS_RT_CODE04 = _Entity.ACCESS_RT_CODE04;
		oZNRIGHTMEntity.ACCESS_RT_CODE05 = _Entity.ACCESS_RT_CODE05;
		oZNRIGHTMEntity.ACCESS_RT_CODE06 = _Entity.ACCESS_RT_CODE06;
		// Every row inserted here gets LOGON_ID Everyone, and Update does not change it.
		oZNRIGHTMEntity.LOGON_ID = "Everyone";
		// SaveChanges writes the row. The lookups that follow only refresh ROLE_NAME01 and
		// UID_NAME01 on the returned entity.
		Trans.SaveChanges(oZNRIGHTMEntity);
		ZZTrace.Debug(ZFILE_NAME,"_Entity.ROLE_CODE="+_Entity.ROLE_CODE);
		if (!Util.IsNullOrEmpty(_Entity.ROLE_CODE)) {
			objRetrieveEntity = new CriteriaRetrieve(typeof(ZNROLETMEntity));
			objRetrieveEntity.Top = 1;
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("ROLE_CODE",_Entity.ROLE_CODE);
			_DataPermission.TABLE_NAME = "ZNROLETM";
			_DataPermission.AccessCondition(objCondition);
			objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
			ZZTrace.Debug(ZFILE_NAME,"ZNROLETM"+objEntityContainer.Count);
			if (objEntityContainer.Count > 0) {
				ZNROLETMEntity oZNROLETMEntity = ((ZNROLETMEntity)(objEntityContainer[0]));
				if (oZNROLETMEntity.Verified) {
					_Entity.ROLE_CODE = oZNROLETMEntity.ROLE_CODE;
					_Entity.ROLE_NAME01 = oZNROLETMEntity.ROLE_NAME01;
				}else{
				}
			}else{
			}
		}
		ZZTrace.Debug(ZFILE_NAME,"_Entity.UID_CODE="+_Entity.UID_CODE);
		if (!Util.IsNullOrEmpty(_Entity.UID_CODE)) {
			objRetrieveEntity = new CriteriaRetrieve(typeof(ZUPRGHDMEntity));
			objRetrieveEntity.Top = 1;
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("UID_CODE",_Entity.UID_CODE);
			_DataPermission.TABLE_NAME = "ZUPRGHDM";
			_DataPermission.AccessCondition(objCondition);
			objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
			ZZTrace.Debug(ZFILE_NAME,"ZUPRGHDM"+objEntityContainer.Count);
			if (objEntityContainer.Count > 0) {
				ZUPRGHDMEntity oZUPRGHDMEntity = ((ZUPRGHDMEntity)(objEntityContainer[0]));
				if (oZUPRGHDMEntity.Verified) {
					_Entity.UID_CODE = oZUPRGHDMEntity.UID_CODE;
					_Entity.UID_NAME01 = oZUPRGHDMEntity.ABBR_NAME;
				}else{
				}
			}else{
			}
		}
		// Reached only after a successful save.
		_Entity.DATA_STATUS_CODE = "Verified";
		return _Entity;
	}
	#endregion
	#region Interface Update
	/******************************************************
	*$Method     :<b>UID02603BE Update(UID02603BE _Entity)<b>
	*$Description:更新
	*$Parameters :_Entity,欄位值
    *$Return     : UID02603BE
	******************************************************/
	public UID02603BE Update(UID02603BE _Entity) {
		// The UPDATE right is checked first.
		if (_DocsPermission.AccessRight("UID02603B", ZZLOGON_ID, "UPDATE")==false) {
			_Entity.Exceptions.Add(new LogisticException("UID02603B","NotUpdateRight",""));
			return _Entity;
		}
		_Entity.ATVT_CODE = "UPDATE";
		// Blank keys are flagged here, but Verify still runs so all field errors come back
		// together. Any exception then stops the update.
		if (_Entity.ROLE_CODE=="") {
			_Entity.Exceptions.Add(new LogisticException("ROLE_CODE","DataMiss",""));
		}
		if (_Entity.UID_CODE=="") {
			_Entity.Exceptions.Add(new LogisticException("UID_CODE","DataMiss",""));
		}
		_Entity = Verify(_Entity);
		if (_Entity.Exceptions.Count > 0) {
			return _Entity;
		}
		// Finds the existing row by both key parts. UpdateCondition adds its ZNRIGHTM restriction
		// to the same condition before the read.
		objRetrieveEntity = new CriteriaRetrieve(typeof(ZNRIGHTMEntity));
		objCondition = objRetrieveEntity.NewCondition();
		objCondition.Equals("ROLE_CODE",_Entity.ROLE_CODE);
		objCondition.Equals("UID_CODE",_Entity.UID_CODE);
		_DataPermission.TABLE_NAME = "ZNRIGHTM";
		_DataPermission.UpdateCondition(objCondition);
		EntityObject objZNRIGHTMEntity = Trans.RetrieveEntity(objRetrieveEntity);
		// A null result and an unverified result both end in DataNotFd, and nothing is saved.
		if (objZNRIGHTMEntity != null) {		
			ZNRIGHTMEntity oZNRIGHTMEntity = (ZNRIGHTMEntity)objZNRIGHTMEntity;
			if (oZNRIGHTMEntity.Verified) {
				// Only the ZCHG audit fields are newly stamped; the ZADD fields and security codes
				// keep their stored values and are copied back to the entity below. Writing
				// ROLE_CODE and UID_CODE again keeps the key, since the row was found by those
				// same values.
				oZNRIGHTMEntity.ZCHG_DATE = System.DateTime.Now;
				oZNRIGHTMEntity.ZCHG_USER = ZZLOGON_ID;
				oZNRIGHTMEntity.ROLE_CODE = _Entity.ROLE_CODE;
				oZNRIGHTMEntity.UID_CODE = _Entity.UID_CODE;
				oZNRIGHTMEntity.ALLOW_ACCESS = _Entity.ALLOW_ACCESS;
				oZNRIGHTMEntity.ALLOW_ADDNEW = _Entity.ALLOW_ADDNEW;
				oZNRIGHTMEntity.ALLOW_UPDATE = _Entity.ALLOW_UPDATE;
				oZNRIGHTMEntity.ALLOW_DELETE = _Entity.ALLOW_DELETE;
				oZNRIGHTMEntity.ACCESS_RT_CODE01 = _Entity.ACCESS_RT_CODE01;
				oZNRIGHTMEntity.ACCESS_RT_CODE02 = _Entity.ACCESS_RT_CODE02;
				oZNRIGHTMEntity.ACCESS_RT_CODE03 = _Entity.ACCESS_RT_CODE03;
				oZNRIGHTMEntity.ACCESS_RT_CODE04 = _Entity.ACCESS_RT_CODE04;
				oZNRIGHTMEntity.ACCESS_RT_CODE05 = _Entity.ACCESS_RT_CODE05;
				oZNRIGHTMEntity.ACCESS_RT_CODE06 = _Entity.ACCESS_RT_CODE06;
				Trans.SaveChanges(oZNRIGHTMEntity);
				ZZTrace.Debug(ZFILE_NAME,"_Entity.ROLE_CODE="+_Entity.ROLE_CODE);
				if (!Util.IsNullOrEmpty(_Entity.ROLE_CODE)) {
					objRetrieveEntity = new CriteriaRetrieve(typeof(ZNROLETMEntity));
					objRetrieveEntity.Top = 1;
					objCondition = objRetrieveEntity.NewCondition();
					objCondition.Equals("ROLE_CODE",_Entity.ROLE_CODE);
					_DataPermission.TABLE_NAME = "ZNROLETM";
					_DataPermission.AccessCondition(objCondition);
					objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
					ZZTrace.Debug(ZFILE_NAME,"ZNROLETM"+objEntityContainer.Count);
					if (objEntityContainer.Count > 0) {
						ZNROLETMEntity oZNROLETMEntity = ((ZNROLETMEntity)(objEntityContainer[0]));
						if (oZNROLETMEntity.Verified) {
							_Entity.ROLE_CODE = oZNROLETMEntity.ROLE_CODE;
							_Entity.ROLE_NAME01 = oZNROLETMEntity.ROLE_NAME01;
						}else{
						}
					}else{
					}
				}
				ZZTrace.Debug(ZFILE_NAME,"_Entity.UID_CODE="+_Entity.UID_CODE);
				if (!Util.IsNullOrEmpty(_Entity.UID_CODE)) {
					objRetrieveEntity = new CriteriaRetrieve(typeof(ZUPRGHDMEntity));
					objRetrieveEntity.Top = 1;
					objCondition = objRetrieveEntity.NewCondition();
					objCondition.Equals("UID_CODE",_Entity.UID_CODE);
					_DataPermission.TABLE_NAME = "ZUPRGHDM";
					_DataPermission.AccessCondition(objCondition);
					objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
					ZZTrace.Debug(ZFILE_NAME,"ZUPRGHDM"+objEntityContainer.Count);
					if (objEntityContainer.Count > 0) {
						ZUPRGHDMEntity oZUPRGHDMEntity = ((ZUPRGHDMEntity)(objEntityContainer[0]));
						if (oZUPRGHDMEntity.Verified) {
							_Entity.UID_CODE = oZUPRGHDMEntity.UID_CODE;
							_Entity.UID_NAME01 = oZUPRGHDMEntity.ABBR_NAME;
						}else{
						}
					}else{
					}
				}
				// The entity gets the stored audit and security values, so the caller sees the
				// ZADD values that the update left in place.
				_Entity.UZADD_DATE = _Convert.ToDateTimeString(oZNRIGHTMEntity.ZADD_DATE);
				_Entity.UZADD_USER = oZNRIGHTMEntity.ZADD_USER;
				_Entity.UZCHG_DATE = _Convert.ToDateTimeString(oZNRIGHTMEntity.ZCHG_DATE);
				_Entity.UZCHG_USER = oZNRIGHTMEntity.ZCHG_USER;
				_Entity.USECURITY_CODE1 = oZNRIGHTMEntity.ZSECURITY_CODE1;
				_Entity.USECURITY_CODE2 = oZNRIGHTMEntity.ZSECURITY_CODE2;
				_Entity.USECURITY_CODE3 = oZNRIGHTMEntity.ZSECURITY_CODE3;
				_Entity.USECURITY_CODE4 = oZNRIGHTMEntity.ZSECURITY_CODE4;
				_Entity.USECURITY_CODE5 = oZNRIGHTMEntity.ZSECURITY_CODE5;
				_Entity.USECURITY_CODE6 = oZNRIGHTMEntity.ZSECURITY_CODE6;
				_Entity.DATA_STATUS_CODE = "Verified";
			}else{
				_Entity.Exceptions.Add(new LogisticException("UID_CODE","DataNotFd",""));
			}
		}else{
			_Entity.Exceptions.Add(new LogisticException("UID_CODE","DataNotFd",""));
		}
		return _Entity;
	}
	#endregion
	#region Interface Delete
	/******************************************************
	*$Method     :<b>UID02603BE Delete(UID02603BE _Entity)<b>
	*$Description:刪除
	*$Parameters :_Entity,欄位值
    *$Return     : UID02603BE
	******************************************************/
	public UID02603BE Delete(UID02603BE _Entity) {
		// The DELETE right is checked first.
		if (_DocsPermission.AccessRight("UID02603B", ZZLOGON_ID, "DELETE")==false) {
			_Entity.Exceptions.Add(new LogisticException("UID02603B","NotDeleteRight",""));
			return _Entity;
		}
		_Entity.ATVT_CODE = "DELETE";
		// Unlike Update, Delete does not run Verify and needs only both key parts. A blank
		// ROLE_CODE is reported on its own, even when UID_CODE is also blank.
		if (_Entity.ROLE_CODE=="") {
			_Entity.Exceptions.Add(new LogisticException("ROLE_CODE","DataMiss",""));
		}else if (_Entity.UID_CODE=="") {
			_Entity.Exceptions.Add(new LogisticException("UID_CODE","DataMiss",""));
		}else{
		objRetrieveEntity = new CriteriaRetrieve(typeof(ZNRIGHTMEntity));
		objCondition = objRetrieveEntity.NewCondition();
		objCondition.Equals("ROLE_CODE",_Entity.ROLE_CODE);
		objCondition.Equals("UID_CODE",_Entity.UID_CODE);
		// DeleteCondition adds its restriction to the key condition before the row is read.
		_DataPermission.DeleteCondition(objCondition);
		EntityObject objZNRIGHTMEntity = Trans.RetrieveEntity(objRetrieveEntity);
		if (objZNRIGHTMEntity != null) {		
			ZNRIGHTMEntity oZNRIGHTMEntity = (ZNRIGHTMEntity)objZNRIGHTMEntity;
			// Only a found, verified row is deleted. Otherwise DataNotFd is returned and nothing
			// changes.
			if (oZNRIGHTMEntity.Verified) {
			Trans.DeleteEntity(oZNRIGHTMEntity);
			}else{
				_Entity.Exceptions.Add(new LogisticException("UID_CODE","DataNotFd",""));
			}
		}else{
			_Entity.Exceptions.Add(new LogisticException("UID_CODE","DataNotFd",""));
		}
		}
		return _Entity;
	}
	#endregion
	#region 使用者專屬
	/// <summary>
	/// Returns the entity unchanged, with no check of rights or fields.
	/// </summary>
	public UID02603BE UserDefine(XEventArgs objEventArgs, UID02603BE _Entity) {
		return _Entity;
	}
	#endregion
}//End Class
}//End Namespace
