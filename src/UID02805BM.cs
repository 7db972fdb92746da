/*
 * Business logic for one screen that keeps ECNDTLM rows. Each row is keyed by ECN_DT and ties an
 * ECN_NO to an assembly ASSM_NO, a component ITEM_NO, a quantity ENG_QPE and its units. Initialize
 * must run first, because every later method relies on the helper objects it wires to the
 * inherited transaction and logon context. AddNew and Update first call Verify, which checks
 * required fields and looks up ASSM_NO and ITEM_NO in PARTBLM and UOM_ENG in UOMTBLM; if it added
 * any exception they stop there, otherwise they derive QTY_PER, save the row and fill part names
 * back from PARTBLM. Retrieves reads one row for the navigation buttons, Search fills a grid from
 * a configured query, and Delete removes a row by ECN_DT. Problems are reported as
 * LogisticException entries added to the entity's Exceptions list, and the entity is returned
 * rather than an exception being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web.UI;

using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Business;
using Ixlelin.Entity;

namespace Ixlelin.UserPanel
{
    /// <summary> 
    ///  Class   : UID02805BM
    ///  Remarks : to Management The Business Object of UID02805B
    ///  Version : V0.5.0(Drawing Engineering Change)
    /// </summary> 
    public class UID02805BM: Ixlelin.Framework.Business.BLogic
    {
        /// <summary>
        /// Tag passed to every ZZTrace.Debug call in this class, so trace lines from this screen
        /// can be told apart.
        /// </summary>
        private const String ZFILE_NAME = "UID02805BM";
        private const String IXLELIN_EDITION = "MIN";
        /// <summary>
        /// Scratch fields shared by the methods below. Each lookup in Verify, Default, Retrieves,
        /// AddNew, Update and Delete overwrites them, so a value here only means something inside
        /// the call that last set it.
        /// </summary>
        private CriteriaRetrieve objRetrieveEntity;
        private List<EntityObject> objEntityContainer;
        private Condition objCondition;

		/// <summary>
		/// Helper objects used throughout the class. They get their transaction, block and logon
		/// values in Initialize, not at construction, so using the class before Initialize leaves
		/// them without that context.
		/// </summary>
		private ZZDefault objDefault = new ZZDefault();
        /// <summary>
        /// TABLE_NAME on this helper is shared state. The lookups below leave it set to PARTBLM or
        /// UOMTBLM, so any code that needs ECNDTLM sets it again before calling DataAccessRight or
        /// UpdateCondition.
        /// </summary>
        private ZZDataPermission _DataPermission = new ZZDataPermission();
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        private ZZSetting _Setting = new ZZSetting();
        private XConvert _Convert = new XConvert();

        /// <summary>
        /// Constructor
        /// </summary> 
        public UID02805BM()
        {
            // Screen code under which objDefault works. Every getDefault call in Default runs with
            // it.
            this.objDefault.UID_CODE = "UID02805B";
        }

        #region Public Member Function Declaration
        /// <summary>
        /// To Initialize Object
        /// </summary>
        public void Initialize()
        {
			// Copies the inherited ZZLiveBlock, Trans and ZZLOGON_ID into the helpers. The
			// framework must therefore set those first, and Initialize must run before Verify,
			// Search or any other method that touches the helpers.
			objDefault.ZZLiveBlock = this.ZZLiveBlock;
			objDefault.Trans = this.Trans;
			objDefault.ZZLOGON_ID = this.ZZLOGON_ID;
			
			this._Convert.ZZLiveBlock = this.ZZLiveBlock;
			this._Convert.Trans = this.Trans;

            this._DataPermission.ZZLiveBlock = this.ZZLiveBlock;
            this._DataPermission.Trans = this.Trans;
            // DataAccessRight runs here for ECNDTLM. AddNew runs it again after resetting
            // TABLE_NAME, because Verify's lookups change the table in between.
            this._DataPermission.TABLE_NAME = "ECNDTLM";
            this._DataPermission.ZZLOGON_ID = this.ZZLOGON_ID;
            this._DataPermission.DataAccessRight();
			
			this._DocsPermission.ZZLiveBlock = this.ZZLiveBlock;
            this._DocsPermission.Trans = this.Trans;
			
			// _Setting is only read in Retrieves, where it decides whether rows run in ascending
			// ECN_DT order.
			this._Setting.ZZLOGON_ID = this.ZZLOGON_ID;
            this._Setting.Trans = this.Trans;
        }
		
		
		/// <summary>
        /// To Verify Object
        /// </summary>
		/// <param name="_Entity">UID02805BE</param>
		/// <returns>UID02805BE</returns>
        public UID02805BE Verify(UID02805BE _Entity)
        {
            // ECN_DT is trimmed in place, so the caller's entity keeps the trimmed value. After
            // that, all checks run and only add to Exceptions. One call can therefore report
            // several problems at once, and callers decide by Exceptions.Count.
            _Entity.ECN_DT = _Entity.ECN_DT.Trim();
            // A missing required field gets DataMiss with an empty value. The existence lookups
            // below are each guarded by their own non-empty test, so a missing field is never also
            // reported as DataNotFd.
            if (Util.IsNullOrEmpty(_Entity.ECN_NO))
            {
                _Entity.Exceptions.Add(new LogisticException("ECN_NO", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.ASSM_NO))
            {
                _Entity.Exceptions.Add(new LogisticException("ASSM_NO", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.ENG_QPE))
            {
                _Entity.Exceptions.Add(new LogisticException("ENG_QPE", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.UOM_ENG))
            {
                _Entity.Exceptions.Add(new LogisticException("UOM_ENG", "DataMiss", ""));
            }

            /*
            | --- Verify ASSM_NO --------------
            */
            if (!Util.IsNullOrEmpty(_Entity.ASSM_NO))
            {
                // Looks up the assembly as an ITEM_NO in PARTBLM. Only the first match is fetched,
                // under the data permission for PARTBLM.
                objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();

                objCondition.Equals("ITEM_NO", _Entity.ASSM_NO);
                this._DataPermission.TABLE_NAME = "PARTBLM";
                // TABLE_NAME is switched to PARTBLM before AccessCondition is applied to this
                // lookup's condition, so the check runs under that table's permission rather than
                // ECNDTLM's.
                this._DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                // No row returned means the assembly is unknown to this user. The entered value is
                // carried in the exception so the screen can show it.
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("ASSM_NO", "DataNotFd", _Entity.ASSM_NO));
                }
                else
                {
                    // Only a row that reports Verified counts. Its stored ITEM_NO replaces the
                    // entered value, so the entity then carries the key exactly as PARTBLM holds
                    // it.
                    PARTBLMEntity objPARTBLMEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (objPARTBLMEntity.Verified)
                    {
                    	_Entity.ASSM_NO = objPARTBLMEntity.ITEM_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("ASSM_NO", "DataNotFd", _Entity.ASSM_NO));
                    }
                }
            }
			
            /*
            | --- Verify ASSM_NO --------------
            */
            if (!Util.IsNullOrEmpty(_Entity.ASSM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();

                objCondition.Equals("ITEM_NO", _Entity.ASSM_NO);
                this._DataPermission.TABLE_NAME = "PARTBLM";
                this._DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("ASSM_NO", "DataNotFd", _Entity.ASSM_NO));
                }
                else
                {
                    PARTBLMEntity objPARTBLMEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (objPARTBLMEntity.Verified)
                    {
                    	_Entity.ASSM_NO = objPARTBLMEntity.ITEM_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("ASSM_NO", "DataNotFd", _Entity.ASSM_NO));
                    }
                }
            }
            /*
            | --- Verify ITEM_NO --------------
            */
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                // Same PARTBLM lookup for the component ITEM_NO. A hit replaces ITEM_NO with the
                // stored key; a miss or an unverified row gives DataNotFd with the entered value.
                objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();

                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                this._DataPermission.TABLE_NAME = "PARTBLM";
                this._DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                }
                else
                {
                    PARTBLMEntity objPARTBLMEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (objPARTBLMEntity.Verified)
                    {
                    	_Entity.ITEM_NO = objPARTBLMEntity.ITEM_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                    }
                }
            }
            /*
            | --- Verify ITEM_NO --------------
            */
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();

                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                this._DataPermission.TABLE_NAME = "PARTBLM";
                this._DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                }
                else
                {
                    PARTBLMEntity objPARTBLMEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (objPARTBLMEntity.Verified)
                    {
                    	_Entity.ITEM_NO = objPARTBLMEntity.ITEM_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                    }
                }
            }
            /*
            | --- Verify UOM_ENG --------------
            */
            if (!Util.IsNullOrEmpty(_Entity.UOM_ENG))
            {
                // Unit check: UOM_ENG must match a UOM_CODE in UOMTBLM, under the permission for
                // UOMTBLM. After this block TABLE_NAME is left on UOMTBLM.
                objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.UOMTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();

                objCondition.Equals("UOM_CODE", _Entity.UOM_ENG);
                this._DataPermission.TABLE_NAME = "UOMTBLM";
                this._DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("UOM_ENG", "DataNotFd", _Entity.UOM_ENG));
                }
                else
                {
                    UOMTBLMEntity objUOMEntity = (UOMTBLMEntity)objEntityContainer[0];
                    // A verified unit row replaces UOM_ENG with its stored UOM_CODE. Otherwise
                    // DataNotFd carries the entered code.
                    if (objUOMEntity.Verified)
                    {
						_Entity.UOM_ENG = objUOMEntity.UOM_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("UOM_ENG", "DataNotFd", _Entity.UOM_ENG));
                    }
                }
            }

            // Returns the same object that came in, now with trimmed ECN_DT, keys as stored in the
            // master tables, and any exceptions.
            return _Entity;
		}
		

		/// <summary>
        /// To Verify Object List
        /// </summary>
		/// <param name="_Entitys">List</param>
		/// <returns>List</returns>
		public List<UID02805BE> Verify(List<UID02805BE>  _Entitys)
        {
            // Builds a new list holding the same entity objects in input order. An empty input
            // gives an empty list, and a null input throws in the foreach. A failure in one entity
            // shows only in that entity's Exceptions and does not stop the rest.
            List<UID02805BE> cEntitys = new List<UID02805BE>();
            foreach (UID02805BE _Entity in _Entitys)
            {
                cEntitys.Add(this.Verify(_Entity));
            }

            return cEntitys;
        }
		

		/// <summary>
        /// To Default Object
        /// </summary>
		/// <param name="_Entity">UID02805BE</param>
		/// <returns>UID02805BE</returns>
        public UID02805BE Default(UID02805BE _Entity)
        {
			
            // Each field is passed to objDefault.getDefault with its field name and current value,
            // and takes whatever that returns. Running this before the lookups below means a
            // defaulted ASSM_NO or ITEM_NO also gets its names filled.
            _Entity.SERIAL_NO = this.objDefault.getDefault("SERIAL_NO", _Entity.SERIAL_NO);
            _Entity.ECN_DT = this.objDefault.getDefault("ECN_DT", _Entity.ECN_DT);
            _Entity.ASSM_NO = this.objDefault.getDefault("ASSM_NO",  _Entity.ASSM_NO);
            _Entity.ASSM_NAME01 = this.objDefault.getDefault("ASSM_NAME01", _Entity.ASSM_NAME01);
            _Entity.ASSM_UOM = this.objDefault.getDefault("ASSM_UOM", _Entity.ASSM_UOM);
            _Entity.ASSM_NAME02 = this.objDefault.getDefault("ASSM_NAME02", _Entity.ASSM_NAME02);
            _Entity.ECN_ATVT_CODE = this.objDefault.getDefault("ECN_ATVT_CODE",  _Entity.ECN_ATVT_CODE);
            _Entity.ITEM_NO = this.objDefault.getDefault("ITEM_NO",  _Entity.ITEM_NO);
            _Entity.ITEM_NAME01 = this.objDefault.getDefault("ITEM_NAME01", _Entity.ITEM_NAME01);
            _Entity.UOM_CODE = this.objDefault.getDefault("UOM_CODE", _Entity.UOM_CODE);
            _Entity.ITEM_NAME02 = this.objDefault.getDefault("ITEM_NAME02", _Entity.ITEM_NAME02);
            _Entity.ENG_QPE = this.objDefault.getDefault("ENG_QPE",  _Entity.ENG_QPE);
            _Entity.UOM_ENG = this.objDefault.getDefault("UOM_ENG",  _Entity.UOM_ENG);
            _Entity.UOM_XCHG = this.objDefault.getDefault("UOM_XCHG",  _Entity.UOM_XCHG);
            _Entity.QTY_PER = this.objDefault.getDefault("QTY_PER",  _Entity.QTY_PER);
            _Entity.ECN_REFX = this.objDefault.getDefault("ECN_REFX",  _Entity.ECN_REFX);
            _Entity.ECN_LOCX = this.objDefault.getDefault("ECN_LOCX",  _Entity.ECN_LOCX);
            _Entity.ECN_RMKS = this.objDefault.getDefault("ECN_RMKS",  _Entity.ECN_RMKS);

            ZZTrace.Debug(ZFILE_NAME, "_Entity.ASSM_NO=" + _Entity.ASSM_NO);
            
            // Fills the assembly names and unit from PARTBLM. Unlike Verify, a missing or
            // unverified part adds no exception and leaves the fields as they were.
            if (!Util.IsNullOrEmpty(_Entity.ASSM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();

                objCondition.Equals("ITEM_NO", _Entity.ASSM_NO);
                this._DataPermission.TABLE_NAME = "PARTBLM";
                this._DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    // Only the first row is used; the query was limited to one row.
                    PARTBLMEntity objPARTBLMEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (objPARTBLMEntity.Verified)
                    {
                         _Entity.ASSM_NO = objPARTBLMEntity.ITEM_NO;
                         _Entity.ASSM_NAME01 = objPARTBLMEntity.ITEM_NAME01;
                         _Entity.ASSM_NAME02 = objPARTBLMEntity.ITEM_NAME02;
                         _Entity.ASSM_UOM = objPARTBLMEntity.UOM_CODE;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
        	
            ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);

            // Same fill for the component. Here UOM_ENG is also set to the part's UOM_CODE,
            // overwriting any entered or defaulted engineering unit. The fills in Retrieves,
            // AddNew and Update set the component names without touching UOM_ENG.
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();

                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                this._DataPermission.TABLE_NAME = "PARTBLM";
                this._DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    PARTBLMEntity objPARTBLMEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (objPARTBLMEntity.Verified)
                    {
                         _Entity.ITEM_NO = objPARTBLMEntity.ITEM_NO;
                         _Entity.ITEM_NAME01 = objPARTBLMEntity.ITEM_NAME01;
                         _Entity.ITEM_NAME02 = objPARTBLMEntity.ITEM_NAME02;
                         _Entity.UOM_CODE = objPARTBLMEntity.UOM_CODE;
                         _Entity.UOM_ENG = objPARTBLMEntity.UOM_CODE;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }

            return _Entity;
		}
		

		/// <summary>
        /// To Default Object List
        /// </summary>
		/// <param name="_Entitys">List</param>
		/// <returns>List</returns>
        public List<UID02805BE> Default(List<UID02805BE> _Entitys)
        {
            // Same pattern as the list form of Verify: a new list holding the same entities, in
            // input order.
            List<UID02805BE> cEntitys = new List<UID02805BE>();
            foreach (UID02805BE _Entity in _Entitys)
            {
                cEntitys.Add(this.Default(_Entity));
            }

            return cEntitys;
		}
		

        /// <summary>
        /// Search Pattern  for List
        /// </summary>
		/// <param name="objEventArgs">XEventArgs</param>
		/// <param name="_Entity">UID02805BE</param>
		/// <returns>UID02805BE</returns>
        public UID02805BE Search(XEventArgs objEventArgs, UID02805BE _Entity)
        {
        	// Search needs the ACCESS right on screen UID02805B. Without it the entity comes back
        	// with NotAccessRight and no Wxf.
        	if(!this._DocsPermission.AccessRight("UID02805B", this.ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02805B", "NotAccessRight", ""));
                return _Entity;
            }
            
            ZZSQLStatement oZZSQLStatement = new ZZSQLStatement();
            oZZSQLStatement.Trans = Trans;
            oZZSQLStatement.UID_CODE = "UID02805B";
            oZZSQLStatement.ZZLiveBlock = ZZLiveBlock;
            // Limits the statement to one row more than the requested page size. For example, Top
            // 50 gives a Restrict of 51, and crows.Top below uses the same figure.
            oZZSQLStatement.Restrict = objEventArgs.Top + 1;
            // Process loads the query definition QID02805B. Its oZZQLite then supplies the SQL
            // builder and the AttributeMappings, which fix both the result columns and their
            // order.
            oZZSQLStatement.Process("QID02805B");

            ZZQLite oZZQLite = oZZSQLStatement.oZZQLite;

			// The three filter slots come from the event data, as the pairs named T1 and V1, T2
			// and V2, and T3 and V3.
			oZZQLite.AddXWhereClause("",  objEventArgs.Data["T1"],  objEventArgs.Data["V1"]);
			oZZQLite.AddXWhereClause("",  objEventArgs.Data["T2"],  objEventArgs.Data["V2"]);
			oZZQLite.AddXWhereClause("",  objEventArgs.Data["T3"],  objEventArgs.Data["V3"]);

            // Make runs after all where clauses are added and before SQLStatement is read, so
            // every filter is part of the SQL that gets executed.
            oZZQLite.Make();

            // Runs the built SQL under the same transaction and row limit. Open must come before
            // the EOF loop below reads any row.
            QueryRows crows = new QueryRows(Trans);
            crows.CommandText  = oZZQLite.SQLStatement;
            crows.Top = oZZSQLStatement.Restrict;
            crows.Open();

            Wxf cWxf = new Wxf();
            // Columns are declared in Wxf between XDeclareStart and XDeclareFinal, in
            // AttributeMappings order, before any row is added.
            cWxf.XDeclareStart();

            foreach (AttributeMapping attr_map in oZZQLite.AttributeMappings)
            {
                cWxf.XDeclare(attr_map);
            }
            cWxf.XDeclareFinal();

            ZZCOLUMN cZZCOLUMN = new ZZCOLUMN();
            cZZCOLUMN.Trans = Trans;

            /*
            ** 데이타 추출START!! ---
            */
            String  pk_data   = "";

            // Each result row becomes one Wxf row: AddNew opens it, each mapped column is filled,
            // PK_DATA is set, and Update commits it before MoveNext advances the reader.
            for ( ; !crows.EOF; )
            {
                // Reset for each row, so key parts never carry over from the previous row.
                pk_data = "";

                cWxf.AddNew();
                
                // i indexes the result row by position. This relies on the row's columns coming in
                // the same order as AttributeMappings.
                int i = 0;
                foreach (AttributeMapping attr_map in oZZQLite.AttributeMappings)
                {
                    Object     o = crows[i];
                    cWxf[attr_map.Name] = o;
	            
                    // PK_COLUMN_BIT, read after getDefault for this table and column, decides
                    // whether the value joins the row's key string. The column lookup repeats for
                    // every cell.
                    cZZCOLUMN.getDefault(attr_map.TableName, attr_map.ColumnName);
                    if(cZZCOLUMN.PK_COLUMN_BIT)
                    {
                    	// Key parts are joined with a pipe, and each part is "COLUMN=value" passed
                    	// through ZZGeneral.Base64Encoder. With key columns ECN_DT holding X and
                    	// SERIAL_NO holding 3, PK_DATA is the encoding of "ECN_DT=X", a pipe, then
                    	// the encoding of "SERIAL_NO=3". A null value concatenates as empty text,
                    	// giving "ECN_DT=".
                    	if (pk_data != "")
                        {
                            pk_data += "|";
                        }
                        pk_data += ZZGeneral.Base64Encoder(attr_map.ColumnName + "=" + o);
                    }

                    i++;
                }

                // The encoded key string goes on the row so a later action on the grid can
                // identify the record.
                cWxf.PK_DATA   = pk_data;
                cWxf.Update();
                crows.MoveNext();
            }
            crows.Close();

            // The grid travels back on the entity. Search changes no other field of _Entity.
            _Entity.Wxf = cWxf;

            /*
            ** --- 데이타 추출END !!
            */

            return _Entity;
        }
		

        /// <summary>
        /// Method declare to Retrieve 
        /// </summary>
		/// <param name="objEventArgs">XEventArgs</param>
		/// <param name="_Entity">UID02805BE</param>
		/// <returns>UID02805BE</returns>
        public UID02805BE Retrieves(XEventArgs objEventArgs, UID02805BE _Entity)
        {
        	// Same ACCESS right check as Search. A refused call returns before any query is built.
        	if(!this._DocsPermission.AccessRight("UID02805B", this.ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02805B", "NotAccessRight", ""));
                return _Entity;
            }

            List<UID02805BE> cEntitys = new  List<UID02805BE>();
            
            // Fetches at most objEventArgs.Top rows of ECNDTLM. The entity is filled from the
            // first one only.
            CriteriaRetrieve objCriteriaRetrieve = new CriteriaRetrieve(typeof(Ixlelin.Entity.ECNDTLMEntity));
            objCriteriaRetrieve.Top = objEventArgs.Top;
            objCondition = objCriteriaRetrieve.NewCondition();

            // True when rows run in ascending ECN_DT order. Every case below flips its comparisons
            // and ordering with this value.
            Boolean OrderByAsc = _Setting.getBoolean("ZZOrderByAsc", "YES");


            switch (objEventArgs.UDEF_CODE)
            {
                // FIRST and LAST use the same ordering in opposite directions, so the top row is
                // the first or the last ECN_DT in display order.
                case "FIRST": /* First Command Button Click */
                    objCriteriaRetrieve.OrderBy("ECN_DT", OrderByAsc);
                    break;
                case "LAST": /* Last Command Button Click */
                    objCriteriaRetrieve.OrderBy("ECN_DT", !OrderByAsc);
                    break;
                case "NEXT": /* Next Command Button Click */
                	// NEXT moves strictly past the current ECN_DT, or past P_DATA when that is
                	// set, in display order. With rows A, B and C in ascending order and B
                	// current, the condition is greater than B and C comes back. In descending
                	// order it is less than B, ordered downward, and A comes back.
                	if(_Entity.P_DATA == "")
                    {
                        if (OrderByAsc)
                        {
                            objCondition.GreaterThan("ECN_DT", _Entity.ECN_DT);
                        }
                        else
                        {
                            objCondition.LessThan("ECN_DT", _Entity.ECN_DT);
                        }
                    }
                    else
                    {
                        if (OrderByAsc)
                        {
                            objCondition.GreaterThan("ECN_DT", _Entity.P_DATA);
                        }
                        else
                        {
                        	objCondition.LessThan("ECN_DT", _Entity.P_DATA);
                        }
                    }
                    objCriteriaRetrieve.OrderBy("ECN_DT", OrderByAsc);
                    break;
                // PREV filters on the other side and reverses the order, so the nearest neighbour
                // comes first. With rows A, B and C in ascending order and B current, rows below B
                // are sorted downward and A comes back; in descending order, rows above B are
                // sorted upward and C comes back.
                case "PREV": /* Prev Command Button Click. */
                    if (OrderByAsc)
                    {
                        objCondition.LessThan("ECN_DT", _Entity.ECN_DT);
                    }
                    else
                    {
                        objCondition.GreaterThan("ECN_DT", _Entity.ECN_DT);
                    }
                    objCriteriaRetrieve.OrderBy("ECN_DT", !OrderByAsc);
                    break;
                case "CANCEL": /* Cancel Button Click. */
                    objCriteriaRetrieve.OrderBy("ECN_DT", OrderByAsc);
                    break;
                // LOOKUP reads column names separated by semicolons from LOOKUP_COLUMN_NAME and
                // adds an Expression condition for each, all using the single LOOKUP_DATA value.
                // When the event data holds more than one entry, each goes into its own
                // sub-condition from NewCondition; otherwise it goes straight onto objCondition.
                case "LOOKUP": /* Lookup Return Click. */
                	ZZTrace.Debug(ZFILE_NAME,   "...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
                    ZZTrace.Debug(ZFILE_NAME,   "...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"]);
                    String lookup_column_name = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
                    String lookup_data        = objEventArgs.Data["LOOKUP_DATA"];
                    lookup_column_name += ";";
                    String[] lookup_columns   = null;
                    String lookup_column      = null;
                    lookup_columns= lookup_column_name.Split(';');
                    Condition cSubCondition;
                    for(int i= 0; i<lookup_columns.Length; i++)
                    {
                        lookup_column = lookup_columns[i];
                        if(objEventArgs.Data.Count > 1)
                        {
                            cSubCondition = objCondition.NewCondition();
                            cSubCondition.Expression(lookup_column, lookup_data);
                        }else{
                            objCondition.Expression(lookup_column, lookup_data);
                        }
                    }
                    objCriteriaRetrieve.OrderBy("ECN_DT", OrderByAsc);
                    break;
                // ACTIVETAB, like the default case, pins the row by ECN_DT when one is given. With
                // an empty ECN_DT no filter is added, and the first row in display order comes
                // back.
                case "ACTIVETAB": /* Tab Click. */
                    if (_Entity.ECN_DT != "")
                    {
                        objCondition.Equals("ECN_DT", _Entity.ECN_DT);
                    }
                    objCriteriaRetrieve.OrderBy("ECN_DT", OrderByAsc);
                    break;
                default: /* Retrieve or Refresh */
                    if (_Entity.ECN_DT != "")
                    {
                        objCondition.Equals("ECN_DT", _Entity.ECN_DT);
                    }
                    objCriteriaRetrieve.OrderBy("ECN_DT", OrderByAsc);
                    break;
            }

            // Permission and the ECN_NO filter are added after the switch, so they narrow every
            // navigation case. With ECN_NO set, NEXT and PREV move only among rows that have that
            // ECN_NO.
            this._DataPermission.AccessCondition(objCondition);
			
			if (!Util.IsNullOrEmpty(_Entity.ECN_NO))
            {
                objCondition.Equals("ECN_NO", _Entity.ECN_NO);
            }


            List<ECNDTLMEntity> objEntitys = Trans.RetrieveEntitys<ECNDTLMEntity>(objCriteriaRetrieve);

            ZZTrace.Debug(ZFILE_NAME,   "...123456...[" + objEntitys.Count);
            
            // An empty result is reported by case: NEXT gives DataEOF, PREV gives DataBOF, and
            // FIRST or LAST give DataBlank. LOOKUP, ACTIVETAB and a plain retrieve return the
            // entity unchanged, and CANCEL only marks it Verified.
            if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
            {
            	_Entity.Exceptions.Add(new LogisticException("ECN_DT", "DataEOF", "DataEOF"));
                return _Entity;
            }
            else if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "PREV")
            {
            	_Entity.Exceptions.Add(new LogisticException("ECN_DT", "DataBOF", "DataBOF"));
                return _Entity;
            }
            else if (objEntitys.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST"))
            {
            	_Entity.Exceptions.Add(new LogisticException("ECN_DT", "DataBlank", "DataBlank"));
                return _Entity;
            }
            else if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP")
            {   /* Lookup Key */
            }
            else if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB")
            {   /* Tab Key */
            }
            else if (objEntitys.Count == 0)
            {
                if(objEventArgs.UDEF_CODE == "CANCEL")
                {
                    _Entity.DATA_STATUS_CODE = "Verified";
                }

            }
            else
            {
            	// A hit copies the stored row onto the entity, including the audit users and the
            	// six security codes. The two dates go through _Convert.ToDateTimeString.
            	ECNDTLMEntity objECNDTLMEntity = objEntitys[0];
                ZZTrace.IXLELIN_DEBUG_LOG = true;
                
                _Entity.ECN_NO = objECNDTLMEntity.ECN_NO;
                _Entity.SERIAL_NO = objECNDTLMEntity.SERIAL_NO;
                _Entity.ECN_DT = objECNDTLMEntity.ECN_DT;
                _Entity.ASSM_NO = objECNDTLMEntity.ASSM_NO;
                _Entity.ECN_ATVT_CODE = objECNDTLMEntity.ECN_ATVT_CODE;
                _Entity.ITEM_NO = objECNDTLMEntity.ITEM_NO;
                _Entity.ENG_QPE = objECNDTLMEntity.ENG_QPE;
                _Entity.UOM_ENG = objECNDTLMEntity.UOM_ENG;
                _Entity.UOM_XCHG = objECNDTLMEntity.UOM_XCHG;
                _Entity.QTY_PER = objECNDTLMEntity.QTY_PER;
                _Entity.ECN_REFX = objECNDTLMEntity.ECN_REFX;
                _Entity.ECN_LOCX = objECNDTLMEntity.ECN_LOCX;
                _Entity.ECN_RMKS = objECNDTLMEntity.ECN_RMKS;

                _Entity.UZADD_DATE = _Convert.ToDateTimeString(objECNDTLMEntity.ZADD_DATE);
                _Entity.UZADD_USER = objECNDTLMEntity.ZADD_USER;
                _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objECNDTLMEntity.ZCHG_DATE);
                _Entity.UZCHG_USER = objECNDTLMEntity.ZCHG_USER;
                _Entity.USECURITY_CODE1 = objECNDTLMEntity.ZSECURITY_CODE1;
                _Entity.USECURITY_CODE2 = objECNDTLMEntity.ZSECURITY_CODE2;
                _Entity.USECURITY_CODE3 = objECNDTLMEntity.ZSECURITY_CODE3;
                _Entity.USECURITY_CODE4 = objECNDTLMEntity.ZSECURITY_CODE4;
                _Entity.USECURITY_CODE5 = objECNDTLMEntity.ZSECURITY_CODE5;
                _Entity.USECURITY_CODE6 = objECNDTLMEntity.ZSECURITY_CODE6;

                
	            ZZTrace.Debug(ZFILE_NAME,   "_Entity.ASSM_NO=" + _Entity.ASSM_NO);
	            
	            // The row copy above brings no names, so the assembly and component names and
	            // units are read from PARTBLM. A missing or unverified part leaves those fields as
	            // they were, without an exception.
	            if (!Util.IsNullOrEmpty(_Entity.ASSM_NO))
	            {
	                objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PARTBLMEntity));
	                objRetrieveEntity.Top = 1;
	                objCondition = objRetrieveEntity.NewCondition();

	                objCondition.Equals("ITEM_NO", _Entity.ASSM_NO);
	                this._DataPermission.TABLE_NAME = "PARTBLM";
	                this._DataPermission.AccessCondition(objCondition);

	                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
	                ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
	                if (objEntityContainer.Count > 0)
	                {
	                    PARTBLMEntity objPARTBLMEntity = (PARTBLMEntity)objEntityContainer[0];
	                    if (objPARTBLMEntity.Verified)
	                    {
	                         _Entity.ASSM_NO = objPARTBLMEntity.ITEM_NO;
	                         _Entity.ASSM_NAME01 = objPARTBLMEntity.ITEM_NAME01;
	                         _Entity.ASSM_NAME02 = objPARTBLMEntity.ITEM_NAME02;
	                         _Entity.ASSM_UOM = objPARTBLMEntity.UOM_CODE;
	                    }
	                    else
	                    {
	                    }
	                }
	                else
	                {
	                }
	            }
                
	            ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);

	            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
	            {
	                objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PARTBLMEntity));
	                objRetrieveEntity.Top = 1;
	                objCondition = objRetrieveEntity.NewCondition();

	                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
	                this._DataPermission.TABLE_NAME = "PARTBLM";
	                this._DataPermission.AccessCondition(objCondition);

	                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
	                ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
	                if (objEntityContainer.Count > 0)
	                {
	                    PARTBLMEntity objPARTBLMEntity = (PARTBLMEntity)objEntityContainer[0];
	                    if (objPARTBLMEntity.Verified)
	                    {
	                         _Entity.ITEM_NO = objPARTBLMEntity.ITEM_NO;
	                         _Entity.ITEM_NAME01 = objPARTBLMEntity.ITEM_NAME01;
	                         _Entity.ITEM_NAME02 = objPARTBLMEntity.ITEM_NAME02;
	                         _Entity.UOM_CODE = objPARTBLMEntity.UOM_CODE;
	                    }
	                    else
	                    {
	                    }
	                }
	                else
	                {
	                }
	            }
                // In this branch, Verified is set only after a stored row was found and copied.
                _Entity.DATA_STATUS_CODE = "Verified";
            }

            return _Entity;
        }
		

		/// <summary>
        /// Method declare to Create New Data
        /// </summary>
		/// <param name="_Entity">UID02805BE</param>
		/// <returns>UID02805BE</returns>
        public UID02805BE AddNew(UID02805BE _Entity)
        {
            // Needs the ADDNEW right. The check comes before ATVT_CODE is set, so a refused call
            // returns the entity otherwise untouched.
            if (!this._DocsPermission.AccessRight("UID02805B", this.ZZLOGON_ID, "ADDNEW"))
        	{
                _Entity.Exceptions.Add(new LogisticException("UID02805B", "NotAddnewRight", ""));
        		return _Entity;
        	}
			
            _Entity.ATVT_CODE = "ADDNEW";

            /*
            | Server Verify.
            */
            _Entity = this.Verify(_Entity);
            // Any exception from Verify stops the insert before a key is drawn or anything is
            // saved.
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }

            // ZZHDKeyLib, linked to this ECN_NO and using the screen code as its prefix, supplies
            // both the serial number (LAST_NO) and the ECN_DT key (DT_NO) for ECNDTLM.
            ZZHDKeyLib cZZHDKeyLib = new ZZHDKeyLib();
            cZZHDKeyLib.Trans = Trans;

            cZZHDKeyLib.LNK_COLUMN("ECN_NO",  _Entity.ECN_NO);
            cZZHDKeyLib.LNK_COLUMN_VALUE = _Entity.ECN_NO;
            cZZHDKeyLib.PREFIX_CODE = "UID02805B";
            cZZHDKeyLib.getSerial("ECNDTLM");
            int iSERIAL_NO = cZZHDKeyLib.LAST_NO; // From DB.
            // The generated DT_NO replaces any ECN_DT the user entered, so the key of a new row
            // comes from ZZHDKeyLib.
            _Entity.ECN_DT = cZZHDKeyLib.DT_NO;

            ECNDTLMEntity objECNDTLMEntity = new ECNDTLMEntity();
            objECNDTLMEntity.ECN_DT = _Entity.ECN_DT;
            // Checks whether the generated key already exists. A Verified row under that ECN_DT
            // stops the call with DataExist, and nothing is saved.
            Trans.RetrieveEntity(objECNDTLMEntity);
            if (objECNDTLMEntity.Verified)
            {
            	_Entity.Exceptions.Add(new LogisticException("ECN_DT", "DataExist", _Entity.ECN_DT));
                return _Entity;
            }
        	
            // Fills the audit and security fields. DataAccessRight runs again for ECNDTLM because
            // the Verify lookups left TABLE_NAME on PARTBLM or UOMTBLM; the six codes and the
            // right are then read from the resulting ACCESS_AUTH.
            objECNDTLMEntity.ZADD_DATE = DateTime.Now;
            objECNDTLMEntity.ZADD_USER = this.ZZLOGON_ID;
            this._DataPermission.TABLE_NAME = "ECNDTLM";
            this._DataPermission.DataAccessRight();
            objECNDTLMEntity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
			objECNDTLMEntity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
			objECNDTLMEntity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
			objECNDTLMEntity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
			objECNDTLMEntity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
			objECNDTLMEntity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
			objECNDTLMEntity.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");
			
			// The entity's display copies of the audit and security fields are set from the new
			// row before it is saved.
			_Entity.UZADD_DATE = _Convert.ToDateTimeString(objECNDTLMEntity.ZADD_DATE);
            _Entity.UZADD_USER = objECNDTLMEntity.ZADD_USER;
            _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objECNDTLMEntity.ZCHG_DATE);
            _Entity.UZCHG_USER = objECNDTLMEntity.ZCHG_USER;
            _Entity.USECURITY_CODE1 = objECNDTLMEntity.ZSECURITY_CODE1;
            _Entity.USECURITY_CODE2 = objECNDTLMEntity.ZSECURITY_CODE2;
            _Entity.USECURITY_CODE3 = objECNDTLMEntity.ZSECURITY_CODE3;
            _Entity.USECURITY_CODE4 = objECNDTLMEntity.ZSECURITY_CODE4;
            _Entity.USECURITY_CODE5 = objECNDTLMEntity.ZSECURITY_CODE5;
            _Entity.USECURITY_CODE6 = objECNDTLMEntity.ZSECURITY_CODE6;
            /* --- LOGIC START --- */
            if (_Entity.UOM_XCHG <= 0) { _Entity.UOM_XCHG = 1; }
            // QTY_PER is derived rather than taken from input. A UOM_XCHG of zero or less has just
            // been raised to 1, and then QTY_PER = UOM_XCHG * ENG_QPE. A UOM_XCHG of 0 with
            // ENG_QPE 4 stores 1 and 4; a UOM_XCHG of 12 with ENG_QPE 3 stores 12 and 36.
            _Entity.QTY_PER = _Entity.UOM_XCHG * _Entity.ENG_QPE ;
            /* --- LOGIC END --- */
            


            objECNDTLMEntity.ECN_NO = _Entity.ECN_NO;
            // Only the fields below are written from the entity. Names and units filled by Default
            // are not part of the saved row.
            objECNDTLMEntity.ECN_DT = _Entity.ECN_DT;
            objECNDTLMEntity.ASSM_NO = _Entity.ASSM_NO;
            objECNDTLMEntity.ECN_ATVT_CODE = _Entity.ECN_ATVT_CODE;
            objECNDTLMEntity.ITEM_NO = _Entity.ITEM_NO;
            objECNDTLMEntity.ENG_QPE = _Entity.ENG_QPE;
            objECNDTLMEntity.UOM_ENG = _Entity.UOM_ENG;
            objECNDTLMEntity.UOM_XCHG = _Entity.UOM_XCHG;
            objECNDTLMEntity.QTY_PER = _Entity.QTY_PER;
            objECNDTLMEntity.ECN_REFX = _Entity.ECN_REFX;
            objECNDTLMEntity.ECN_LOCX = _Entity.ECN_LOCX;
            objECNDTLMEntity.ECN_RMKS = _Entity.ECN_RMKS;
            // The serial comes from the key library, and the entity receives the same number so
            // the screen shows what was stored.
            objECNDTLMEntity.SERIAL_NO = iSERIAL_NO;

            _Entity.SERIAL_NO = iSERIAL_NO;


            // Writes the new row. The PARTBLM reads that follow only refresh display names on the
            // entity.
            Trans.SaveChanges(objECNDTLMEntity);
            

            ZZTrace.Debug(ZFILE_NAME, "_Entity.ASSM_NO=" + _Entity.ASSM_NO);

            if (!Util.IsNullOrEmpty(_Entity.ASSM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();

                objCondition.Equals("ITEM_NO", _Entity.ASSM_NO);
                this._DataPermission.TABLE_NAME = "PARTBLM";
                this._DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    PARTBLMEntity objPARTBLMEntity = (PARTBLMEntity)objEntityContainer[0];
                    // Only a verified part updates the display fields. A missing one leaves what
                    // the user entered.
                    if (objPARTBLMEntity.Verified)
                    {
                         _Entity.ASSM_NO = objPARTBLMEntity.ITEM_NO;
                         _Entity.ASSM_NAME01 = objPARTBLMEntity.ITEM_NAME01;
                         _Entity.ASSM_NAME02 = objPARTBLMEntity.ITEM_NAME02;
                         _Entity.ASSM_UOM = objPARTBLMEntity.UOM_CODE;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
                
            ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);

            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();

                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                this._DataPermission.TABLE_NAME = "PARTBLM";
                this._DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    PARTBLMEntity objPARTBLMEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (objPARTBLMEntity.Verified)
                    {
                        _Entity.ITEM_NO = objPARTBLMEntity.ITEM_NO;
                        _Entity.ITEM_NAME01 = objPARTBLMEntity.ITEM_NAME01;
                        _Entity.ITEM_NAME02 = objPARTBLMEntity.ITEM_NAME02;
                        _Entity.UOM_CODE = objPARTBLMEntity.UOM_CODE;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
            _Entity.DATA_STATUS_CODE = "Verified";

            return _Entity;
        }
		

		/// <summary>
        /// Method declare to Update Existing Data
        /// </summary>
		/// <param name="_Entity">UID02805BE</param>
		/// <returns>UID02805BE</returns>
        public UID02805BE Update(UID02805BE _Entity)
        {
            // Needs the UPDATE right. A refused call returns before ATVT_CODE is set.
            if (!this._DocsPermission.AccessRight("UID02805B", this.ZZLOGON_ID, "UPDATE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02805B", "NotUpdateRight", ""));
                return _Entity;
            }

            _Entity.ATVT_CODE = "UPDATE";

            /*
             * Verify Key Fields 必須項目 
            */
            if (_Entity.ECN_DT == "")
            {
                // A missing ECN_DT is recorded, but Verify still runs, so the caller gets this and
                // any field errors together at the early return below.
                _Entity.Exceptions.Add(new LogisticException("ECN_DT", "DataMiss", ""));
            }


            /*
            | Server Verify.
            */
            _Entity = this.Verify(_Entity);
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }


            // The row is found by ECN_DT alone under UpdateCondition for ECNDTLM. TABLE_NAME is
            // set first because Verify left it on another table.
            objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.ECNDTLMEntity));
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("ECN_DT", _Entity.ECN_DT);

            this._DataPermission.TABLE_NAME = "ECNDTLM";
            this._DataPermission.UpdateCondition(objCondition);

            EntityObject objEntityObject = Trans.RetrieveEntity(objRetrieveEntity);
            // A null result and a row that does not report Verified both give DataNotFd with an
            // empty value.
            if (objEntityObject != null)
            {
                ECNDTLMEntity objECNDTLMEntity = (ECNDTLMEntity)objEntityObject;

                if (objECNDTLMEntity.Verified)
                {
                	
                	// Stamps the ZCHG fields. The ZADD fields, SERIAL_NO and the security codes
                	// keep their stored values, since they are not assigned here.
                	objECNDTLMEntity.ZCHG_DATE = System.DateTime.Now;
                    objECNDTLMEntity.ZCHG_USER = this.ZZLOGON_ID;
                    /* --- LOGIC START --- */
                    if (_Entity.UOM_XCHG <= 0) { _Entity.UOM_XCHG = 1; }
                    // Same derivation as AddNew: a UOM_XCHG of zero or less has become 1, and
                    // QTY_PER = UOM_XCHG * ENG_QPE.
                    _Entity.QTY_PER = _Entity.UOM_XCHG * _Entity.ENG_QPE ;
                    /* --- LOGIC END --- */
                    
        
                    objECNDTLMEntity.ECN_NO = _Entity.ECN_NO;
                    objECNDTLMEntity.ECN_DT = _Entity.ECN_DT;
                    objECNDTLMEntity.ASSM_NO = _Entity.ASSM_NO;
                    objECNDTLMEntity.ECN_ATVT_CODE = _Entity.ECN_ATVT_CODE;
                    objECNDTLMEntity.ITEM_NO = _Entity.ITEM_NO;
                    objECNDTLMEntity.ENG_QPE = _Entity.ENG_QPE;
                    objECNDTLMEntity.UOM_ENG = _Entity.UOM_ENG;
                    objECNDTLMEntity.UOM_XCHG = _Entity.UOM_XCHG;
                    objECNDTLMEntity.QTY_PER = _Entity.QTY_PER;
                    objECNDTLMEntity.ECN_REFX = _Entity.ECN_REFX;
                    objECNDTLMEntity.ECN_LOCX = _Entity.ECN_LOCX;
                    objECNDTLMEntity.ECN_RMKS = _Entity.ECN_RMKS;

        
                    // The row is saved before the PARTBLM reads, which only change display fields
                    // on the entity.
                    Trans.SaveChanges(objECNDTLMEntity);


                    ZZTrace.Debug(ZFILE_NAME, "_Entity.ASSM_NO=" + _Entity.ASSM_NO);
                        
                    if (!Util.IsNullOrEmpty(_Entity.ASSM_NO))
                    {
                        objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PARTBLMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
        
                        objCondition.Equals("ITEM_NO", _Entity.ASSM_NO);
                        this._DataPermission.TABLE_NAME = "PARTBLM";
                        this._DataPermission.AccessCondition(objCondition);
        
                        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                        ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                        if (objEntityContainer.Count > 0)
                        {
                            PARTBLMEntity objPARTBLMEntity = (PARTBLMEntity)objEntityContainer[0];
                            if (objPARTBLMEntity.Verified)
                            {
                                 _Entity.ASSM_NO = objPARTBLMEntity.ITEM_NO;
                                 _Entity.ASSM_NAME01 = objPARTBLMEntity.ITEM_NAME01;
                                 _Entity.ASSM_NAME02 = objPARTBLMEntity.ITEM_NAME02;
                                 _Entity.ASSM_UOM = objPARTBLMEntity.UOM_CODE;
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }
                        
                    ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);
        
                    if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
                    {
                        objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PARTBLMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
        
                        objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                        this._DataPermission.TABLE_NAME = "PARTBLM";
                        this._DataPermission.AccessCondition(objCondition);
        
                        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                        ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                        if (objEntityContainer.Count > 0)
                        {
                            PARTBLMEntity objPARTBLMEntity = (PARTBLMEntity)objEntityContainer[0];
                            if (objPARTBLMEntity.Verified)
                            {
                                 _Entity.ITEM_NO = objPARTBLMEntity.ITEM_NO;
                                 _Entity.ITEM_NAME01 = objPARTBLMEntity.ITEM_NAME01;
                                 _Entity.ITEM_NAME02 = objPARTBLMEntity.ITEM_NAME02;
                                 _Entity.UOM_CODE = objPARTBLMEntity.UOM_CODE;
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }

					
			        // Audit and security values are read back from the saved row, so the screen
			        // shows the stored creator together with the new change stamp.
			        _Entity.UZADD_DATE = _Convert.ToDateTimeString(objECNDTLMEntity.ZADD_DATE);
			        _Entity.UZADD_USER = objECNDTLMEntity.ZADD_USER;
			        _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objECNDTLMEntity.ZCHG_DATE);
			        _Entity.UZCHG_USER = objECNDTLMEntity.ZCHG_USER;
			        _Entity.USECURITY_CODE1 = objECNDTLMEntity.ZSECURITY_CODE1;
			        _Entity.USECURITY_CODE2 = objECNDTLMEntity.ZSECURITY_CODE2;
			        _Entity.USECURITY_CODE3 = objECNDTLMEntity.ZSECURITY_CODE3;
			        _Entity.USECURITY_CODE4 = objECNDTLMEntity.ZSECURITY_CODE4;
			        _Entity.USECURITY_CODE5 = objECNDTLMEntity.ZSECURITY_CODE5;
			        _Entity.USECURITY_CODE6 = objECNDTLMEntity.ZSECURITY_CODE6;
			        _Entity.DATA_STATUS_CODE = "Verified";
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("ECN_DT", "DataNotFd", ""));
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("ECN_DT", "DataNotFd", ""));
            }
            return _Entity;

        }


        /// <summary>
        /// Method declare to Delete Existing Data
        /// </summary>
		/// <param name="_Entity">UID02805BE</param>
		/// <returns>UID02805BE</returns>
        public UID02805BE Delete(UID02805BE _Entity)
        {
            // Needs the DELETE right. A refused call returns before ATVT_CODE is set.
            if (!this._DocsPermission.AccessRight("UID02805B", this.ZZLOGON_ID, "DELETE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02805B", "NotDeleteRight", ""));
                return _Entity;
            }

            _Entity.ATVT_CODE = "DELETE";

            /*
             * Verify Key Fields 必須項目 
            */
            if (_Entity.ECN_DT == "")
            {
                // Unlike Update, a missing ECN_DT returns at once, and no field verification runs
                // before a delete.
                _Entity.Exceptions.Add(new LogisticException("ECN_DT", "DataMiss", ""));
                return _Entity;
            }

            objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.ECNDTLMEntity));
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("ECN_DT", _Entity.ECN_DT);

            // DeleteCondition is applied to the lookup condition before the row is read.
            this._DataPermission.DeleteCondition(objCondition);

            EntityObject objEntityObject = Trans.RetrieveEntity(objRetrieveEntity);
            if (objEntityObject != null)
            {
                // Only a row that reports Verified is deleted. On success Exceptions stays empty
                // and DATA_STATUS_CODE is left as it was.
                if (objEntityObject.Verified)
                {
                    Trans.DeleteEntity(objEntityObject);
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("ECN_DT", "DataNotFd", ""));
                    return _Entity;
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("ECN_DT", "DataNotFd", ""));
            }

            return _Entity;
        }
		
		
        /// <summary>
        /// User Define Method declare to Custom 
        /// </summary>
		/// <param name="objEventArgs">XEventArgs</param>
		/// <param name="_Entity">UID02805BE</param>
		/// <returns>UID02805BE</returns>
        public UID02805BE UserDefine(XEventArgs objEventArgs, UID02805BE _Entity) //User Defined
        {
            // Hook for custom events. It returns the entity exactly as given.
            return _Entity;
		}

        #endregion
    }
}
