/*
 * Runs an equality query and loads its rows into a DataTable the caller passes in. A caller sizes
 * CamposPesq2 to the number of conditions and fills each CampoPesq. Pesquisar turns each entry
 * into one ANDed WHERE condition and one bound parameter, then runs the query.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Linq;

namespace Utils.Classes
{
    public static class READ
    {
        public enum DomTipoCampo { Inteiro }

        public enum DomTipoPesq { Igual }

        public class CampoPesq
        {
            public string NomeCampo;
            public string NomeParametro;
            public string ValorPesquisa;
            public DomTipoCampo TipoCampo;
            public DomTipoPesq TipoPesquisa;
        }

        public class CamposPesq2
        {
            public CampoPesq[] ListaCampos;

            public CamposPesq2(int n)
            {
                // Every slot gets a fresh CampoPesq, so callers can set fields by index without
                // creating them.
                ListaCampos = Enumerable.Range(0, n).Select(i => new CampoPesq()).ToArray();
            }
        }

        public static void Pesquisar(DataTable dt, string tables, CamposPesq2 args, string fields, string orderBy, object opcoes, string cnxString)
        {
            using (OracleConnection conn = new OracleConnection(cnxString))
            using (OracleCommand cmd = new OracleCommand())
            {
                cmd.Connection = conn;
                // With fields APP_ID and CARTAO, and parameters id and c, the clause reads WHERE
                // APP_ID = :id AND CARTAO = :c.
                cmd.CommandText = "SELECT " + fields + " FROM " + tables + " WHERE " + string.Join(" AND ",
                    args.ListaCampos.Select(c => c.NomeCampo + (c.TipoPesquisa switch { DomTipoPesq.Igual => " = :" }) + c.NomeParametro))
                    + " ORDER BY " + orderBy;
                foreach (CampoPesq c in args.ListaCampos)
                {
                    // For text that isn't a number, Convert.ToInt32 throws FormatException, and
                    // this happens before the connection opens.
                    cmd.Parameters.AddWithValue(c.NomeParametro, c.TipoCampo switch { DomTipoCampo.Inteiro => Convert.ToInt32(c.ValorPesquisa) });
                }
                conn.Open();
                using (IDataReader reader = cmd.ExecuteReader())
                {
                    // Load copies the rows into dt before the reader and the connection are
                    // disposed.
                    dt.Load(reader);
                }
            }
        }
    }
}
