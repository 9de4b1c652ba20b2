/*
 * Shows a live dashboard of call queue sizes as a line chart and of service positions as a list,
 * for either the Atendimento or the Regulacao group chosen with two radio buttons. AtualizaDados
 * starts two BackgroundTask loads, one per data set; each load writes its result into a shared
 * list field and then posts a redraw to the UI thread. A System.Timers.Timer repeats the load
 * without forcing a restart, and a local broadcast receiver can switch that timer off or on. Both
 * lists and the selected group are saved as JSON in the instance state bundle and restored instead
 * of refetching. Credential or permission failures stop all loads and send the user to the login
 * or menu screen.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SELDEBEXGestaoCore.Exceptions;
using Microcharts;
using Microcharts.Droid;
using Newtonsoft.Json;
using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Interfaces;
using SELDEBEXGestaoCore.Utils.Enums;
using CyvoVia.FacadeStub;
using CyvoVia.Implementations;
using CyvoVia.Interface.Fragments.Adapters;
using SkiaSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Utils;
using static Utils.Interface;
using Android.Content;
using Android.Support.V4.Content;

namespace CyvoVia.Interface.Fragments
{
    /// <summary>
    /// Fragment whose data fields lInfoFila and lPosicoes are written by background loads and read
    /// by the UI redraw methods.
    /// </summary>
    public class AtendimentosFragment : Fragment
    {
        public const string TAG = "Atendimentos";
        private const string permissaoException = "As informações foram alteradas. Atualiza a página.";

        /// <summary>
        /// Fragment View
        /// </summary>
        private View view;

        /// <summary>
        /// Chart
        /// </summary>
        private ChartView chartView;

        /// <summary>
        /// Botão de refresh
        /// </summary>
        private ImageButton btnRefresh;

        /// <summary>
        /// Radio Button de Atendimento
        /// </summary>
        private RadioButton radioButtonAtendimento;

        /// <summary>
        /// Radio Button de Regulacao
        /// </summary>
        private RadioButton radioButtonRegulacao;

        /// <summary>
        /// Txt Sem Posicao
        /// </summary>
        private TextView txtSemPosicao;

        /// <summary>
        /// Group sent to both queries; it changes only through the radio buttons or a restore from
        /// saved state, so a reload always uses the group last picked.
        /// </summary>
        private eTipoFilaLigacao tipoGrupo = eTipoFilaLigacao.Atendimento;

        /// <summary>
        /// Lista de Fila Atendimento
        /// </summary>
        private List<FilaLigacaoDTO> lInfoFila;

        /// <summary>
        /// Lista de Atendimento Atendimento
        /// </summary>
        private List<InfoPosicaoDTO> lPosicoes;

        /// <summary>
        /// Lista de Posições de Atendimento
        /// </summary>
        private RecyclerView rcvAtendimento;

        /// <summary>
        /// Layout
        /// </summary>
        private LinearLayoutManager mLayoutManager;

        /// <summary>
        /// Adapter de Atendimento
        /// </summary>
        private AdapterAtendimentos adapter;

        /// <summary>
        /// Timer
        /// </summary>
        private Timer timer;

        /// <summary>
        /// Intervalo do Timer
        /// </summary>
        private const int TIMER_ELAPSED = 1000 * 60 ;

        /// <summary>
        /// Background que carrega a Fila de Atendimento
        /// </summary>
        private BackgroundTask btFilaLigacoes;

        /// <summary>
        /// Background que carrega as Posições
        /// </summary>
        private BackgroundTask btPosicoesAtendimento;

        /// <summary>
        /// Cor do Gráfico
        /// </summary>
        private readonly SKColor color = SKColor.Parse("#266489");

        /// <summary>
        /// Lock do Timer
        /// </summary>
        private object lockToken = new object();

        /// <summary>
        /// Receiver de Informação da Aplicação
        /// </summary>
        private AtendimentReceiver receiver;

        /// <summary>
        /// Starts the timer and registers the receiver once per fragment instance; the receiver is
        /// undone only in OnDestroy, so it outlives the view.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            InicializaTimer();
            InicializaReceiver();
        }

        /// <summary>
        /// The layout is inflated with a null root. The controls must be wired before data arrives,
        /// because LoadScreenControls creates the adapter and chart that the redraw methods use.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            view = inflater.Inflate(Resource.Layout.fragment_atendimentos, null);

            LoadScreenControls();
            // A fresh start fetches both data sets with renew true. A recreation reuses the saved
            // JSON and makes no request until the timer fires or the user refreshes.
            if (savedInstanceState == null)
            {
                AtualizaDados(true);
            }
            else
            {
                // Falls back to Atendimento when the key is missing; the keys must match those
                // written in OnSaveInstanceState.
                tipoGrupo = (eTipoFilaLigacao)savedInstanceState.GetInt("tipoGrupo",(int)eTipoFilaLigacao.Atendimento);
                var posicoes = savedInstanceState.GetString("lPosicoes", "");
                if (!string.IsNullOrWhiteSpace(posicoes))
                {
                    // Replaces the empty list made in LoadScreenControls; AtualizaGridPosicoes
                    // then hands the new list to the adapter.
                    lPosicoes = JsonConvert.DeserializeObject<List<InfoPosicaoDTO>>(posicoes);
                    AtualizaGridPosicoes();
                }
                var filas = savedInstanceState.GetString("lInfoFila", "");
                if (!string.IsNullOrWhiteSpace(filas))
                {
                    lInfoFila= JsonConvert.DeserializeObject<List<FilaLigacaoDTO>>(filas);
                    AtualizaGrafico();
                }
            }

            return view;
        }

        /// <summary>
        /// Interrupts only tasks still running, then unregisters the receiver so no broadcast
        /// reaches a destroyed fragment.
        /// </summary>
        public override void OnDestroy()
        {
            if (btPosicoesAtendimento != null && btPosicoesAtendimento.IsActive)
            {
                btPosicoesAtendimento.Interrupt();
            }
            if (btFilaLigacoes != null && btFilaLigacoes.IsActive)
            {
                btFilaLigacoes.Interrupt();
            }
            EncerraReceiver();

            base.OnDestroy();
        }


        /// <summary>
        /// Each list is stored only when it is non-null, so a list not yet loaded is simply absent
        /// on restore and the read in OnCreateView finds an empty string.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutInt("tipoGrupo", (int)tipoGrupo);
            if (lPosicoes != null)
            {
                outState.PutString("lPosicoes", JsonConvert.SerializeObject(lPosicoes));
            }
            if(lInfoFila != null)
            {
                outState.PutString("lInfoFila", JsonConvert.SerializeObject(lInfoFila));
            }

            base.OnSaveInstanceState(outState);
        }


        /// <summary>
        /// OnStart and OnResume each rebuild the timer, while OnPause and OnStop stop it, so
        /// refreshes run only while the fragment is visible. InicializaTimer first disposes any
        /// existing timer, so the repeated calls never leave two timers running.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            InicializaTimer();
        }


        public override void OnPause()
        {            
            EncerraTimer();       
            base.OnPause();
        }

        public override void OnStop()
        {
            EncerraTimer();
            base.OnStop();
        }

        public override void OnStart()
        {
            base.OnStart();
            InicializaTimer();
        }

        /// <summary>
        /// Inicializa o Receiver de comunicação do Dashboard
        /// </summary>
        private void InicializaReceiver()
        {
            // The null check makes registration happen once, even though OnCreate is the only
            // caller.
            if(receiver == null)
            {
                receiver = new AtendimentReceiver(this);

                var filter = new IntentFilter(Utils.Utils.Atualizacao);
                // Priority is set on the filter, but the receiver is registered with
                // LocalBroadcastManager for the Utils.Utils.Atualizacao action.
                filter.Priority = 1000;
                LocalBroadcastManager.GetInstance(this.Activity).RegisterReceiver(receiver, filter);
            }
        }

        /// <summary>
        /// Encerra o Receiver de comunicação do Dashboard
        /// </summary>
        private void EncerraReceiver()
        {
            // Setting the field back to null lets a later InicializaReceiver register a new
            // receiver.
            if(receiver != null)
            {
                LocalBroadcastManager.GetInstance(this.Activity).UnregisterReceiver(receiver);
                receiver.Dispose();
                receiver = null;
            }
          
        }

        /// <summary>
        /// Controla o Timer
        /// </summary>
        public void ControlaTimer()
        {
            // Toggles refreshing: a running timer is stopped, and a missing one is created. The
            // receiver calls this when it gets a tipo value of 3.
            if(timer != null)
            {
                EncerraTimer();

            }
            else
            {
                InicializaTimer();
            }
        }

        /// <summary>
        /// Inicializa o Timer
        /// </summary>
        private void InicializaTimer()
        {
            // The lock serializes only this method. EncerraTimer is also called without it from
            // the lifecycle and the background handlers.
            lock (lockToken)
            {
                EncerraTimer();

                timer = new Timer();
                try
                {
                    var parametros = StubParametrizacao.GetParametros();
                    // TempoAtualizacao is in seconds. For example, 30 gives an interval of 30000
                    // ms, while 0, a negative value or a thrown exception falls back to
                    // TIMER_ELAPSED, which is 60000 ms.
                    timer.Interval = parametros.TempoAtualizacao > 0 ? parametros.TempoAtualizacao*1000 : TIMER_ELAPSED;
                }
                catch
                {
                    timer.Interval = TIMER_ELAPSED;
                }
                // Elapsed runs on a thread-pool thread, so the reload is posted to the UI thread.
                // Any failure, such as the fragment having no Activity, is swallowed so the timer
                // thread is not brought down.
                timer.Elapsed += (s, e) =>
                {
                    try
                    {
                        Activity.RunOnUiThread(() =>
                        {
                            try
                            {
                                // renew false makes a tick skip any load still running instead of
                                // interrupting it.
                                AtualizaDados(false);
                            }
                            catch
                            {

                            }

                        });
                    }
                    catch (Exception)
                    {


                    }
                };
                timer.Start();
            }

        }
        /// <summary>
        /// Encerra o Timer
        /// </summary>
        private void EncerraTimer()
        {
            // Stop, dispose and null the timer so ControlaTimer sees it as off; errors during
            // shutdown are ignored.
            try
            {
                if (timer != null)
                {
                    timer.Stop();
                    timer.Dispose();
                    timer = null;
                }
            }
            catch
            {

            }
        }
        #region Eventos
        private void RadioButtonAtendimento_Click(object sender, EventArgs e)
        {
            // Switches the group and forces both loads to restart with the new group. Unlike the
            // other two handlers, it leaves the current timer running.
            tipoGrupo = eTipoFilaLigacao.Atendimento;
            AtualizaDados(true);
        }

        private void RadioButtonRegulacao_Click(object sender, EventArgs e)
        {
            tipoGrupo = eTipoFilaLigacao.Regulacao;
            AtualizaDados(true);
            // Recreating the timer restarts the countdown, so the next automatic refresh comes a
            // full interval after this manual one.
            InicializaTimer();
        }

        private void BtnRefresh_Click(object sender, EventArgs e)
        {
            AtualizaDados(true);
            InicializaTimer();
        }

        #endregion

        /// <summary>
        /// Carrega os Controles da Tela
        /// </summary>
        private void LoadScreenControls()
        {
            

            // Controls are looked up from the inflated view field; LoadScreenControls must run
            // after the inflate in OnCreateView.
            radioButtonAtendimento = view.FindViewById<RadioButton>(Resource.Id.radioButtonAtendimentoAtendimentos);
            radioButtonAtendimento.Click += RadioButtonAtendimento_Click;
            radioButtonRegulacao = view.FindViewById<RadioButton>(Resource.Id.radioButtonRegulacaoAtendimentos);
            radioButtonRegulacao.Click += RadioButtonRegulacao_Click;

            txtSemPosicao = view.FindViewById<TextView>(Resource.Id.txtSemPosicaoAtendimento);
            // The "no positions" text stays hidden until AtualizaGridPosicoes finds an empty or
            // null list.
            txtSemPosicao.Visibility = ViewStates.Gone;


            chartView = view.FindViewById<ChartView>(Resource.Id.lchartAtendimentos);
            InicializaChart();

            rcvAtendimento = view.FindViewById<RecyclerView>(Resource.Id.recyclerview_posicaoAtendimento);
            mLayoutManager = new LinearLayoutManager(Activity);
            rcvAtendimento.SetLayoutManager(mLayoutManager);
            // Marks the RecyclerView as keeping a fixed size.
            rcvAtendimento.HasFixedSize = true;
            var mDividerItemDecoration = new DividerItemDecoration(Activity, DividerItemDecoration.Vertical);
            rcvAtendimento.AddItemDecoration(mDividerItemDecoration);

            // The adapter starts with an empty list; later data arrives through
            // adapter.AtualizaLista, not by replacing the adapter.
            lPosicoes = new List<InfoPosicaoDTO>();
            adapter = new AdapterAtendimentos(lPosicoes, Activity);
            rcvAtendimento.SetAdapter(adapter);

            btnRefresh = view.FindViewById<ImageButton>(Resource.Id.imgBtnRefreshAtendimentos);
            this.btnRefresh.Click += BtnRefresh_Click;
        }

        private void Adapter_ItemClick(object sender, int e)
        {
           
        }

        /// <summary>
        /// Inicializa o Chart
        /// </summary>
        private void InicializaChart()
        {
            // Sizes go through GetNativeSize so the label text and margin scale with screen
            // density; straight lines join the points.
            var chart = new LineChart()
            {
                LabelTextSize = GetNativeSize(12),
                Margin = GetNativeSize(10),
                LineMode = LineMode.Straight,
          
              
                
            };
            // An empty entry array gives the chart valid data before the first queue load
            // finishes.
            chart.Entries =new Entry[0];
            chartView.Chart=chart;

        }

        /// <summary>
        /// Converte a Unidade de Medida de DP para DPI
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        private float GetNativeSize(float size)
        {
            // Converts a dp value to pixels with the application's display metrics. For example,
            // on a density of 2.0, 12 dp becomes 24 px.
            var metrics = Android.App.Application.Context.Resources.DisplayMetrics;
            return Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, size, metrics);

        }


        /// <summary>
        /// Encerra os Backgrouds
        /// </summary>
        private void EncerraBackGround()
        {
            // Both task fields are used without null checks, so each must already have been
            // created when this runs. The method also stops the timer, which ends automatic
            // refreshes until the lifecycle or a user action restarts it.
            btPosicoesAtendimento.Interrupt();
            btFilaLigacoes.Interrupt();
            EncerraTimer();
        }

        /// <summary>
        /// Realiza ao LogOff
        /// </summary>
        /// <param name="msg">Mensagem do LogOff</param>
        private void LogOff(string msg)
        {
            // Stops all loads before clearing the credentials, then replaces the main container
            // with the login screen, passing the message along. The swap is posted to the UI
            // thread because the callers may run elsewhere.
            EncerraBackGround();
            StubCredencial.Logoff();

            Activity.RunOnUiThread(() =>
            {
                FragmentHandlers.ResolveChamadaFragment(Activity, Resource.Id.mainContainer, new LoginFragment(msg), Resource.String.title_session_login, LoginFragment.TAG);
            });
        }
        /// <summary>
        /// Retorna ao Menu
        /// </summary>
        /// <param name="msg">Mensagem</param>
        private void PermissaoOff(string msg)
        {
            // Stops all loads, returns to the menu, and broadcasts the message under the
            // Permissoes code.
            EncerraBackGround();

            Activity.RunOnUiThread(() =>
            {
                FragmentHandlers.ResolveChamadaFragment(Activity, Resource.Id.mainContainer, new MenuFragment(), Resource.String.title_session_main, MenuFragment.TAG);
                Utils.Ferramentas.EnviaBroadcast((int)Broadcast.Permissoes, msg);
            });
        }

        /// <summary>
        /// Carrega a Fila de Ligação do 
        /// </summary>
        /// <param name="renew">Reinicializa o Background</param>
        private void CarregaFilaLigacoes(bool renew)
        {
            // With renew false, a task that is still active makes this call return, so timer ticks
            // never stack requests. With renew true, the old task is interrupted and a new one
            // replaces it.
            if (btFilaLigacoes != null && btFilaLigacoes.IsActive)
            {
                if (renew)
                {
                    btFilaLigacoes.Interrupt();
                }
                else
                {
                    return;
                }
            }
            try
            {
                btFilaLigacoes = new BackgroundTask(Activity, false, () =>
                  {

                  }, (ct) =>
                    {
                        // Queries with the current tipoGrupo and overwrites the shared field;
                        // AtualizaGrafico reads that field once the redraw is posted.
                        lInfoFila = StubAtendimentos.ConsultaFilaLigacao(tipoGrupo);
                    }, () =>
                    {
                        Activity.RunOnUiThread(() =>
                        {
                            AtualizaGrafico();
                        });
                    }, () =>
                     {

                     }, (msg) =>
                     {
                         // Generic error and warning messages appear only when
                         // StubUtilidades.AppEmProducao returns false.
                         if (!StubUtilidades.AppEmProducao())
                         {
                             Activity.RunOnUiThread(() =>
                             {
                                 Mensagem.Erro("Ocorreu um erro.");
                             });
                         }

                     },
                 (msg) =>
                 {
                     if (!StubUtilidades.AppEmProducao())
                     {
                         Activity.RunOnUiThread(() =>
                         {
                             Mensagem.Aviso(msg);
                         });
                     }
                 },
                 (msg) =>
                 {
                     // LogOff also calls EncerraBackGround itself, so the tasks and timer are
                     // stopped twice on this path.
                     EncerraBackGround();
                     LogOff(msg);
                 },
                 (msg) =>
                 {
                     EncerraBackGround();
                     PermissaoOff(msg);
                 }, "", TIMER_ELAPSED);
                btFilaLigacoes.Execute();
            }
            catch (ValidationException e)
            {
                Mensagem.Dialogs.AlertaSimples(this.Activity, e.Message);
            }
            catch (CredencialException)
            {

            }
            catch (PermissaoException)
            {

            }
            catch (Exception e)
            {
                if (!StubUtilidades.AppEmProducao())
                {
                    Mensagem.Dialogs.AlertaSimples(this.Activity, e.ToString());
                }
            }
        }

        /// <summary>
        /// Carrega as Posições do Atendimentos
        /// </summary>
        /// <param name="renew">Reinicia o Background</param>
        private void CarregaPosicoesAtendimento(bool renew)
        {
            // Same skip-or-restart rule as CarregaFilaLigacoes, applied to the positions task.
            if (btPosicoesAtendimento != null && btPosicoesAtendimento.IsActive)
            {
                if (renew)
                {
                    btPosicoesAtendimento.Interrupt();
                }
                else
                {
                    return;
                }
            }

            try
            {
                btPosicoesAtendimento = new BackgroundTask(Activity, true, () =>
                 {

                 },
                (ct) =>
                {
                    // Replaces the whole positions list; AtualizaGridPosicoes reads it when the
                    // redraw is posted.
                    lPosicoes = StubAtendimentos.ConsultaPosicoesAtendimento(tipoGrupo);
                },
                 () =>
                 {
                     Activity.RunOnUiThread(() =>
                     {
                         AtualizaGridPosicoes();
                     });

                 }, () =>
                 {

                 }, (msg) =>
                 {
                     if (!StubUtilidades.AppEmProducao())
                     {
                         Activity.RunOnUiThread(() =>
                         {
                             Mensagem.Erro("Ocorreu um erro.");
                         });
                     }

                 },
               (msg) =>
               {
                   if (!StubUtilidades.AppEmProducao())
                   {
                       Activity.RunOnUiThread(() =>
                       {
                           Mensagem.Aviso(msg);
                       });
                   }
               },
                 (msg) => //Erro de Credencial
                 {
                     // Unlike the queue load, this handler goes straight to LogOff, which stops
                     // the tasks itself.
                     LogOff(msg);

                 },
                (msg) => //Erro de Permissão
                {
                    PermissaoOff(msg);
                }, "", TIMER_ELAPSED);
                btPosicoesAtendimento.Execute();
            }
            catch (ValidationException e)
            {
                Mensagem.Dialogs.AlertaSimples(this.Activity, e.Message);
            }
            catch (CredencialException)
            {

            }
            catch (PermissaoException)
            {

            }
            catch (Exception e)
            {
                if (!StubUtilidades.AppEmProducao())
                {
                    Mensagem.Dialogs.AlertaSimples(this.Activity, e.ToString());
                }
            }
        }

        /// <summary>
        /// Atualiza as Informações
        /// </summary>
        /// <param name="renew">Reinicializa o Background</param>
        private void AtualizaDados(bool renew)
        {

            // Both loads start one after the other with the same renew flag; each decides for
            // itself whether to skip or restart.
            CarregaFilaLigacoes(renew);
            CarregaPosicoesAtendimento(renew);
           
        }

        /// <summary>
        /// Atualiza a Grid de Posições
        /// </summary>
        private void AtualizaGridPosicoes()
        {
            try
            {
                // Both branches pass the list to the adapter, so an empty or null result clears
                // the positions shown. The branches differ only in whether the notice text is
                // shown.
                if (lPosicoes != null && lPosicoes.Count > 0)
                {
                    adapter.AtualizaLista(lPosicoes);

                    txtSemPosicao.Visibility = ViewStates.Gone;
                }
                else
                {
                    adapter.AtualizaLista(lPosicoes);
                    txtSemPosicao.Visibility = ViewStates.Visible;
                    // The "no positions" notice is shown in pure red.
                    Color cor = new Color(255, 0, 0);
                    txtSemPosicao.SetTextColor(cor);
                }
            }
            catch (Exception)
            {

                
            }
           
        }

        /// <summary>
        /// Builds a centered TextView with white text for the given title, created with the
        /// Activity as its context.
        /// </summary>
        private TextView CreateTextViewTitulo(string item)
        {
            var textViewTitulo = new TextView(Activity)
            {
                Text = item,
                Gravity = GravityFlags.Center
            };
            textViewTitulo.SetTextColor(new Color(255, 255, 255));

            return textViewTitulo;
        }

        /// <summary>
        /// Atualiza o Grafico de Fila de Ligação
        /// </summary>
        private void AtualizaGrafico() 
        {
            try
            {
                // Each queue record becomes one chart point. For example, DataHora 9:05 with
                // Quantidade 12 gives label "09:05", value label "12" and height 12. A null
                // Quantidade gives 0, and a null list gives an empty chart.
                List<Entry> entryList = new List<Entry>();
                if (lInfoFila != null)
                {
                    foreach (var item in lInfoFila)
                    {
                        entryList.Add(new Entry((float)item.Quantidade.GetValueOrDefault(0))
                        {
                            Label = string.Format("{0}:{1}", item.DataHora.Hour.ToString("00"), item.DataHora.Minute.ToString("00")),
                            ValueLabel = item.Quantidade.GetValueOrDefault(0).ToString(),
                            Color = color
                        });
                    }
                }

                // Assigning a new array replaces all the earlier points instead of adding to them.
                chartView.Chart.Entries = entryList.ToArray();
            }
            catch (Exception)
            {


            }
        }

        /// <summary>
        /// Receiver de Permição
        /// </summary>
        private class AtendimentReceiver : BroadcastReceiver
        {
            /// <summary>
            /// Holds the fragment so broadcasts can reach its timer control; the fragment removes
            /// this reference in EncerraReceiver.
            /// </summary>
            private AtendimentosFragment atendimento;

            /// <summary>
            /// Cria uma instância do Receiver
            /// </summary>
            /// <param name="atendimento"></param>
            public AtendimentReceiver(AtendimentosFragment atendimento)
            {
                this.atendimento = atendimento;
            }

            /// <summary>
            /// Recebe as Mensagem
            /// </summary>
            /// <param name="context">COntexto</param>
            /// <param name="intent">Intent</param>
            public override void OnReceive(Context context, Intent intent)
            {
                // A missing extra reads as 0. Only a tipo of 3 is acted on, and it toggles the
                // timer through ControlaTimer; any other value is ignored.
                var tipo = intent.GetIntExtra("tipo", 0);
                if (tipo == 3)
                {
                    atendimento.ControlaTimer();
                }
            }
        }
    }
}
