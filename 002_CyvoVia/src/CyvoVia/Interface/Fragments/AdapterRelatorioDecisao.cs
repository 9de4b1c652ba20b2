/*
 * Shows the decision report rows as read-only lines of name and percentage, each tinted with the
 * row's CorR, CorG and CorB. The list handed in is shown as it is, with no buttons or drill-down.
 * AtualizaLista swaps the list and redraws all rows; RelatorioFragment uses it both to show
 * results and, with an empty list, to clear them.
 */
using System.Linq;
using System.Collections.Generic;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SELDEBEXGestaoCore.DTO;

namespace CyvoVia.Interface.Fragments
{
    /// <summary>
    /// Holds the two text views found once per inflated row, so binding only sets text and colour.
    /// </summary>
    class RelatorioDecisaoViewHolder : RecyclerView.ViewHolder
    {
        public TextView txtNome { get; set; }
        public TextView txtPercentual { get; set; }

        public RelatorioDecisaoViewHolder(View itemView) : base(itemView)
        {
            txtNome = itemView.FindViewById<TextView>(Resource.Id.txtNome);
            txtPercentual = itemView.FindViewById<TextView>(Resource.Id.txtPercentual);
        }
    }
    public class AdapterRelatorioDecisao : RecyclerView.Adapter
    {
        List<ItemRelatorioDTO> lItensRelDecisao = new List<ItemRelatorioDTO>();

        public AdapterRelatorioDecisao(List<ItemRelatorioDTO> itensRelDecisao)
        {
            lItensRelDecisao = itensRelDecisao;
        }

        public override int ItemCount => lItensRelDecisao.Count();

        public void AtualizaLista(List<ItemRelatorioDTO> itensRelDecisao)
        {
            this.lItensRelDecisao = itensRelDecisao;
            NotifyDataSetChanged();
        }
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The cast holds because OnCreateViewHolder here creates only
            // RelatorioDecisaoViewHolder.
            var item = holder as RelatorioDecisaoViewHolder;
            item.txtNome.Text = lItensRelDecisao[position].Nome;
            item.txtPercentual.Text = lItensRelDecisao[position].GetPercentualComValor();
            Color cor = new Color(lItensRelDecisao[position].CorR, lItensRelDecisao[position].CorG, lItensRelDecisao[position].CorB);
            item.txtNome.SetTextColor(cor);
            item.txtPercentual.SetTextColor(cor);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).
                        Inflate(Resource.Layout.item_rel_decisao, parent, false);
            return new RelatorioDecisaoViewHolder(itemView);
        }
    }
}
