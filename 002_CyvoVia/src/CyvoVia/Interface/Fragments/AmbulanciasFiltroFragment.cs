/*
 * Builds an Android filter screen for ambulance teams with three groups of checkboxes: team
 * situation, team type and call type. Each checkbox starts checked if its code is in the active
 * filter held in StubEquipes.FiltroAtivados. OnCreateView inflates the layout and calls
 * LoadScreenControls, which adds one shared header view and then fills it through PopulaFiltros.
 * For each group, GeraHeaderGrupo must run before GeraCheckBox, because it assigns the
 * LinearLayout field the checkboxes are added to. Pressing OK rebuilds the three active arrays
 * from the checked boxes, then removes the fragment and sends a broadcast.
 */
using System.Collections.Generic;
using System.Linq;
using Java.Lang;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Utils.Enums;
using CyvoVia.FacadeStub;
using Utils;

namespace CyvoVia.Interface.Fragments
{
    /// brief Filtro Fragment class
    /// <summary> 
    /// Filtro Fragment class 
    /// </summary> 
    public class AmbulanciasFiltroFragment : Fragment
    {
        public const string TAG = "AmbulanciasFiltro";

        #region Variáveis de instância
        private View view;
        private View header;
        private View filtro;

        /// <summary>
        /// The three group containers below stay null until GeraHeaderGrupo looks them up inside
        /// the header view.
        /// </summary>
        private LinearLayout llFiltros;
        private LinearLayout llSituacao;
        private LinearLayout llTipoEquipe;
        private LinearLayout llTipoChamado;

        private Button cmdOk;
        /// <summary>
        /// Collects every checkbox GeraCheckBox creates, across all groups, in creation order;
        /// ResolveFiltro reads the checked state from this list.
        /// </summary>
        List<CheckBox> lCbFiltros = new List<CheckBox>();
        #endregion

        #region Construtores		
        public AmbulanciasFiltroFragment () { }
        #endregion

        #region Metodos Herdados
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // The layout is inflated without a parent; the returned view becomes the fragment's
            // content.
            this.view = inflater.Inflate(Resource.Layout.ambulancias_filtro_screen, null);

            LoadScreenControls();
            
            return view;
        }
        #endregion

        #region Metodos privados

        /// <summary>
        /// Método Responsavel por carregar os controles da Tela
        /// </summary>
        private void LoadScreenControls()
        {
            // Outer container the header view is appended to.
            this.llFiltros = view.FindViewById<LinearLayout>(Resource.Id.llFiltros);

            /* Dinamically add Filter */
            header = this.Activity.LayoutInflater.Inflate(Resource.Layout.ambulancias_filtros_header, null);
            filtro = this.Activity.LayoutInflater.Inflate(Resource.Layout.ambulancias_filtro_item, null);
            /* Header */
            llFiltros.AddView(header);

            // Needs header to be already inflated, since GeraHeaderGrupo takes its labels and
            // group containers from it.
            PopulaFiltros();

            this.cmdOk = view.FindViewById<Button>(Resource.Id.cmdOk);
            this.cmdOk.Click += this.CmdOk_Click;
        }

        private void PopulaFiltros()
        {
            GeraHeaderGrupo(eTipoFiltroEquipe.SITUACAO_EQUIPE);
            // The codes in StubEquipes.Filtro decide which checkboxes appear in each group and in
            // what order.
            foreach (int value in StubEquipes.Filtro.SituacaoEquipe)
            {
                GeraCheckBox(eTipoFiltroEquipe.SITUACAO_EQUIPE, value);
            }
            
            GeraHeaderGrupo(eTipoFiltroEquipe.TIPO_EQUIPE);
            foreach (int value in StubEquipes.Filtro.TipoEquipe)
            {
                GeraCheckBox(eTipoFiltroEquipe.TIPO_EQUIPE, value);
            }
            
            
            GeraHeaderGrupo(eTipoFiltroEquipe.TIPO_CHAMADO);
            foreach (int value in StubEquipes.Filtro.TipoChamado)
            {
                GeraCheckBox(eTipoFiltroEquipe.TIPO_CHAMADO, value);
            }
        }

