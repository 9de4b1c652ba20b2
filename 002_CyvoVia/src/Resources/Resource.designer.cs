// Xamarin.Android resource ids of the app (Resources/), in aapt's numbering: 0x7F<type><entry>, entries in
// name order per type. Kept by hand with the XML files; title_session_relatorios = 0x7F0C0088 (2131493000).
namespace CyvoVia
{
	public partial class Resource
	{
		public partial class Animation
		{
			public const int animation_fade_in = 2130771968;
		}

		public partial class Color
		{
			public const int colorAccentOpacity = 2131034112;
			public const int colorPrimaryDark = 2131034113;
		}

		public partial class Drawable
		{
			public const int icon_ambulancia_azul = 2131165184;
			public const int icon_ambulancia_preto = 2131165185;
			public const int icon_ambulancia_verde = 2131165186;
			public const int icon_ambulancia_vermelho = 2131165187;
			public const int icon_checkin = 2131165188;
		}

		public partial class Id
		{
			public const int EquipesMapa = 2131361792;
			public const int RegulacaoList = 2131361793;
			public const int boletim_fragment_btnBefore = 2131361794;
			public const int boletim_fragment_btnIrPagina = 2131361795;
			public const int boletim_fragment_btnNext = 2131361796;
			public const int boletim_fragment_btnPesquisar = 2131361797;
			public const int boletim_fragment_btnPrimeiraPagina = 2131361798;
			public const int boletim_fragment_btnUltimaPagina = 2131361799;
			public const int boletim_fragment_edtxChamado = 2131361800;
			public const int boletim_fragment_edtxMesAno = 2131361801;
			public const int boletim_fragment_edtxNomePaciente = 2131361802;
			public const int boletim_fragment_rcvBoletim = 2131361803;
			public const int boletim_fragment_txPaginaAtual = 2131361804;
			public const int boletim_fragment_txTotalBoletins = 2131361805;
			public const int boletim_fragment_txTotalPaginas = 2131361806;
			public const int boletim_fragment_txtIrPagina = 2131361807;
			public const int btnGravidade = 2131361808;
			public const int btnItem = 2131361809;
			public const int btnMotivoChamado = 2131361810;
			public const int btnPesquisar = 2131361811;
			public const int btnRefresh = 2131361812;
			public const int btnSexo = 2131361813;
			public const int btnTipoEquipe = 2131361814;
			public const int btnTipoSocorro = 2131361815;
			public const int cbFiltro = 2131361816;
			public const int chartView = 2131361817;
			public const int chart_view_home = 2131361818;
			public const int checkBoxLembrar = 2131361819;
			public const int checkRegioesNovo = 2131361820;
			public const int checkServicosNovo = 2131361821;
			public const int checkTodasRegioes = 2131361822;
			public const int checkTodosServicos = 2131361823;
			public const int cmdAmbulancias = 2131361824;
			public const int cmdAtendimentos = 2131361825;
			public const int cmdBoletins = 2131361826;
			public const int cmdFiltro = 2131361827;
			public const int cmdFiltroEquipes = 2131361828;
			public const int cmdFiltroListagem = 2131361829;
			public const int cmdLogin = 2131361830;
			public const int cmdLogout = 2131361831;
			public const int cmdNao = 2131361832;
			public const int cmdOk = 2131361833;
			public const int cmdRegulacao = 2131361834;
			public const int cmdRelatorios = 2131361835;
			public const int cmdSim = 2131361836;
			public const int editTextPass = 2131361837;
			public const int editTextUser = 2131361838;
			public const int edtxMesAno = 2131361839;
			public const int filtro_acessos_fragment_OK = 2131361840;
			public const int fragment_boletim_edtxIrPagina = 2131361841;
			public const int imgBtnRefreshAtendimentos = 2131361842;
			public const int imgcmdRefresh = 2131361843;
			public const int lPopupInformacaoAmbulancia = 2131361844;
			public const int lPopupInformacaoDestino = 2131361845;
			public const int lPopupInformacaoEvento = 2131361846;
			public const int lPopupInformacaoTripulacao = 2131361847;
			public const int lchartAtendimentos = 2131361848;
			public const int linearLayoutTodasRegioes = 2131361849;
			public const int llBoletimPaciente = 2131361850;
			public const int llChamado = 2131361851;
			public const int llDecisoes = 2131361852;
			public const int llDecisoesGeral = 2131361853;
			public const int llFiltros = 2131361854;
			public const int llFiltrosAtivados = 2131361855;
			public const int llMissoesEnviadas = 2131361856;
			public const int llMissoesEnviadasBtn = 2131361857;
			public const int llNomePaciente = 2131361858;
			public const int llPosicaoAtendimento = 2131361859;
			public const int llQueixo = 2131361860;
			public const int llRegioesEServicos = 2131361861;
			public const int llSexoIdade = 2131361862;
			public const int llSituacao = 2131361863;
			public const int llTipoChamado = 2131361864;
			public const int llTipoEquipe = 2131361865;
			public const int lnMenu = 2131361866;
			public const int mainContainer = 2131361867;
			public const int rGroup_regiao = 2131361868;
			public const int rGroup_servico = 2131361869;
			public const int radioButtonAtendimentoAtendimentos = 2131361870;
			public const int radioButtonRegulacaoAtendimentos = 2131361871;
			public const int radioSocorro = 2131361872;
			public const int radioTransporte = 2131361873;
			public const int rcvNomePaciente = 2131361874;
			public const int rcvRanking = 2131361875;
			public const int rcvRelDecisao = 2131361876;
			public const int rcvRelatorio = 2131361877;
			public const int recyclerview_posicaoAtendimento = 2131361878;
			public const int svEquipe = 2131361879;
			public const int textView_regiao = 2131361880;
			public const int textView_servico = 2131361881;
			public const int txtAcionamento = 2131361882;
			public const int txtAgente = 2131361883;
			public const int txtAtendidas = 2131361884;
			public const int txtChamado = 2131361885;
			public const int txtCidade = 2131361886;
			public const int txtCodigo = 2131361887;
			public const int txtEquipe = 2131361888;
			public const int txtEquipes = 2131361889;
			public const int txtEstacao = 2131361890;
			public const int txtHora = 2131361891;
			public const int txtHorario = 2131361892;
			public const int txtIdade = 2131361893;
			public const int txtLogado = 2131361894;
			public const int txtMesAno = 2131361895;
			public const int txtNome = 2131361896;
			public const int txtNomePaciente = 2131361897;
			public const int txtNomeTipoEquipe = 2131361898;
			public const int txtNomeTipoSocorro = 2131361899;
			public const int txtNome_MotivoCH = 2131361900;
			public const int txtNome_Sexo = 2131361901;
			public const int txtPaciente = 2131361902;
			public const int txtPercentual = 2131361903;
			public const int txtPercentualTipoEquipe = 2131361904;
			public const int txtPercentualTipoSocorro = 2131361905;
			public const int txtPercentual_MotivoCH = 2131361906;
			public const int txtPercentual_Sexo = 2131361907;
			public const int txtQueixa = 2131361908;
			public const int txtRamal = 2131361909;
			public const int txtRegiao = 2131361910;
			public const int txtSemPosicaoAtendimento = 2131361911;
			public const int txtServicoMenu = 2131361912;
			public const int txtSexo = 2131361913;
			public const int txtSituacao = 2131361914;
			public const int txtTelefone = 2131361915;
			public const int txtTempo = 2131361916;
			public const int txtTempoTotal = 2131361917;
			public const int txtTempoUltimaAtendida = 2131361918;
			public const int txtTipoChamado = 2131361919;
			public const int txtTipoEquipe = 2131361920;
			public const int txtTitulo = 2131361921;
			public const int txtTotal = 2131361922;
			public const int txtUsuario = 2131361923;
		}

