/*
 * Loads the missions-by-team-type report for a filter in a background task and shows it as a donut
 * chart, a total line, the filter's month and a list. OnCreateView sets up an empty chart and an
 * empty AdapterRelTipoEquipe, then CarregaRelatorio starts a BackgroundTask. RunInBackGround fills
 * dadosRelMETipoEquipe, and PostExecute runs GeraGrafico on the UI thread to draw the result. The
 * filter survives recreation as JSON in the saved state under the key filtro. Errors are routed to
 * handlers that show dialogs or messages, or log off to the login screen.
 */
using Android.App;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Microcharts;
using Microcharts.Droid;
using Newtonsoft.Json;
using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Exceptions;
using CyvoVia.FacadeStub;
using CyvoVia.Implementations;
using CyvoVia.Interface.Fragments.Adapters;
using SkiaSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using static Android.Support.V7.Widget.RecyclerView;


namespace CyvoVia.Interface.Fragments
{
    public class RelTipoEquipeFragment : Fragment
    {
        View view;
        TextView txtMesAno;
        TextView txtTotal;
        ChartView chartView;

        private RecyclerView rcvRelMETipoEquipe;
        private RecyclerView.LayoutManager mLayoutManager;
        private AdapterRelTipoEquipe adapter; 

        private BackgroundTask btRelMETipoEquipe;
        /// <summary>
        /// Begins as an empty DTO so it is never null before the first load. Each background call
        /// then replaces it, possibly with a result that has no items.
        /// </summary>
        private RelatorioRespostaDTO dadosRelMETipoEquipe = new RelatorioRespostaDTO();

        private FiltroRelatorioDTO filtro;

        public const string TAG = "RelatorioTipoEquipe";

        const string permissaoException = "As informações foram alteradas. Atualiza a página.";

        public RelTipoEquipeFragment() : base()
        {
        }

        /// <summary>
        /// Stores a new FiltroRelatorioDTO made from the argument, not the caller's object. A
        /// fragment rebuilt by Android uses the parameterless constructor and gets its filter in
        /// OnCreate instead.
        /// </summary>
        public RelTipoEquipeFragment(FiltroRelatorioDTO _filtro)
        {
            filtro = new FiltroRelatorioDTO(_filtro);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Runs only on recreation, reading the JSON that OnSaveInstanceState stored under the
            // same key.
            if (savedInstanceState != null)
                filtro = JsonConvert.DeserializeObject<FiltroRelatorioDTO>(savedInstanceState.GetString("filtro"));
        }

        public override void OnDestroy()
        {
            // interrompe a carga, mesmo já concluída: a conclusão na fila da tela não chega à tela destruída
            btRelMETipoEquipe?.Interrupt();
            base.OnDestroy();
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutString("filtro", JsonConvert.SerializeObject(filtro));
            base.OnSaveInstanceState(outState);
        }

        /// <summary>
        /// Turns a dp value into pixels with the display metrics; at density 3.0, 10 gives 30.
        /// </summary>
        float GetNativeSize(float size)
        {
            var metrics = Application.Context.Resources.DisplayMetrics;
            return TypedValue.ApplyDimension(ComplexUnitType.Dip, size, metrics);
        }

        /// <summary>
        /// The chart begins without entries, and GeraGrafico swaps in only the Entries array later,
        /// so these size settings stay.
        /// </summary>
        void InicializaChart()
        {
            var donutChart = new DonutChart { LabelTextSize = GetNativeSize(12), Margin = GetNativeSize(10), HoleRadius = 0.45f, Entries = new Microcharts.Entry[] { } };
            chartView.Chart = donutChart;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            view = inflater.Inflate(Resource.Layout.tela_ranking, null);

            // No title text is set here, unlike the views below that get filled from the report.
            txtMesAno = view.FindViewById<TextView>(Resource.Id.txtMesAno);
            txtTotal = view.FindViewById<TextView>(Resource.Id.txtTotal);

            chartView = view.FindViewById<ChartView>(Resource.Id.chart_view_home);
            // Has to come before CarregaRelatorio, because GeraGrafico assumes chartView.Chart
            // already exists.
            InicializaChart();

            rcvRelMETipoEquipe = view.FindViewById<RecyclerView>(Resource.Id.rcvRanking);
            mLayoutManager = new LinearLayoutManager(Activity);
            rcvRelMETipoEquipe.SetLayoutManager(mLayoutManager);
            rcvRelMETipoEquipe.HasFixedSize = true; //Tamanho do recyclerView é imutável

            //Adiciona o divisor
            DividerItemDecoration divider = new DividerItemDecoration(Activity, DividerItemDecoration.Vertical);
            rcvRelMETipoEquipe.AddItemDecoration(divider);

            // The adapter gets only an empty list and the filter; the rows arrive through
            // AtualizaLista after loading.
            adapter = new AdapterRelTipoEquipe(new List<ItemRelatorioDTO>(), filtro);
            rcvRelMETipoEquipe.SetAdapter(adapter);

            CarregaRelatorio();

            return view;
        }

