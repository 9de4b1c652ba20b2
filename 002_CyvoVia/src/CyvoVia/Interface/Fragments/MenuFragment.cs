/*
 * Shows the main menu after login, with one button per area whose visibility and enabled state
 * come from the access rights held by StubConsultaAcessos. Creating the view fills the region and
 * service labels, applies the rights, fades the menu in and registers a local broadcast receiver,
 * which OnDestroy unregisters. Through that receiver, an access update refreshes the labels and a
 * permission message is shown as an alert. Area buttons push their fragments onto the container. A
 * credential or permission failure of the background access query logs the user off and returns to
 * login.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using CyvoVia.FacadeStub;
using System;
using System.Threading;
using Android.Support.V4.Content;
using CyvoVia.Implementations;
using SELDEBEXGestaoCore.Utils.Enums;
using SELDEBEXGestaoCore.Exceptions;
using Utils;

namespace CyvoVia.Interface.Fragments
{
    public class MenuFragment : Android.App.Fragment
    {
        public const string TAG = "Menu";
        private View view;
        private Button cmdLogout;
        private Button cmdAtendimentos;
        private Button cmdAmbulancias;
        private Button cmdRegulacao;
        private Button cmdBoletins;
        private Button cmdRelatorios;
        private Button cmdFiltro;
        private TextView txtRegiaoCidade;
        private TextView txtServico;
        private LinearLayout lnMenu;
        /// <summary>
        /// Created and registered by InicializaReceiver and released by EncerraReceiver; null means
        /// no receiver is registered.
        /// </summary>
        private MenuReceiver receiver;
        /// <summary>
        /// Task for the access query; starting a new query interrupts one that is still active.
        /// </summary>
        private BackgroundTask bt;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnDestroy()
        {
            EncerraReceiver();

            base.OnDestroy();
        }

        private void InicializaReceiver()
        {
            // The null check keeps a repeated OnCreateView from registering a second receiver.
            if (receiver == null)
            {
                receiver = new MenuReceiver(this);
                
                // Only the Utils.Utils.Atualizacao action is accepted. Registration goes through
                // LocalBroadcastManager, so only broadcasts sent inside this app process reach the
                // receiver.
                IntentFilter filter = new IntentFilter(Utils.Utils.Atualizacao);

                filter.Priority = 1000;
                LocalBroadcastManager.GetInstance(Activity).RegisterReceiver(receiver, filter);
            }
        }

        private void EncerraReceiver()
        {
            if (receiver != null)
            {
                // Unregistering, disposing and nulling the field let InicializaReceiver register a
                // fresh receiver later.
                LocalBroadcastManager.GetInstance(Activity).UnregisterReceiver(receiver);

                receiver.Dispose();
                receiver = null;
            }
        }

        #region Receiver
        /// <summary>
        /// Forwards the broadcast types it recognizes to the menu that created it.
        /// </summary>
        private class MenuReceiver : BroadcastReceiver
        {
            private MenuFragment menu;

            public MenuReceiver(MenuFragment menu)
            {
                this.menu = menu;
            }

            public override void OnReceive(Context context, Intent intent)
            {
                // A missing tipo extra falls back to Verificando, which no case handles, so such
                // intents are ignored. ConsultaAcessos refreshes the labels, and Permissoes shows
                // the info extra in an alert.
                Broadcast tipo = (Broadcast)intent.GetIntExtra("tipo", (int)Broadcast.Verificando);
                string info = intent.GetStringExtra("info");

                switch (tipo)
                {
                    case Broadcast.ConsultaAcessos:
                        menu.SetRegiaoServico();
                        return;
                   case Broadcast.Permissoes:
                        menu.PermissaoException(info);
                        return;
                }
            }
        } 
        #endregion
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // All click handlers are attached before LoadScreenControls hides the buttons the user
            // has no right to. The receiver is registered last, after the labels it updates exist.
            view = inflater.Inflate(Resource.Layout.layout_menu, null);
            
            cmdLogout = view.FindViewById<Button>(Resource.Id.cmdLogout);
            cmdLogout.Click += CmdLogout_Click;
            cmdAtendimentos = view.FindViewById<Button>(Resource.Id.cmdAtendimentos);
            cmdAtendimentos.Click += CmdAtendimento_Click;
            cmdAmbulancias = view.FindViewById<Button>(Resource.Id.cmdAmbulancias);
            cmdAmbulancias.Click += CmdAmbulancias_Click;
            cmdRegulacao = view.FindViewById<Button>(Resource.Id.cmdRegulacao);
            cmdRegulacao.Click += CmdRegulacao_Click;
            cmdBoletins = view.FindViewById<Button>(Resource.Id.cmdBoletins);
            cmdBoletins.Click += CmdBoletins_Click;
            cmdRelatorios = view.FindViewById<Button>(Resource.Id.cmdRelatorios);
            cmdRelatorios.Click += CmdRelatorios_Click;
            cmdFiltro = view.FindViewById<Button>(Resource.Id.cmdFiltro);
            cmdFiltro.Click += CmdFiltro_Click;
            txtServico = view.FindViewById<TextView>(Resource.Id.txtServicoMenu);
            txtRegiaoCidade = view.FindViewById<TextView>(Resource.Id.txtCidade);
            LoadScreenControls();

            Animation animation = AnimationUtils.LoadAnimation(Activity, Resource.Animation.animation_fade_in);
            lnMenu = view.FindViewById<LinearLayout>(Resource.Id.lnMenu);
            lnMenu.StartAnimation(animation);

            InicializaReceiver();

            return view;
        }

        public void SetRegiaoServico()
        {
            // Null-conditional access leaves the service label empty when the filter or its
            // service is missing. An exception stops the update at that point without being
            // reported, so txtServico may already be changed while txtRegiaoCidade is not.
            try
            {
                // Define os textos Região/Cidade e Serviço, local onde o usuário permanecera a partir deste momento do login
                txtServico.Text = StubConsultaAcessos.FiltroConsultaAcessos?.Servicos?.Nome;
                txtRegiaoCidade.Text = StubConsultaAcessos.GetCidadeOuRegiao();
            }
            catch (System.Exception) { } // Em caso de erro sai sem setar os campos por hora
        }

        // Carrega os direitos do menu
        private void LoadScreenControls()
        {
            SetRegiaoServico();

            // DireitoMenu is called before the flags are read, so the buttons reflect the rights
            // computed by this call. Each right drives both visibility and enabled state. For
            // example, a false DireitoMenuBoletim makes the bulletin button Gone, taking no layout
            // space, and disables it. The filter button follows EhFiltroAtivo rather than a menu
            // right.
            StubConsultaAcessos.FiltroConsultaAcessos.DireitoMenu();

            cmdBoletins.Visibility = StubConsultaAcessos.FiltroConsultaAcessos.DireitoMenuBoletim ? ViewStates.Visible : ViewStates.Gone;
            cmdBoletins.Enabled = StubConsultaAcessos.FiltroConsultaAcessos.DireitoMenuBoletim;

            cmdAtendimentos.Visibility = StubConsultaAcessos.FiltroConsultaAcessos.DireitoMenuAtendimentos ? ViewStates.Visible : ViewStates.Gone;
            cmdAtendimentos.Enabled = StubConsultaAcessos.FiltroConsultaAcessos.DireitoMenuAtendimentos;

            cmdAmbulancias.Visibility = StubConsultaAcessos.FiltroConsultaAcessos.DireitoMenuAmbulancia ? ViewStates.Visible : ViewStates.Gone;
            cmdAmbulancias.Enabled = StubConsultaAcessos.FiltroConsultaAcessos.DireitoMenuAmbulancia;

            cmdRegulacao.Visibility = StubConsultaAcessos.FiltroConsultaAcessos.DireitoMenuRegulacao ? ViewStates.Visible : ViewStates.Gone;
            cmdRegulacao.Enabled = StubConsultaAcessos.FiltroConsultaAcessos.DireitoMenuRegulacao;

            cmdRelatorios.Visibility = StubConsultaAcessos.FiltroConsultaAcessos.DireitoMenuRelatorio ? ViewStates.Visible : ViewStates.Gone;
            cmdRelatorios.Enabled = StubConsultaAcessos.FiltroConsultaAcessos.DireitoMenuRelatorio;

            cmdFiltro.Visibility = StubConsultaAcessos.EhFiltroAtivo ? ViewStates.Visible : ViewStates.Gone;
            cmdFiltro.Enabled = StubConsultaAcessos.EhFiltroAtivo;
        }

        private void CmdFiltro_Click(object sender, System.EventArgs e)
        {
            // Each area button pushes its fragment into mainContainer through EmpilharFragment,
            // with its title string and TAG and a null final argument.
            Utils.Interface.FragmentHandlers.EmpilharFragment(Activity, Resource.Id.mainContainer, new ConsultaAcessosFiltroFragment(), Resource.String.title_session_consulta_filtro, ConsultaAcessosFiltroFragment.TAG, null);
        }

        void CmdRelatorios_Click(object sender, System.EventArgs e)
        {
            Utils.Interface.FragmentHandlers.EmpilharFragment(Activity, Resource.Id.mainContainer, new RelatorioFragment(), Resource.String.title_session_relatorios, RelatorioFragment.TAG, null);
        }

        private void CmdBoletins_Click(object sender, System.EventArgs e)
        {
            Utils.Interface.FragmentHandlers.EmpilharFragment(Activity, Resource.Id.mainContainer, new BoletimFragment(), Resource.String.title_fragment_boletim, BoletimFragment.TAG, null);
        }

        void CmdRegulacao_Click(object sender, System.EventArgs e)
        {
            Utils.Interface.FragmentHandlers.EmpilharFragment(Activity, Resource.Id.mainContainer, new RegulacaoFragment(), Resource.String.title_session_regulacao, RegulacaoFragment.TAG, null);
        }

        void CmdAmbulancias_Click(object sender, System.EventArgs e)
        {
            Utils.Interface.FragmentHandlers.EmpilharFragment(Activity, Resource.Id.mainContainer, new AmbulanciasFragment(), Resource.String.title_session_ambulancias, AmbulanciasFragment.TAG, null);
        }

        void CmdAtendimento_Click(object sender, System.EventArgs e)
        {
            Utils.Interface.FragmentHandlers.EmpilharFragment(Activity, Resource.Id.mainContainer, new AtendimentosFragment(), Resource.String.title_session_atendimentos, AtendimentosFragment.TAG, null);
        }

        void CmdLogout_Click(object sender, System.EventArgs e)
        {
            // Opens the logout confirmation dialog rather than logging out directly.
            Mensagem.Dialogs.LogOut(Activity);
        }

        private void CallLogOut()
        {
            Mensagem.Dialogs.LogOut(Activity);
        }

        private void ExecutaConsultaAcesso()
        {
            try
            {
                if (bt != null && bt.IsActive) { bt.Interrupt(); }

                // Built the same way as the login task; the last argument is 1000 * 60 = 60000.
                bt = new BackgroundTask(
                    Activity,
                    true,
                    preExecuteActions: () => PreExecute(),
                    runInBackgroundActions: (ct) => RunInBackGround(ct),
                    postExecuteActions: () => PostExecute(),
                    onCancelActions: () => OnCancel(),
                    onErrorActions: (msg) => OnError(msg),
                    onValidationExceptionActions: (msg) => OnValidationException(msg),
                    onCredencialExceptionActions: (msg) => OnCredencialException(msg),
                    onPermissaoExceptionActions: (msg) => OnPermissaoException(msg),
                    "Verificando dados, aguarde...",
                    1000 * 60);

                bt.Execute();
            }
            catch (ValidationException ex)
            {
                Mensagem.Dialogs.AlertaSimples(Activity, ex.Message);
            }
            catch (CredencialException)
            {

            }
            catch (PermissaoException)
            {

            }
            catch (Exception ex)
            {
                if (!StubUtilidades.AppEmProducao())
                {
                    Mensagem.Dialogs.AlertaSimples(Activity, ex.ToString());
                }
            }
        }

        private void LogOffFalhaConsultaAcesso(string msg)
        {
            // Logs off first, then posts the warning to the UI thread and replaces the current
            // screen with a new LoginFragment. Both the credential and the permission callbacks
            // end here.
            StubCredencial.Logoff();

            Activity.RunOnUiThread(() =>
            {
                Mensagem.Aviso(msg);
            });

            Utils.Interface.FragmentHandlers.ResolveChamadaFragment(Activity, Resource.Id.mainContainer, new LoginFragment(), Resource.String.title_session_login, LoginFragment.TAG);
        }

        private void OnPermissaoException(string msg)
        {
            LogOffFalhaConsultaAcesso(msg);
        }

        private void OnCredencialException(string msg)
        {
            LogOffFalhaConsultaAcesso(msg);
        }

        private void OnValidationException(string msg)
        {
            Activity.RunOnUiThread(() =>
            {
                Mensagem.Aviso(msg);
            });
        }

        private void OnError(string msg)
        {
            // The passed message is not shown; the generic loading error string is used, as in
            // OnCancel.
            Activity.RunOnUiThread(() =>
            {
                Mensagem.Aviso(GetString(Resource.String.ErroCarregarDados));
            });
        }

        private void OnCancel()
        {
            Activity.RunOnUiThread(() =>
            {
                Mensagem.Aviso(GetString(Resource.String.ErroCarregarDados));
            });
        }

        private void PostExecute()
        {
            // Re-applies labels and rights on the UI thread after the background step saved the
            // access data and initialized the filter.
            Activity.RunOnUiThread(() => LoadScreenControls());
        }

        private void RunInBackGround(CancellationToken obj)
        {
            StubConsultaAcessos.SalvaConsultaAcessos();

            StubConsultaAcessos.InicializaFiltro();
        }

        private void PreExecute()
        {

        }

        #region
        // Dispara a mensagem de permissão exception no thread principal
        public void PermissaoException(string msg)
        {
            // Called by MenuReceiver for Permissoes broadcasts; the alert is posted to the UI
            // thread.
            Activity.RunOnUiThread(() =>
            {
                Mensagem.Dialogs.AlertaSimples(Activity, msg);
            });
        } 
        #endregion
    }
}
