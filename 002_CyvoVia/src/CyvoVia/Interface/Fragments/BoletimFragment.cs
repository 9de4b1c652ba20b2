using System;
using System.Threading;
using Android.App;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Exceptions;
using CyvoVia.FacadeStub;
using CyvoVia.Implementations;
using CyvoVia.Interface.Fragments.Adapters;
using Utils;

namespace CyvoVia.Interface.Fragments
{
    // Diretivas do fragmento
    public class BoletimFragment : Fragment
    {
        // Diretivas
        public const string TAG = "Boletim";
        private const string permissaoException = "As informações foram alteradas. Atualiza a página.";

        // Views
        private View                        view;
        private Android.Widget.EditText     edtxMesAno, edtxChamado, edtxNomePaciente;
        private Android.Widget.Button       btnPesquisar;
        private Android.Widget.TextView     txTotalBoletins, txTotalPaginas, txPaginaAtual, txtIrPagina;
        private ImageButton                 btnPrimeiraPagina, btnUltimaPagina, btnNext, btnBefore, btnIrPagina;
        private EditText                    edtxIrPagina;

        // Recycler view
        private RecyclerView                    rcvBoletim;
        private LinearLayoutManager             mLayoutManager;
        private AdapterBoletim                  adapter;

        // Tarefas em segundo plano
        private BackgroundTask                  btBoletins;

        // Variaveis auxiliares
        private ConsultaBoletinsDTO             consultaBoletins;
        /// <summary>
        /// The filter is set in PreExecute and read by RunInBackGround, so it must be assigned
        /// before the background work starts.
        /// </summary>
        private FiltroBoletinsDTO               filtro;
        /// <summary>
        /// The total is queried only on the first load after a search. Later page loads reuse this
        /// value to recompute the page count.
        /// </summary>
        private Int32                           numTotalRegistro;
        private Boolean                         primeiroCarregamento;    // Recupera paginação mantida

        #region Ciclo de vida

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnDestroy()
        {
            // interrompe a carga, mesmo já concluída: a conclusão na fila da tela não chega à tela destruída
            btBoletins?.Interrupt();
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Infla a view
            base.OnCreateView(inflater, container, savedInstanceState);
            // Inflating with a null parent ignores the root layout's layout_ parameters. The
            // fragment manager attaches the returned view.
            view = inflater.Inflate(Resource.Layout.boletim, null);

            // Captura campos digitaveis
            edtxMesAno = view.FindViewById<EditText>(Resource.Id.boletim_fragment_edtxMesAno);
            // The mask restricts the month/year field to two characters, a slash and four
            // characters.
            edtxMesAno.AddTextChangedListener(new Utils.Mascara(edtxMesAno, "##/####"));
            edtxChamado = view.FindViewById<EditText>(Resource.Id.boletim_fragment_edtxChamado);
            edtxNomePaciente = view.FindViewById<EditText>(Resource.Id.boletim_fragment_edtxNomePaciente);

            btnPesquisar = view.FindViewById<Android.Widget.Button>(Resource.Id.boletim_fragment_btnPesquisar);
            btnPesquisar.Click += BtnPequisar_Click;

            // Informações sobre paginação
            txTotalBoletins = view.FindViewById<TextView>(Resource.Id.boletim_fragment_txTotalBoletins);
            txTotalPaginas = view.FindViewById<TextView>(Resource.Id.boletim_fragment_txTotalPaginas);
            txPaginaAtual = view.FindViewById<TextView>(Resource.Id.boletim_fragment_txPaginaAtual);

            // Captura campo de navegação direta entre as páginas
            txtIrPagina = view.FindViewById<TextView>(Resource.Id.boletim_fragment_txtIrPagina);
            edtxIrPagina    = view.FindViewById<EditText>(Resource.Id.fragment_boletim_edtxIrPagina);
            btnIrPagina = view.FindViewById<ImageButton>(Resource.Id.boletim_fragment_btnIrPagina);
            btnIrPagina.Click += BtnIrPagina_Click;

            // Everything in the pager starts hidden until VisualizacaoButtomPaginacao runs after a
            // click or a load.
            btnIrPagina.Visibility = ViewStates.Invisible;
            txtIrPagina.Visibility = ViewStates.Invisible;
            edtxIrPagina.Visibility = ViewStates.Invisible;

            // Captura botões de paginação
            btnPrimeiraPagina = view.FindViewById<ImageButton>(Resource.Id.boletim_fragment_btnPrimeiraPagina);
            btnUltimaPagina = view.FindViewById<ImageButton>(Resource.Id.boletim_fragment_btnUltimaPagina);
            btnNext = view.FindViewById<ImageButton>(Resource.Id.boletim_fragment_btnNext);
            btnBefore = view.FindViewById<ImageButton>(Resource.Id.boletim_fragment_btnBefore);

            btnPrimeiraPagina.Click += BtnPrimeiraPagina_Click;
            btnUltimaPagina.Click += BtnUltimaPagina_Click;
            btnNext.Click += BtnNext_Click;
            btnBefore.Click += BtnBefore_Click;

            // Visibilidade
            btnBefore.Visibility = ViewStates.Invisible;
            btnPrimeiraPagina.Visibility = ViewStates.Invisible;
            btnUltimaPagina.Visibility = ViewStates.Invisible;
            btnNext.Visibility = ViewStates.Invisible;
            btnBefore.Visibility = ViewStates.Invisible;

			// Captura recycler view
			rcvBoletim = view.FindViewById<RecyclerView>(Resource.Id.boletim_fragment_rcvBoletim);

            // Define o layout em linear
            mLayoutManager = new LinearLayoutManager(Activity);
			rcvBoletim.SetLayoutManager(mLayoutManager);

            // Define que a lista não será redimencionada de forma dinamica
            rcvBoletim.HasFixedSize = true;

            // Adiciona a linha de  divisão dos recyclerview
            DividerItemDecoration dividerItemDecoration = new DividerItemDecoration(Activity, LinearLayoutManager.Vertical);
			rcvBoletim.AddItemDecoration(dividerItemDecoration);

            // Instacia o adaptador e o plaga na lista
            adapter = new AdapterBoletim(new ConsultaBoletinsDTO(), Activity);
            rcvBoletim.SetAdapter(adapter);

            //Define vaiavel de controlo de carregamento
            primeiroCarregamento = true;

            //Retorna a view para ser renderizada
            return view;
        }

