/*
 * Reads and updates rows of the REEMBOLSO_TARIFAZERO table through two methods that share no
 * state, each taking its connection string per call. GetLista builds a single equality filter on
 * REEMBOLSADO and passes it with a field list and the table alias to READ.Pesquisar, which fills a
 * typed data table. setarComoReembolsado runs a parameterized UPDATE on its own Oracle connection,
 * setting REEMBOLSADO to 2 on rows that match a card, app id and timestamp.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Linq;
using System.Text;
using ObroLor.Integration.WinForms.Classes.dsReembolsoTableAdapters;
using Utils.Classes;

namespace ObroLor.Integration.WinForms.Classes
{
    public class Reembolso
    {
        public dsReembolso.REEMBOLSODataTable GetLista(string cnxString, decimal reembolsado)
        {
            try
            {
                using (dsReembolso.REEMBOLSODataTable dt = new dsReembolso.REEMBOLSODataTable())
                {
                    // Sized for one search field, so only ListaCampos[0] is filled in.
                    READ.CamposPesq2 args = new READ.CamposPesq2(1);
                    args.ListaCampos[0].NomeCampo = "REEMBOLSADO";
                    args.ListaCampos[0].NomeParametro = "reembolsado";
                    // Convert.ToInt32 on a decimal rounds to the nearest integer, with halves
                    // going to the even neighbour: 1.5 becomes "2", and 2.5 also becomes "2".
                    args.ListaCampos[0].ValorPesquisa = Convert.ToInt32(reembolsado).ToString();
                    args.ListaCampos[0].TipoCampo = READ.DomTipoCampo.Inteiro;
                    args.ListaCampos[0].TipoPesquisa = READ.DomTipoPesq.Igual;
                    var sFields = new StringBuilder();
                    var sTables = new StringBuilder();

                    sFields.Append("R.CARTAO, ");
                    sFields.Append("R.APP_ID, ");
                    sFields.Append("R.CU_DATETIME, ");
                    sFields.Append("R.CU_FAREVALUE,");
                    sFields.Append("R.REEMBOLSADO ");
                    sTables.Append("REEMBOLSO_TARIFAZERO R ");

                    READ.Pesquisar(dt, sTables.ToString(), args, sFields.ToString(), "R.CU_DATETIME", null, cnxString);

                    return dt;
                }
            }
            catch (Exception e)
            {
                // Callers receive a plain Exception that carries only the message text, not the
                // original exception type.
                throw new Exception(e.Message);
            }
        }

        public void setarComoReembolsado(string cnxString, string cartao, int app_id, DateTime cu_datetime)
        {
            using (OracleCommand cmd = new OracleCommand())
            {
                cmd.CommandType = CommandType.Text;
                // Values are bound through named :parameters rather than placed in the SQL text,
                // so all three must be added before execution.
                cmd.CommandText = "UPDATE REEMBOLSO_TARIFAZERO SET REEMBOLSADO = 2 WHERE CARTAO = :CARTAO AND APP_ID = :APP_ID AND CU_DATETIME = :CU_DATETIME " ;
                using (OracleConnection conn = new OracleConnection(cnxString))
                {
                    cmd.Connection = conn;

                    if (conn.State != ConnectionState.Open)
                    {
                        conn.Open();
                    }

                    try
                    {
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add("CARTAO", OracleType.VarChar);
                        cmd.Parameters.Add("APP_ID", OracleType.Int32);
                        cmd.Parameters.Add("CU_DATETIME", OracleType.DateTime);

                        cmd.Parameters["CARTAO"].Value = cartao;
                        cmd.Parameters["APP_ID"].Value = app_id;
                        cmd.Parameters["CU_DATETIME"].Value = cu_datetime;

                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        // As in GetLista, only the message text is passed on to the caller.
                        throw new Exception(e.Message);
                    }
                    finally
                    {
                        cmd.Dispose();
                    }
                }
            }
        }
    }
}
