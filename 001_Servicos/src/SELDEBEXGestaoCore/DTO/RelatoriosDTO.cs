using Newtonsoft.Json;
using SELDEBEXGestaoCore.Exceptions;
using SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts;
using System;
using System.Globalization;
using System.Linq;

namespace SELDEBEXGestaoCore.DTO
{
    /// <summary>
    /// Filtro dos relatórios: o mês e os critérios acrescentados a cada passo do detalhamento.
    /// </summary>
    public class FiltroRelatorioDTO
    {
        public string MesAno { get; }
        public DateTime? Mes { get; }
        public int? Sexo { get; set; }
        public int? MotivoChamado { get; set; }
        public int? EquipeMedicalizada { get; set; }
        public int? CodEquipe { get; set; }
        public int? CodTipoSocorro { get; set; }
        public int? Gravidade { get; set; }

        /// <param name="mesAno">Mês no formato MM/AAAA</param>
        [JsonConstructor]
        public FiltroRelatorioDTO(string mesAno)
        {
            Mes = LeMesAno(mesAno);
            MesAno = mesAno?.Trim();
        }

        /// <summary>
        /// Cópia do filtro, para a próxima tela acrescentar o seu critério sem alterar o da tela anterior.
        /// </summary>
        public FiltroRelatorioDTO(FiltroRelatorioDTO filtro)
        {
            // Every criterion must be copied here. A property added to the class but left out
            // would be lost at the next detail step.
            MesAno = filtro.MesAno;
            Mes = filtro.Mes;
            Sexo = filtro.Sexo;
            MotivoChamado = filtro.MotivoChamado;
            EquipeMedicalizada = filtro.EquipeMedicalizada;
            CodEquipe = filtro.CodEquipe;
            CodTipoSocorro = filtro.CodTipoSocorro;
            Gravidade = filtro.Gravidade;
        }

        /// <summary>
        /// Lê o mês no formato MM/AAAA (primeiro dia do mês). Texto vazio: sem mês.
        /// </summary>
        internal static DateTime? LeMesAno(string mesAno)
        {
            if (string.IsNullOrWhiteSpace(mesAno))
                return null;

            // Needs a two-digit month, '/' and a four-digit year, so a single-digit month is
            // rejected. The result is day 1 at midnight.
            if (!DateTime.TryParseExact(mesAno.Trim(), "MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime mes))
                throw new ValidationException($"Mês inválido: \"{mesAno.Trim()}\". Informe o mês no formato MM/AAAA.");

            return mes;
        }
    }

    /// <summary>
    /// Item (fatia) de um relatório.
    /// </summary>
    public class ItemRelatorioDTO
    {
        private static readonly CultureInfo ptBR = new CultureInfo("pt-BR");

        public int Codigo { get; }
        public string Nome { get; }
        public decimal Percentual { get; }
        public int Valor { get; }
        public int CorR { get; }
        public int CorG { get; }
        public int CorB { get; }

        /// <summary>Cor do item no formato #RRGGBB.</summary>
        public string Cor => $"#{CorR:X2}{CorG:X2}{CorB:X2}";

        public ItemRelatorioDTO(DCRelatoriosResposta_V2_15_0.ItemRelatorio item)
        {
            Codigo = item.Codigo;
            Nome = item.Nome;
            Percentual = item.Percentual;
            Valor = item.Valor;
            CorR = item.CorR;
            CorG = item.CorG;
            CorB = item.CorB;
        }

        /// <summary>
        /// Percentual com a quantidade, por exemplo "12,50% (34)".
        /// </summary>
        public string GetPercentualComValor() => $"{Percentual.ToString("0.00", ptBR)}% ({Valor})";
    }

    public class RelatorioRespostaDTO
    {
        public ItemRelatorioDTO[] Resposta { get; } = new ItemRelatorioDTO[0];

        public RelatorioRespostaDTO() { }

        public RelatorioRespostaDTO(DCRelatoriosResposta_V2_15_0 resposta)
        {
            // A null answer keeps the empty array.
            if (resposta.Resposta != null)
                Resposta = resposta.Resposta.Select(i => new ItemRelatorioDTO(i)).ToArray();
        }
    }
}
