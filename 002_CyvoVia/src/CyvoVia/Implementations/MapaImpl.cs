/*
 * Implements IMapa with no geocoding: both reverse lookups wrap their input in an EnderecoDTO,
 * PosicionaMapa returns the coordinate unchanged, and ConfigurarMapa returns a callback for the
 * caller to apply to a GoogleMap.
 */
using Android.Gms.Maps;
using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Interfaces;
using System;
using System.Threading.Tasks;

namespace CyvoVia.Implementations
{
    /// <summary>
    /// Mapa da plataforma Android entregue ao núcleo (FacadeMapa). Não há geocodificador: as conversões
    /// devolvem apenas o que se sabe sem ele.
    /// </summary>
    public class MapaImpl : IMapa
    {
        public Task<EnderecoDTO> ReverterCoordenada(CoordenadaDTO coordenada, object args)
        {
            return Task.FromResult(new EnderecoDTO { Coordenada = coordenada });
        }

        public Task<EnderecoDTO> ReverterEndereco(string enderecoLegivel, object args)
        {
            return Task.FromResult(new EnderecoDTO { Endereco = enderecoLegivel });
        }

        public CoordenadaDTO PosicionaMapa(CoordenadaDTO coordenada)
        {
            return coordenada;
        }

        public object ConfigurarMapa()
        {
            // The caller must cast this object to Action<GoogleMap> and invoke it with a ready
            // map.
            return new Action<GoogleMap>(mapa =>
            {
                mapa.UiSettings.ZoomControlsEnabled = true;
                mapa.UiSettings.TiltGesturesEnabled = false;
                mapa.UiSettings.MapToolbarEnabled = false;
            });
        }

        public bool ValidarEndereco(EnderecoDTO endereco)
        {
            // A null address gives false rather than an exception.
            return endereco?.Coordenada != null;
        }
    }
}
