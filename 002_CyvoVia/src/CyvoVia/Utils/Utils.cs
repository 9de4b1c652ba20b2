namespace Utils
{
    /// <summary>
    /// Constantes de comunicação entre as telas do aplicativo.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Ação dos broadcasts locais de atualização das telas.
        /// </summary>
        public const string Atualizacao = "CyvoVia.Atualizacao";
    }
}
