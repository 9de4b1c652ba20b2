/*
 * Shows the report that StubRelatorios.RelMissoesPorMotivo returns as a donut chart, a total and a
 * list driven by AdapterRelMotivoCH in motivoCH mode. OnCreateView builds an empty chart and
 * adapter, then CarregaRelatorio starts a BackgroundTask whose RunInBackGround stores the response
 * in dadosRelMotivoCH. PostExecute posts GeraGrafico to the UI thread, which turns each response
 * item into a colored slice and a list row and sums their values. The filter is copied in the
 * constructor and kept across recreation as JSON in the state bundle. Validation and permission
 * errors open alerts, and credential errors log the user off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using SELDEBEXGestaoCore.DTO;
using CyvoVia.EnumsDroid;
using CyvoVia.FacadeStub;
using CyvoVia.Implementations;
using static CyvoVia.FacadeStub.StubRelatorios;
using static Utils.Interface.FragmentHandlers;
using static Utils.Mensagem;
using Microcharts;
using Microcharts.Droid;
using Entry = Microcharts.Entry;
using SELDEBEXGestaoCore.Exceptions;
using SkiaSharp;

namespace CyvoVia.Interface.Fragments
{
    public class RelMotivoCHFragment : Fragment
    {
        public const string TAG = "RelatorioMotivoCH";
        private const string permissaoException = "As informações foram alteradas. Atualiza a página.";

        View view;
        TextView txtMesAno, txtTotal, txtTitulo;
        ChartView chartView;
        RecyclerView rcvRelMotivoCH;
        LinearLayoutManager mLayoutManager;
        AdapterRelMotivoCH adapter;
        BackgroundTask btRelMotivoCH;
        FiltroRelatorioDTO filtro;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // A non-null bundle means recreation; the filter saved as JSON is read back here,
            // before OnCreateView passes it to the adapter and the load.
            if (savedInstanceState != null)
                filtro = JsonConvert.DeserializeObject<FiltroRelatorioDTO>(savedInstanceState.GetString("filtro"));
        }

        public override void OnDestroy()
        {
            // interrompe a carga, mesmo já concluída: a conclusão na fila da tela não chega à tela destruída
            btRelMotivoCH?.Interrupt();
            base.OnDestroy();
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutString("filtro", JsonConvert.SerializeObject(filtro));
            base.OnSaveInstanceState(outState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            view = inflater.Inflate(Resource.Layout.layout_relatorio, null);

            txtMesAno = view.FindViewById<TextView>(Resource.Id.txtMesAno);
            txtTotal = view.FindViewById<TextView>(Resource.Id.txtTotal);
            txtTitulo = view.FindViewById<TextView>(Resource.Id.txtTitulo);
            txtTitulo.Text = GetString(Resource.String.relatorio_mes_motivoCH);

            chartView = view.FindViewById<ChartView>(Resource.Id.chartView);
            InicializaChart();

            rcvRelMotivoCH = view.FindViewById<RecyclerView>(Resource.Id.rcvRelatorio);
            mLayoutManager = new LinearLayoutManager(Activity);
            rcvRelMotivoCH.SetLayoutManager(mLayoutManager);
            rcvRelMotivoCH.HasFixedSize = true;
            DividerItemDecoration itemDecoration = new DividerItemDecoration(Activity, DividerItemDecoration.Vertical);
            rcvRelMotivoCH.AddItemDecoration(itemDecoration);


            // The adapter receives the host activity, the motivoCH mode and the filter current at
            // view creation.
            adapter = new AdapterRelMotivoCH(new List<ItemRelatorioDTO>(), this.Activity, EnumTipoEventoMotivoCH.motivoCH, filtro);
            rcvRelMotivoCH.SetAdapter(adapter);
            CarregaRelatorio();

            return view;
        }

        /// <summary>
        /// Starts as an empty response and is replaced by each load; GeraGrafico treats null or an
        /// empty Resposta as no data.
        /// </summary>
        RelatorioRespostaDTO dadosRelMotivoCH = new RelatorioRespostaDTO();

        /// <summary>
        /// Android's recreation path uses this constructor, leaving filtro null until OnCreate
        /// restores it.
        /// </summary>
        public RelMotivoCHFragment() : base()
        {
        }

        public RelMotivoCHFragment(FiltroRelatorioDTO filtro)
        {
            // Holds a new FiltroRelatorioDTO built from the argument rather than the caller's
            // object.
            this.filtro = new FiltroRelatorioDTO(filtro);
        }

        /// <summary>
        /// Scales a dp size by the display density; 12 dp at density 1.5 gives 18 pixels.
        /// </summary>
        private float GetNativeSize(float size)
        {
            var metrics = Android.App.Application.Context.Resources.DisplayMetrics;
            return Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, size, metrics);
        }

        private void InicializaChart()
        {
            // The chart starts with no entries; GeraGrafico later assigns Entries on this same
            // instance.
            var chart = new DonutChart
            {
                LabelTextSize = GetNativeSize(12),
                Margin = GetNativeSize(10),
                HoleRadius = 0.45F,
                Entries = new Entry[]
                {
                }
            };

            chartView.Chart = chart;

        }


        private void CarregaRelatorio()
        {
            try
            {
                // Any earlier load that is still active is interrupted before the field points at
                // the new task.
                if (btRelMotivoCH != null && btRelMotivoCH.IsActive)
                    btRelMotivoCH.Interrupt();

                btRelMotivoCH = new BackgroundTask(Activity, true, PreExecute, RunInBackGround, PostExecute, OnCancel, OnError, OnValidationException, OnCredencialException, OnPermissaoException);
                btRelMotivoCH.Execute();

            }
            catch (ValidationException vex)
            {
                //exceções foram tratadas pelo modelo
            }
            catch (CredencialException cex)
            {
                //exceções foram tratadas pelo modelo
            }
            catch (PermissaoException pex)
            {
                //exceções foram tratadas pelo modelo
            }
            catch (Exception ex)
            {
                // Exceptions thrown while starting the task are shown only when the app is not in
                // production.
                if (!StubUtilidades.AppEmProducao()) Erro(ex.ToString());
            }


        }

        private void OnError(string msg)
        {
            // Generic task errors show a message only outside production.
            if (!StubUtilidades.AppEmProducao())
                this.Activity.RunOnUiThread(() => Aviso(msg));
        }
        private void OnValidationException(string msg)
        {
            // Alerts are posted to the UI thread, whichever thread the task reports from.
            this.Activity.RunOnUiThread(() => Dialogs.AlertaSimples(this.Activity, msg));
        }
        private void OnPermissaoException(string msg)
        {
            this.Activity.RunOnUiThread(() => Dialogs.AlertaSimples(this.Activity, msg));
        }
        private void OnCredencialException(string msg)
        {
            LogOff(msg);
        }

        private void PreExecute()
        {
        }

        private void RunInBackGround(CancellationToken obj)
        {
            // Stores the response only; view updates wait for GeraGrafico, which PostExecute runs
            // afterwards.
            dadosRelMotivoCH = StubRelatorios.RelMissoesPorMotivo(filtro);
        }
        private void GeraGrafico()
        {
            List<Entry> entries = new List<Entry>();
            var total = 0;
            // A null Resposta makes the comparison false, so null and empty both skip the chart
            // update.
            if (dadosRelMotivoCH != null && dadosRelMotivoCH.Resposta?.Length > 0)
            {
                foreach (var item in dadosRelMotivoCH.Resposta)
                {
                    // Slice sizes come from Percentual and colors from Cor, while the total counts
                    // Valor; values 1, 1 and 8 give "Total: 10".
                    entries.Add(new Entry((float)item.Percentual)
                    {
                        Color = SKColor.Parse(item.Cor),
                    });
                    total += item.Valor;
                }

                adapter.AtualizaLista(dadosRelMotivoCH.Resposta.ToList(), this.Activity);
                txtTotal.Text = "Total: " + total.ToString();
                chartView.Chart.Entries = entries.ToArray();
                txtMesAno.Text = filtro.MesAno;
            }
            else
            {
                // Only the total text is set here; the chart, list and month label keep their
                // previous content.
                txtTotal.Text = "Total: 0000";
            }

        }

        private void PostExecute()
        {
            this.Activity.RunOnUiThread(() =>
            {
                GeraGrafico();
            });
        }

        private void OnCancel()
        {
            this.Activity.RunOnUiThread(() =>
            {
                Aviso(this.Activity.GetString(Resource.String.cancelado));
            });
        }

        private void LogOff(string msg)
        {
            // The session is ended first, then the login screen carrying the message replaces this
            // one on the UI thread.
            StubCredencial.Logoff();
            this.Activity.RunOnUiThread(() =>
            {
                ResolveChamadaFragment(this.Activity, Resource.Id.mainContainer, new LoginFragment(msg), Resource.String.title_session_login, LoginFragment.TAG);
            });

        }
    }
}