        #endregion

        /// <summary>
        /// Método que carrega os boletins
        /// </summary>
        private void CarregaBoletins()
        {
            // A load still running is interrupted before the new one is created, so btBoletins
            // always refers to the latest load.
            try
            {
                // Valida se o processo já está em execução
                if (btBoletins != null && btBoletins.IsActive)
                { btBoletins.Interrupt(); }

                // Cria o processo assincrono
                btBoletins = new BackgroundTask(this.Activity, true, PreExecute, RunInBackGround, PostExecute, OnCancel, OnError,
                    OnValidationException, OnCredencialException, OnPermissaoException, "", 60000);
                btBoletins.Execute();
            }
            // Não precisa capturar as intancias de Validation, Credencial e Permissao, pois elas sãoo controladas pelo
            // o OnError da tarefa em background.
            catch (ValidationException) { } 
            catch (CredencialException) { }
            catch (PermissaoException) { }
            catch (Exception ex)
            {
                // Outside production the full exception is shown. In production it is dropped
                // without a message.
                if (!StubUtilidades.AppEmProducao())
                { Mensagem.Erro(ex.ToString()); }
            }
        }

        /// <summary>
        /// Método que controla visualização dos botões de paginação
        /// </summary>
        public void VisualizacaoButtomPaginacao()
        {
            // The first-page button follows the same flag as the previous-page button, and the
            // last-page button follows the same flag as the next-page button.
            btnBefore.Visibility = StubBoletins.ExisteBefore ? ViewStates.Visible : ViewStates.Invisible;
            btnPrimeiraPagina.Visibility = StubBoletins.ExisteBefore ? ViewStates.Visible : ViewStates.Invisible;
            btnUltimaPagina.Visibility = StubBoletins.ExisteNext ? ViewStates.Visible : ViewStates.Invisible;
            btnNext.Visibility = StubBoletins.ExisteNext ? ViewStates.Visible : ViewStates.Invisible;

            // The direct page jump appears only when there are two or more pages. With zero or one
            // page it stays hidden.
            Boolean visualiza = StubBoletins.NumTotalPagina > 1;
            btnIrPagina.Visibility = visualiza ? ViewStates.Visible : ViewStates.Invisible;
            txtIrPagina.Visibility = visualiza ? ViewStates.Visible : ViewStates.Invisible;
            edtxIrPagina.Visibility = visualiza ? ViewStates.Visible : ViewStates.Invisible;
        }