        /// <summary>
        /// Gera a caixa de check de acordo com informado pelo usuario 
        /// </summary>
        /// <param name="iGrupo">Lista de filtros</param>
        /// <param name="codigo">Valor agregado a checkbox</param>
        private void GeraCheckBox(eTipoFiltroEquipe iGrupo, int codigo)
        {
            /* Dinamically add Filter */
            var NFiltro = this.Activity.LayoutInflater.Inflate(Resource.Layout.ambulancias_filtro_item, null);
            var cbFiltro = NFiltro.FindViewById<CheckBox>(Resource.Id.cbFiltro);
            // The label is the NomeLongo of the entry in StubEquipes.FiltrosEquipes for this group
            // whose Codigo equals the code, so every listed code needs a matching entry there.
            cbFiltro.Text = StubEquipes.FiltrosEquipes[iGrupo].Find(l => l.Codigo == codigo).NomeLongo;
            // Encodes group and code so ResolveFiltro can recover both; a group with integer value
            // 1 and code 7 gives the tag "1#7".
            cbFiltro.Tag = string.Format("{0}#{1}", (int)iGrupo, codigo);
            // Jumps the drawable straight to its new state, so the check mark shows at once
            // instead of animating.
            cbFiltro.CheckedChange += delegate(object o, CompoundButton.CheckedChangeEventArgs e) {
                ((CheckBox)o).JumpDrawablesToCurrentState();
            };
            // The box's initial state comes from the active filter arrays; a group other than
            // these three gets no container, but the box is still added to lCbFiltros.
            switch (iGrupo)
            {
                case eTipoFiltroEquipe.SITUACAO_EQUIPE:
                    cbFiltro.Checked = StubEquipes.FiltroAtivados.SituacaoEquipe.Contains(codigo);
                    llSituacao.AddView(NFiltro);
                    break;
                case eTipoFiltroEquipe.TIPO_EQUIPE:
                    cbFiltro.Checked = StubEquipes.FiltroAtivados.TipoEquipe.Contains(codigo);
                    llTipoEquipe.AddView(NFiltro);
                    break;
                case eTipoFiltroEquipe.TIPO_CHAMADO:
                    cbFiltro.Checked = StubEquipes.FiltroAtivados.TipoChamado.Contains(codigo);
                    llTipoChamado.AddView(NFiltro);
                    break;
            }
            lCbFiltros.Add (cbFiltro);
        }

        /// <summary>
        /// Gera Header de grupos para checkbox
        /// </summary>
        /// <param name="iGrupo">Filto a ser analisado</param>
        private void GeraHeaderGrupo(eTipoFiltroEquipe iGrupo)
        {
            // Sets the group's title text and stores the group's container for the GeraCheckBox
            // calls that follow; any other group value changes nothing.
            switch (iGrupo)
            {
                case eTipoFiltroEquipe.SITUACAO_EQUIPE:
                    header.FindViewById<TextView>(Resource.Id.txtSituacao).Text = GetString(Resource.String.ambulancias_filtro_situacao);
                    llSituacao = header.FindViewById<LinearLayout>(Resource.Id.llSituacao);
                    break;
                case eTipoFiltroEquipe.TIPO_EQUIPE:
                    header.FindViewById<TextView>(Resource.Id.txtTipoEquipe).Text = GetString(Resource.String.ambulancias_filtro_tipo_equipe);
                    llTipoEquipe = header.FindViewById<LinearLayout>(Resource.Id.llTipoEquipe);
                    break;
                case eTipoFiltroEquipe.TIPO_CHAMADO:
                    header.FindViewById<TextView>(Resource.Id.txtTipoChamado).Text = GetString(Resource.String.ambulancias_filtro_tipo_chamado);
                    llTipoChamado = header.FindViewById<LinearLayout>(Resource.Id.llTipoChamado);
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Método responsavel por inicializar as ações do botão de busca
        /// </summary>
        void CmdOk_Click(object sender, System.EventArgs e)
        {
            // The active filter is written before the fragment is removed and the broadcast is
            // sent.
            ResolveFiltro();
            VoltaTelaAnterior();
        }

        void ResolveFiltro()
        {
            // All three keys are created up front, so a group with no checked boxes still ends up
            // with an empty array, and every tag made by GeraCheckBox finds its list.
            Dictionary<eTipoFiltroEquipe, List<int>> lRetorno = new Dictionary<eTipoFiltroEquipe, List<int>>();
            lRetorno.Add(eTipoFiltroEquipe.SITUACAO_EQUIPE, new List<int>());
            lRetorno.Add(eTipoFiltroEquipe.TIPO_CHAMADO, new List<int>());
            lRetorno.Add(eTipoFiltroEquipe.TIPO_EQUIPE, new List<int>());
            
            foreach(CheckBox cb in lCbFiltros.Where(l => l.Checked))
            {
                // Splits the tag back into group and code, for example "1#7" gives [1, 7].
                var listInt = ((string)cb.Tag).Split('#').Select(int.Parse).ToArray();
                lRetorno[(eTipoFiltroEquipe)listInt[0]].Add(listInt[1]);
            }
            // Each active array is replaced completely, in checkbox creation order; unchecking
            // every box in a group leaves an empty array rather than keeping older values.
            StubEquipes.FiltroAtivados.SituacaoEquipe = lRetorno[eTipoFiltroEquipe.SITUACAO_EQUIPE].ToArray();
            StubEquipes.FiltroAtivados.TipoEquipe = lRetorno[eTipoFiltroEquipe.TIPO_EQUIPE].ToArray();
            StubEquipes.FiltroAtivados.TipoChamado = lRetorno[eTipoFiltroEquipe.TIPO_CHAMADO].ToArray();
        }

        /// <summary>
        /// Método responsavel por retornar para a tela de busca
        /// </summary>
        void VoltaTelaAnterior()
        {
            // Removes this fragment through the activity, then sends the broadcast with the value
            // 5.
            global::Utils.Interface.FragmentHandlers.RetirarFragment(this.Activity);
            Ferramentas.EnviaBroadcast(5);
        }


        #endregion
    }
}