        private void CarregaRelatorio()
        {
            try
            {
                // Interrupts an active earlier task before replacing the field, because OnDestroy
                // can stop only the task the field still holds.
                if (btRelMETipoEquipe != null && btRelMETipoEquipe.IsActive)
                {
                    btRelMETipoEquipe.Interrupt();
                }

                btRelMETipoEquipe = new BackgroundTask(Activity, true,
                        PreExecute,
                        RunInBackGround,
                        PostExecute,
                        OnCancel,
                        OnError,
                        OnValidationException,
                        OnCredencialException,
                        OnPermissaoException,
                        "", 60000);

                btRelMETipoEquipe.Execute();
            }
            catch (ValidationException) { }
            catch (CredencialException) { }
            catch (PermissaoException) { }
            catch (Exception ex)
            {
                if (!StubUtilidades.AppEmProducao())
                {
                    Utils.Mensagem.Erro(ex.ToString());
                }
            }
        }

        void OnError(string msg)
        {
            // Unexpected errors are hidden in production; otherwise the message is shown from the
            // UI thread.
            if (!StubUtilidades.AppEmProducao())
            {
                Activity.RunOnUiThread(() =>
                {
                    Utils.Mensagem.Aviso(msg);
                });
            }
        }

        void OnValidationException(string msg)
        {
            Activity.RunOnUiThread(() =>
            {
                Utils.Mensagem.Dialogs.AlertaSimples(Activity, msg);
            });
        }

        void OnPermissaoException(string msg)
        {
            Activity.RunOnUiThread(() =>
            {
                Utils.Mensagem.Dialogs.AlertaSimples(Activity, msg);
            });
        }

        void OnCredencialException(string msg)
        {
            // Credential failures end the session instead of showing a dialog.
            LogOff(msg);
        }

        void PreExecute()
        {
        }

        void RunInBackGround(CancellationToken obj)
        {
            // Ignores the token and writes the field that GeraGrafico reads once PostExecute calls
            // it.
            dadosRelMETipoEquipe = StubRelatorios.RelMissoesPorTipoEquipe(filtro);
        }

        /// <summary>
        /// Slice sizes come from Percentual and the total from Valor. For example, three items with
        /// Percentual 50, 30 and 20 and Valor 10, 6 and 4 draw those three slices and show "Total:
        /// 20".
        /// </summary>
        void GeraGrafico()
        {
            var entries = new List<Microcharts.Entry>();

            int total = 0;
            if (dadosRelMETipoEquipe?.Resposta?.Length > 0)
            {
                foreach (var item in dadosRelMETipoEquipe.Resposta)
                {
                    entries.Add(new Microcharts.Entry((float)item.Percentual)
                    {
                        Color = SKColor.Parse(item.Cor)
                    });
                    total += item.Valor;
                }
                adapter.AtualizaLista(dadosRelMETipoEquipe.Resposta.ToList(), Activity);
                txtTotal.Text = "Total: " + total;
                chartView.Chart.Entries = entries.ToArray();
                txtMesAno.Text = filtro.MesAno;
            }
            else
            {
                // When the result has no items, only the total is reset; the chart, list and month
                // keep their earlier content.
                txtTotal.Text = "Total: 0000";
            }
        }

        void PostExecute()
        {
            // Posted to the UI thread because GeraGrafico updates views.
            Activity.RunOnUiThread(() =>
            {
                GeraGrafico();
            });
        }

        void OnCancel()
        {
            Activity.RunOnUiThread(() =>
            {
                Utils.Mensagem.Aviso(GetString(Resource.String.canceladoPeloUsuario));
            });
        }

        void LogOff(string msg)
        {
            // Credentials are cleared before mainContainer is switched to a LoginFragment that
            // receives the message.
            StubCredencial.Logoff();
            Activity.RunOnUiThread(() =>
            {
                Utils.Interface.FragmentHandlers.ResolveChamadaFragment(Activity, Resource.Id.mainContainer, new LoginFragment(msg), Resource.String.title_session_login, LoginFragment.TAG);
            });
        }
    }
}
