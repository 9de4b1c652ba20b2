using System;

namespace SELDEBEXGestaoCore.Exceptions
{
    /// <summary>
    /// Erro de validação (dados informados, regra de negócio ou falha de comunicação), com mensagem para o usuário.
    /// </summary>
    public class ValidationException : Exception
    {
        public ValidationException(string mensagem) : base(mensagem) { }

        /// <summary>
        /// Keeps the original failure as InnerException when a communication error is translated.
        /// </summary>
        public ValidationException(string mensagem, Exception inner) : base(mensagem, inner) { }
    }

    /// <summary>
    /// Credenciais recusadas pelo Serviço ou sessão expirada: o usuário deve fazer o login novamente.
    /// </summary>
    public class CredencialException : Exception
    {
        /// <summary>
        /// Raised for error code 1 and when no session credential exists.
        /// </summary>
        public CredencialException(string mensagem) : base(mensagem) { }
    }

    /// <summary>
    /// O usuário não tem permissão para a operação ou para o escopo escolhido.
    /// </summary>
    public class PermissaoException : Exception
    {
        public PermissaoException(string mensagem) : base(mensagem) { }
    }
}
