/*
 * Internal pass-throughs to FacadeUtilidades: one applies its culture setting, the other returns
 * its production flag unchanged.
 */
using SELDEBEXGestaoCore.Facades;

namespace CyvoVia.FacadeStub
{
    internal static class StubUtilidades
    {
        internal static void SetCultureInfo()
        {
            FacadeUtilidades.SetCultureInfo();
        }

        internal static bool AppEmProducao()
        {
            return FacadeUtilidades.AppEmProducao();
        }
    }
}
