using SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts;
using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;

namespace SELDEBEXGestaoCore.Exceptions
{
    /// <summary>
    /// Converte os erros do Serviço e as falhas de comunicação nas exceções tratadas pelas telas.
    /// </summary>
    public static class ExceptionHandler
    {
        private const int CodigoCredencial = 1;
        private const int CodigoPermissao = 2;

        private const string msgSemConexao = "Não foi possível conectar ao servidor do SELDEBEX Gestão. Verifique a conexão e tente novamente.";
        private const string msgTempoEsgotado = "O servidor do SELDEBEX Gestão não respondeu a tempo. Tente novamente.";
        private const string msgFalhaServico = "Falha ao retornar dados do Serviço. Detalhes: ";

        /// <summary>
        /// Lança a exceção correspondente ao código do erro retornado pelo Serviço.
        /// </summary>
        /// <param name="erro">Erro retornado pelo Serviço</param>
        public static void LancarExcecoesEnumerador(DCErro erro)
        {
            // This always throws. Any code other than 1 or 2, including 0, becomes
            // ValidationException.
            switch (erro.Codigo)
            {
                case CodigoCredencial:
                    throw new CredencialException(erro.Mensagem);
                case CodigoPermissao:
                    throw new PermissaoException(erro.Mensagem);
                default:
                    throw new ValidationException(erro.Mensagem);
            }
        }

        /// <summary>
        /// Transforma uma falha ao alcançar o Serviço (endereço não encontrado, tempo esgotado, erro de comunicação)
        /// em ValidationException com mensagem legível. Retorna sem lançar nada para qualquer outra exceção.
        /// </summary>
        /// <param name="ex">Exceção capturada na chamada ao Serviço</param>
        public static void LancarExcecoesConexao(Exception ex)
        {
            // Already translated exceptions return untouched, so the caller rethrows them with
            // their own message.
            if (ex is ValidationException || ex is CredencialException || ex is PermissaoException)
                return;

            // Walks from the outer exception to its inner ones, and the first match wins. A null
            // ex or no match returns without throwing.
            for (Exception e = ex; e != null; e = e.InnerException)
            {
                if (e is TimeoutException)
                    throw new ValidationException(msgTempoEsgotado, ex);
                // FaultException derives from CommunicationException, so it must be tested before
                // the next check, or the Service's message would be replaced.
                if (e is FaultException)
                    throw new ValidationException(msgFalhaServico + e.Message, ex);
                if (e is CommunicationException || e is WebException || e is SocketException)
                    throw new ValidationException(msgSemConexao, ex);
            }
        }
    }
}
