/*
 * Passes the app screens' call-queue and attendance-position queries straight to
 * FacadeAtendimentos, with the same group argument, and returns the same lists.
 */
using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Facades;
using SELDEBEXGestaoCore.Utils.Enums;
using System.Collections.Generic;

namespace CyvoVia.FacadeStub
{
    public static class StubAtendimentos
    {
        public static List<FilaLigacaoDTO> ConsultaFilaLigacao(eTipoFilaLigacao tipoGrupo)
        {
            return FacadeAtendimentos.ConsultaFilaLigacao(tipoGrupo);
        }

        public static List<InfoPosicaoDTO> ConsultaPosicoesAtendimento(eTipoFilaLigacao tipoGrupo)
        {
            return FacadeAtendimentos.ConsultaPosicoesAtendimento(tipoGrupo);
        }
    }
}
