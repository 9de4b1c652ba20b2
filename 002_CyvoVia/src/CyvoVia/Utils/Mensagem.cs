using System;
using Android.App;
using Android.Widget;
using CyvoVia;
using CyvoVia.Interface.Fragments;

namespace Utils
{
    /// <summary>
    /// Mensagens exibidas ao usuário.
    /// </summary>
    public static class Mensagem
    {
        /// <summary>
        /// Exibe um aviso rápido (toast).
        /// </summary>
        public static void Aviso(string mensagem)
        {
            // Uses the application context, so no activity is needed. Erro below makes the
            // identical call, so both look the same on screen.
            Toast.MakeText(Application.Context, mensagem, ToastLength.Long).Show();
        }

        /// <summary>
        /// Exibe uma mensagem de erro rápida (toast).
        /// </summary>
        public static void Erro(string mensagem)
        {
            Toast.MakeText(Application.Context, mensagem, ToastLength.Long).Show();
        }

        /// <summary>
        /// Caixas de diálogo.
        /// </summary>
        public static class Dialogs
        {
            /// <summary>
            /// Exibe um alerta com a mensagem e o botão OK.
            /// </summary>
            public static void AlertaSimples(Activity activity, string mensagem)
            {
                // Not cancelable, so back and outside taps leave it open. OK has an empty handler
                // and only dismisses.
                new AlertDialog.Builder(activity)
                    .SetTitle("Atenção")
                    .SetMessage(mensagem)
                    .SetCancelable(false)
                    .SetPositiveButton("OK", (s, e) => { })
                    .Show();
            }

            /// <summary>
            /// Exibe uma pergunta com os botões Sim e Não.
            /// </summary>
            public static void AlertaSimNao(Activity activity, string titulo, string mensagem, string textoSim, string textoNao, Action sim, Action nao)
            {
                // With cancel off, only a button closes the dialog, and each button runs sim or
                // nao. Both must be non-null, as they are invoked without a check.
                new AlertDialog.Builder(activity)
                    .SetTitle(titulo)
                    .SetMessage(mensagem)
                    .SetCancelable(false)
                    .SetPositiveButton(textoSim, (s, e) => sim())
                    .SetNegativeButton(textoNao, (s, e) => nao())
                    .Show();
            }

            /// <summary>
            /// Abre a tela de confirmação do logout.
            /// </summary>
            public static void LogOut(Activity activity)
            {
                // Pushes LogoutFragment into mainContainer under LogoutFragment.TAG with the
                // logout title.
                Interface.FragmentHandlers.EmpilharFragment(activity, Resource.Id.mainContainer, new LogoutFragment(), Resource.String.title_session_logout, LogoutFragment.TAG);
            }
        }
    }
}
