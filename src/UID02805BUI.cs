/*
 * Drives one screen over ECNDTLM detail rows: UID02805BUI takes each event, passes the view's
 * entity to the _UID02805BM model, and writes the result back into the _UID02805BV view. OnInit
 * loads context from the view and Render pushes values back to it. Process opens a writable
 * StreamContext as Trans, gives it to the model, runs base.Process, rolls back on any exception
 * and always closes Trans. The handlers call Trans.Commit, so they depend on the Trans that
 * Process creates. UID02805BE is the entity that travels between view and model, carrying mapped
 * columns, exceptions, a data status and security and audit values.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Collections.Generic;

using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.UI;

using Dot.StreamObject;


namespace Ixlelin.UserPanel
{
  /// <summary>
  /// Event handler for the UID02805B panel; the view object holds the page state and the model
  /// object does the data work.
  /// </summary>
  public class UID02805BUI : BaseAction
  {
    /// <summary>
    /// Source name passed to every ZZTrace call in this class.
    /// </summary>
    private const string ZFILE_NAME   = "UID02805BC";
    private const string IXLELIN_EDITION = "MIN";
    /// <summary>
    /// Kept as a field, so the UDEF_CODE and Data entries set by OnRetrieve and OnUserDef stay on
    /// the same object across calls on this instance.
    /// </summary>
    private XEventArgs       _XEventArgs       = new XEventArgs();
    private UID02805BM  _UID02805BM  = new UID02805BM();
    private WebLookup   objWebLookup   = new WebLookup();
    private WebOption   objWebOption   = new WebOption();
    /// <summary>
    /// Replaced in OnInit by the view's WxfPanel, so ACTIVETAB restores VIEW_STATUS onto the view's
    /// own panel.
    /// </summary>
    private WebCellsPanel  oWebWxfPanel  = new WebCellsPanel();
    private ZZCaptions       _Captions         = new ZZCaptions ();
    private     UID02805BV             _UID02805BV       = new UID02805BV ();
    public UID02805BUI ()
    {
    }
    /// <summary>
    /// cDefined_Code picks how the request is prepared: LOOKUP builds the lookup arguments, PICKUP
    /// reads a key from the event options, and ACTIVETAB restores saved panel state. Any other
    /// code, such as NEXT from OnDelete, only sets ECN_NO before Retrieves runs.
    /// </summary>
    public override void OnRetrieve (string cDefined_Code)
    {
      Spliter tSpliter = null;
      _XEventArgs.UDEF_CODE = cDefined_Code;
      UID02805BE  oUID02805BE  = _UID02805BV.Entity;

         if (cDefined_Code == "LOOKUP" )
         {
           // An empty ZZWebOption means no column was chosen, so the else branch searches on
           // ECN_DT.
           if (_UID02805BV.ZZWebOption != "" )
           {
               // A specific column name is passed through as the lookup column.
               if (_UID02805BV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN" )
             {
                 _XEventArgs.Data["LOOKUP_DATA"]         = _UID02805BV.ZZLookup;
                 _XEventArgs.Data["LOOKUP_COLUMN_NAME"]  = _UID02805BV.ZZWebOption;

                 // Saved under UID02805B so a later ACTIVETAB call can restore the lookup text and
                 // column.
                 _UID02805BV.ZZPanels["UID02805B", "lookup"] = _UID02805BV.ZZLookup;
                 _UID02805BV.ZZPanels["UID02805B", "column"] = _UID02805BV.ZZWebOption;
             }
               else
             {
                 // ZZLOOKUP_ANY_COLUMN widens the search to these nine ECNDTLM columns. Each step
                 // prepends ';', so the result begins with a separator:
                 // ";ECNDTLM.ECN_NO;ECNDTLM.ECN_DT;...;ECNDTLM.ECN_RMKS".
                 string ltLookupColumn = "";
                 ltLookupColumn = ltLookupColumn + ";" + "ECNDTLM.ECN_NO";
                 ltLookupColumn = ltLookupColumn + ";" + "ECNDTLM.ECN_DT";
                 ltLookupColumn = ltLookupColumn + ";" + "ECNDTLM.ASSM_NO";
                 ltLookupColumn = ltLookupColumn + ";" + "ECNDTLM.ECN_ATVT_CODE";
                 ltLookupColumn = ltLookupColumn + ";" + "ECNDTLM.ITEM_NO";
                 ltLookupColumn = ltLookupColumn + ";" + "ECNDTLM.UOM_ENG";
                 ltLookupColumn = ltLookupColumn + ";" + "ECNDTLM.ECN_REFX";
                 ltLookupColumn = ltLookupColumn + ";" + "ECNDTLM.ECN_LOCX";
                 ltLookupColumn = ltLookupColumn + ";" + "ECNDTLM.ECN_RMKS";

                 _XEventArgs.Data["LOOKUP_DATA"]         = _UID02805BV.ZZLookup;
                 _XEventArgs.Data["LOOKUP_COLUMN_NAME"]  = ltLookupColumn;

                 _UID02805BV.ZZPanels["UID02805B", "lookup"] = _UID02805BV.ZZLookup;
                 // Stores the marker rather than the built list. After ACTIVETAB restores it, the
                 // next LOOKUP takes this branch again and rebuilds the list.
                 _UID02805BV.ZZPanels["UID02805B", "column"] = "ZZLOOKUP_ANY_COLUMN";
             }
           }
           else
            {
                _XEventArgs.Data["LOOKUP_DATA"]         = _UID02805BV.ZZLookup;
                _XEventArgs.Data["LOOKUP_COLUMN_NAME"]  = "ECN_DT";
                _UID02805BV.ZZPanels["UID02805B", "lookup"] = _UID02805BV.ZZLookup;
                // ZZWebOption is empty in this branch, so an empty column is saved even though the
                // lookup ran on ECN_DT.
                _UID02805BV.ZZPanels["UID02805B", "column"] = _UID02805BV.ZZWebOption;
            }
         }
         else if (cDefined_Code == "PICKUP")
         {
           // Options are split on '|' into entries and on '=' into name and value, with base64
           // decoding on. PK_DATA on the entity builds its value from the same "ECN_DT=" name.
           tSpliter = new Spliter(_UID02805BV.ZZEventOpts);
           tSpliter.Separator = '|';
           tSpliter.Separatorb = '=';
           tSpliter.DecodeBase64 = true;
           tSpliter.Split();

           oUID02805BE.ECN_DT = tSpliter["ECN_DT"];
         }
         else if (cDefined_Code == "ACTIVETAB")
         {
            // Restores the values the LOOKUP branch saved, plus a stage value, so returning to
            // this tab brings back the earlier lookup.
            _UID02805BV.ZZLookup       = _UID02805BV.ZZPanels["UID02805B", "lookup"];
            _UID02805BV.ZZWebOption    = _UID02805BV.ZZPanels["UID02805B", "column"];
            _UID02805BV.ZZEventStage   = _UID02805BV.ZZPanels["UID02805B", "stage"];

            oWebWxfPanel.VIEW_STATUS      = _UID02805BV.ZZPanels.getVContexts ("UID02805B", "view_status");

            oUID02805BE.ECN_NO = _UID02805BV.ZZPanels["UID02805A", "XECN_NO"];
         }

         // Every retrieve, whatever the code, carries the ECN_NO held in the UID02805A panel under
         // XECN_NO.
         oUID02805BE.ECN_NO = _UID02805BV.ZZPanels["UID02805A", "XECN_NO"];
         
         ZZTrace.Debug (ZFILE_NAME, "...123456...DATA_STATUS_CODE1 "   );
         // The model gets the event args, which hold UDEF_CODE and, for LOOKUP, the lookup text
         // and column list, together with the prepared entity.
         UID02805BE  tUID02805BE = _UID02805BM.Retrieves (_XEventArgs, oUID02805BE);
         ZZTrace.Debug (ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + tUID02805BE.DATA_STATUS_CODE   );
         foreach (LogisticException objLogisticException in tUID02805BE.Exceptions)
         {
           ZZTrace.Debug (ZFILE_NAME, "...123456...Exceptions "+ objLogisticException.Name+" - "+ objLogisticException.Logistic+" - "+ objLogisticException.Refx    );
         }
         ZZTrace.Debug (ZFILE_NAME, "...123456...Count "+ tUID02805BE.Exceptions.Count              );
         ZZTrace.Debug (ZFILE_NAME, tUID02805BE.ECN_DT                                                               );

         // Only a result whose DATA_STATUS_CODE is exactly "Verified" replaces the view's entity
         // and view status and stage. For any other status, such as the entity default "Unproven",
         // the view keeps its earlier entity.
         if (cDefined_Code == "LOOKUP" )
         {
           if (tUID02805BE.DATA_STATUS_CODE == "Verified")
             {
               _UID02805BV.Entity          = tUID02805BE;
               _UID02805BV.ZZVIEW_STATUS_CODE = _UID02805BV.ZZEventStatus;
               _UID02805BV.ZZVIEW_STAGEU_CODE = _UID02805BV.ZZEventStage;
             }

         }
         else
         {
           if (tUID02805BE.DATA_STATUS_CODE == "Verified")
             {
               _UID02805BV.Entity          = tUID02805BE;
               _UID02805BV.ZZVIEW_STATUS_CODE = _UID02805BV.ZZEventStatus;
               _UID02805BV.ZZVIEW_STAGEU_CODE = _UID02805BV.ZZEventStage;
             }
         }
         // Exceptions are copied even when the result was not accepted, so the view can show why a
         // retrieve failed.
         _UID02805BV.Exceptions      = tUID02805BE.Exceptions;
     }
    /// <summary>
    /// Asks the model for default values. The commit and the entity swap happen only when the model
    /// reported no exceptions.
    /// </summary>
    public override void OnDefault ()
    {
      UID02805BE  tUID02805BE = _UID02805BM.Default (_UID02805BV.Entity);
      if (tUID02805BE.Exceptions.Count == 0)
      {
        Trans.Commit ();
        _UID02805BV.Entity          = tUID02805BE;
        _UID02805BV.ZZVIEW_STATUS_CODE = _UID02805BV.ZZEventStatus;
        _UID02805BV.ZZVIEW_STAGEU_CODE = _UID02805BV.ZZEventStage;
      }
      _UID02805BV.Exceptions      = tUID02805BE.Exceptions;
      }
    /// <summary>
    /// Saves the view's entity. An update with any exception is not committed here and the view
    /// keeps its entity, but the exceptions are still passed on.
    /// </summary>
    public override void OnUpdate ()
    {
      UID02805BE  tUID02805BE = _UID02805BM.Update (_UID02805BV.Entity);
      ZZTrace.Debug (ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + tUID02805BE.DATA_STATUS_CODE);
      foreach (LogisticException objLogisticException in tUID02805BE.Exceptions)
      {
        ZZTrace.Debug (ZFILE_NAME, "...123456...Exceptions " + objLogisticException.Name + " - " + objLogisticException.Logistic + " - " + objLogisticException.Refx);
      }
      ZZTrace.Debug (ZFILE_NAME, "...123456...Count " + tUID02805BE.Exceptions.Count);
      if (tUID02805BE.Exceptions.Count == 0)
      {
         Trans.Commit ();
          _UID02805BV.Entity           = tUID02805BE  ;
          _UID02805BV.ZZVIEW_STATUS_CODE = _UID02805BV.ZZEventStatus;
          _UID02805BV.ZZVIEW_STAGEU_CODE = _UID02805BV.ZZEventStage;
      }
      _UID02805BV.Exceptions       = tUID02805BE.Exceptions;
      }
    /// <summary>
    /// Inserts the view's entity, following the same commit-only-on-no-exceptions rule as OnUpdate.
    /// </summary>
    public override void OnAddNew  ()
     {
      UID02805BE  tUID02805BE = _UID02805BM.AddNew (_UID02805BV.Entity);
      ZZTrace.Debug (ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + tUID02805BE.DATA_STATUS_CODE);
      foreach (LogisticException objLogisticException in tUID02805BE.Exceptions)
      {
        ZZTrace.Debug (ZFILE_NAME, "...123456...Exceptions " + objLogisticException.Name + " - " + objLogisticException.Logistic + " - " + objLogisticException.Refx);
      }
      ZZTrace.Debug (ZFILE_NAME, "...123456...Count " + tUID02805BE.Exceptions.Count);
      if (tUID02805BE.Exceptions.Count == 0)
      {
        Trans.Commit ();
        _UID02805BV.Entity           = tUID02805BE;
        _UID02805BV.ZZVIEW_STATUS_CODE = _UID02805BV.ZZEventStatus;
        _UID02805BV.ZZVIEW_STAGEU_CODE = _UID02805BV.ZZEventStage;
      }
      _UID02805BV.Exceptions       = tUID02805BE.Exceptions;
      }
    /// <summary>
    /// Deletes the view's entity. After a clean commit it calls OnRetrieve("NEXT"), which matches
    /// none of its named branches, so it only sets ECN_NO from UID02805A and retrieves.
    /// </summary>
    public override void OnDelete  ()
    {
      UID02805BE  tUID02805BE = _UID02805BM.Delete (_UID02805BV.Entity);
      if (tUID02805BE.Exceptions.Count == 0)
      {
        Trans.Commit ();
        // OnRetrieve writes its own exceptions to the view, but the final line of this method
        // overwrites them with the delete's list, which is empty on this path.
        OnRetrieve ("NEXT");
        _UID02805BV.ZZVIEW_STATUS_CODE = _UID02805BV.ZZEventStatus;
        _UID02805BV.ZZVIEW_STAGEU_CODE = _UID02805BV.ZZEventStage;
      }
      _UID02805BV.Exceptions       = tUID02805BE.Exceptions;
      }
    /// <summary>
    /// Runs a named custom action through the model with no commit here. Sender identifies this
    /// panel, and STATUS_CODE is the view status from before this call, since it is overwritten
    /// only after success.
    /// </summary>
    public override void OnUserDef (string cAction_Code, string cDefined_Code)
    {
      _XEventArgs.UDEF_CODE = cDefined_Code;
      _XEventArgs.Events    = cAction_Code;
      _XEventArgs.STATUS_CODE = _UID02805BV.ZZVIEW_STATUS_CODE;
      _XEventArgs.Sender    = "UID02805B";
    
      UID02805BE  tUID02805BE = _UID02805BM.UserDefine (_XEventArgs,_UID02805BV.Entity);
    
      if (tUID02805BE.Exceptions.Count == 0)
      {
        _UID02805BV.Entity           = tUID02805BE;
        _UID02805BV.ZZVIEW_STATUS_CODE = _UID02805BV.ZZEventStatus;
        _UID02805BV.ZZVIEW_STAGEU_CODE = _UID02805BV.ZZEventStage;
        ZZTrace.Debug (ZFILE_NAME, cAction_Code + "," + cDefined_Code);
      }
      _UID02805BV.Exceptions    = tUID02805BE.Exceptions;
     }
    /// <summary>
    /// Order matters: the model needs Trans and ZZLiveBlock before Initialize, and both must be
    /// ready before base.Process.
    /// </summary>
    public override void Process ()
    {
      
      try
      {
        Trans           = new StreamContext (DbName);
        Trans.Writeable = true;
        _UID02805BM.Trans    = Trans;
        _UID02805BM.ZZLiveBlock = _UID02805BV.ZZLiveBlock;
        _UID02805BM.Initialize  ();
      
        base.Process ();
        ZZTrace.Debug (ZFILE_NAME, "Process");
      }
      catch (LogisticException tLE)
      {
        _UID02805BV.Exceptions.Add (tLE);
        ZZTrace.Error (ZFILE_NAME, tLE);
        try
        {
          Trans.RollBack ();
        }
        catch (Exception tE)
        {
          ZZTrace.Error (ZFILE_NAME, tE);
        }
      }
      catch (Exception tE)
      {
        ZZTrace.Error (ZFILE_NAME, tE );
        try
        {
          Trans.RollBack ();
        }
        catch (Exception)
        {
        }
      }
      finally
      {
        // Runs on success and on failure, so Trans is closed once per Process call.
        Trans.Close ();
        ZZTrace.Debug (ZFILE_NAME, "Finally");
      }
    }
    /// <summary>
    /// The view's OnInit runs first, since the lines after it read the panel, database name, event
    /// args, view status and logon ID from the view. setValue runs last, after those values are
    /// copied.
    /// </summary>
    public override void OnInit (HttpContext objHttpContext)
    {
      _UID02805BV.OnInit (objHttpContext);
      oWebWxfPanel        = _UID02805BV.WxfPanel       ;
      DbName              = _UID02805BV.DbName         ;
      ZZEventArgs         = _UID02805BV.ZZEventArgs         ;
      ZZVIEW_STATUS_CODE  = _UID02805BV.ZZVIEW_STATUS_CODE  ;
      _UID02805BM.ZZLOGON_ID          = _UID02805BV.ZZLOGON_ID   ;
      _UID02805BV.setValue ();
    }
    /// <summary>
    /// getValue runs before the view writes its output to the page.
    /// </summary>
    public override void Render (HtmlTextWriter objTextWriter)
    {
      _UID02805BV.getValue ();
      _UID02805BV.Render (objTextWriter);
    }
  }
  /// <summary>
  /// One ECNDTLM detail row as exchanged between view and model. Properties tagged ECNDTLM name
  /// their table column, while the ones tagged VARIABLE name that table instead.
  /// </summary>
  public class UID02805BE : EntityObject
  {
    private string _ECN_NO     = "";
    private int    _SERIAL_NO  = 0;
    private string _ECN_DT     = "";
    private string _ASSM_NO    = "";
    private string _ASSM_NAME01 = "";
    private string _ASSM_UOM   = "";
    private string _ASSM_NAME02 = "";
    private string _ECN_ATVT_CODE     = "";
    private string _ITEM_NO    = "";
    private string _ITEM_NAME01 = "";
    private string _UOM_CODE   = "";
    private string _ITEM_NAME02 = "";
    private decimal _ENG_QPE   = 0;
    private string _UOM_ENG    = "";
    private decimal _UOM_XCHG  = 0;
    private decimal _QTY_PER   = 0;
    private string _ECN_REFX   = "";
    private string _ECN_LOCX   = "";
    private string _ECN_RMKS   = "";
    /// <summary>
    /// Starts empty; each handler treats Count == 0 as success.
    /// </summary>
    public List<LogisticException> Exceptions = new List<LogisticException>();
    private string _DATA_ATVT_CODE = "";
    /// <summary>
    /// Starts as "Unproven"; OnRetrieve accepts a result only when the model sets this to
    /// "Verified".
    /// </summary>
    private string _DATA_STATUS_CODE = "Unproven";
    private string _ATVT_CODE      = "";
    private string _P_DATA         = "";
    private Wxf    _Wxf            = new Wxf();
     private string _USECURITY_CODE1    = "";
     private string _USECURITY_CODE2    = "";
     private string _USECURITY_CODE3    = "";
     private string _USECURITY_CODE4    = "";
     private string _USECURITY_CODE5    = "";
     private string _USECURITY_CODE6    = "";
     /// <summary>
     /// Defaults to 50 when no value is assigned.
     /// </summary>
     private int    _USECURITY_RIGHT    = 50;
     private string _UZADD_DATE         = "";
     private string _UZADD_USER         = "";
     private string _UZCHG_DATE         = "";
     private string _UZCHG_USER         = "";

    /// <summary>
    /// Links the property to the ECN_NO column of ECNDTLM.
    /// </summary>
    [AttributeMapping(TableName="ECNDTLM", ColumnName="ECN_NO" )]
    public string ECN_NO
    {
      get { return _ECN_NO;}
      set {_ECN_NO = value;}
    }
    [AttributeMapping(TableName="ECNDTLM", ColumnName="SERIAL_NO" )]
    public int SERIAL_NO
    {
      get { return _SERIAL_NO;}
      set {_SERIAL_NO = value;}
    }
    [AttributeMapping(TableName="ECNDTLM", ColumnName="ECN_DT" )]
    public string ECN_DT
    {
      get { return _ECN_DT;}
      set {_ECN_DT = value;}
    }
    [AttributeMapping(TableName="ECNDTLM", ColumnName="ASSM_NO" )]
    public string ASSM_NO
    {
      get { return _ASSM_NO;}
      set {_ASSM_NO = value;}
    }
    [AttributeMapping(TableName="VARIABLE", ColumnName="ASSM_NAME01" )]
    public string ASSM_NAME01
    {
      get { return _ASSM_NAME01;}
      set {_ASSM_NAME01 = value;}
    }
    [AttributeMapping(TableName="VARIABLE", ColumnName="ASSM_UOM" )]
    public string ASSM_UOM
    {
      get { return _ASSM_UOM;}
      set {_ASSM_UOM = value;}
    }
    [AttributeMapping(TableName="VARIABLE", ColumnName="ASSM_NAME02" )]
    public string ASSM_NAME02
    {
      get { return _ASSM_NAME02;}
      set {_ASSM_NAME02 = value;}
    }
    [AttributeMapping(TableName="ECNDTLM", ColumnName="ECN_ATVT_CODE" )]
    public string ECN_ATVT_CODE
    {
      get { return _ECN_ATVT_CODE;}
      set {_ECN_ATVT_CODE = value;}
    }
    [AttributeMapping(TableName="ECNDTLM", ColumnName="ITEM_NO" )]
    public string ITEM_NO
    {
      get { return _ITEM_NO;}
      set {_ITEM_NO = value;}
    }
    [AttributeMapping(TableName="VARIABLE", ColumnName="ITEM_NAME01" )]
    public string ITEM_NAME01
    {
      get { return _ITEM_NAME01;}
      set {_ITEM_NAME01 = value;}
    }
    [AttributeMapping(TableName="VARIABLE", ColumnName="UOM_CODE" )]
    public string UOM_CODE
    {
      get { return _UOM_CODE;}
      set {_UOM_CODE = value;}
    }
    [AttributeMapping(TableName="VARIABLE", ColumnName="ITEM_NAME02" )]
    public string ITEM_NAME02
    {
      get { return _ITEM_NAME02;}
      set {_ITEM_NAME02 = value;}
    }
    [AttributeMapping(TableName="ECNDTLM", ColumnName="ENG_QPE" )]
    public decimal ENG_QPE
    {
      get { return _ENG_QPE;}
      set {_ENG_QPE = value;}
    }
    [AttributeMapping(TableName="ECNDTLM", ColumnName="UOM_ENG" )]
    public string UOM_ENG
    {
      get { return _UOM_ENG;}
      set {_UOM_ENG = value;}
    }
    [AttributeMapping(TableName="ECNDTLM", ColumnName="UOM_XCHG" )]
    public decimal UOM_XCHG
    {
      get { return _UOM_XCHG;}
      set {_UOM_XCHG = value;}
    }
    [AttributeMapping(TableName="ECNDTLM", ColumnName="QTY_PER" )]
    public decimal QTY_PER
    {
      get { return _QTY_PER;}
      set {_QTY_PER = value;}
    }
    [AttributeMapping(TableName="ECNDTLM", ColumnName="ECN_REFX" )]
    public string ECN_REFX
    {
      get { return _ECN_REFX;}
      set {_ECN_REFX = value;}
    }
    [AttributeMapping(TableName="ECNDTLM", ColumnName="ECN_LOCX" )]
    public string ECN_LOCX
    {
      get { return _ECN_LOCX;}
      set {_ECN_LOCX = value;}
    }
    [AttributeMapping(TableName="ECNDTLM", ColumnName="ECN_RMKS" )]
    public string ECN_RMKS
    {
      get { return _ECN_RMKS;}
      set {_ECN_RMKS = value;}
    }

    /// <summary>
    /// Has no AttributeMapping, like the other status, activity, security and audit properties
    /// below it.
    /// </summary>
    public string DATA_STATUS_CODE
    {
      get { return _DATA_STATUS_CODE;}
      set {_DATA_STATUS_CODE = value;}
    }
    public string DATA_ATVT_CODE
    {
      get { return _DATA_ATVT_CODE;}
      set {_DATA_ATVT_CODE = value;}
    }
    public string ATVT_CODE
    {
      get { return _ATVT_CODE;}
      set {_ATVT_CODE = value;}
    }
    public string P_DATA
    {
      get { return _P_DATA;}
      set {_P_DATA = value;}
    }
    public Wxf Wxf
    {
      get { return _Wxf;}
      set {_Wxf = value;}
    }
    /// <summary>
    /// Built from ECN_DT alone as "ECN_DT=" plus the value, passed to ZZGeneral.Base64Encoder; for
    /// ECN_DT "A" the input is "ECN_DT=A". The PICKUP branch reads this same key name back.
    /// </summary>
    public string PK_DATA
    {
      get { return ZZGeneral.Base64Encoder ("ECN_DT="+ECN_DT);}
    }
   public string USECURITY_CODE1
   {
     get { return _USECURITY_CODE1;}
     set {_USECURITY_CODE1 = value;}
   }
   public string USECURITY_CODE2
   {
     get { return _USECURITY_CODE2;}
     set {_USECURITY_CODE2 = value;}
   }
   public string USECURITY_CODE3
   {
     get { return _USECURITY_CODE3;}
     set {_USECURITY_CODE3 = value;}
   }
   public string USECURITY_CODE4
   {
     get { return _USECURITY_CODE4;}
     set {_USECURITY_CODE4 = value;}
   }
   public string USECURITY_CODE5
   {
     get { return _USECURITY_CODE5;}
     set {_USECURITY_CODE5 = value;}
   }
   public string USECURITY_CODE6
   {
     get { return _USECURITY_CODE6;}
     set {_USECURITY_CODE6 = value;}
   }
   public int USECURITY_RIGHT
   {
     get { return _USECURITY_RIGHT;}
     set {_USECURITY_RIGHT = value;}
   }
   public string UZADD_DATE
   {
     get { return _UZADD_DATE;}
     set {_UZADD_DATE = value;}
   }
   public string UZADD_USER
   {
     get { return _UZADD_USER;}
     set {_UZADD_USER = value;}
   }
   public string UZCHG_DATE
   {
     get { return _UZCHG_DATE;}
     set {_UZCHG_DATE = value;}
   }
   public string UZCHG_USER
   {
     get { return _UZCHG_USER;}
     set {_UZCHG_USER = value;}
   }
  }
}
