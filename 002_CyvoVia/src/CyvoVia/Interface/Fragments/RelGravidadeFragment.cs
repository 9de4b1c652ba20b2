/*
 * Shows the report that StubRelatorios.RelMissoesPorGravidade returns as a donut chart, a running
 * total and a list driven by AdapterRelGravidade. OnCreateView sets up an empty chart and adapter
 * and starts a BackgroundTask; its RunInBackGround call stores the response in dadosRelGravidade.
 * PostExecute then posts GeraGrafico to the UI thread to fill the chart, list, total and month
 * label. The filter is copied in the constructor, written to the state bundle as JSON and read
 * back in OnCreate. Each error type has its own callback, and a credential failure sends the user
 * to the login screen.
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
using Microcharts;
using Microcharts.Droid;
using Newtonsoft.Json;
using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Exceptions;
using CyvoVia.FacadeStub;
using CyvoVia.Implementations;
using SkiaSharp;
using static CyvoVia.EnumsDroid.EnumTipoEventoMotivoCH;
using static CyvoVia.FacadeStub.StubRelatorios;
using static Utils.Interface.FragmentHandlers;
using static Utils.Mensagem;

namespace CyvoVia.Interface.Fragments
{
    public class RelGravidadeFragment : Fragment
    {
        public const string TAG = "RelatorioGravidade";
        private const string permissaoException = "As informações foram alteradas. Atualiza a página.";

        View view;
        TextView txtMesAno, txtTotal, txtTitulo;
        ChartView chartView;
        RecyclerView rcvRelGravidade;
        LinearLayoutManager mLayoutManager;
        AdapterRelGravidade adapter;
        BackgroundTask btRelGravidade;
        FiltroRelatorioDTO filtro;
        Boolean primeriaVez;

        /// <summary>
        /// Replaced by each load; GeraGrafico treats a null object or a null or empty Resposta as
        /// no data.
        /// </summary>
        RelatorioRespostaDTO dadosRelGravidade = new RelatorioRespostaDTO();

        /// <summary>
        /// Used when Android recreates the fragment; filtro then stays null until OnCreate reads it
        /// back from the bundle.
        /// </summary>
        public RelGravidadeFragment() : base()
        {
        }

        public RelGravidadeFragment(FiltroRelatorioDTO filtro)
        {
            // Builds a separate FiltroRelatorioDTO from the one passed in, rather than holding the
            // caller's object.
            this.filtro = new FiltroRelatorioDTO(filtro);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // On recreation the filter comes back from JSON here, before OnCreateView hands it to
            // the adapter and the load.
            if (savedInstanceState != null)
                filtro = JsonConvert.DeserializeObject<FiltroRelatorioDTO>(savedInstanceState.GetString("filtro"));
        }

        public override void OnDestroy()
        {
            // interrompe a carga, mesmo já concluída: a conclusão na fila da tela não chega à tela destruída
            btRelGravidade?.Interrupt();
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
            txtTitulo.Text = GetString(Resource.String.relatorio_mes_gravidade);

            chartView = view.FindViewById<ChartView>(Resource.Id.chartView);
            InicializaChart();

            rcvRelGravidade = view.FindViewById<RecyclerView>(Resource.Id.rcvRelatorio);
            mLayoutManager = new LinearLayoutManager(Activity);
            rcvRelGravidade.SetLayoutManager(mLayoutManager);
            rcvRelGravidade.HasFixedSize = true;
            DividerItemDecoration itemDecoration = new DividerItemDecoration(Activity, DividerItemDecoration.Vertical);
            rcvRelGravidade.AddItemDecoration(itemDecoration);


            // The adapter gets the host activity, the gravidade mode and this fragment's filter as
            // it stands when the view is built.
            adapter = new AdapterRelGravidade(new List<ItemRelatorioDTO>(), this.Activity, gravidade, filtro);
            rcvRelGravidade.SetAdapter(adapter);
            CarregaRelatorio();
            primeriaVez = true;
            return view;
        }


        /// <summary>
        /// Turns dp into device pixels from the display density; at density 3.0, 10 becomes 30.
        /// </summary>
        private float GetNativeSize(float size)
        {
            var metrics = Android.App.Application.Context.Resources.DisplayMetrics;
            return Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, size, metrics);
        }

        private void InicializaChart()
        {
            // The chart is created empty; after a load, GeraGrafico swaps its Entries array
            // instead of building a new chart.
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
                // A still-active earlier load is interrupted before the field points at the new
                // task.
                if (btRelGravidade != null && btRelGravidade.IsActive)
                    btRelGravidade.Interrupt();

                btRelGravidade = new BackgroundTask(Activity, true, PreExecute, RunInBackGround, PostExecute, OnCancel, OnError, OnValidationException, OnCredencialException, OnPermissaoException);
                btRelGravidade.Execute();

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
                // Only non-production builds show the text of exceptions thrown while starting the
                // task.
                if (!StubUtilidades.AppEmProducao()) Erro(ex.ToString());
            }


        }

        private void OnError(string msg)
        {
            // In production, generic task errors produce no message at all.
            if (!StubUtilidades.AppEmProducao())
                this.Activity.RunOnUiThread(() => Aviso(msg));
        }
        private void OnValidationException(string msg)
        {
            // Validation and permission messages open a simple alert, posted to the UI thread.
            this.Activity.RunOnUiThread(() => Dialogs.AlertaSimples(this.Activity, msg));
        }
        private void OnPermissaoException(string msg)
        {
            this.Activity.RunOnUiThread(() => Dialogs.AlertaSimples(this.Activity, msg));
        }
        private void OnCredencialException(string msg)
        {
            // A credential failure ends the session instead of showing a dialog.
            LogOff(msg);
        }

        private void PreExecute()
        {
        }

        private void RunInBackGround(CancellationToken obj)
        {
            // Only the response is stored here; views are touched later by GeraGrafico on the UI
            // thread.
            dadosRelGravidade = StubRelatorios.RelMissoesPorGravidade(filtro);
        }
        private void GeraGrafico()
        {
            List<Entry> entries = new List<Entry>();
            var total = 0;
            // A null Resposta makes the comparison false, so null and empty arrays both take the
            // else branch.
            if (dadosRelGravidade != null && dadosRelGravidade.Resposta?.Length > 0)
            {
                foreach (var item in dadosRelGravidade.Resposta)
                {
                    // Each slice's size is its Percentual and its color is parsed from Cor, while
                    // the total adds Valor; values 4 and 6 give "Total: 10".
                    entries.Add(new Entry((float)item.Percentual)
                    {
                        Color = SKColor.Parse(item.Cor)

                    });
                    total += item.Valor;
                }

                // The current Activity is passed again with the new list.
                adapter.AtualizaLista(dadosRelGravidade.Resposta.ToList(), this.Activity);
                txtTotal.Text = "Total: " + total.ToString();
                chartView.Chart.Entries = entries.ToArray();
                txtMesAno.Text = filtro.MesAno;
            }
            else
            {
                // With no data, only the total text changes; the chart, list and month label keep
                // their earlier content.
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
            // The session is ended before the login screen, which receives the message, is shown
            // on the UI thread.
            StubCredencial.Logoff();
            this.Activity.RunOnUiThread(() =>
            {
                ResolveChamadaFragment(this.Activity, Resource.Id.mainContainer, new LoginFragment(msg), Resource.String.title_session_login, LoginFragment.TAG);
            });

        }
    }
}