        #region "  **********   Eventos da Tela    **********    "

        /// <summary>
        /// Evento click do botão de ultima pagina
        /// </summary>
        private void BtnUltimaPagina_Click(object sender, EventArgs e)
        {
            // Finaliza a paginação
            StubBoletins.FinalizaPaginacao();

            // Volta evento de visibilidade do pager
            VisualizacaoButtomPaginacao();

            // Carrega os boletins
            this.CarregaBoletins();
        }

        /// <summary>
        /// Evento click do botão de primeira pagina
        /// </summary>
        private void BtnPrimeiraPagina_Click(object sender, EventArgs e)
        {
            // Volta a paginação para o inicio
            StubBoletins.ZeraPaginacao();

            // Volta evento de visibilidade do pager
            VisualizacaoButtomPaginacao();

            // Carrega os boletins
            this.CarregaBoletins();
        }

        /// <summary>
        /// Evento click do botão de Next
        /// </summary>
        private void BtnNext_Click(object sender, EventArgs e)
        {
            // Incrementa o início da paginação
            StubBoletins.NextPagina();

            // Volta evento de visibilidade do pager
            VisualizacaoButtomPaginacao();

            // Carrega os boletins
            this.CarregaBoletins();
        }

        /// <summary>
        /// Evento click do botão de Before
        /// </summary>
        private void BtnBefore_Click(object sender, EventArgs e)
        {
            // Diminui o início da paginação
            StubBoletins.BeforePagina();

            // Volta evento de visibilidade do pager
            VisualizacaoButtomPaginacao();

            // Carrega os boletins
            this.CarregaBoletins();
        }

        /// <summary>
        /// Evento click do botão de pesquisa
        /// </summary>
        private void BtnPequisar_Click(Object sender, EventArgs e)
        {
            Utils.Interface.EscondeTeclado(this.Activity);
            numTotalRegistro = 0;
            // Zeroing the total and the page count first makes AtualizaInformacoes below clear the
            // totals and the pager while the new search runs.
            StubBoletins.CalculaNumeroDePaginas(numTotalRegistro);
            StubBoletins.ZeraPaginacao();

            // Instancia classe nescessario para uso do estado
            this.consultaBoletins = new ConsultaBoletinsDTO();

            //Ativa variaval para pesquisar total de paginas
            this.primeiroCarregamento = true;

            // This runs with the new empty ConsultaBoletinsDTO, so the list is emptied before the
            // load starts.
            this.AtualizaInformacoes();

            this.CarregaBoletins();
        }

        /// <summary>
        /// Evento click do botão que indica que o usuario quer ir para a página informada no edit
        /// </summary>
        private void BtnIrPagina_Click(object sender, EventArgs e)
        {
            // PesquisaPaginaDireto reports invalid text through ValidationException, which is
            // caught below. In that case the line that hides the keyboard is skipped. When it
            // returns false, no load is started.
            try
            {
                // Valida o conteúdo do edit de pagina e se a pesquisa precisa ir nvamente no banco
                if(StubBoletins.PesquisaPaginaDireto(edtxIrPagina.Text))
                {
                    // recarrega os boletins  
                    this.CarregaBoletins();
                }

                // Some com o teclado
                Utils.Interface.EscondeTeclado(this.Activity);
            }
            catch(ValidationException exception)
            {
                // Invalid page input is shown to the user as a dialog, not as a development error.
                Mensagem.Dialogs.AlertaSimples(this.Activity, exception.Message);
            }
            catch (Exception ex)
            {
                // Other failures are shown only outside production.
                if (!StubUtilidades.AppEmProducao())
                { Mensagem.Erro(ex.ToString()); }
            }
        }

        #endregion

        #region "  **********   Métodos da TAsk   **********    "

        /// <summary>
        /// Evento erro
        /// </summary>
        private void OnError(string msg)
        {
            // In production the error message is discarded and nothing is shown.
            if (!StubUtilidades.AppEmProducao())
            {
                // Exibe o erro
                this.Activity.RunOnUiThread(() =>
                { Mensagem.Aviso(msg); });
            }
        }

        /// <summary>
        /// Evento de exibição de mensagem de aviso
        /// </summary>
        private void OnValidationException(String msg)
        {
            // Exibe o erro
            this.Activity.RunOnUiThread(() =>
            {
                Mensagem.Dialogs.AlertaSimples(this.Activity, msg);
                // The pager is redrawn from the current StubBoletins state together with the
                // alert.
                VisualizacaoButtomPaginacao();
            });
        }

