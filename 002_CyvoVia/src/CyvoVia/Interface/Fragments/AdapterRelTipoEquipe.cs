/*
 * Lists report rows grouped by team type, each drawn with its name, percentage and RGB colour, and
 * gives every row a button that opens the team report for that team type. The static filtro, set
 * by the constructor, is the base a click builds on: the click sets EquipeMedicalizada to the
 * row's Codigo, stores the new filter back in filtro and pushes RelEquipeFragment onto
 * mainContainer. The activity the listeners receive is supplied only through AtualizaLista.
 */
using System.Linq;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SELDEBEXGestaoCore.DTO;

namespace CyvoVia.Interface.Fragments
{
    /// <summary>
    /// Finds the three row views once per inflated row, so binding only assigns text, colour and a
    /// listener.
    /// </summary>
    class RelTipoEquipeViewHolder : RecyclerView.ViewHolder
    {
        public TextView txtNome { get; set; }
        public TextView txtPercentual { get; set; }
        public Button btnEquipe { get; set; }
        public RelTipoEquipeViewHolder(View itemView) : base(itemView)
        {
            txtNome = itemView.FindViewById<TextView>(Resource.Id.txtNomeTipoEquipe);
            txtPercentual = itemView.FindViewById<TextView>(Resource.Id.txtPercentualTipoEquipe);
            btnEquipe = itemView.FindViewById<Button>(Resource.Id.btnItem);
        }
    }
    public class AdapterRelTipoEquipe : RecyclerView.Adapter
    {
        List<ItemRelatorioDTO> lItensRelTipoEquipe = new List<ItemRelatorioDTO>();
        private Activity ma;
        public static FiltroRelatorioDTO filtro;
        public AdapterRelTipoEquipe(List<ItemRelatorioDTO> itensRelTipoEquipe, FiltroRelatorioDTO _filtro)
        {
            lItensRelTipoEquipe = itensRelTipoEquipe;
            filtro = _filtro;
        }

        public override int ItemCount => lItensRelTipoEquipe.Count();

        /// <summary>
        /// NotifyDataSetChanged rebinds every visible row, so the listeners created during that
        /// rebind carry the activity passed here.
        /// </summary>
        public void AtualizaLista(List<ItemRelatorioDTO> itensRelTipoEquipe, Activity ma)
        {
            this.lItensRelTipoEquipe = itensRelTipoEquipe;
            this.ma = ma;
            NotifyDataSetChanged();
        }
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = holder as RelTipoEquipeViewHolder;
            item.txtNome.Text = lItensRelTipoEquipe[position].Nome;
            item.txtPercentual.Text = lItensRelTipoEquipe[position].GetPercentualComValor();
            Color cor = new Color(lItensRelTipoEquipe[position].CorR, lItensRelTipoEquipe[position].CorG, lItensRelTipoEquipe[position].CorB);
            item.txtNome.SetTextColor(cor);
            item.txtPercentual.SetTextColor(cor);
            // Unlike the sex report rows, the button is wired whatever the row's Valor, including
            // 0.
            item.btnEquipe.SetOnClickListener(new ClickListener(lItensRelTipoEquipe[position], ma));
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).
                        Inflate(Resource.Layout.item_rel_tipo_equipe, parent, false);
            return new RelTipoEquipeViewHolder(itemView);
        }
        #region Botoes
        class ClickListener : Java.Lang.Object, View.IOnClickListener
        {
            ItemRelatorioDTO info;
            Activity ma;
            public ClickListener(ItemRelatorioDTO _info, Activity _ma)
            {
                info = _info;
                ma = _ma;
            }
            public void OnClick(View v)
            {
                // The stored filter is static, so a later click builds on the filter left by the
                // previous one; its EquipeMedicalizada is then overwritten with the new row's
                // Codigo.
                filtro = new FiltroRelatorioDTO(filtro) { EquipeMedicalizada = info.Codigo };
                Utils.Interface.FragmentHandlers.EmpilharFragment(ma, Resource.Id.mainContainer, new RelEquipeFragment(filtro), Resource.String.title_session_relatorios, RelEquipeFragment.TAG);
            }
        }
        #endregion
    }
}
