/*
 * Binds one report row per ItemRelatorioDTO in a RecyclerView, drawing the name and percentage in
 * the item's own RGB colour. For rows with a nonzero Valor it wires two buttons that open the
 * gravidade or tipo de socorro report for that row. The static filtro, set by the constructor, is
 * the base each click builds on: the click sets Sexo to the row's Codigo, stores the result back
 * in filtro and pushes the matching fragment onto mainContainer. Because filtro is static, every
 * instance of this adapter reads and writes the same value.
 */
using System.Linq;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SELDEBEXGestaoCore.DTO;
using CyvoVia.EnumsDroid;

namespace CyvoVia.Interface.Fragments
{
    public class AdapterRelSexo : RecyclerView.Adapter
    {
        /// <summary>
        /// Replaced wholesale by the constructor and by AtualizaLista; the adapter only reads it
        /// while binding.
        /// </summary>
        List<ItemRelatorioDTO> lItensRelSexo = new List<ItemRelatorioDTO>();
        private Activity ma;
        private EnumTipoEventoMotivoCH enumTipoTela;
        public static FiltroRelatorioDTO filtro;
        public AdapterRelSexo(List<ItemRelatorioDTO> itensRelSexo, Activity ma, EnumTipoEventoMotivoCH enumTipoTela, FiltroRelatorioDTO _filtro)
        {
            lItensRelSexo = itensRelSexo;
            this.ma = ma;
            this.enumTipoTela = enumTipoTela;
            filtro = _filtro;
        }

        public override int ItemCount => lItensRelSexo.Count();

        /// <summary>
        /// Swaps in a new list and activity; NotifyDataSetChanged makes every visible row rebind,
        /// so the click listeners are rebuilt with the new activity.
        /// </summary>
        public void AtualizaLista(List<ItemRelatorioDTO> itensRelSexo, Activity ma)
        {
            this.lItensRelSexo = itensRelSexo;
            this.ma = ma;
            NotifyDataSetChanged();
        }
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = holder as RelSexoViewHolder;
            item.txtNome.Text = lItensRelSexo[position].Nome;
            item.txtPercentual.Text = lItensRelSexo[position].GetPercentualComValor();
            Color cor = new Color(lItensRelSexo[position].CorR, lItensRelSexo[position].CorG, lItensRelSexo[position].CorB);
            item.txtNome.SetTextColor(cor);
            item.txtPercentual.SetTextColor(cor);
            // A row with Valor 0 has nothing to drill into, so both buttons are hidden; Invisible
            // rather than Gone keeps their space in the row layout.
            if (lItensRelSexo[position].Valor == 0)
            {
                item.btnGravidade.Visibility = ViewStates.Invisible;
                item.btnTipoSocorro.Visibility = ViewStates.Invisible;
            }
            else
            {
                item.btnGravidade.Visibility = ViewStates.Visible;
                item.btnTipoSocorro.Visibility = ViewStates.Visible;
                // A new listener is set at every bind, replacing the one left from the row this
                // recycled view showed before; each listener holds this row's item and a fixed
                // report type.
                item.btnGravidade.SetOnClickListener(new ClickListener(lItensRelSexo[position], ma, EnumTipoEventoMotivoCH.gravidade));
                item.btnTipoSocorro.SetOnClickListener(new ClickListener(lItensRelSexo[position], ma, EnumTipoEventoMotivoCH.tipoSocorro));
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // attachToRoot is false because RecyclerView attaches the row itself; passing parent
            // still lets the item layout's layout params apply.
            View itemView = LayoutInflater.From(parent.Context).
                        Inflate(Resource.Layout.item_rel_sexo, parent, false);
            return new RelSexoViewHolder(itemView);
        }
        #region Botoes
        class ClickListener : Java.Lang.Object, View.IOnClickListener
        {
            ItemRelatorioDTO info;
            Activity ma;
            EnumTipoEventoMotivoCH tipoEventoClique;
            public ClickListener(ItemRelatorioDTO _info, Activity _ma, EnumTipoEventoMotivoCH tipoEventoClique)
            {
                info = _info;
                ma = _ma;
                this.tipoEventoClique = tipoEventoClique;
            }
            public void OnClick(View v)
            {
                switch (tipoEventoClique)
                {
                    case EnumTipoEventoMotivoCH.gravidade:
                        // Example: a click on a row whose Codigo is 2 builds a filter from the
                        // current one with Sexo set to 2 and stores it back in the static field,
                        // so the next click on any row starts from that filter.
                        filtro = new FiltroRelatorioDTO(filtro) { Sexo = info.Codigo };
                        Utils.Interface.FragmentHandlers.EmpilharFragment(ma, Resource.Id.mainContainer, new RelGravidadeFragment(filtro), Resource.String.title_session_relatorios, RelGravidadeFragment.TAG);
                        break;
                    case EnumTipoEventoMotivoCH.tipoSocorro:
                        filtro = new FiltroRelatorioDTO(filtro) { Sexo = info.Codigo };
                        Utils.Interface.FragmentHandlers.EmpilharFragment(ma, Resource.Id.mainContainer, new RelTipoSocorroFragment(filtro), Resource.String.title_session_relatorios, RelTipoSocorroFragment.TAG);
                        break;
                }
            }
        }
        #endregion
    }
}
