namespace SELDEBEXGestaoCore.Utils.Enums
{
    /// <summary>
    /// Grupos de filtro das equipes. Os nomes em maiúsculas são sinônimos usados pela tela de filtro.
    /// </summary>
    public enum eTipoFiltroEquipe
    {
        /// <summary>
        /// Numbering starts at 1, so default(eTipoFiltroEquipe), which is 0, matches no group.
        /// </summary>
        SituacaoEquipe = 1,
        TipoEquipe = 2,
        TipoChamado = 3,
        /// <summary>
        /// These aliases share values 1 to 3, so a switch cannot have a case for both spellings,
        /// and ToString may return either name.
        /// </summary>
        SITUACAO_EQUIPE = SituacaoEquipe,
        TIPO_EQUIPE = TipoEquipe,
        TIPO_CHAMADO = TipoChamado
    }

    /// <summary>
    /// Grupo da fila de ligações e das posições de atendimento (tipoGrupo do Serviço).
    /// </summary>
    public enum eTipoFilaLigacao
    {
        Atendimento = 1,
        Regulacao = 2
    }

    /// <summary>
    /// Tipos das mensagens locais (extra "tipo") trocadas entre as telas.
    /// </summary>
    public enum Broadcast
    {
        /// <summary>
        /// The numbers are not contiguous and travel as the integer "tipo" extra, so keep each
        /// value fixed.
        /// </summary>
        Verificando = 0,
        RegulacaoDetalheFragment = 4,
        ConsultaAcessos = 6,
        Permissoes = 7
    }

    /// <summary>
    /// Direitos do usuário (DCConsultaAcessos.Direitos).
    /// </summary>
    public enum eDireito
    {
        Atendimentos = 1,
        Ambulancias = 2,
        Regulacao = 3,
        Boletins = 4,
        Relatorios = 5,
        TodasRegioesEServicos = 6
    }
}
