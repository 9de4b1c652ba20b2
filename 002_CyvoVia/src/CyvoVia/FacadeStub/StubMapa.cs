/*
 * Static pass-throughs to FacadeMapa: each method forwards its arguments and returns the facade's
 * result, except both SetaLocalizacaoGPSNoMapa overloads, which return null without calling
 * anything.
 */
using Android.Gms.Maps;
using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Facades;
using CyvoVia.Implementations;
using System;
using System.Threading.Tasks;

namespace CyvoVia.FacadeStub
{
    public static class StubMapa
    {
        /// <summary>
        /// Each call hands the facade a fresh MapaImpl, with args defaulting to null.
        /// </summary>
        public static void Carrega(object args = null)
        {
            FacadeMapa.Carregar(new MapaImpl(), args);
        }

        /// <summary>
        /// Awaits the facade's lookup and returns its EnderecoDTO as is, so a facade exception
        /// surfaces through this task.
        /// </summary>
        internal static async Task<EnderecoDTO> ReverterCoordenada(CoordenadaDTO coordenada, object args)
        {
            return await FacadeMapa.ReverterCoordenada(coordenada, args);
        }

        internal static async Task<EnderecoDTO> ReverterEndereco(string enderecoLegivel, object args)
        {
            return await FacadeMapa.ReverterEndereco(enderecoLegivel, args);
        }

        public static CoordenadaDTO PosicionaMapa(CoordenadaDTO coordenada)
        {
            return FacadeMapa.PosicionaMapa(coordenada);
        }

        internal static CoordenadaDTO SetaLocalizacaoGPSNoMapa()
        {
            return null;
        }

        internal static Action<GoogleMap> ConfigurarMapa()
        {
            // The cast throws InvalidCastException unless the facade returns null or an
            // Action<GoogleMap>.
            return (Action<GoogleMap>)FacadeMapa.ConfigurarMapa();
        }

        internal static CoordenadaDTO SetaLocalizacaoGPSNoMapa(CoordenadaDTO coordenada)
        {
            return null;
        }

        internal static bool ValidarEndereco(EnderecoDTO endereco)
        {
           return FacadeMapa.ValidarEndereco(endereco);
        }
    }
}
