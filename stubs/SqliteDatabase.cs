// Stand-in for the SQLite wrapper that src/ uses (SqliteDatabase, DataTable, DataRow): it opens the
// named file under Application.dataPath/Resources/Data/ and hands each query on to Mono.Data.Sqlite.
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;
using UnityEngine;

public class SqliteDatabase
{
    readonly SqliteConnection connection;

    public SqliteDatabase(string dbName)
    {
        connection = new SqliteConnection("Data Source=" + Path.Combine(Application.dataPath, "Resources", "Data", dbName));
        connection.Open();
    }

    /// <summary>Runs the SQL and returns its rows, each keyed by column name.</summary>
    public DataTable ExecuteQuery(string query)
    {
        using (var command = connection.CreateCommand())
        {
            command.CommandText = query;
            using (var reader = command.ExecuteReader())
            {
                var table = new DataTable();
                while (reader.Read())
                {
                    var row = new DataRow();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        row[reader.GetName(i)] = reader.GetValue(i);
                    }
                    table.Rows.Add(row);
                }
                return table;
            }
        }
    }
}

public class DataTable
{
    public List<DataRow> Rows = new List<DataRow>();
}

public class DataRow : Dictionary<string, object> { }
