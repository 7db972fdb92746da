/*
 * Maps database rows to entity objects. Each property's AttributeMapping names its column, the
 * subclasses add their table name, and PrimaryKey marks key columns. ZZSecurityEntity carries six
 * ZSECURITY_CODE columns that all three entities below inherit. ZZDataPermission.AccessCondition
 * filters on those columns: it adds one equality for each non-empty code stored for the user in
 * ZZDATARIGHT. The classes hold no logic, so every value is set and read by the code that uses
 * them.
 */
using System;

using Dot.StreamObject;

namespace Ixlelin.Entity
{
  /// <summary>
  /// The data-permission columns every business table has; they map onto the table of the entity
  /// that inherits them.
  /// </summary>
  public class ZZSecurityEntity : EntityObject
  {
    /// <summary>
    /// The six codes start as "", not null. These are the values AccessCondition matches. If a
    /// user's ZZDATARIGHT row sets SECURITY_CODE2 to X, the condition gains ZSECURITY_CODE2 = X,
    /// and only rows carrying X are read, updated or deleted for that user.
    /// </summary>
    private string   _ZSECURITY_CODE1 = "";
    private string   _ZSECURITY_CODE2 = "";
    private string   _ZSECURITY_CODE3 = "";
    private string   _ZSECURITY_CODE4 = "";
    private string   _ZSECURITY_CODE5 = "";
    private string   _ZSECURITY_CODE6 = "";

    /// <summary>
    /// ZSECURITY_CODE1 to 6 pair by number with SECURITY_CODE1 to 6 of ZZDATARIGHT. AccessCondition
    /// builds both names from the same loop index, so renaming one column breaks the pairing.
    /// </summary>
    [AttributeMapping(ColumnName="ZSECURITY_CODE1")]
    public string ZSECURITY_CODE1
    {
      get { return _ZSECURITY_CODE1; }
      set { _ZSECURITY_CODE1 = value; }
    }
    [AttributeMapping(ColumnName="ZSECURITY_CODE2")]
    public string ZSECURITY_CODE2
    {
      get { return _ZSECURITY_CODE2; }
      set { _ZSECURITY_CODE2 = value; }
    }
    [AttributeMapping(ColumnName="ZSECURITY_CODE3")]
    public string ZSECURITY_CODE3
    {
      get { return _ZSECURITY_CODE3; }
      set { _ZSECURITY_CODE3 = value; }
    }
    [AttributeMapping(ColumnName="ZSECURITY_CODE4")]
    public string ZSECURITY_CODE4
    {
      get { return _ZSECURITY_CODE4; }
      set { _ZSECURITY_CODE4 = value; }
    }
    [AttributeMapping(ColumnName="ZSECURITY_CODE5")]
    public string ZSECURITY_CODE5
    {
      get { return _ZSECURITY_CODE5; }
      set { _ZSECURITY_CODE5 = value; }
    }
    [AttributeMapping(ColumnName="ZSECURITY_CODE6")]
    public string ZSECURITY_CODE6
    {
      get { return _ZSECURITY_CODE6; }
      set { _ZSECURITY_CODE6 = value; }
    }
  }

  /// <summary>
  /// One detail line of an engineering change notice; ECN_DT is the notice number and the serial.
  /// </summary>
  public class ECNDTLMEntity : ZZSecurityEntity
  {
    /// <summary>
    /// Strings start as "", numbers as 0 and dates as DateTime.MinValue, so an entity that was
    /// never filled reads as blank rather than null.
    /// </summary>
    private string   _ECN_NO = "";
    private int      _SERIAL_NO = 0;
    private string   _ECN_DT = "";
    private string   _ASSM_NO = "";
    private string   _ECN_ATVT_CODE = "";
    private string   _ITEM_NO = "";
    private decimal  _ENG_QPE = 0;
    private string   _UOM_ENG = "";
    private decimal  _UOM_XCHG = 0;
    private decimal  _QTY_PER = 0;
    private string   _ECN_REFX = "";
    private string   _ECN_LOCX = "";
    private string   _ECN_RMKS = "";
    /// <summary>
    /// ZADD_DATE and ZCHG_DATE stay DateTime.MinValue until assigned; nothing in this class stamps
    /// them.
    /// </summary>
    private DateTime _ZADD_DATE = DateTime.MinValue;
    private string   _ZADD_USER = "";
    private DateTime _ZCHG_DATE = DateTime.MinValue;
    private string   _ZCHG_USER = "";
    /// <summary>
    /// ZSECURITY_RIGHT is mapped on ECNDTLM itself, unlike the six codes inherited from
    /// ZZSecurityEntity.
    /// </summary>
    private int      _ZSECURITY_RIGHT = 0;

