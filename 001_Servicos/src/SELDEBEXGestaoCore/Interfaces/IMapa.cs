using SELDEBEXGestaoCore.DTO;
using System.Threading.Tasks;

namespace SELDEBEXGestaoCore.Interfaces
{
    /// <summary>
    /// Implementação do mapa fornecida pela plataforma (o núcleo não conhece o Google Maps).
    /// </summary>
    public interface IMapa
    {
        /// <summary>
        /// args comes unchanged from FacadeMapa.ReverterCoordenada.
        /// </summary>
        Task<EnderecoDTO> ReverterCoordenada(CoordenadaDTO coordenada, object args);

        /// <summary>
        /// args comes unchanged from FacadeMapa.ReverterEndereco.
        /// </summary>
        Task<EnderecoDTO> ReverterEndereco(string enderecoLegivel, object args);

        /// <summary>
        /// Whatever this returns is what FacadeMapa.PosicionaMapa returns.
        /// </summary>
        CoordenadaDTO PosicionaMapa(CoordenadaDTO coordenada);

        /// <summary>Ação de configuração do mapa da plataforma (Action&lt;GoogleMap&gt; no Android).</summary>
        object ConfigurarMapa();

        /// <summary>
        /// The answer is passed on unchanged by FacadeMapa.ValidarEndereco.
        /// </summary>
        bool ValidarEndereco(EnderecoDTO endereco);
    }
}
