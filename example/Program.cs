/*
 * Prints the rows whose status equals args[1] for the connection string in args[0], marks each one
 * reimbursed, then prints the status-2 rows.
 */
#:project ../src/ObroLor.Integration.WinForms.csproj
using System.Data;
using ObroLor.Integration.WinForms.Classes;

var reembolso = new Reembolso();
foreach (DataRow r in Print(args[1], reembolso.GetLista(args[0], decimal.Parse(args[1]))).Rows)
{
    reembolso.setarComoReembolsado(args[0], (string)r["CARTAO"], (int)r["APP_ID"], (DateTime)r["CU_DATETIME"]);
}
Print("2", reembolso.GetLista(args[0], 2));

// Returns the table it printed so the caller can loop over it in the same expression.
static DataTable Print(string status, DataTable table)
{
    Console.WriteLine("status " + status + ":");
    foreach (DataRow r in table.Rows)
    {
        Console.WriteLine($"  {r[0]} {r[1]} {r[2]:yyyy-MM-dd HH:mm:ss} {r[3]} {r[4]}");
    }
    return table;
}
