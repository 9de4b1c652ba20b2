using System.Globalization;
using System.Threading;

namespace SELDEBEXGestaoCore.Facades
{
    /// <summary>
    /// AppEmProducao returns false in every case, so screens always show the technical details of
    /// errors.
    /// </summary>
    public static class FacadeUtilidades
    {
        /// <summary>
        /// Define a cultura pt-BR na thread atual e como padrão das novas threads.
        /// </summary>
        public static void SetCultureInfo()
        {
            // Culture and UI culture are both set, so formatting and resource lookup use the same
            // culture.
            CultureInfo cultura = new CultureInfo("pt-BR");
            Thread.CurrentThread.CurrentCulture = cultura;
            Thread.CurrentThread.CurrentUICulture = cultura;
            // The defaults cover threads created later that have no culture of their own.
            CultureInfo.DefaultThreadCurrentCulture = cultura;
            CultureInfo.DefaultThreadCurrentUICulture = cultura;
        }

        /// <summary>
        /// Indica se o aplicativo roda em produção (em produção as telas escondem os detalhes técnicos dos erros).
        /// </summary>
        public static bool AppEmProducao() => false;
    }
}
