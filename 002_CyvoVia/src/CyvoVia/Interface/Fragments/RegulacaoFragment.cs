/*
 * Lists calls on a screen that refreshes itself. A timer, user actions and a local broadcast all
 * lead to AtualizaDados, which fetches calls for the current filter in a BackgroundTask and hands
 * them to AdapterRegulacao on the UI thread. The timer is started in OnCreate and OnResume and
 * stopped in OnPause and OnDestroy, and a broadcast or the adapter's ControlaTimer callback can
 * stop or restart it in between. Only one fetch runs at a time: user-driven refreshes interrupt a
 * running one, while timer ticks skip. The filter and the fetched list survive recreation as JSON
 * in the saved state bundle.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using SELDEBEXGestaoCore.DTO;
using CyvoVia.Implementations;
using CyvoVia.Interface.Fragments.Adapters;
using Utils;
using System.Security.Cryptography;
using System.Text;
using System.Timers;
using Android.Graphics;

namespace CyvoVia.Interface.Fragments
{
    [Obsolete]
    public class RegulacaoFragment : Android.App.Fragment
    {
        public const string TAG = "Regulacao";
        private const string permissaoException = "As informações foram alteradas. Atualiza a página.";
        /// <summary>
        /// The default refresh interval in milliseconds. It is also passed as the last argument to
        /// BackgroundTask.
        /// </summary>
        private const int TIMER_ELAPSED = 60000;
        /// <summary>
        /// Starts with emergency calls shown and transport calls hidden. The radio handlers always
        /// keep the two flags opposite.
        /// </summary>
        FiltroChamadosDTO filtro = new FiltroChamadosDTO() { ExibirChamadosSocorro = true, ExibirChamadosTransporte = false };
        #region Timer

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The timer and receiver start before any view exists, so a tick or broadcast can come
            // before OnCreateView.
            InicializaTimer();
            InicializaReceiver();
        }

        public override void OnDestroy()
        {
            // Interrupts a fetch still in flight so it does not finish against a destroyed
            // fragment. The receiver is unregistered before the timer is stopped.
            if (btChamados != null && btChamados.IsActive)
            {
                btChamados.Interrupt();
            }
            EncerraReceiver();
            EncerraTimer();
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // LoadScreenControls must follow the inflation, because it looks up controls in view
            // and creates a fresh empty list and adapter.
            view = inflater.Inflate(Resource.Layout.RegulacaoFragment, null);
            LoadScreenControls();
            // On a first creation the calls are fetched at once. On recreation the filter and list
            // come back from the bundle instead, and if no list was saved the grid stays empty
            // until the timer or a control triggers a fetch.
            if (savedInstanceState == null)
                AtualizaDados(true);
            else
            {
                string fJson = savedInstanceState.GetString("filtro", "");
                if (!string.IsNullOrWhiteSpace(fJson))
                    filtro = JsonConvert.DeserializeObject<FiltroChamadosDTO>(fJson);
                string lJson = savedInstanceState.GetString("lChamados", "");
                if (!string.IsNullOrWhiteSpace(lJson))
                {
                    lChamados = JsonConvert.DeserializeObject<List<InfoChamadoDTO>>(lJson);
                    AtualizaGridChamados();
                }
            }
            return view;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            // The keys must match those read back in OnCreateView. Null values are left out so
            // that restore finds an empty string and keeps its defaults.
            if (filtro != null)
                outState.PutString("filtro", JsonConvert.SerializeObject(filtro));
            if (lChamados != null)
                outState.PutString("lChamados", JsonConvert.SerializeObject(lChamados));
            base.OnSaveInstanceState(outState);
        }

        public override void OnResume()
        {
            base.OnResume();
            // InicializaTimer stops any existing timer first, so calling it here after OnCreate
            // does not leave two timers running.
            InicializaTimer();
        }

        public override void OnPause()
        {
            EncerraTimer();
            base.OnPause();
        }

        void InicializaTimer()
        {
            EncerraTimer();
            timer = new System.Timers.Timer();
            try
            {
                var parametros = FacadeStub.StubParametrizacao.GetParametros();
                // TempoAtualizacao is in seconds: 30 gives 30000 ms. Zero or a negative value
                // falls back to 60000, as does any exception while reading the parameters.
                timer.Interval = parametros.TempoAtualizacao > 0 ? parametros.TempoAtualizacao * 1000 : TIMER_ELAPSED;
            }
            catch
            {
                timer.Interval = TIMER_ELAPSED;
            }
            #region Event Handler Elapsed
            // System.Timers.Timer raises Elapsed on a pool thread, so the refresh is marshalled to
            // the UI thread. An exception, such as Activity being null once the fragment is
            // detached, is swallowed. Passing false makes a tick skip while a fetch is still
            // running.
            timer.Elapsed += delegate
            {
                try
                {
                    Activity.RunOnUiThread(() =>
                    {
                        AtualizaDados(false);
                    });
                }
                catch (Exception) { }
            };
            #endregion
            timer.Start();
        }

        /// <summary>
        /// Safe to call repeatedly: the null check and the reset to null make a second call do
        /// nothing, and errors while stopping are ignored.
        /// </summary>
        void EncerraTimer()
        {
            try
            {
                if (timer != null)
                {
                    timer.Stop();
                    timer.Dispose();
                    timer = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Handed to AdapterRegulacao as a callback. Each call switches the timer between stopped
        /// and running.
        /// </summary>
        public void ControlaTimer()
        {
            if (timer != null)
                EncerraTimer();
            else
                InicializaTimer();
        }
        #endregion

        #region Broadcast BackgroundService
        void InicializaReceiver()
        {
            // The null check keeps the receiver from being registered twice if OnCreate runs again
            // on the same instance.
            if (receiver == null)
            {
                receiver = new RegulacaoReceiver(this);
                IntentFilter filters = new IntentFilter(Utils.Utils.Atualizacao);
                filters.Priority = 1000;
                // Registered with LocalBroadcastManager, so only broadcasts sent inside this app
                // through the same manager for the Atualizacao action reach it.
                LocalBroadcastManager.GetInstance(Activity).RegisterReceiver(receiver, filters);
            }
        }

        void EncerraReceiver()
        {
            if (receiver != null)
            {
                // Unregisters before disposing so the manager no longer holds a disposed receiver.
                LocalBroadcastManager.GetInstance(Activity).UnregisterReceiver(receiver);
                receiver.Dispose();
                receiver = null;
            }
        }

        class RegulacaoReceiver : BroadcastReceiver
        {
            RegulacaoFragment regulacao;
            public RegulacaoReceiver(RegulacaoFragment regulacao)
            {
                this.regulacao = regulacao;
            }

            public override void OnReceive(Context context, Intent intent)
            {
                // Missing extras read as 0 and false. So an intent with the matching tipo but no
                // info restarts the timer.
                int tipo = intent.GetIntExtra("tipo", 0);
                bool info = intent.GetBooleanExtra("info", false);
                if (tipo == (int)TipoConfiguracaoWebEnum.Regulação)
                {
                    // A true info stops the periodic refresh, and false starts it again.
                    if (info)
                        regulacao.EncerraTimer();
                    else
                        regulacao.InicializaTimer();
                }
            }
        }
        #endregion

        void RadioButtonSocorro_Click(object sender, EventArgs e)
        {
            // The two flags are set opposite so only one kind of call is listed. true makes any
            // running fetch stop and a new one start with the new filter.
            filtro.ExibirChamadosTransporte = false;
            filtro.ExibirChamadosSocorro = true;
            AtualizaDados(true);
        }

        void RadioButtonTransporte_Click(object sender, EventArgs e)
        {
            filtro.ExibirChamadosTransporte = true;
            filtro.ExibirChamadosSocorro = false;
            AtualizaDados(true);
        }

        void BtnRefresh_Click(object sender, EventArgs e)
        {
            AtualizaDados(true);
        }

        View view;
        ImageButton btnRefresh;
        RadioButton radioButtonSocorro, radioButtonTransporte;
        List<InfoChamadoDTO> lChamados;
        TextView txtChamado;
        RecyclerView rcvRegulacao;
        LinearLayoutManager mLayoutManager;
        AdapterRegulacao adapter;
        CheckBox checkRegioes, checkServicos;
        #region ScreenControls

        void LoadScreenControls()
        {
            radioButtonSocorro = view.FindViewById<RadioButton>(Resource.Id.radioSocorro);
            radioButtonSocorro.Click += RadioButtonSocorro_Click;
            radioButtonTransporte = view.FindViewById<RadioButton>(Resource.Id.radioTransporte);
            radioButtonTransporte.Click += RadioButtonTransporte_Click;

            txtChamado = view.FindViewById<TextView>(Resource.Id.txtChamado);
            txtChamado.Visibility = ViewStates.Gone;

            #region ListView
            rcvRegulacao = view.FindViewById<RecyclerView>(Resource.Id.RegulacaoList);
            mLayoutManager = new LinearLayoutManager(Activity);
            rcvRegulacao.SetLayoutManager(mLayoutManager);
            rcvRegulacao.HasFixedSize = true;
            DividerItemDecoration itemDecoration = new DividerItemDecoration(Activity, DividerItemDecoration.Vertical);
            rcvRegulacao.AddItemDecoration(itemDecoration);
            lChamados = new List<InfoChamadoDTO>();
            adapter = new AdapterRegulacao(lChamados, Activity, ControlaTimer);
            rcvRegulacao.SetAdapter(adapter);
            #endregion

            btnRefresh = view.FindViewById<ImageButton>(Resource.Id.btnRefresh);
            btnRefresh.Click += BtnRefresh_Click;

            // The region and service panel starts hidden and unchecked for users without the
            // right.
            LinearLayout linearLayout = view.FindViewById<LinearLayout>(Resource.Id.linearLayoutTodasRegioes);
            linearLayout.Visibility = ViewStates.Gone;
            checkRegioes = view.FindViewById<CheckBox>(Resource.Id.checkTodasRegioes);
            checkServicos = view.FindViewById<CheckBox>(Resource.Id.checkTodosServicos);
            checkRegioes.Checked = false;
            checkServicos.Checked = false;

            // Users with the right see both boxes checked. The handlers are attached after Checked
            // is set so that this setup does not trigger a refresh.
            if (FacadeStub.StubConsultaAcessos.TemDireitoTodasRegioesEServicos)
            {
                linearLayout.Visibility = ViewStates.Visible;
                checkRegioes.Visibility = ViewStates.Visible;
                checkServicos.Visibility = ViewStates.Visible;
                checkRegioes.Checked = true;
                checkServicos.Checked = true;
                checkRegioes.CheckedChange += BuscaRegioesEServicos;
                checkServicos.CheckedChange += BuscaRegioesEServicos;
            }
            // Pushes the current choice to the access stub in both cases: false and false without
            // the right, true and true with it.
            FacadeStub.StubConsultaAcessos.TodasRegioesEServicos(checkRegioes.Checked, checkServicos.Checked);
        }

        /// <summary>
        /// Both box states are sent together on every change, then the calls are refetched with the
        /// new scope.
        /// </summary>
        void BuscaRegioesEServicos(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            FacadeStub.StubConsultaAcessos.TodasRegioesEServicos(checkRegioes.Checked, checkServicos.Checked);
            AtualizaDados(true);
        }
        #endregion

        /// <summary>
        /// Converts density-independent pixels to pixels: 5 dp on a screen with density 2.0 gives
        /// 10 px.
        /// </summary>
        private float GetNativeSize(float size)
        {
            DisplayMetrics metrics = Application.Context.Resources.DisplayMetrics;
            return TypedValue.ApplyDimension(ComplexUnitType.Dip, size, metrics);
        }

        private System.Timers.Timer timer;
        private BackgroundTask btChamados = null;
        private RegulacaoReceiver receiver;
        /// <summary>
        /// renew is true for user actions and false for timer ticks. A tick never interrupts a
        /// fetch in progress.
        /// </summary>
        private void AtualizaDados(bool renew)
        {
            try
            {
                if (btChamados != null && btChamados.IsActive)
                {
                    if (renew)
                        btChamados.Interrupt();
                    else
                        return;
                }
                // The callbacks are positional. The work callback replaces lChamados with the
                // result for the current filter, and the completion callback redraws the grid on
                // the UI thread.
                btChamados = new BackgroundTask(Activity, true, () =>
                {
                }, (ct) =>
                {
                    lChamados = FacadeStub.StubChamados.ConsultaChamados(filtro);
                }, () =>
                {
                    try
                    {
                        Activity.RunOnUiThread(() =>
                        {
                            AtualizaGridChamados();
                        });
                    }
                    catch (Exception) { }

                }, () =>
                {
                }, (msg) =>
                {
                    if (!FacadeStub.StubUtilidades.AppEmProducao())
                        Activity.RunOnUiThread(() =>
                        {
                            Mensagem.Erro("Ocorreu um erro.");
                        });
                }, (msg) =>
                {
                    if (!FacadeStub.StubUtilidades.AppEmProducao())
                        Activity.RunOnUiThread(() =>
                        {
                            Mensagem.Aviso(msg);
                        });
                }, (msg) =>
                {
                    // Logs off before navigating, so the LoginFragment opens without a credential.
                    // The last callback shows the fixed permissaoException text.
                    FacadeStub.StubCredencial.Logoff();
                    Activity.RunOnUiThread(() =>
                    {
                        Mensagem.Dialogs.AlertaSimples(Activity, msg);
                        Utils.Interface.FragmentHandlers.ResolveChamadaFragment(Activity, Resource.Id.mainContainer, new LoginFragment(), Resource.String.title_session_login, LoginFragment.TAG);
                    });
                }, (msg) =>
                {
                    Activity.RunOnUiThread(() =>
                    {
                        Mensagem.Dialogs.AlertaSimples(Activity, permissaoException);
                    });
                }, "", TIMER_ELAPSED);

                btChamados.Execute();
            }
            catch
            {
                // If creating or starting the task throws, the timer is restarted so periodic
                // refresh still goes on.
                InicializaTimer();
            }
        }

        /// <summary>
        /// Wraps text at spaces once a line would pass 13 characters. For example, "Acidente de
        /// transito grave" becomes "Acidente de" and "transito grave". The space before a word is
        /// not counted in the check, so a line can reach 14 characters, and a single longer word
        /// stays whole.
        /// </summary>
        private string AjustaExibicao(string texto)
        {
            string[] fraseQuebrada = texto.Split(' ');
            string frase = fraseQuebrada[0];
            int tamanhoAtual = fraseQuebrada[0].Length;
            for (int i = 1; i < fraseQuebrada.Length; i++)
            {
                if (tamanhoAtual + fraseQuebrada[i].Length > 13)
                {
                    frase = string.Format("{0}\n{1}", frase, fraseQuebrada[i]);
                    tamanhoAtual = fraseQuebrada[i].Length;
                }
                else
                {
                    frase = string.Format("{0} {1}", frase, fraseQuebrada[i]);
                    tamanhoAtual += fraseQuebrada[i].Length + 1;
                }
            }
            return frase;
        }

        void AtualizaGridChamados()
        {
            try
            {
                // Both branches pass the list on, even when it is null or empty. The red
                // txtChamado text is shown only when there are no calls.
                if (lChamados != null && lChamados.Count > 0)
                {
                    adapter.AtualizaLista(lChamados);
                    txtChamado.Visibility = ViewStates.Gone;
                }
                else
                {
                    adapter.AtualizaLista(lChamados);
                    txtChamado.Visibility = ViewStates.Visible;
                    Android.Graphics.Color cor = new Android.Graphics.Color(255, 0, 0);
                    txtChamado.SetTextColor(cor);
                }
            }
            catch { }
        }

        TextView CreateTextViewTitulo(string item)
        {
            TextView tv = new TextView(Activity)
            {
                Text = item,
                Gravity = GravityFlags.Center
            };
            // Sets a minimum width of 5 dp, converted to pixels for the current screen.
            tv.SetMinimumWidth((int)GetNativeSize(5));
            tv.SetTextColor(new Android.Graphics.Color(255, 255, 255));
            return tv;
        }

        TextView CreateTextView(string item, Android.Graphics.Color fore)
        {
            TextView tv = new TextView(Activity)
            {
                Text = item,
                Gravity = GravityFlags.Center
            };
            tv.SetTextColor(fore);
            return tv;
        }
    }
}
