/*
 * Each test builds a throwaway SQLite file from the REEMBOLSO_TARIFAZERO.sql script plus its own
 * rows. It passes that connection string to Reembolso and compares the rows it reads back by
 * ItemArray.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using ObroLor.Integration.WinForms.Classes;
using Xunit;

public class ReembolsoTests
{
    static readonly DateTime T = new DateTime(2026, 1, 5, 10, 0, 0);

    static string NewDatabase(params object[][] rows)
    {
        string cnx = "Data Source=" + Path.GetTempFileName();
        using var conn = new SqliteConnection(cnx);
        conn.Open();
        var cmd = conn.CreateCommand();
        // The script path is relative, so it resolves against the current directory.
        cmd.CommandText = File.ReadAllText("REEMBOLSO_TARIFAZERO.sql");
        cmd.ExecuteNonQuery();
        cmd.CommandText = "INSERT INTO REEMBOLSO_TARIFAZERO VALUES ($0, $1, $2, $3, $4)";
        foreach (object[] row in rows)
        {
            // The same command is reused, so clearing stops $0 and the rest from being added
            // twice.
            cmd.Parameters.Clear();
            for (int i = 0; i < row.Length; i++)
                cmd.Parameters.AddWithValue("$" + i, row[i]);
            cmd.ExecuteNonQuery();
        }
        return cnx;
    }

    static object[][] Rows(string cnx, decimal reembolsado) =>
        new Reembolso().GetLista(cnx, reembolsado).Rows.Cast<DataRow>().Select(r => r.ItemArray).ToArray();

    [Fact]
    public void GetListaReturnsTheRowsOfTheStatusInTimeOrder()
    {
        // The rows are inserted out of time order alongside a status-0 row. The expected result
        // requires filtering on status 1 and B at T before A an hour later.
        object[] later = { "A", 1, T.AddHours(1), 2.5m, 1m }, other = { "C", 3, T, 4m, 0m }, first = { "B", 2, T, 3.75m, 1m };

        Assert.Equal(new[] { first, later }, Rows(NewDatabase(later, other, first), 1));
    }

    [Fact]
    public void SetarComoReembolsadoMarksOnlyTheRowWithThatCardAppAndTime()
    {
        // Each later row differs from the first in exactly one of CARTAO, APP_ID or CU_DATETIME,
        // so only the exact match may reach status 2.
        string cnx = NewDatabase(new object[] { "A", 1, T, 2m, 1m }, new object[] { "B", 1, T, 2m, 1m },
            new object[] { "A", 2, T, 2m, 1m }, new object[] { "A", 1, T.AddSeconds(1), 2m, 1m });

        new Reembolso().setarComoReembolsado(cnx, "A", 1, T);

        Assert.Equal(new[] { new object[] { "A", 1, T, 2m, 2m } }, Rows(cnx, 2));
        Assert.Equal(3, Rows(cnx, 1).Length);
    }

    [Fact]
    public void GetListaThrowsWithoutTheTable()
    {
        // A fresh temp file holds no tables, so the query must fail.
        Assert.ThrowsAny<Exception>(() => new Reembolso().GetLista("Data Source=" + Path.GetTempFileName(), 1));
    }
}
