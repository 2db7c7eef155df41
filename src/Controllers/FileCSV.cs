/*
 * Finds one semicolon-separated configuration file in the folder holding the running assembly and
 * returns its lines as string arrays, with one reader for each kind of file. Each reader lists
 * only that folder, keeps paths that contain its token and end in a .csv extension, and gives up
 * unless exactly one path matches. Callers index the rows directly, so they always get a list back
 * and never null: a missing or ambiguous file gives an empty list plus a log entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using FenbeRio.Util;

namespace FenbeRio.Controllers
{
    public class FileCSV
    {
        public  List<string[]> LerArquivoQrBeltaro()
        {
            List<string[]> linhas = new List<string[]>();

            // The folder is the assembly path cut at its last directory separator, and only its top level is
            // searched.
            var arquivos = Directory.GetFiles(System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf(System.IO.Path.DirectorySeparatorChar)), "*.*", SearchOption.TopDirectoryOnly);
            // Only the casings .csv, .Csv and .CSV match, and at most one file is ever read.
            var arquivosCSV = from e in arquivos where e.Contains("QRLINX") && (e.EndsWith(".csv") || e.EndsWith(".Csv") || e.EndsWith(".CSV")) orderby e select e;

            if (!arquivosCSV.Any())
            {
                LogUtil.LogWriter("QRLINX - Não foi encontrado arquivo de configuração.");
                return linhas;
            }

            // Two matching files are refused rather than picking one, so the stored settings never
            // depend on which file sorts first.
            if (arquivosCSV.Count() > 1)
            {
                LogUtil.LogWriter("QRLINX - Foi encontrado mais de um arquivo de configuração.");
                return linhas;
            }

            foreach (var arquivoCSV in arquivosCSV)
            {
                // Example: the line "0001;;ABC" becomes ["0001", "", "ABC"]; there is no quoting,
                // so any semicolon starts a new column.
                linhas = File.ReadAllLines(arquivoCSV).Select(a => a.Split(';')).ToList();
            }

            return linhas;
        }

        /// <summary>
        /// Same lookup as LerArquivoQrBeltaro, keyed on the LINKPAGAMENTO token.
        /// </summary>
        public List<string[]> LerArquivoLinkPagamento()
        {
            List<string[]> linhas = new List<string[]>();

            var arquivos = Directory.GetFiles(System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf(System.IO.Path.DirectorySeparatorChar)), "*.*", SearchOption.TopDirectoryOnly);
            var arquivosCSV = from e in arquivos where e.Contains("LINKPAGAMENTO") && (e.EndsWith(".csv") || e.EndsWith(".Csv") || e.EndsWith(".CSV")) orderby e select e;

            if (!arquivosCSV.Any())
            {
                LogUtil.LogWriter("LinkPagamento - Não foi encontrado arquivo de configuração.");
                return linhas;
            }

            if (arquivosCSV.Count() > 1)
            {
                LogUtil.LogWriter("LinkPagamento - Foi encontrado mais de um arquivo de configuração.");
                return linhas;
            }

            foreach (var arquivoCSV in arquivosCSV)
            {
                linhas = File.ReadAllLines(arquivoCSV).Select(a => a.Split(';')).ToList();
            }

            return linhas;
        }

        /// <summary>
        /// Same lookup again, keyed on the DTEF token; every call rescans the folder and rereads
        /// the file.
        /// </summary>
        public List<string[]> LerArquivoDTef()
        {
            List<string[]> linhas = new List<string[]>();

            var arquivos = Directory.GetFiles(System.Reflection.Assembly.GetExecutingAssembly().Location.Substring(0, System.Reflection.Assembly.GetExecutingAssembly().Location.LastIndexOf(System.IO.Path.DirectorySeparatorChar)), "*.*", SearchOption.TopDirectoryOnly);
            var arquivosCSV = from e in arquivos where e.Contains("DTEF") && (e.EndsWith(".csv") || e.EndsWith(".Csv") || e.EndsWith(".CSV")) orderby e select e;

            if (!arquivosCSV.Any())
            {
                LogUtil.LogWriter("DTEF - Não foi encontrado arquivo de configuração.");
                return linhas;
            }

            if (arquivosCSV.Count() > 1)
            {
                LogUtil.LogWriter("DTEF - Foi encontrado mais de um arquivo de configuração.");
                return linhas;
            }

            foreach (var arquivoCSV in arquivosCSV)
            {
                linhas = File.ReadAllLines(arquivoCSV).Select(a => a.Split(';')).ToList();
            }

            return linhas;
        }
    }
}