    [AttributeMapping(TableName="ECNDTLM", ColumnName="ECN_NO")]
    public string ECN_NO
    {
      get { return _ECN_NO; }
      set { _ECN_NO = value; }
    }
    [AttributeMapping(TableName="ECNDTLM", ColumnName="SERIAL_NO")]
    public int SERIAL_NO
    {
      get { return _SERIAL_NO; }
      set { _SERIAL_NO = value; }
    }
    /// <summary>
    /// ECN_DT is the only PrimaryKey here; ECN_NO and SERIAL_NO are ordinary columns, so a line is
    /// identified by ECN_DT alone. ZZHDKeyLib.getSerial forms its DT_NO the same way: link value
    /// E01 with serial 7 gives E010007.
    /// </summary>
    [AttributeMapping(TableName="ECNDTLM", ColumnName="ECN_DT", PrimaryKey=true)]
    public string ECN_DT
    {
      get { return _ECN_DT; }
      set { _ECN_DT = value; }
    }
    [AttributeMapping(TableName="ECNDTLM", ColumnName="ASSM_NO")]
    public string ASSM_NO
    {
      get { return _ASSM_NO; }
      set { _ASSM_NO = value; }
    }
    [AttributeMapping(TableName="ECNDTLM", ColumnName="ECN_ATVT_CODE")]
    public string ECN_ATVT_CODE
    {
      get { return _ECN_ATVT_CODE; }
      set { _ECN_ATVT_CODE = value; }
    }
    [AttributeMapping(TableName="ECNDTLM", ColumnName="ITEM_NO")]
    public string ITEM_NO
    {
      get { return _ITEM_NO; }
      set { _ITEM_NO = value; }
    }
    /// <summary>
    /// No code here relates ENG_QPE, UOM_XCHG and QTY_PER; each is stored exactly as set and
    /// defaults to 0.
    /// </summary>
    [AttributeMapping(TableName="ECNDTLM", ColumnName="ENG_QPE")]
    public decimal ENG_QPE
    {
      get { return _ENG_QPE; }
      set { _ENG_QPE = value; }
    }
    [AttributeMapping(TableName="ECNDTLM", ColumnName="UOM_ENG")]
    public string UOM_ENG
    {
      get { return _UOM_ENG; }
      set { _UOM_ENG = value; }
    }
    [AttributeMapping(TableName="ECNDTLM", ColumnName="UOM_XCHG")]
    public decimal UOM_XCHG
    {
      get { return _UOM_XCHG; }
      set { _UOM_XCHG = value; }
    }
    [AttributeMapping(TableName="ECNDTLM", ColumnName="QTY_PER")]
    public decimal QTY_PER
    {
      get { return _QTY_PER; }
      set { _QTY_PER = value; }
    }
    [AttributeMapping(TableName="ECNDTLM", ColumnName="ECN_REFX")]
    public string ECN_REFX
    {
      get { return _ECN_REFX; }
      set { _ECN_REFX = value; }
    }
    [AttributeMapping(TableName="ECNDTLM", ColumnName="ECN_LOCX")]
    public string ECN_LOCX
    {
      get { return _ECN_LOCX; }
      set { _ECN_LOCX = value; }
    }
    [AttributeMapping(TableName="ECNDTLM", ColumnName="ECN_RMKS")]
    public string ECN_RMKS
    {
      get { return _ECN_RMKS; }
      set { _ECN_RMKS = value; }
    }
    [AttributeMapping(TableName="ECNDTLM", ColumnName="ZADD_DATE")]
    public DateTime ZADD_DATE
    {
      get { return _ZADD_DATE; }
      set { _ZADD_DATE = value; }
    }
    [AttributeMapping(TableName="ECNDTLM", ColumnName="ZADD_USER")]
    public string ZADD_USER
    {
      get { return _ZADD_USER; }
      set { _ZADD_USER = value; }
    }
    [AttributeMapping(TableName="ECNDTLM", ColumnName="ZCHG_DATE")]
    public DateTime ZCHG_DATE
    {
      get { return _ZCHG_DATE; }
      set { _ZCHG_DATE = value; }
    }
    [AttributeMapping(TableName="ECNDTLM", ColumnName="ZCHG_USER")]
    public string ZCHG_USER
    {
      get { return _ZCHG_USER; }
      set { _ZCHG_USER = value; }
    }
    [AttributeMapping(TableName="ECNDTLM", ColumnName="ZSECURITY_RIGHT")]
    public int ZSECURITY_RIGHT
    {
      get { return _ZSECURITY_RIGHT; }
      set { _ZSECURITY_RIGHT = value; }
    }
  }

  /// <summary>
  /// A part: assemblies and items both come from here.
  /// </summary>
  public class PARTBLMEntity : ZZSecurityEntity
  {
    private string   _ITEM_NO = "";
    private string   _ITEM_NAME01 = "";
    private string   _ITEM_NAME02 = "";
    private string   _UOM_CODE = "";

    /// <summary>
    /// ITEM_NO is the single key column of PARTBLM, so each item number maps to one entity.
    /// </summary>
    [AttributeMapping(TableName="PARTBLM", ColumnName="ITEM_NO", PrimaryKey=true)]
    public string ITEM_NO
    {
      get { return _ITEM_NO; }
      set { _ITEM_NO = value; }
    }
    [AttributeMapping(TableName="PARTBLM", ColumnName="ITEM_NAME01")]
    public string ITEM_NAME01
    {
      get { return _ITEM_NAME01; }
      set { _ITEM_NAME01 = value; }
    }
    [AttributeMapping(TableName="PARTBLM", ColumnName="ITEM_NAME02")]
    public string ITEM_NAME02
    {
      get { return _ITEM_NAME02; }
      set { _ITEM_NAME02 = value; }
    }
    /// <summary>
    /// UOM_CODE has the same column name as the key of UOMTBLMEntity.
    /// </summary>
    [AttributeMapping(TableName="PARTBLM", ColumnName="UOM_CODE")]
    public string UOM_CODE
    {
      get { return _UOM_CODE; }
      set { _UOM_CODE = value; }
    }
  }

  /// <summary>
  /// A unit of measure.
  /// </summary>
  public class UOMTBLMEntity : ZZSecurityEntity
  {
    private string   _UOM_CODE = "";

    /// <summary>
    /// UOM_CODE is this table's key and its only column besides the inherited security codes.
    /// </summary>
    [AttributeMapping(TableName="UOMTBLM", ColumnName="UOM_CODE", PrimaryKey=true)]
    public string UOM_CODE
    {
      get { return _UOM_CODE; }
      set { _UOM_CODE = value; }
    }
  }
}