        /// <summary>
        /// Evento de exibição de mensagem de permissão
        /// </summary>
        private void OnPermissaoException(String msg)
        {
            // Exibe o erro
            this.Activity.RunOnUiThread(() =>
            {
                Mensagem.Dialogs.AlertaSimples(this.Activity, msg);
                // The pager is redrawn from the current StubBoletins state together with the
                // alert.
                VisualizacaoButtomPaginacao();
            });
        }

        /// <summary>
        /// Evento de exibição de mensagem de erro de credencial
        /// </summary>
        private void OnCredencialException(String msg)
        {
            // Exibe o erro
            this.LogOff(msg);
        }

        /// <summary>
        /// Método que executa em segundo plano
        /// </summary>
        private void RunInBackGround(CancellationToken obj)
        {
            // Verifica se é o primeiro carregamento
            if (this.primeiroCarregamento)
            {
                // Consulta a quantidade de boletins
                numTotalRegistro = StubBoletins.ConsultaQuantidadeBoletins(this.filtro);
            }

            // Calcula o número de páginas
            StubBoletins.CalculaNumeroDePaginas(numTotalRegistro);

            // Carega o estado da página
            if (numTotalRegistro > 0)
            {
                // Salva o estado da consulta de boletins
                this.consultaBoletins = StubBoletins.ConsultaBoletins(this.filtro);
            }
            else
            { this.consultaBoletins = new ConsultaBoletinsDTO(); }
        }

        /// <summary>
        /// Método que executa após o termino
        /// </summary>
        private void PostExecute()
        {
            // The task's callbacks are posted to the UI thread because they change views.
            this.Activity.RunOnUiThread(() =>
            {
                this.AtualizaInformacoes();
                // primeiroCarregamento is cleared only here, after the screen is refreshed. Until
                // a load reaches PostExecute, the next load still queries the count again and
                // PreExecute still resets the pagination.
                this.primeiroCarregamento = false;
            });
        }

        /// <summary>
        /// Evento de camcelamento
        /// </summary>
        private void OnCancel()
        {
            this.Activity.RunOnUiThread(() =>
            {
                // The text comes from resources, which requires the fragment to still be attached.
                Mensagem.Aviso(GetString(Resource.String.msg_OperacaoCancelada));
            });
        }

        /// <summary>
        /// Método que executa antes do metodo principal
        /// </summary>
        private void PreExecute()
        {
            // The filter is rebuilt from the fields on every load, including page navigation.
            // Paging therefore uses whatever text the fields hold now, even if Pesquisar was not
            // pressed again.
            this.filtro = new FiltroBoletinsDTO(edtxMesAno.Text, edtxChamado.Text, edtxNomePaciente.Text);

            // Only the first load after a search resets the pagination. Page navigation keeps the
            // position set by StubBoletins.
            if (this.primeiroCarregamento)
            {
                StubBoletins.ZeraPaginacao();
            }
        }

        #endregion

        #region "  **********   Métodos auxiliares   **********    "

        /// <summary>
        /// Atualiza as informações
        /// </summary>
        private void AtualizaInformacoes()
        {
            // Repassa os dados para o adaptador
            adapter.AtualizaLista(consultaBoletins, Activity);

            // Atualiza os campos da parte baixa da tela
            this.txTotalBoletins.Text = numTotalRegistro.ToString();
            // Both values come from StubBoletins state, which CalculaNumeroDePaginas updated for
            // this load.
            this.txTotalPaginas.Text = StubBoletins.NumTotalPagina.ToString();
            this.txPaginaAtual.Text = StubBoletins.PaginaAtual.ToString();

            // Trata evento de visibilidade do pager
            VisualizacaoButtomPaginacao();
        }

        /// <summary>
        /// Método que controla o logoff
        /// </summary>
        private void LogOff(string msg)
        {
            // The credentials are cleared first, then the screen is replaced by the login
            // fragment. The login fragment receives the message to display.
            StubCredencial.Logoff();
            // The fragment swap is posted to the UI thread because this can be reached from a task
            // callback.
            this.Activity.RunOnUiThread(() => Utils.Interface.FragmentHandlers.ResolveChamadaFragment(this.Activity, Resource.Id.mainContainer,
                                                                                new LoginFragment(msg), Resource.String.char_empty, LoginFragment.TAG));
        }

        #endregion
    }
}
