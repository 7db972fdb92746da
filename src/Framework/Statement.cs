using System;
using System.Collections.Generic;

using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
  /// <summary>
  /// Loads a list's columns from ZZUSQL into oZZQLite, which then takes the where clauses.
  /// </summary>
  public class ZZSQLStatement : ZZComponent
  {
    private int _Restrict = 0;
    private ZZQLite _oZZQLite = new ZZQLite();

    /// <summary>
    /// Rows read at most; 0 reads all.
    /// </summary>
    public int Restrict
    {
      get { return _Restrict; }
      set { _Restrict = value; }
    }
    public ZZQLite oZZQLite
    {
      get { return _oZZQLite; }
    }

    public void Process(string cUSQL_CODE)
    {
      _oZZQLite = new ZZQLite();
      _oZZQLite.Restrict = _Restrict;
      foreach (VContexts tRow in Select("TABLE_NAME, COLUMN_NAME", "ZZUSQL", "WHERE USQL_CODE = @p0 ORDER BY ORDINAL", cUSQL_CODE))
      {
        AttributeMapping tMapping = new AttributeMapping();
        tMapping.TableName = tRow["TABLE_NAME"];
        tMapping.ColumnName = tRow["COLUMN_NAME"];
        tMapping.Name = tRow["COLUMN_NAME"];
        _oZZQLite.AttributeMappings.Add(tMapping);
      }
    }
  }

  /// <summary>
  /// A list's SELECT over its columns, from the table of the first, in the order of the first.
  /// Where clauses name only the list's columns; values go as parameters.
  /// </summary>
  public class ZZQLite
  {
    private List<AttributeMapping> _AttributeMappings = new List<AttributeMapping>();
    private List<string> _Where = new List<string>();
    private SQLStatement _SQLStatement = new SQLStatement();
    private int _Restrict = 0;

    public List<AttributeMapping> AttributeMappings
    {
      get { return _AttributeMappings; }
    }
    public SQLStatement SQLStatement
    {
      get { return _SQLStatement; }
    }
    public int Restrict
    {
      get { return _Restrict; }
      set { _Restrict = value; }
    }

    /// <summary>
    /// The column equals the value; an empty value adds nothing.
    /// </summary>
    public void AddSimpleWhereClause(string cTABLE_NAME, string cCOLUMN_NAME, string cValue)
    {
      string cColumn = Column(cTABLE_NAME + "." + cCOLUMN_NAME);
      if (cColumn != null && !string.IsNullOrEmpty(cValue))
      {
        _Where.Add(cColumn + " = " + _SQLStatement.Add(cValue));
      }
    }

    /// <summary>
    /// The column contains the text; with the tag ZZLOOKUP_ANY_COLUMN, any column of the
    /// ';'-list does. An empty text adds nothing.
    /// </summary>
    public void AddXWhereClause(string cTag, string cColumns, string cText)
    {
      if (string.IsNullOrEmpty(cText) || string.IsNullOrEmpty(cColumns))
      {
        return;
      }
      string[] tNames = cTag == "ZZLOOKUP_ANY_COLUMN" ? cColumns.Split(';') : new string[] { cColumns };
      List<string> tTerms = new List<string>();
      string cParameter = null;
      foreach (string cName in tNames)
      {
        string cColumn = Column(cName);
        if (cColumn != null)
        {
          cParameter = cParameter ?? _SQLStatement.Add(cText);
          tTerms.Add("instr(" + cColumn + ", " + cParameter + ") > 0");
        }
      }
      if (tTerms.Count > 0)
      {
        _Where.Add("(" + string.Join(" OR ", tTerms.ToArray()) + ")");
      }
    }

    public void Make()
    {
      List<string> tColumns = new List<string>();
      foreach (AttributeMapping tMapping in _AttributeMappings)
      {
        tColumns.Add(tMapping.TableName + "." + tMapping.ColumnName);
      }
      _SQLStatement.Text = "SELECT " + string.Join(", ", tColumns.ToArray()) + " FROM " + _AttributeMappings[0].TableName
        + (_Where.Count > 0 ? " WHERE " + string.Join(" AND ", _Where.ToArray()) : "")
        + " ORDER BY " + tColumns[0]
        + (_Restrict > 0 ? " LIMIT " + _Restrict : "");
    }

    /// <summary>
    /// "TABLE.COLUMN" of the list column that "COLUMN" or "TABLE.COLUMN" names, else null.
    /// </summary>
    private string Column(string cName)
    {
      foreach (AttributeMapping tMapping in _AttributeMappings)
      {
        string cColumn = tMapping.TableName + "." + tMapping.ColumnName;
        if (cName == cColumn || cName == tMapping.ColumnName)
        {
          return cColumn;
        }
      }
      return null;
    }
  }

  /// <summary>
  /// The rows of a list: its declared columns, then rows added with AddNew, filled by name and
  /// PK_DATA, and kept with Update. Each row of Rows holds its PK_DATA under that name.
  /// </summary>
  public class Wxf
  {
    private List<AttributeMapping> _Columns = new List<AttributeMapping>();
    private List<VContexts> _Rows = new List<VContexts>();
    private VContexts _Row = new VContexts();
    private XConvert _Convert = new XConvert();

    public List<AttributeMapping> Columns
    {
      get { return _Columns; }
    }
    public List<VContexts> Rows
    {
      get { return _Rows; }
    }
    public object this[string cName]
    {
      get { return _Row[cName]; }
      set { _Row[cName] = _Convert.ToString(value); }
    }
    public string PK_DATA
    {
      get { return _Row["PK_DATA"]; }
      set { _Row["PK_DATA"] = value; }
    }

    public void XDeclareStart()
    {
      _Columns = new List<AttributeMapping>();
    }
    public void XDeclare(AttributeMapping tMapping)
    {
      _Columns.Add(tMapping);
    }
    /// <summary>
    /// Ends the declaration; the rows start empty.
    /// </summary>
    public void XDeclareFinal()
    {
      _Rows = new List<VContexts>();
    }
    public void AddNew()
    {
      _Row = new VContexts();
    }
    public void Update()
    {
      _Rows.Add(_Row);
    }
  }
}
