/*
 * Forwards loading and reading of the user's parameters to FacadeParametrizacao. When nothing was
 * loaded, GetParametros yields an empty DTO.
 */
using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Facades;

namespace CyvoVia.FacadeStub
{
    public static class StubParametrizacao
    {
        /// <summary>Sincroniza a parametrização do usuário (após o login).</summary>
        public static void Carrega()
        {
            FacadeParametrizacao.Carrega();
        }

        public static ParametrizacaoDTO GetParametros()
        {
            return FacadeParametrizacao.GetParametros();
        }
    }
}
