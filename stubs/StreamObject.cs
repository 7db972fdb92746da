// Stand-in for Dot.StreamObject, the outside data-access library the screen was written against,
// which can't be had here. This is a small working replacement over SQLite (Mono.Data.Sqlite),
// holding only the members the screen and its framework call. Values always reach SQLite as
// parameters; only column names mapped on the entity classes reach the SQL text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
  public class EntityObject
  {
    private bool _Verified = false;

    /// <summary>
    /// True once the entity was loaded from or saved to the database.
    /// </summary>
    public bool Verified
    {
      get { return _Verified; }
      set { _Verified = value; }
    }
  }

  [AttributeUsage(AttributeTargets.Property)]
  public class AttributeMapping : Attribute
  {
    private string _TableName  = "";
    private string _ColumnName = "";
    private string _Name       = "";
    private bool   _PrimaryKey = false;

    public string TableName
    {
      get { return _TableName; }
      set { _TableName = value; }
    }
    public string ColumnName
    {
      get { return _ColumnName; }
      set { _ColumnName = value; }
    }
    /// <summary>
    /// The property name; filled from the property when the mappings are read.
    /// </summary>
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    public bool PrimaryKey
    {
      get { return _PrimaryKey; }
      set { _PrimaryKey = value; }
    }
  }

  /// <summary>
  /// A statement text with its positional parameters @p0, @p1, ...
  /// </summary>
  public class SQLStatement
  {
    public string Text = "";
    public List<object> Parameters = new List<object>();

    /// <summary>
    /// Adds a value and returns the name that stands for it in the text.
    /// </summary>
    public string Add(object oValue)
    {
      Parameters.Add(oValue);
      return "@p" + (Parameters.Count - 1);
    }
  }

  /// <summary>
  /// The mapped properties of an entity type and the table they come from.
  /// </summary>
  internal class EntityMap
  {
    public string Table = "";
    public List<PropertyInfo> Properties = new List<PropertyInfo>();
    public List<AttributeMapping> Mappings = new List<AttributeMapping>();

    public EntityMap(Type tType)
    {
      foreach (PropertyInfo tProperty in tType.GetProperties())
      {
        AttributeMapping tMapping = (AttributeMapping)Attribute.GetCustomAttribute(tProperty, typeof(AttributeMapping));
        if (tMapping == null)
        {
          continue;
        }
        tMapping.Name = tProperty.Name;
        if (Table == "" && tMapping.TableName != "")
        {
          Table = tMapping.TableName;
        }
        Properties.Add(tProperty);
        Mappings.Add(tMapping);
      }
    }

    /// <summary>
    /// "SELECT" every mapped column "FROM" the table.
    /// </summary>
    public string Select()
    {
      List<string> tColumns = new List<string>();
      foreach (AttributeMapping tMapping in Mappings)
      {
        tColumns.Add(tMapping.ColumnName);
      }
      return "SELECT " + string.Join(", ", tColumns.ToArray()) + " FROM " + Table;
    }

    /// <summary>
    /// The mapped column that "COLUMN" or "TABLE.COLUMN" names; anything else is refused.
    /// </summary>
    public string Column(string cName)
    {
      string[] tParts = cName.Split('.');
      string   cColumn = tParts[tParts.Length - 1];
      foreach (AttributeMapping tMapping in Mappings)
      {
        if (tMapping.ColumnName == cColumn && (tParts.Length == 1 || (tParts.Length == 2 && tParts[0] == Table)))
        {
          return cColumn;
        }
      }
      throw new ArgumentException("Column " + cName + " is not mapped on table " + Table);
    }

    public string Where(List<int> tKeys, SQLStatement tStatement, EntityObject oEntity)
    {
      List<string> tTerms = new List<string>();
      foreach (int i in tKeys)
      {
        tTerms.Add(Mappings[i].ColumnName + " = " + tStatement.Add(StreamContext.ToParameter(Properties[i].GetValue(oEntity, null))));
      }
      return " WHERE " + string.Join(" AND ", tTerms.ToArray());
    }

    public List<int> Keys(bool bKey)
    {
      List<int> tKeys = new List<int>();
      for (int i = 0; i < Mappings.Count; i++)
      {
        if (Mappings[i].PrimaryKey == bKey)
        {
          tKeys.Add(i);
        }
      }
      return tKeys;
    }
  }

  /// <summary>
  /// Terms ANDed together; the child conditions are ORed with each other and ANDed with the terms.
  /// </summary>
  public class Condition
  {
    private List<string> _Columns = new List<string>();
    private List<string> _Operators = new List<string>();
    private List<object> _Values = new List<object>();
    private List<Condition> _Children = new List<Condition>();

    public void Equals(string cColumn, object oValue)
    {
      Add(cColumn, "=", oValue);
    }
    public void GreaterThan(string cColumn, object oValue)
    {
      Add(cColumn, ">", oValue);
    }
    public void LessThan(string cColumn, object oValue)
    {
      Add(cColumn, "<", oValue);
    }
    /// <summary>
    /// The column contains the text. An empty column or text adds nothing.
    /// </summary>
    public void Expression(string cColumn, string cText)
    {
      if (string.IsNullOrEmpty(cColumn) || string.IsNullOrEmpty(cText))
      {
        return;
      }
      Add(cColumn, "CONTAINS", cText);
    }
    public Condition NewCondition()
    {
      Condition tCondition = new Condition();
      _Children.Add(tCondition);
      return tCondition;
    }

    private void Add(string cColumn, string cOperator, object oValue)
    {
      _Columns.Add(cColumn);
      _Operators.Add(cOperator);
      _Values.Add(oValue);
    }

    internal string Sql(EntityMap tMap, SQLStatement tStatement)
    {
      List<string> tTerms = new List<string>();
      for (int i = 0; i < _Columns.Count; i++)
      {
        string cColumn = tMap.Column(_Columns[i]);
        string cParameter = tStatement.Add(StreamContext.ToParameter(_Values[i]));
        tTerms.Add(_Operators[i] == "CONTAINS" ? "instr(" + cColumn + ", " + cParameter + ") > 0" : cColumn + " " + _Operators[i] + " " + cParameter);
      }
      List<string> tAlternatives = new List<string>();
      foreach (Condition tChild in _Children)
      {
        string cChild = tChild.Sql(tMap, tStatement);
        if (cChild != "")
        {
          tAlternatives.Add(cChild);
        }
      }
      if (tAlternatives.Count > 0)
      {
        tTerms.Add("(" + string.Join(" OR ", tAlternatives.ToArray()) + ")");
      }
      return tTerms.Count == 0 ? "" : "(" + string.Join(" AND ", tTerms.ToArray()) + ")";
    }
  }

  public class CriteriaRetrieve
  {
    private Type _EntityType;
    private int _Top = 0;
    private List<Condition> _Conditions = new List<Condition>();
    private List<string> _OrderColumns = new List<string>();
    private List<bool> _OrderAscending = new List<bool>();

    public CriteriaRetrieve(Type tEntityType)
    {
      _EntityType = tEntityType;
    }

    internal Type EntityType
    {
      get { return _EntityType; }
    }
    /// <summary>
    /// Rows read at most; 0 reads all.
    /// </summary>
    public int Top
    {
      get { return _Top; }
      set { _Top = value; }
    }

    public Condition NewCondition()
    {
      Condition tCondition = new Condition();
      _Conditions.Add(tCondition);
      return tCondition;
    }

    public void OrderBy(string cColumn, bool bAscending)
    {
      _OrderColumns.Add(cColumn);
      _OrderAscending.Add(bAscending);
    }

    internal SQLStatement Sql(EntityMap tMap)
    {
      SQLStatement tStatement = new SQLStatement();
      tStatement.Text = tMap.Select();
      List<string> tTerms = new List<string>();
      foreach (Condition tCondition in _Conditions)
      {
        string cTerm = tCondition.Sql(tMap, tStatement);
        if (cTerm != "")
        {
          tTerms.Add(cTerm);
        }
      }
      if (tTerms.Count > 0)
      {
        tStatement.Text += " WHERE " + string.Join(" AND ", tTerms.ToArray());
      }
      List<string> tOrders = new List<string>();
      for (int i = 0; i < _OrderColumns.Count; i++)
      {
        tOrders.Add(tMap.Column(_OrderColumns[i]) + (_OrderAscending[i] ? " ASC" : " DESC"));
      }
      if (tOrders.Count > 0)
      {
        tStatement.Text += " ORDER BY " + string.Join(", ", tOrders.ToArray());
      }
      if (_Top > 0)
      {
        tStatement.Text += " LIMIT " + _Top;
      }
      return tStatement;
    }
  }

  /// <summary>
  /// One SQLite database. Writeable=true begins a transaction on a connection kept until Close;
  /// without one, each call runs on a connection of its own that is closed right after.
  /// </summary>
  public class StreamContext
  {
    private string _DbName = "";
    private SqliteConnection _Connection = null;
    private SqliteTransaction _Transaction = null;

    public StreamContext(string cDbName)
    {
      _DbName = cDbName;
    }

    public bool Writeable
    {
      get { return _Transaction != null; }
      set
      {
        if (value && _Transaction == null)
        {
          if (_Connection == null)
          {
            _Connection = Connect();
          }
          _Transaction = _Connection.BeginTransaction();
        }
      }
    }

    public void Commit()
    {
      if (_Transaction != null)
      {
        _Transaction.Commit();
        _Transaction = null;
      }
    }

    public void RollBack()
    {
      if (_Transaction != null)
      {
        _Transaction.Rollback();
        _Transaction = null;
      }
    }

    /// <summary>
    /// Rolls back what is uncommitted and closes the connection.
    /// </summary>
    public void Close()
    {
      RollBack();
      if (_Connection != null)
      {
        _Connection.Dispose();
        _Connection = null;
      }
    }

    public List<EntityObject> RetrieveEntitys(CriteriaRetrieve tCriteria)
    {
      EntityMap tMap = new EntityMap(tCriteria.EntityType);
      List<EntityObject> tEntitys = new List<EntityObject>();
      QueryRows tRows = new QueryRows(this);
      tRows.CommandText = tCriteria.Sql(tMap);
      try
      {
        tRows.Open();
        for ( ; !tRows.EOF; tRows.MoveNext())
        {
          EntityObject oEntity = (EntityObject)Activator.CreateInstance(tCriteria.EntityType);
          Fill(tMap, tRows, oEntity);
          tEntitys.Add(oEntity);
        }
      }
      finally
      {
        tRows.Close();
      }
      return tEntitys;
    }

    public List<T> RetrieveEntitys<T>(CriteriaRetrieve tCriteria) where T : EntityObject
    {
      return RetrieveEntitys(tCriteria).ConvertAll(delegate (EntityObject oEntity) { return (T)oEntity; });
    }

    /// <summary>
    /// The first entity the criteria find, or null.
    /// </summary>
    public EntityObject RetrieveEntity(CriteriaRetrieve tCriteria)
    {
      List<EntityObject> tEntitys = RetrieveEntitys(tCriteria);
      return tEntitys.Count > 0 ? tEntitys[0] : null;
    }

    /// <summary>
    /// Fills the entity from the row its key columns name; Verified tells whether there was one.
    /// </summary>
    public void RetrieveEntity(EntityObject oEntity)
    {
      EntityMap tMap = new EntityMap(oEntity.GetType());
      QueryRows tRows = new QueryRows(this);
      tRows.CommandText.Text = tMap.Select() + tMap.Where(tMap.Keys(true), tRows.CommandText, oEntity);
      try
      {
        tRows.Open();
        oEntity.Verified = !tRows.EOF;
        if (!tRows.EOF)
        {
          Fill(tMap, tRows, oEntity);
        }
      }
      finally
      {
        tRows.Close();
      }
    }

    /// <summary>
    /// Inserts an entity that is not Verified, else updates its row by key.
    /// </summary>
    public void SaveChanges(EntityObject oEntity)
    {
      EntityMap tMap = new EntityMap(oEntity.GetType());
      SQLStatement tStatement = new SQLStatement();
      if (oEntity.Verified)
      {
        List<string> tSets = new List<string>();
        foreach (int i in tMap.Keys(false))
        {
          tSets.Add(tMap.Mappings[i].ColumnName + " = " + tStatement.Add(ToParameter(tMap.Properties[i].GetValue(oEntity, null))));
        }
        tStatement.Text = "UPDATE " + tMap.Table + " SET " + string.Join(", ", tSets.ToArray()) + tMap.Where(tMap.Keys(true), tStatement, oEntity);
      }
      else
      {
        List<string> tColumns = new List<string>();
        List<string> tValues = new List<string>();
        for (int i = 0; i < tMap.Mappings.Count; i++)
        {
          tColumns.Add(tMap.Mappings[i].ColumnName);
          tValues.Add(tStatement.Add(ToParameter(tMap.Properties[i].GetValue(oEntity, null))));
        }
        tStatement.Text = "INSERT INTO " + tMap.Table + " (" + string.Join(", ", tColumns.ToArray()) + ") VALUES (" + string.Join(", ", tValues.ToArray()) + ")";
      }
      Execute(tStatement);
      oEntity.Verified = true;
    }

    public void DeleteEntity(EntityObject oEntity)
    {
      EntityMap tMap = new EntityMap(oEntity.GetType());
      SQLStatement tStatement = new SQLStatement();
      tStatement.Text = "DELETE FROM " + tMap.Table + tMap.Where(tMap.Keys(true), tStatement, oEntity);
      Execute(tStatement);
      oEntity.Verified = false;
    }

    private void Execute(SQLStatement tStatement)
    {
      SqliteConnection tConnection = Connection();
      try
      {
        using (SqliteCommand tCommand = Command(tConnection, tStatement))
        {
          tCommand.ExecuteNonQuery();
        }
      }
      finally
      {
        Release(tConnection);
      }
    }

    private static void Fill(EntityMap tMap, QueryRows tRows, EntityObject oEntity)
    {
      for (int i = 0; i < tMap.Properties.Count; i++)
      {
        PropertyInfo tProperty = tMap.Properties[i];
        object oValue = tRows[i];
        if (oValue == null)
        {
          oValue = tProperty.PropertyType == typeof(string) ? "" : Activator.CreateInstance(tProperty.PropertyType);
        }
        tProperty.SetValue(oEntity, Convert.ChangeType(oValue, tProperty.PropertyType, CultureInfo.InvariantCulture), null);
      }
      oEntity.Verified = true;
    }

    /// <summary>
    /// Dates go as text that sorts and reads back; other values as they are.
    /// </summary>
    internal static object ToParameter(object oValue)
    {
      if (oValue is DateTime)
      {
        return ((DateTime)oValue).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
      }
      return oValue;
    }

    private SqliteConnection Connect()
    {
      SqliteConnection tConnection = new SqliteConnection("Data Source=" + _DbName);
      tConnection.Open();
      using (SqliteCommand tCommand = tConnection.CreateCommand())
      {
        tCommand.CommandText = "PRAGMA busy_timeout = 10000";
        tCommand.ExecuteNonQuery();
      }
      return tConnection;
    }

    /// <summary>
    /// The transaction's connection, or a new one that Release closes.
    /// </summary>
    internal SqliteConnection Connection()
    {
      return _Transaction != null ? _Connection : Connect();
    }

    internal void Release(SqliteConnection tConnection)
    {
      if (tConnection != _Connection)
      {
        tConnection.Dispose();
      }
    }

    internal SqliteCommand Command(SqliteConnection tConnection, SQLStatement tStatement)
    {
      SqliteCommand tCommand = tConnection.CreateCommand();
      tCommand.CommandText = tStatement.Text;
      if (tConnection == _Connection)
      {
        tCommand.Transaction = _Transaction;
      }
      for (int i = 0; i < tStatement.Parameters.Count; i++)
      {
        tCommand.Parameters.AddWithValue("@p" + i, tStatement.Parameters[i] ?? DBNull.Value);
      }
      return tCommand;
    }
  }

  /// <summary>
  /// Reads the rows of a statement one at a time: Open, then [i] and MoveNext until EOF, then Close.
  /// </summary>
  public class QueryRows
  {
    private StreamContext _Trans;
    private SQLStatement _CommandText = new SQLStatement();
    private int _Top = 0;
    private int _Count = 0;
    private bool _EOF = true;
    private SqliteConnection _Connection = null;
    private SqliteCommand _Command = null;
    private SqliteDataReader _Reader = null;

    public QueryRows(StreamContext tTrans)
    {
      _Trans = tTrans;
    }

    public SQLStatement CommandText
    {
      get { return _CommandText; }
      set { _CommandText = value; }
    }
    /// <summary>
    /// Rows read at most; 0 reads all.
    /// </summary>
    public int Top
    {
      get { return _Top; }
      set { _Top = value; }
    }
    public bool EOF
    {
      get { return _EOF; }
    }
    /// <summary>
    /// The current row's value in column i; null for NULL.
    /// </summary>
    public object this[int i]
    {
      get
      {
        object oValue = _Reader.GetValue(i);
        return oValue is DBNull ? null : oValue;
      }
    }

    public void Open()
    {
      _Connection = _Trans.Connection();
      _Command = _Trans.Command(_Connection, _CommandText);
      _Reader = _Command.ExecuteReader();
      _Count = 0;
      MoveNext();
    }

    public void MoveNext()
    {
      _EOF = (_Top > 0 && _Count >= _Top) || !_Reader.Read();
      _Count++;
    }

    /// <summary>
    /// Releases what Open took, also when Open failed part way.
    /// </summary>
    public void Close()
    {
      if (_Reader != null)
      {
        _Reader.Dispose();
      }
      if (_Command != null)
      {
        _Command.Dispose();
      }
      if (_Connection != null)
      {
        _Trans.Release(_Connection);
      }
      _Reader = null;
      _Command = null;
      _Connection = null;
      _EOF = true;
    }
  }
}
