/*
 * Shows the login screen, prefilled from a remembered login when one exists, and runs the logon as
 * a BackgroundTask whose result callbacks post their work to the UI thread. If the stored
 * credential has a user and the remember option, the user field and a masked password are filled
 * and blur is cleared; editing either field then wipes the password and sets blur again.
 * PreExecute builds a new credential from the fields only when blur is set. RunInBackGround logs
 * on with that credential and loads the parameterization, and PostExecute chooses the next screen
 * from the access data.
 */
using Android.App;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using System;
using System.Threading;
using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Exceptions;
using CyvoVia.FacadeStub;
using CyvoVia.Implementations;
using CyvoVia.Interface.Activities;
using Utils;

namespace CyvoVia.Interface.Fragments
{
    public class LoginFragment : Fragment
    {
        public static string TAG = "Login";

        private View view;
        private EditText etUser;
        private EditText etPass;
        private CheckBox cbLembrar;
        private Button cmdLogin;
        /// <summary>
        /// True means the fields hold typed input. False means they show the remembered login, and
        /// the password field holds only a placeholder, so the stored credential is used instead of
        /// the field text.
        /// </summary>
        private bool blur = true;
        /// <summary>
        /// Shown in an alert when the view is created. Empty means no alert, which is the case for
        /// the parameterless constructor.
        /// </summary>
        private string expiraSessao = string.Empty;
        /// <summary>
        /// Starts as the remembered credential and is replaced in PreExecute when blur is set;
        /// RunInBackGround logs on with whatever it holds at that point.
        /// </summary>
        private CredencialDTO credencial;
        /// <summary>
        /// Reset in PreExecute, set by the background logon and read in PostExecute to decide
        /// whether to navigate.
        /// </summary>
        private bool logado = false;
        /// <summary>
        /// At most one login task is kept: a new login interrupts an active one, and OnDestroy does
        /// the same.
        /// </summary>
        private BackgroundTask bt;

        public LoginFragment() : base()
        {
        }

        public LoginFragment(string expiraSessao)
        {
            this.expiraSessao = expiraSessao;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnDestroy()
        {
            if (bt != null && bt.IsActive)
            {
                bt.Interrupt();
            }

            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            //obtem o objeto da view
            view = inflater.Inflate(Resource.Layout.layout_login, null);

            //obtem os parametros da tela
            etUser = view.FindViewById<EditText>(Resource.Id.editTextUser);
            etPass = view.FindViewById<EditText>(Resource.Id.editTextPass);
            cbLembrar = view.FindViewById<CheckBox>(Resource.Id.checkBoxLembrar);
            cmdLogin = view.FindViewById<Button>(Resource.Id.cmdLogin);
            // Loaded before the prefill decision, since TrataRecuperacaoLogin reads it.
            credencial = StubCredencial.RelembrarLogin();

            // savedInstanceState é null na inicialização do fragmento
            if (savedInstanceState == null)
            {
                // Prefill happens only on first creation and before the text listeners below are
                // attached, so setting the fields here does not trigger Blur.
                TrataRecuperacaoLogin();
            }
            else // Mantem o blur após abrir o fragmento de novo
            {
                blur = savedInstanceState.GetBoolean("blur");
            }

            //trata os eventos dos campos de texto
            etUser.AfterTextChanged += EtUser_AfterTextChanged;
            etPass.AfterTextChanged += EtPass_AfterTextChanged;
            etPass.EditorAction += etPass_EditorAction;

            //Botão de entrar
            cmdLogin.Click += (s, e) => ExecutaLogin();

            if (!string.IsNullOrEmpty(expiraSessao))
            {
                Activity.RunOnUiThread(() =>
                {
                    Mensagem.Dialogs.AlertaSimples(Activity, expiraSessao);
                });
            }

            return view;
        }

        // Recupera o login caso o usuário tenha clicado em lembrar para mostrar o campo de "Usuário" já preenchido;
        private void TrataRecuperacaoLogin()
        {
            // Requires both a stored user name and the remember option. For example, a credential
            // with RememberMe false leaves the fields empty and blur true. The eight asterisks are
            // a fixed placeholder.
            if (credencial.Usuario != null && credencial.RememberMe == true)
            {
                etUser.Text = credencial.Usuario;
                etPass.Text = "********";
                cbLembrar.Checked = credencial.RememberMe;
                blur = false;
            }
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutBoolean("blur", blur);

            base.OnSaveInstanceState(outState);
        }

        //evento do campo de senha
        void etPass_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // Other editor actions stay unhandled and keep their default behavior; only Done
            // starts the login.
            e.Handled = false;

            if (e.ActionId == ImeAction.Done)
            {
                ExecutaLogin();
                e.Handled = true;
            }
        }

        private void EtPass_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            Blur((SpannableStringBuilder)e.Editable);
        }

