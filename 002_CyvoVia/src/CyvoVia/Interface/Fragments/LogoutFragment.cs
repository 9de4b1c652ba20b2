/*
 * Asks the user to confirm logging out. The yes button ends the session and calls the activity's
 * Navegador; the other button just removes this fragment from the stack.
 */
using Android.Graphics;
using CyvoVia.FacadeStub;
using CyvoVia.Interface.Activities;
using System;
using Android.App;

namespace CyvoVia.Interface.Fragments
{
    public class LogoutFragment : Android.App.Fragment
    {
        public const string TAG = "Logout";
        private Android.Views.View view;

        private Android.Widget.Button cmdSim;
        private Android.Widget.Button cmdCancelar;

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            view = inflater.Inflate(Resource.Layout.layout_logout, null);

            cmdSim = view.FindViewById<Android.Widget.Button>(Resource.Id.cmdSim);
            cmdCancelar = view.FindViewById<Android.Widget.Button>(Resource.Id.cmdNao);

            cmdSim.Click += (s, e) =>
            {
                Logoff();
            };

            cmdCancelar.Click += (s, e) =>
            {
                Cancelar();
            };
            return view;
        }

        private void Cancelar()
        {
            Utils.Interface.FragmentHandlers.RetirarFragment(Activity);
        }

        private void Logoff()
        {
            try
            {
                // The activity is captured before the fragment stack is emptied, and that captured
                // reference is used for Navegador at the end. The cast requires the host to be
                // MainActivity. A failure there, like a failure in any later step, ends in the
                // logoff error message.
                MainActivity acOriginal = (MainActivity)Activity;
                Utils.Interface.FragmentHandlers.EsvaziaPilhaDeFragments(Activity);
                StubCredencial.Logoff();
                CyvoVia.FacadeStub.StubEquipes.ReinicializaFiltroAtivados();
                acOriginal.Navegador();
            }
            catch (Exception)
            {
                Utils.Mensagem.Erro("Não foi possível fazer o logoff.");
            }
        }
    }
}
