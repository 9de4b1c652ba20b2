/*
 * Hands the screens' open-call and call-detail requests to FacadeChamados unchanged.
 * AdapterRegulacao calls ConsultaDetalhesChamado from a background task when a row is tapped.
 */
using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Facades;
using System.Collections.Generic;

namespace CyvoVia.FacadeStub
{
    public static class StubChamados
    {
        /// <summary>Chamados em aberto, ampliados conforme StubConsultaAcessos.TodasRegioesEServicos.</summary>
        public static List<InfoChamadoDTO> ConsultaChamados(FiltroChamadosDTO filtro)
        {
            return FacadeChamados.ConsultaChamados(filtro);
        }

        public static DetalhesChamadoDTO ConsultaDetalhesChamado(int codigoChamado)
        {
            return FacadeChamados.ConsultaDetalhesChamado(codigoChamado);
        }
    }
}
