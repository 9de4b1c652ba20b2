using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Facades;

namespace CyvoVia.FacadeStub
{
    /// <summary>
    /// Thin pass-through to FacadeCredencial; it adds no state or checks of its own.
    /// </summary>
    public static class StubCredencial
    {
        /// <summary>Credencial lembrada neste aparelho (vazia quando não há; nunca null).</summary>
        public static CredencialDTO RelembrarLogin()
        {
            return FacadeCredencial.RelembrarLogin();
        }

        /// <summary>
        /// Returns the facade's logon result unchanged.
        /// </summary>
        public static bool LogonComCredencial(CredencialDTO credencial)
        {
            return FacadeCredencial.LogonComCredencial(credencial);
        }

        /// <summary>Identificador do aparelho, gerado uma vez e guardado.</summary>
        public static string CarregaID()
        {
            return FacadeCredencial.CarregaID();
        }

        /// <summary>
        /// Call before going back to the login screen, as AdapterRegulacao does on its logoff path.
        /// </summary>
        public static void Logoff()
        {
            FacadeCredencial.Logoff();
        }
    }
}
