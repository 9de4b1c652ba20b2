/*
 * Shows the details of one patient in a call: the call code, the patient's name, sex and age, the
 * complaint, and one line per recorded decision. The data arrives through the three-argument
 * constructor and is saved to the instance bundle as JSON. A fragment recreated through the
 * parameterless constructor therefore reads the data back in OnCreate, before the view is built.
 * Building the view sends a RegulacaoDetalheFragment broadcast with true, and OnDestroy sends the
 * same broadcast with false.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using SELDEBEXGestaoCore.DTO;

namespace CyvoVia.Interface.Fragments
{
    public class RegulacaoDetalhesFragment : Fragment
    {
        public const string TAG = "RegulacaoDetalhes";
        private View view;

        private TextView txtChamado;
        private TextView txtPaciente;
        private TextView txtSexo;
        private TextView txtIdade;
        private TextView txtQueixa;
        private TextView txtEquipes;
        private TextView txtSituacao;
        private TextView txtHorario;
        private TextView txtTempo;
        private TextView txtAcionamento;
        private TextView txtRegiao;
        private LinearLayout llSexoIdade;
        private LinearLayout llQueixo;
        private LinearLayout llDecisoesGeral;
        private LinearLayout llDecisoes;
        private LinearLayout llNomePaciente;

        private DetalhesChamadoDTO detalhesChamado;
        private InfoChamadoDTO infoChamado;
        /// <summary>
        /// Index of the shown patient in detalhesChamado.Pacientes. It must be within that list's
        /// range, because LoadScreen indexes the list with it directly.
        /// </summary>
        private int posicaoPaciente;

        public RegulacaoDetalhesFragment() : base()
        {
        }

        public RegulacaoDetalhesFragment(InfoChamadoDTO _infoChamado, DetalhesChamadoDTO _infoDetalheChamado, int _posicaoPaciente)
        {
            detalhesChamado = _infoDetalheChamado;
            posicaoPaciente = _posicaoPaciente;
            infoChamado = _infoChamado;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Null on first creation, when the constructor arguments are used. Otherwise the three
            // values written by OnSaveInstanceState replace them, read back under the same keys.
            if (savedInstanceState != null)
            {
                infoChamado = JsonConvert.DeserializeObject<InfoChamadoDTO>(savedInstanceState.GetString("infoChamado"));
                detalhesChamado = JsonConvert.DeserializeObject<DetalhesChamadoDTO>(savedInstanceState.GetString("detalhesChamado"));
                posicaoPaciente = savedInstanceState.GetInt("posicaoPaciente");
            }
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            // Both objects are stored as JSON strings under the keys OnCreate reads.
            outState.PutString("infoChamado", JsonConvert.SerializeObject(infoChamado));
            outState.PutString("detalhesChamado", JsonConvert.SerializeObject(detalhesChamado));
            outState.PutInt("posicaoPaciente", posicaoPaciente);
            base.OnSaveInstanceState(outState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            view = inflater.Inflate(Resource.Layout.layout_regulacao_detalhes, null);

            LoadScreen();

            return view;
        }


        public void LoadScreen()
        {        
            txtChamado = view.FindViewById<TextView>(Resource.Id.txtChamado);
            txtEquipes = view.FindViewById<TextView>(Resource.Id.txtEquipes);
            txtSituacao = view.FindViewById<TextView>(Resource.Id.txtSituacao);
            txtHorario = view.FindViewById<TextView>(Resource.Id.txtHorario);
            txtTempo = view.FindViewById<TextView>(Resource.Id.txtTempo);
            txtAcionamento = view.FindViewById<TextView>(Resource.Id.txtAcionamento);
            txtRegiao = view.FindViewById<TextView>(Resource.Id.txtRegiao);
            llSexoIdade = view.FindViewById<LinearLayout>(Resource.Id.llSexoIdade);
            llQueixo = view.FindViewById<LinearLayout>(Resource.Id.llQueixo);
            llDecisoes = view.FindViewById<LinearLayout>(Resource.Id.llDecisoes);
            llDecisoesGeral = view.FindViewById<LinearLayout>(Resource.Id.llDecisoesGeral);
            llNomePaciente = view.FindViewById<LinearLayout>(Resource.Id.llNomePaciente);
            txtChamado.Text = infoChamado?.Codigo.ToString();
            txtPaciente = view.FindViewById<TextView>(Resource.Id.txtPaciente);
            txtSexo = view.FindViewById<TextView>(Resource.Id.txtSexo);
            txtIdade = view.FindViewById<TextView>(Resource.Id.txtIdade);
            txtQueixa = view.FindViewById<TextView>(Resource.Id.txtQueixa);

            // Each field gets null text when the details or the patient entry are null; the age is
            // converted only when Anos has a value.
            txtPaciente.Text = detalhesChamado?.Pacientes[posicaoPaciente]?.Nome;
            txtSexo.Text = detalhesChamado?.Pacientes[posicaoPaciente]?.Sexo;
            txtIdade.Text = detalhesChamado?.Pacientes[posicaoPaciente]?.Anos?.ToString();
            // With no call description the label reads just "Queixa: ", because concatenating null
            // adds nothing.
            txtQueixa.Text = "Queixa: " + detalhesChamado?.Chamado?.Descricao;

            // Trecho de código responsável por exibir todas as decisões, será colocado no textView;
            if (detalhesChamado.Pacientes[posicaoPaciente]?.Decisoes != null)
            {
                // The decision area is shown only when the patient has a Decisoes collection. Each
                // decision gets its own TextView in black with 16 dip text and 15 pixels of bottom
                // padding, added in collection order.
                llDecisoes.Visibility = ViewStates.Visible;
                foreach (var decisao in detalhesChamado.Pacientes[posicaoPaciente]?.Decisoes)
                {
                    TextView txtDecisao = new TextView(Activity);
                    txtDecisao.Text = decisao.ToString();
                    txtDecisao.SetTextColor(Color.Black);
                    txtDecisao.SetTextSize(Android.Util.ComplexUnitType.Dip, 16);
                    txtDecisao.SetPadding(0, 0, 0, 15);
                    llDecisoes.AddView(txtDecisao);
                }
            }
            // Sent once the screen is filled; OnDestroy sends the matching false.
            Utils.Ferramentas.EnviaBroadcast(SELDEBEXGestaoCore.Utils.Enums.Broadcast.RegulacaoDetalheFragment, true);
        }
        public override void OnDestroy()
        {
            Utils.Ferramentas.EnviaBroadcast(SELDEBEXGestaoCore.Utils.Enums.Broadcast.RegulacaoDetalheFragment, false);
            base.OnDestroy();
        }
    }
}
