using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Exceptions;
using SELDEBEXGestaoCore.Facades;

namespace CyvoVia.FacadeStub
{
    /// <summary>
    /// Pesquisa de boletins e o estado da paginação (páginas de TamanhoPagina registros, a partir da página 1).
    /// </summary>
    public static class StubBoletins
    {
        public const int TamanhoPagina = 10;

        #region Paginação

        /// <summary>
        /// These are static, so one pagination state is shared by every caller in the process.
        /// </summary>
        public static int PaginaAtual { get; private set; }
        public static int NumTotalPagina { get; private set; }

        public static bool ExisteBefore => PaginaAtual > 1;
        public static bool ExisteNext => PaginaAtual < NumTotalPagina;

        /// <summary>Calcula o total de páginas e mantém a página atual dentro dele.</summary>
        public static void CalculaNumeroDePaginas(int totalRegistros)
        {
            // This is ceiling division. 25 records give (25 + 9) / 10 = 3 pages, and 0 records
            // give 0 pages.
            NumTotalPagina = (totalRegistros + TamanhoPagina - 1) / TamanhoPagina;
            // With zero pages PaginaAtual becomes 0, so ExisteBefore and ExisteNext are both
            // false.
            if (PaginaAtual > NumTotalPagina)
                PaginaAtual = NumTotalPagina;
            else if (PaginaAtual < 1 && NumTotalPagina > 0)
                PaginaAtual = 1;
        }

        public static void ZeraPaginacao()
        {
            // Uses 0 when there are no pages, keeping PaginaAtual between 0 and NumTotalPagina.
            PaginaAtual = NumTotalPagina > 0 ? 1 : 0;
        }

        public static void FinalizaPaginacao()
        {
            PaginaAtual = NumTotalPagina;
        }

        public static void NextPagina()
        {
            if (ExisteNext)
                PaginaAtual++;
        }

        public static void BeforePagina()
        {
            if (ExisteBefore)
                PaginaAtual--;
        }

        /// <summary>
        /// Vai para a página digitada.
        /// </summary>
        /// <returns>true quando a página mudou e é preciso pesquisar de novo</returns>
        public static bool PesquisaPaginaDireto(string pagina)
        {
            if (!int.TryParse(pagina?.Trim(), out int numero))
                throw new ValidationException("Informe o número da página.");
            // When NumTotalPagina is 0, every number is rejected.
            if (numero < 1 || numero > NumTotalPagina)
                throw new ValidationException($"Página inexistente. Informe uma página de 1 a {NumTotalPagina}.");

            // Returns false for the current page, so the caller can skip a repeated search.
            bool mudou = numero != PaginaAtual;
            PaginaAtual = numero;
            return mudou;
        }

        #endregion

        #region Consultas

        public static int ConsultaQuantidadeBoletins(FiltroBoletinsDTO filtro)
        {
            return FacadeBoletins.ConsultaQuantidadeBoletins(filtro);
        }

        /// <summary>Boletins da página atual (registros de 1 em diante, inclusive).</summary>
        public static ConsultaBoletinsDTO ConsultaBoletins(FiltroBoletinsDTO filtro)
        {
            // Page 0, meaning no results, is queried as page 1.
            int pagina = PaginaAtual < 1 ? 1 : PaginaAtual;
            // Page 3 asks for records 21 to 30, both inclusive.
            return FacadeBoletins.ConsultaBoletins(filtro, (pagina - 1) * TamanhoPagina + 1, pagina * TamanhoPagina);
        }

        public static ArquivoBoletimDTO DownloadBoletim(int codigoPaciente)
        {
            return FacadeBoletins.DownloadBoletim(codigoPaciente);
        }

        #endregion
    }
}
