using Android.App;
using Android.OS;
using CyvoVia.FacadeStub;
using CyvoVia.Interface.Fragments;

namespace CyvoVia.Interface.Activities
{
    /// <summary>
    /// Activity principal: hospeda os fragmentos das telas no container principal.
    /// </summary>
    [Activity(Label = "SELDEBEX Gestão", MainLauncher = true)]
    public class MainActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Set before the layout and any fragment load, so text built from then on uses this
            // culture.
            StubUtilidades.SetCultureInfo();
            SetContentView(Resource.Layout.activity_main);
            // The title follows every push and pop of the back stack, including the back button.
            FragmentManager.BackStackChanged += (s, e) => Utils.Interface.FragmentHandlers.AtualizaTitulo(this);

            // Only on a fresh start. After recreation the FragmentManager restores the fragments
            // it had, and opening login again would stack a second copy.
            if (savedInstanceState == null)
            {
                Navegador();
            }
        }

        /// <summary>
        /// Abre a tela de login com a pilha de fragmentos vazia.
        /// </summary>
        public void Navegador()
        {
            // Resolves the login fragment into the main container, clearing the stack so the app
            // always starts from login.
            Utils.Interface.FragmentHandlers.ResolveChamadaFragment(this, Resource.Id.mainContainer, new LoginFragment(), Resource.String.title_session_login, LoginFragment.TAG);
        }
    }
}
