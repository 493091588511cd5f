/*
 * Defines a DataSet with a nested table named REEMBOLSO, which holds the typed columns CARTAO,
 * APP_ID, CU_DATETIME, CU_FAREVALUE and REEMBOLSADO.
 */
using System;
using System.Data;

namespace ObroLor.Integration.WinForms.Classes
{
    public class dsReembolso : DataSet
    {
        public class REEMBOLSODataTable : DataTable
        {
            public REEMBOLSODataTable() : base("REEMBOLSO")
            {
                // The order of adding sets the ItemArray positions, from CARTAO at 0 to
                // REEMBOLSADO at 4.
                Columns.Add("CARTAO", typeof(string));
                Columns.Add("APP_ID", typeof(int));
                Columns.Add("CU_DATETIME", typeof(DateTime));
                Columns.Add("CU_FAREVALUE", typeof(decimal));
                Columns.Add("REEMBOLSADO", typeof(decimal));
            }
        }
    }
}

namespace ObroLor.Integration.WinForms.Classes.dsReembolsoTableAdapters
{
    public class REEMBOLSOTableAdapter
    {
    }
}