        private void EtUser_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            Blur((SpannableStringBuilder)e.Editable);
        }

        private void Blur(SpannableStringBuilder editable)
        {
            // Only the first edit after a prefill acts here: it sets blur and clears the
            // placeholder password, so PreExecute will read the fields instead of the remembered
            // credential. Clearing etPass raises AfterTextChanged again, but by then blur is
            // already true, so nothing more happens.
            if (editable.TextWatcherDepth > 0 && blur == false)
            {
                blur = true;
                etPass.Text = "";
            }
        }

        //faz as crticas da tela e executa o login
        private void ExecutaLogin()
        {
            // These catch blocks cover exceptions thrown while creating or starting the task.
            // Validation messages are shown, credential and permission exceptions are ignored
            // here, and other exceptions are shown only outside production.
            try
            {
                // Garante que não tem nada rodando
                if (bt != null && bt.IsActive) { bt.Interrupt(); }

                // The last argument is 1000 * 60 = 60000.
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
            catch(CredencialException)
            {

            }
            catch(PermissaoException)
            {

            }
            catch (Exception ex)
            {
                if (!StubUtilidades.AppEmProducao())
                {
                    Mensagem.Dialogs.AlertaSimples(Activity, ex.ToString()); // Debug
                }
            }
        }

        private void RunInBackGround(CancellationToken ct)
        {
            Utils.Interface.EscondeTeclado(Activity);

            // Uses the credential prepared in PreExecute, or the remembered one when blur is
            // false.
            logado = StubCredencial.LogonComCredencial(credencial);

            StubParametrizacao.Carrega(); // Sincroniza os valores da parametrização do usuario e da filial que foi retornada pelo processo de login;
        }

        private void PreExecute()
        {
            // Cleared first so the result of an earlier attempt cannot carry over into this one.
            logado = false;

            // When blur is false, the credential loaded in OnCreateView is kept, because the
            // password field holds only the placeholder.
            if (blur == true)
            {
                string user = etUser.Text;
                string pass = etPass.Text;
                string id = StubCredencial.CarregaID();

                credencial = new CredencialDTO(user, pass, cbLembrar.Checked, id, false);
            }
        }

        private void PostExecute()
        {
            // Nothing happens when the logon returned false. After a success, the access data is
            // cleared and saved again, and then that data decides the screen. The menu replaces
            // the login when TelaMenuDireto holds; otherwise the filter screen is pushed when
            // TelaFiltroConsultaAcesso holds; otherwise an alert reports missing configuration.
            Activity.RunOnUiThread(() =>
             {
                 if (logado)
                 {
                     StubConsultaAcessos.LimpaConsultaAcessos();
                     StubConsultaAcessos.SalvaConsultaAcessos();

                     if (StubConsultaAcessos.TelaMenuDireto(StubConsultaAcessos.RecuperaConsultaAcessos()))
                     {
                         StubConsultaAcessos.AtualizaFiltroInativo();
                         Utils.Interface.FragmentHandlers.ResolveChamadaFragment(Activity, Resource.Id.mainContainer, new MenuFragment(), Resource.String.title_session_main, MenuFragment.TAG);
                     }
                     else if (StubConsultaAcessos.TelaFiltroConsultaAcesso(StubConsultaAcessos.RecuperaConsultaAcessos()))
                     {
                         Utils.Interface.FragmentHandlers.EmpilharFragment(Activity, Resource.Id.mainContainer, new ConsultaAcessosFiltroFragment(), Resource.String.title_session_consulta_filtro, ConsultaAcessosFiltroFragment.TAG, null);
                     }
                     else
                     {
                         Mensagem.Dialogs.AlertaSimples(Activity, "Este usuário não possui as configurações mínimas. Por favor entre em contato com a central de regulação.");
                     }
                 }
             });
        }

        private void OnCancel()
        {
            Activity.RunOnUiThread(() =>
            {
                Mensagem.Aviso(GetString(Resource.String.ErroCarregarDados));
            });
        }

        private void OnError(string msg)
        {
            Activity.RunOnUiThread(() =>
            {
                // Outside production the error text is shown; in production nothing is displayed.
                if (!StubUtilidades.AppEmProducao())
                {
                    Mensagem.Erro(msg);
                }
                
            });
        }

        private void OnValidationException(string msg)
        {
            Activity.RunOnUiThread(() =>
            {
                Mensagem.Dialogs.AlertaSimples(Activity, msg);
            });
        }
        
        private void OnPermissaoException(string msg)
        {
            Activity.RunOnUiThread(() =>
            {
                Mensagem.Dialogs.AlertaSimples(Activity, msg);
            });
        }

        private void OnCredencialException(string msg)
        {
            Activity.RunOnUiThread(() =>
            {
                Mensagem.Dialogs.AlertaSimples(Activity, msg);
            });
        }

        /// <summary>
        /// Posts the alert to the UI thread, so a caller on a background thread can use it.
        /// </summary>
        public void LoginException(string msg)
        {
            Activity.RunOnUiThread(() =>
            {
                Mensagem.Dialogs.AlertaSimples(Activity, msg);
            });
        }
    }
}
