using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Servicos;

namespace SELDEBEXGestaoCore.Facades
{
    /// <summary>
    /// Login, remembered credential and logoff.
    /// </summary>
    public static class FacadeCredencial
    {
        /// <summary>
        /// Credencial lembrada neste aparelho; sem ela, uma credencial vazia (nunca null).
        /// </summary>
        public static CredencialDTO RelembrarLogin() => Broker.CredencialLembrada ?? new CredencialDTO();

        /// <summary>
        /// Faz o login: confere a credencial no Serviço, guarda-a na sessão (e no aparelho, se "Lembrar")
        /// e consulta os acessos do usuário (gravados por FacadeConsultaAcessos.SalvaConsultaAcessos).
        /// </summary>
        /// <returns>true quando o Serviço aceitou a credencial (senão lança CredencialException)</returns>
        public static bool LogonComCredencial(CredencialDTO credencial)
        {
            // The same WebService tests the credential and then queries the access rights.
            WebService webService = new WebService();
            // This comes first so that a credential the Service rejects is never stored in the
            // session.
            webService.TesteCredenciais(credencial);
            Broker.GuardaCredencial(credencial);
            // The result waits in consultaRecebida for SalvaConsultaAcessos. If this query fails,
            // the credential is already stored.
            FacadeConsultaAcessos.consultaRecebida = webService.ConsultaAcessos(credencial);
            // Always true. A failure shows only as an exception.
            return true;
        }

        /// <summary>Identificador deste aparelho (gerado uma vez).</summary>
        public static string CarregaID() => Broker.IdInstalacao;

        /// <summary>Encerra a sessão; a credencial lembrada continua.</summary>
        public static void Logoff()
        {
            // Cleared before the session ends, so an access query received at login is not saved
            // for the next user.
            FacadeConsultaAcessos.consultaRecebida = null;
            Broker.EncerraSessao();
        }
    }
}
