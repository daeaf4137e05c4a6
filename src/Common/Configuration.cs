using System;
using System.Collections;
using System.Data;

namespace Nokia.Multimedia.Euphoria.Common
{
  /// <summary>
  /// The Factory configuration read by <see cref="FactoryConfiguration"/>: a typed DataSet with an
  /// "object" table (key, type, mode) and an "interface" table (type, object), read from XML such as
  /// <code>&lt;Configuration&gt;&lt;object key="k" type="..." mode="OnDemand" /&gt;&lt;interface type="..." object="k" /&gt;&lt;/Configuration&gt;</code>
  /// </summary>
  internal class Configuration : DataSet
  {
    #region Private Members

    private _objectDataTable _tableObject;
    private _interfaceDataTable _tableInterface;

    #endregion

    #region Constructors

    /// <summary>
    /// The typed tables are added here, before any ReadXml call, so that ReadXml fills them.
    /// </summary>
    public Configuration()
    {
      DataSetName = "Configuration";
      _tableObject = new _objectDataTable();
      _tableInterface = new _interfaceDataTable();
      Tables.Add(_tableObject);
      Tables.Add(_tableInterface);
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// The object definitions: a key, a concrete type name and an instantiation mode.
    /// </summary>
    public _objectDataTable _object
    {
      get { return _tableObject; }
    }

    /// <summary>
    /// The interface mappings: an interface type name and the key of an object definition.
    /// </summary>
    public _interfaceDataTable _interface
    {
      get { return _tableInterface; }
    }

    #endregion

    #region Tables

    /// <summary>
    /// The "object" table.
    /// </summary>
    public class _objectDataTable : DataTable, IEnumerable
    {
      internal _objectDataTable() : base("object")
      {
        AddAttributeColumns(this, "key", "type", "mode");
      }

      /// <summary>
      /// Rows are enumerated in the order they were read.
      /// </summary>
      public IEnumerator GetEnumerator()
      {
        return Rows.GetEnumerator();
      }

      /// <summary>
      /// Together with NewRowFromBuilder, this makes the table create _objectRow instances. The
      /// casting foreach loops in FactoryConfiguration rely on that.
      /// </summary>
      protected override Type GetRowType()
      {
        return typeof(_objectRow);
      }

      protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
      {
        return new _objectRow(builder);
      }
    }

    /// <summary>
    /// The "interface" table.
    /// </summary>
    public class _interfaceDataTable : DataTable, IEnumerable
    {
      internal _interfaceDataTable() : base("interface")
      {
        AddAttributeColumns(this, "type", "object");
      }

      public IEnumerator GetEnumerator()
      {
        return Rows.GetEnumerator();
      }

      /// <summary>
      /// This is the same pairing as for the object table, so rows are created as _interfaceRow.
      /// </summary>
      protected override Type GetRowType()
      {
        return typeof(_interfaceRow);
      }

      protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
      {
        return new _interfaceRow(builder);
      }
    }

    /// <summary>
    /// Each column is a string mapped as an XML attribute, so values come from attributes such as
    /// key="k", not from child elements.
    /// </summary>
    private static void AddAttributeColumns(DataTable table, params string[] columnNames)
    {
      foreach (string columnName in columnNames)
      {
        table.Columns.Add(new DataColumn(columnName, typeof(string), null, MappingType.Attribute));
      }
    }

    #endregion

    #region Rows

    /// <summary>
    /// A row of the "object" table.
    /// </summary>
    public class _objectRow : DataRow
    {
      internal _objectRow(DataRowBuilder builder) : base(builder)
      {
      }

      /// <summary>
      /// A missing attribute leaves DBNull in the column, and this cast then throws
      /// InvalidCastException. The same holds for every row property here.
      /// </summary>
      public string key
      {
        get { return (string) this["key"]; }
      }

      public string type
      {
        get { return (string) this["type"]; }
      }

      public string mode
      {
        get { return (string) this["mode"]; }
      }
    }

    /// <summary>
    /// A row of the "interface" table.
    /// </summary>
    public class _interfaceRow : DataRow
    {
      internal _interfaceRow(DataRowBuilder builder) : base(builder)
      {
      }

      public string type
      {
        get { return (string) this["type"]; }
      }

      public string _object
      {
        get { return (string) this["object"]; }
      }
    }

    #endregion
  }
}
