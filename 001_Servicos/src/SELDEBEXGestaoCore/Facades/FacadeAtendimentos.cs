/*
 * Forwards the call-queue and attendance-position queries to the web service. Each call sends the
 * session credential and the group enum as its int value (Atendimento 1, Regulacao 2).
 */
using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Servicos;
using SELDEBEXGestaoCore.Utils.Enums;
using System.Collections.Generic;

namespace SELDEBEXGestaoCore.Facades
{
    public static class FacadeAtendimentos
    {
        public static List<FilaLigacaoDTO> ConsultaFilaLigacao(eTipoFilaLigacao tipoGrupo) =>
            new WebService().ConsultaFilaLigacao(Broker.Credencial, (int)tipoGrupo);

        public static List<InfoPosicaoDTO> ConsultaPosicoesAtendimento(eTipoFilaLigacao tipoGrupo) =>
            new WebService().ConsultaPosicoesAtendimento(Broker.Credencial, (int)tipoGrupo);
    }
}
