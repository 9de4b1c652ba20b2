using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Servicos;

namespace SELDEBEXGestaoCore.Facades
{
    /// <summary>
    /// Carrega writes only after the Service answers. If the query throws, the stored parameters
    /// stay as they were.
    /// </summary>
    public static class FacadeParametrizacao
    {
        /// <summary>Consulta a parametrização do usuário e a guarda no aparelho.</summary>
        public static void Carrega() =>
            Broker.Parametrizacao = new WebService().ConsultaParametrizacao_V2_15_0(Broker.Credencial);

        /// <summary>Parametrização guardada (zerada se nunca carregada: as telas usam então os tempos padrão).</summary>
        public static ParametrizacaoDTO GetParametros() => Broker.Parametrizacao ?? new ParametrizacaoDTO();
    }
}
