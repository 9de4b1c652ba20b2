/*
 * Turns the boletim search fields typed on screen into a checked filter, and turns the service's
 * patient page and boletim file into plain classes. The filter constructor validates as it reads,
 * so a bad month or call number throws ValidationException before any query is built. The other
 * classes only copy values and replace null arrays with empty ones.
 */
using SELDEBEXGestaoCore.Exceptions;
using SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SELDEBEXGestaoCore.DTO
{
    /// <summary>
    /// Filtro da pesquisa de boletins, lido dos campos da tela.
    /// </summary>
    public class FiltroBoletinsDTO
    {
        public DateTime? Mes { get; }
        public int? CodigoChamado { get; }
        public string NomePaciente { get; }

        /// <param name="mesAno">Mês no formato MM/AAAA (vazio: todos)</param>
        /// <param name="chamado">Número do chamado (vazio: todos)</param>
        /// <param name="nomePaciente">Parte do nome do paciente (vazio: todos)</param>
        public FiltroBoletinsDTO(string mesAno, string chamado, string nomePaciente)
        {
            // Reuses the report month parser: blank text gives null, meaning every month, and any
            // other text must match MM/yyyy and yields the first day of that month.
            Mes = FiltroRelatorioDTO.LeMesAno(mesAno);

            if (!string.IsNullOrWhiteSpace(chamado))
            {
                // The trimmed text must parse as a positive int, so " 42 " gives 42 while "0",
                // "-3" or "abc" throw. Blank text leaves CodigoChamado null.
                if (!int.TryParse(chamado.Trim(), out int codigo) || codigo <= 0)
                    throw new ValidationException($"Número de chamado inválido: \"{chamado.Trim()}\".");
                CodigoChamado = codigo;
            }

            NomePaciente = string.IsNullOrWhiteSpace(nomePaciente) ? null : nomePaciente.Trim();
        }
    }

    /// <summary>
    /// Página de pacientes com boletim.
    /// </summary>
    public class ConsultaBoletinsDTO
    {
        public List<InfoPacientesBoletinsDTO> Pacientes { get; } = new List<InfoPacientesBoletinsDTO>();

        public ConsultaBoletinsDTO() { }

        public ConsultaBoletinsDTO(DCConsultaBoletins_V2_15_0.InfoPaciente[] pacientes)
        {
            // A null page from the service gives an empty list, never a null one.
            if (pacientes != null)
                Pacientes.AddRange(pacientes.Select(p => new InfoPacientesBoletinsDTO
                {
                    CodigoPaciente = p.CodigoPaciente,
                    CodigoChamado = p.CodigoChamado,
                    Nome = p.Nome
                }));
        }
    }

    public class InfoPacientesBoletinsDTO
    {
        public int CodigoPaciente { get; set; }
        public int CodigoChamado { get; set; }
        public string Nome { get; set; }
    }

    /// <summary>
    /// Arquivo do boletim para download.
    /// </summary>
    public class ArquivoBoletimDTO
    {
        public string Nome { get; }
        public int Tamanho { get; }
        public byte[] Conteudo { get; }

        public ArquivoBoletimDTO(DCDownloadBoletim_V2_15_0.ArquivoBoletim arquivo)
        {
            Nome = arquivo.Nome;
            // Tamanho is the service's value and is not recomputed from Conteudo, and Conteudo
            // becomes an empty array when it is null.
            Tamanho = arquivo.Tamanho;
            Conteudo = arquivo.Conteudo ?? new byte[0];
        }
    }
}
