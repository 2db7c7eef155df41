/*
 * One parameter: the CSV column that supplies its value, its default, and the script that creates
 * it.
 */
namespace FenbeRio.Model
{
    public class ListaParametros
    {
        public int ExcelColumn { get; set; }
        public string Parametro { get; set; }
        public string ValorPadrao { get; set; }
        public string ScriptInsert { get; set; }

         public bool Terminal { get; set; }
    }
}