		public partial class Layout
		{
			public const int activity_main = 2131427328;
			public const int adapter_boletim = 2131427329;
			public const int ambulancias_custom_filtro = 2131427330;
			public const int ambulancias_filtro_item = 2131427331;
			public const int ambulancias_filtro_screen = 2131427332;
			public const int ambulancias_filtros_header = 2131427333;
			public const int ambulancias_fragment = 2131427334;
			public const int boletim = 2131427335;
			public const int consulta_acessos_filtros = 2131427336;
			public const int custom_info_window = 2131427337;
			public const int dialog_nome_paciente = 2131427338;
			public const int fragment_atendimentos = 2131427339;
			public const int FragmentRelatorioDecisao = 2131427340;
			public const int item_posicao_atendimento = 2131427341;
			public const int item_regulacao = 2131427342;
			public const int item_regulacao_nome_paciente = 2131427343;
			public const int item_rel_decisao = 2131427344;
			public const int item_rel_sexo = 2131427345;
			public const int item_rel_tipo_equipe = 2131427346;
			public const int layout_login = 2131427347;
			public const int layout_logout = 2131427348;
			public const int layout_menu = 2131427349;
			public const int layout_regulacao_detalhes = 2131427350;
			public const int layout_relatorio = 2131427351;
			public const int layout_relatorio_tipo_socorro = 2131427352;
			public const int RegulacaoFragment = 2131427353;
			public const int relgravidadecard_view = 2131427354;
			public const int relmotivochcard_view = 2131427355;
			public const int tela_ranking = 2131427356;
		}

		public partial class String
		{
			public const int BackgroundTaskErroNoCancelamento = 2131492864;
			public const int ErroCarregarDados = 2131492865;
			public const int ambulancias_filtro_situacao = 2131492866;
			public const int ambulancias_filtro_tipo_chamado = 2131492867;
			public const int ambulancias_filtro_tipo_equipe = 2131492868;
			public const int app_name = 2131492869;
			public const int cancelado = 2131492870;
			public const int canceladoPeloUsuario = 2131492871;
			public const int char_empty = 2131492872;
			public const int msg_OperacaoCancelada = 2131492873;
			public const int relatorio_mes_equipe = 2131492874;
			public const int relatorio_mes_gravidade = 2131492875;
			public const int relatorio_mes_motivoCH = 2131492876;
			public const int title_fragment_boletim = 2131492877;
			public const int title_session_ambulancias = 2131492878;
			public const int title_session_atendimentos = 2131492879;
			public const int title_session_consulta_filtro = 2131492880;
			public const int title_session_login = 2131492881;
			public const int title_session_logout = 2131492882;
			public const int title_session_main = 2131492883;
			public const int title_session_regulacao = 2131492884;
			public const int title_session_relatorios = 2131493000; // 0x7F0C0088
			public const int tituloRelatorioSexo = 2131493001;
			public const int tituloRelatorioTipoSocorro = 2131493002;
		}
	}
}
