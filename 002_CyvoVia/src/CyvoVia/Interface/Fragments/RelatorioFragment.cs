/*
 * Shows the decisions report for a month/year typed by the user as a donut chart, a highlighted
 * block for the decision with Codigo 1 and a list of the remaining decisions. Two buttons open the
 * motivo de chamado and tipo de equipe reports for the same filter. A tap on search clears the
 * report and starts a BackgroundTask: PreExecute builds filtro from the typed text,
 * RunInBackGround fetches the total-attendances report and, only when that has rows, the decisions
 * report, and PostExecute runs GeraGrafico on the UI thread to fill the views. The error,
 * validation and permission handlers reset the labels and empty the chart, list and block. The
 * inflated view is kept and reused, so coming back to this fragment shows the last result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using Microcharts;
using Microcharts.Droid;
using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Exceptions;
using CyvoVia.FacadeStub;
using CyvoVia.Implementations;
using SkiaSharp;
using Utils;
using Color = Android.Graphics.Color;
using Environment = System.Environment;
using Exception = System.Exception;

namespace CyvoVia.Interface.Fragments
{
    public class RelatorioFragment : Android.App.Fragment
    {
        View view;
        public const string TAG = "RelatorioDecisao";

        const string permissaoException = "As informações foram alteradas. Atualiza a página.";
        TextView txtMesAno;
        EditText edtxMesAno;
        ImageButton btnPesquisar;
        TextView txtTotal;
        LinearLayout llMissaoEnviadasDados, llMissaoEnviadasBtn;
        TextView txtNome, txtPercentual;
        Button btnTipoEquipe, btnMotivoChamado;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnDestroy()
        {
            // interrompe a carga, mesmo já concluída: a conclusão na fila da tela não chega à tela destruída
            btRelDecisao?.Interrupt();
            base.OnDestroy();
        }
        ChartView chartView;
        RecyclerView rcvRelDecisao;
        LinearLayoutManager mLayoutManager;
        AdapterRelatorioDecisao adapter;
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // OnCreateView runs again when the user comes back from a pushed report; returning the
            // kept view keeps the last result on screen instead of a fresh empty layout.
            if (view != null) return view;
            view = inflater.Inflate(Resource.Layout.FragmentRelatorioDecisao, null);
            txtMesAno = view.FindViewById<TextView>(Resource.Id.txtMesAno);
            edtxMesAno = view.FindViewById<EditText>(Resource.Id.edtxMesAno);
            // The text in this field, with the ##/#### mask attached, is what PreExecute turns
            // into the filter for each search.
            edtxMesAno.AddTextChangedListener(new Mascara(edtxMesAno, "##/####"));
            btnPesquisar = view.FindViewById<ImageButton>(Resource.Id.btnPesquisar);
            btnPesquisar.Click += BtnPequisar_Click;
            txtTotal = view.FindViewById<TextView>(Resource.Id.txtTotal);
            llMissaoEnviadasDados = view.FindViewById<LinearLayout>(Resource.Id.llMissoesEnviadas);
            llMissaoEnviadasBtn = view.FindViewById<LinearLayout>(Resource.Id.llMissoesEnviadasBtn);
            txtNome = view.FindViewById<TextView>(Resource.Id.txtNome);
            txtPercentual = view.FindViewById<TextView>(Resource.Id.txtPercentual);
            btnTipoEquipe = view.FindViewById<Button>(Resource.Id.btnTipoEquipe);
            btnTipoEquipe.Click += BtnTipoEquipe_Click;
            btnMotivoChamado = view.FindViewById<Button>(Resource.Id.btnMotivoChamado);
            btnMotivoChamado.Click += BtnMotivoChamado_Click;
            // The Codigo 1 block stays hidden until GeraGrafico finds that decision in a result.
            llMissaoEnviadasDados.Visibility = ViewStates.Gone;
            llMissaoEnviadasBtn.Visibility = ViewStates.Gone;
            chartView = view.FindViewById<ChartView>(Resource.Id.chartView);
            InicializaChart();
            rcvRelDecisao = view.FindViewById<RecyclerView>(Resource.Id.rcvRelDecisao);
            mLayoutManager = new LinearLayoutManager(Activity);
            rcvRelDecisao.SetLayoutManager(mLayoutManager);
            rcvRelDecisao.HasFixedSize = true;
            DividerItemDecoration itemDecoration = new DividerItemDecoration(Activity, DividerItemDecoration.Vertical);
            rcvRelDecisao.AddItemDecoration(itemDecoration);
            adapter = new AdapterRelatorioDecisao(new List<ItemRelatorioDTO>());
            rcvRelDecisao.SetAdapter(adapter);

            // The field starts empty; the hint and the month/year label share the same
            // placeholder, which LimpaDados also restores along with the total.
            edtxMesAno.Text = System.String.Empty;
            edtxMesAno.Hint = txtMesAno.Text = "Mês/Ano";
            LimpaDados();
            return view;
        }
        /// <summary>
        /// Converts dp to pixels using the display density, e.g. 10 dp at density 3.0 is 30 px.
        /// </summary>
        private float GetNativeSize(float size)
        {
            var metrics = Android.App.Application.Context.Resources.DisplayMetrics;
            return Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, size, metrics);
        }
        private void InicializaChart()
        {
            // Built with no entries so chartView.Chart exists before any result; GeraGrafico and
            // LimpaRelatorio only replace its Entries.
            var chart = new DonutChart
            {
                LabelTextSize = GetNativeSize(12),
                Margin = GetNativeSize(10),
                HoleRadius = .45f,
                Entries = new Entry[0]
            };
            chartView.Chart = chart;
        }

        private void BtnMotivoChamado_Click(object sender, System.EventArgs e)
        {
            // Passes the filtro PreExecute built for the last search, so the pushed report uses
            // the same month/year as the one on screen.
            Utils.Interface.FragmentHandlers.EmpilharFragment(Activity, Resource.Id.mainContainer, new RelMotivoCHFragment(filtro), Resource.String.title_session_relatorios, RelMotivoCHFragment.TAG);
        }

        private void BtnTipoEquipe_Click(object sender, System.EventArgs e)
        {
            Utils.Interface.FragmentHandlers.EmpilharFragment(Activity, Resource.Id.mainContainer, new RelTipoEquipeFragment(filtro), Resource.String.title_session_relatorios, RelTipoEquipeFragment.TAG);
        }

        void BtnPequisar_Click(object sender, System.EventArgs e)
        {
            // The keyboard is hidden and the old result cleared before the new load, so nothing
            // from the previous month stays visible while the new one is fetched.
            Utils.Interface.EscondeTeclado(Activity);
            LimpaRelatorio();
            CarregaRelatorioDecisao();
        }

        BackgroundTask btRelDecisao;
        RelatorioRespostaDTO dadosTotalAtendimento;
        void CarregaRelatorioDecisao()
        {
            try
            {
                // An earlier load that is still active is interrupted before the field is
                // overwritten, because afterwards nothing here could stop it.
                if (btRelDecisao != null && btRelDecisao.IsActive == true)
                {
                    btRelDecisao.Interrupt();
                }
                btRelDecisao = new Implementations.BackgroundTask(Activity, true, PreExecute,
                   RunInBackGround, PostExecute,
                   OnCancel, OnError, OnValidationException, OnCredencialException, OnPermissaoException, "");
                btRelDecisao.Execute();
            }
            catch (ValidationException)
            {

            }
            catch (CredencialException)
            {

            }
            catch (PermissaoException)
            {

            }
            catch (Exception ex)
            {
                // Only errors other than the three report exceptions are shown, and only outside
                // production.
                if (!StubUtilidades.AppEmProducao())
                {
                    Utils.Mensagem.Erro(ex.ToString());
                }
            }
        }
        void OnError(string msg)
        {
            // The error handlers reset both the labels and the report before messaging, so a
            // failed search never leaves earlier figures under the new query.
            Activity.RunOnUiThread(() =>
            {
                LimpaDados();
                LimpaRelatorio();
                if (!StubUtilidades.AppEmProducao())
                {
                    Mensagem.Aviso(msg);
                }
            });
        }
        void OnValidationException(string msg)
        {
            Activity.RunOnUiThread(() =>
            {
                LimpaDados();
                LimpaRelatorio();
                Mensagem.Dialogs.AlertaSimples(Activity, msg);
            });
        }
        void OnPermissaoException(string msg)
        {
            Activity.RunOnUiThread(() =>
            {
                Mensagem.Dialogs.AlertaSimples(Activity, msg);
                LimpaDados();
                LimpaRelatorio();
            });
        }

        /// <summary>
        /// No UI-thread hop here; LogOff does its own before opening the login screen.
        /// </summary>
        void OnCredencialException(string msg)
        {
            LogOff(msg);
        }
        /// <summary>
        /// Holds the decisions from the last fetch; GeraGrafico removes the Codigo 1 item from it,
        /// so after drawing it holds only the rows the list shows.
        /// </summary>
        List<ItemRelatorioDTO> ldadosRelatorio = new List<ItemRelatorioDTO>();
        private FiltroRelatorioDTO filtro;
        void PreExecute()
        {
            // A new filter is built for every search from the text as typed; RunInBackGround and
            // both drill-down buttons read it.
            filtro = new FiltroRelatorioDTO(edtxMesAno.Text);
        }
        void RunInBackGround(System.Threading.CancellationToken obj)
        {
            dadosTotalAtendimento = StubRelatorios.RelTotalAtendimentos(filtro);
            // Decisions are fetched only when the total report has rows; otherwise ldadosRelatorio
            // keeps the previous list, which GeraGrafico ignores because it checks the total
            // first.
            if(dadosTotalAtendimento?.Resposta?.Length>0)
            {
                // A null response or null Resposta leaves ldadosRelatorio null, which GeraGrafico
                // treats the same as an empty list.
                ldadosRelatorio = StubRelatorios.RelDecisoes(filtro)?.Resposta?.ToList();
            }
        }
        private void GeraGrafico()
        {
            List<Entry> entries = new List<Entry>();
            // Both reports must have data; if either is null or empty the screen is reset instead
            // of drawn.
            if (dadosTotalAtendimento?.Resposta?.Length > 0)
            {
                if (ldadosRelatorio?.Count > 0)
                {
                    // Only the first decision with Codigo 1 is lifted into the highlighted block;
                    // any other with that code stays in the list.
                    ItemRelatorioDTO itemRelatorioDTOAux = ldadosRelatorio.Where(p => p.Codigo == 1).FirstOrDefault();
                    if (itemRelatorioDTOAux != null)
                    {
                        llMissaoEnviadasDados.Visibility = ViewStates.Visible;
                        llMissaoEnviadasBtn.Visibility = ViewStates.Visible;
                        txtNome.Text = itemRelatorioDTOAux.Nome;
                        txtPercentual.Text = itemRelatorioDTOAux.GetPercentualComValor();
                        Color cor = new Color(itemRelatorioDTOAux.CorR, itemRelatorioDTOAux.CorG, itemRelatorioDTOAux.CorB);
                        txtNome.SetTextColor(cor);
                        txtPercentual.SetTextColor(cor);
                        // Its slice goes into the chart first, then it is removed from the list,
                        // so it appears once in the chart and not again among the rows. Example:
                        // decisions 1 (40%), 2 (35%) and 3 (25%) give three slices, the block
                        // shows decision 1, and the list shows 2 and 3.
                        entries.Add(new Entry((float)itemRelatorioDTOAux.Percentual)
                        {
                            Color = new SKColor((byte)itemRelatorioDTOAux.CorR, (byte)itemRelatorioDTOAux.CorG, (byte)itemRelatorioDTOAux.CorB)
                        });
                        ldadosRelatorio.Remove(itemRelatorioDTOAux);
                    }
                    else
                    {
                        llMissaoEnviadasDados.Visibility = ViewStates.Gone;
                        llMissaoEnviadasBtn.Visibility = ViewStates.Gone;
                    }
                    foreach (var item in ldadosRelatorio)
                    {
                        entries.Add(new Entry((float)item.Percentual)
                        {
                            Color = new SKColor((byte)item.CorR, (byte)item.CorG, (byte)item.CorB)
                        });
                    }
                    adapter.AtualizaLista(ldadosRelatorio);


                    // The total comes from the first row of the total-attendances report, not from
                    // adding up the decisions.
                    txtTotal.Text = "Total: " + dadosTotalAtendimento.Resposta[0].Valor;
                    chartView.Chart.Entries = entries.ToArray();
                    txtMesAno.Text = filtro.MesAno;
                }
                else
                {
                    LimpaDados();
                    LimpaRelatorio();
                }
            }
            else
            {
                LimpaDados();
                LimpaRelatorio();
            }
        }

        private void LimpaDados()
        {
            // Restores the placeholders shown before any search.
            txtMesAno.Text = "Mês/Ano";
            txtTotal.Text = "Total: 0000";
        }
        private void LimpaRelatorio()
        {
            // Only the entries are cleared; the chart object from InicializaChart stays, so later
            // results reuse it.
            chartView.Chart.Entries = new List<Entry>().ToArray();
            adapter.AtualizaLista(new List<ItemRelatorioDTO>());
            llMissaoEnviadasDados.Visibility = ViewStates.Gone;
            llMissaoEnviadasBtn.Visibility = ViewStates.Gone;
        }
        void PostExecute()
        {
            // GeraGrafico changes views, so it has to run on the UI thread.
            Activity.RunOnUiThread(() =>
            {
                GeraGrafico();
            });
        }

        /// <summary>
        /// A cancelled load only shows a message; the screen keeps whatever it showed before.
        /// </summary>
        void OnCancel()
        {
            Activity.RunOnUiThread(() =>
            {
                Mensagem.Aviso(GetString(Resource.String.BackgroundTaskErroNoCancelamento));
            });
        }
        void LogOff(string msg)
        {
            // Credentials are cleared first; the login screen then replaces the current fragment
            // and shows the message passed in.
            StubCredencial.Logoff();
            Activity.RunOnUiThread(() =>
            {
                Utils.Interface.FragmentHandlers.ResolveChamadaFragment(Activity, Resource.Id.mainContainer, new LoginFragment(msg), Resource.String.title_session_login, LoginFragment.TAG);
            });
        }
    }
}
