using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Views.InputMethods;

namespace Utils
{
    /// <summary>
    /// Rotinas de apoio à interface.
    /// </summary>
    public static class Interface
    {
        /// <summary>
        /// Esconde o teclado virtual da tela atual.
        /// </summary>
        public static void EscondeTeclado(Activity activity)
        {
            // Posted to the UI thread so it can be called from background callbacks; does nothing
            // when no view has focus.
            activity.RunOnUiThread(() =>
            {
                View foco = activity.CurrentFocus;
                if (foco != null)
                {
                    InputMethodManager teclado = (InputMethodManager)activity.GetSystemService(Context.InputMethodService);
                    teclado.HideSoftInputFromWindow(foco.WindowToken, HideSoftInputFlags.None);
                }
            });
        }

        /// <summary>
        /// Retorna uma cópia do bitmap pintada com a cor informada.
        /// </summary>
        public static Bitmap ChangeBitmapColor(Bitmap bitmap, Color cor)
        {
            // The copy is mutable so a Canvas can draw on it; the original bitmap is left
            // unchanged.
            Bitmap resultado = bitmap.Copy(bitmap.GetConfig(), true);
            Paint paint = new Paint();
            // SrcIn keeps each pixel's alpha and takes the colour from cor: opaque pixels become
            // cor, transparent ones stay transparent.
            paint.SetColorFilter(new PorterDuffColorFilter(cor, PorterDuff.Mode.SrcIn));
            new Canvas(resultado).DrawBitmap(resultado, 0, 0, paint);
            return resultado;
        }

        /// <summary>
        /// Navegação entre os fragmentos do container principal.
        /// </summary>
        public static class FragmentHandlers
        {
            /// <summary>
            /// Title of the last screen opened as root; AtualizaTitulo falls back to it when the
            /// stack is empty.
            /// </summary>
            private static string tituloPrincipal;

            /// <summary>
            /// Substitui o conteúdo do container pelo fragmento, com a pilha de fragmentos vazia.
            /// </summary>
            /// <param name="titulo">Título (string) da tela aberta</param>
            public static void ResolveChamadaFragment(Activity activity, int container, Fragment fragment, int titulo, string tag)
            {
                tituloPrincipal = activity.GetString(titulo);
                // The stack is emptied first, so Back cannot return to screens opened before this
                // one.
                EsvaziaPilhaDeFragments(activity);
                activity.Title = tituloPrincipal;
                activity.FragmentManager.BeginTransaction().Replace(container, fragment, tag).Commit();
                // A nova tela já recebe o broadcast enviado logo após a chamada (Atendimentos → menu, broadcast 7).
                activity.FragmentManager.ExecutePendingTransactions();
            }

            /// <summary>
            /// Empilha o fragmento sobre a tela atual.
            /// </summary>
            /// <param name="titulo">Título (string) da tela aberta</param>
            public static void EmpilharFragment(Activity activity, int container, Fragment fragment, int titulo, string tag, string nomePilha = null)
            {
                activity.Title = activity.GetString(titulo);
                // The title is stored as the entry's breadcrumb so AtualizaTitulo can bring it
                // back when this entry is on top again.
                activity.FragmentManager.BeginTransaction().Replace(container, fragment, tag).SetBreadCrumbTitle(activity.Title).AddToBackStack(nomePilha).Commit();
            }

            /// <summary>
            /// Retira o fragmento do topo da pilha.
            /// </summary>
            public static void RetirarFragment(Activity activity)
            {
                activity.FragmentManager.PopBackStack();
            }

            /// <summary>
            /// Retira todos os fragmentos da pilha.
            /// </summary>
            public static void EsvaziaPilhaDeFragments(Activity activity)
            {
                // A null name with Inclusive pops every entry, and Immediate finishes the pops
                // before the next transaction begins.
                activity.FragmentManager.PopBackStackImmediate(null, PopBackStackFlags.Inclusive);
            }

            /// <summary>
            /// Devolve à tela o título do fragmento que ficou no topo após a pilha mudar.
            /// </summary>
            public static void AtualizaTitulo(Activity activity)
            {
                FragmentManager fm = activity.FragmentManager;
                // With two entries the title comes from entry 1, the top one; with none it is
                // tituloPrincipal.
                activity.Title = fm.BackStackEntryCount > 0 ? fm.GetBackStackEntryAt(fm.BackStackEntryCount - 1).BreadCrumbTitle : tituloPrincipal;
            }
        }
    }
}
