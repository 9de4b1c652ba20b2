/*
 * Holds what the team map works with: team positions and marker colours, the details shown for one
 * team, the options of each filter group and the filter the user picks. Constructors copy from the
 * service records. InfoEquipesDTO folds the record's flat latitude and longitude into a
 * CoordenadaDTO, and DetalhesEquipesDTO keeps only the crew names.
 */
using SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts;
using System.Linq;

namespace SELDEBEXGestaoCore.DTO
{
    public class CoordenadaDTO
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }

        /// <summary>
        /// This is the only constructor, so every instance is built with both values, and nothing
        /// checks their range.
        /// </summary>
        public CoordenadaDTO(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }
    }

    /// <summary>
    /// Endereço de um ponto do mapa.
    /// </summary>
    public class EnderecoDTO
    {
        public string Endereco { get; set; }
        public CoordenadaDTO Coordenada { get; set; }
    }

    /// <summary>
    /// Filtro das equipes: nome (parte) e os códigos aceitos de cada grupo (null = todos).
    /// </summary>
    public class FiltroEquipeDTO
    {
        public string NomeEquipe { get; set; }
        public int[] SituacaoEquipe { get; set; }
        public int[] TipoEquipe { get; set; }
        public int[] TipoChamado { get; set; }
    }

    /// <summary>
    /// Equipe no mapa: posição e cor do marcador.
    /// </summary>
    public class InfoEquipesDTO
    {
        public int Codigo { get; set; }
        public string Nome { get; set; }
        public int CorR { get; set; }
        public int CorG { get; set; }
        public int CorB { get; set; }
        public CoordenadaDTO Coordenada { get; set; }

        public InfoEquipesDTO(DCConsultaEquipes_V2_15_0.InfoEquipes info)
        {
            Codigo = info.Codigo;
            Nome = info.Nome;
            CorR = info.CorR;
            CorG = info.CorG;
            CorB = info.CorB;
            // Each team gets its own new CoordenadaDTO, so changing one marker's coordinate never
            // touches another's.
            Coordenada = new CoordenadaDTO(info.Latitude, info.Longitude);
        }
    }

    /// <summary>
    /// Detalhes da equipe mostrados ao tocar no marcador: tripulação, evento e destino.
    /// </summary>
    public class DetalhesEquipesDTO
    {
        public IntegranteDTO[] Integrantes { get; set; }
        public string Evento { get; set; }
        public string Destino { get; set; }
        public int CorR { get; set; }
        public int CorG { get; set; }
        public int CorB { get; set; }

        public DetalhesEquipesDTO(DCConsultaDetalhesEquipes_V2_15_0 detalhes)
        {
            // A null crew list gives an empty array, and only the name of each member is kept.
            Integrantes = (detalhes.Integrantes ?? new DCConsultaDetalhesEquipes_V2_15_0.InfoIntegrantes[0])
                .Select(i => new IntegranteDTO { Nome = i.Nome }).ToArray();
            Evento = detalhes.Evento;
            Destino = detalhes.Destino;
            // The colour components are copied unchanged for the detail view, and nothing here
            // ties them to InfoEquipesDTO's colour.
            CorR = detalhes.CorR;
            CorG = detalhes.CorG;
            CorB = detalhes.CorB;
        }

        public class IntegranteDTO
        {
            public string Nome { get; set; }
        }
    }

    /// <summary>
    /// Opção de um grupo de filtro das equipes.
    /// </summary>
    public class TipoFiltroEquipeDTO
    {
        public int Codigo { get; set; }
        public string NomeCurto { get; set; }
        public string NomeLongo { get; set; }
        public bool EstadoInicial { get; set; }

        /// <summary>
        /// All four values come straight from the record. EstadoInicial is kept as sent and can
        /// still be set afterwards.
        /// </summary>
        public TipoFiltroEquipeDTO(DCConsultaFiltrosEquipes_V2_15_0.TipoFiltro filtro)
        {
            Codigo = filtro.Codigo;
            NomeCurto = filtro.NomeCurto;
            NomeLongo = filtro.NomeLongo;
            EstadoInicial = filtro.EstadoInicial;
        }
    }
}
