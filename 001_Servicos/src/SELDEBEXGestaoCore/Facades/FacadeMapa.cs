/*
 * Keeps the platform map implementation handed to Carregar in a static field and forwards every
 * map operation to it. Carregar must run before any other method, since each of them dereferences
 * that field.
 */
using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Interfaces;
using System.Threading.Tasks;

namespace SELDEBEXGestaoCore.Facades
{
    /// <summary>
    /// Encaminha as operações de mapa para a implementação da plataforma entregue em Carregar.
    /// </summary>
    public static class FacadeMapa
    {
        private static IMapa mapa;

        /// <summary>
        /// Ignores args; a second call replaces the implementation already stored.
        /// </summary>
        public static void Carregar(IMapa implementacao, object args) => mapa = implementacao;

        public static Task<EnderecoDTO> ReverterCoordenada(CoordenadaDTO coordenada, object args) => mapa.ReverterCoordenada(coordenada, args);

        public static Task<EnderecoDTO> ReverterEndereco(string enderecoLegivel, object args) => mapa.ReverterEndereco(enderecoLegivel, args);

        public static CoordenadaDTO PosicionaMapa(CoordenadaDTO coordenada) => mapa.PosicionaMapa(coordenada);

        public static object ConfigurarMapa() => mapa.ConfigurarMapa();

        public static bool ValidarEndereco(EnderecoDTO endereco) => mapa.ValidarEndereco(endereco);
    }
}
