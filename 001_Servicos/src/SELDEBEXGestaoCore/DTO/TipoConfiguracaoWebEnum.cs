namespace SELDEBEXGestaoCore.DTO
{
    /// <summary>
    /// Telas cujo timer de atualização é pausado por mensagem local (mesmo valor de Broadcast.RegulacaoDetalheFragment).
    /// </summary>
    public enum TipoConfiguracaoWebEnum
    {
        /// <summary>
        /// Must stay equal to the Broadcast value, or the pause message is not matched.
        /// </summary>
        Regulação = 4
    }
}
