/*
 * Shows report rows grouped by severity in a RecyclerView and lets the user drill down from a row
 * to a breakdown by sex or by type of assistance. OnCreateViewHolder inflates a card, and
 * RelGravidadeViewHolder looks up its views. OnBindViewHolder fills the text, color and button
 * listeners from the item at that position. A click builds a new filter from the static filtro
 * with the row's Codigo as Gravidade, stores it back in filtro and pushes the matching report
 * fragment into mainContainer. Because filtro is static, every adapter instance and every listener
 * reads and writes the same filter.
 */
using Android.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SELDEBEXGestaoCore.DTO;
using CyvoVia.EnumsDroid;
using CyvoVia.Interface.Fragments;
using Utils;
using static Utils.Interface;
using System.Collections.Generic;
using System.Linq;

namespace CyvoVia.Interface.Fragments
{
    internal class RelGravidadeViewHolder : RecyclerView.ViewHolder
    {
        public TextView txtNome { get; set; }
        public TextView txtPercentual { get; set; }
        public Button btnSexo { get; set; }
        public Button btnTipoSocorro { get; set; }

        public RelGravidadeViewHolder(View itemView) : base(itemView)
        {
            // The lookups run once per inflated card, and binding reuses these references for
            // every position the holder is recycled to.
            txtNome = itemView.FindViewById<TextView>(Resource.Id.txtNome);
            txtPercentual = itemView.FindViewById<TextView>(Resource.Id.txtPercentual);
            btnSexo = itemView.FindViewById<Button>(Resource.Id.btnSexo);
            btnTipoSocorro = itemView.FindViewById<Button>(Resource.Id.btnTipoSocorro);
        }
    }

    public class AdapterRelGravidade : RecyclerView.Adapter
    {
        List<ItemRelatorioDTO> lItensRelGravidade = new List<ItemRelatorioDTO>();
        private Activity ma;
        private EnumTipoEventoMotivoCH enumTipoTela;
        /// <summary>
        /// This is static, so constructing any AdapterRelGravidade replaces the filter that clicks
        /// on every existing instance start from.
        /// </summary>
        public static FiltroRelatorioDTO filtro;

        public AdapterRelGravidade(List<ItemRelatorioDTO> itensRelGravidade, Activity ma, EnumTipoEventoMotivoCH enumTipoTela, FiltroRelatorioDTO _filtro)
        {
            lItensRelGravidade = itensRelGravidade;
            this.ma = ma;
            this.enumTipoTela = enumTipoTela;
            filtro = _filtro;
        }

        public override int ItemCount => lItensRelGravidade.Count();

        /// <summary>
        /// The list reference is stored as given. NotifyDataSetChanged then rebinds every visible
        /// row from it.
        /// </summary>
        public void AtualizaLista(List<ItemRelatorioDTO> itensRelGravidade, Activity ma)
        {
            lItensRelGravidade = itensRelGravidade;
            this.ma = ma;
            NotifyDataSetChanged();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            RelGravidadeViewHolder cHolder = holder as RelGravidadeViewHolder;

            cHolder.txtNome.Text = lItensRelGravidade[position].Nome;
            cHolder.txtPercentual.Text = lItensRelGravidade[position].GetPercentualComValor();

            // Builds a color from the item's red, green and blue components and applies it to both
            // text views of the row.
            Android.Graphics.Color cor = new Android.Graphics.Color(lItensRelGravidade[position].CorR,
                                                                    lItensRelGravidade[position].CorG,
                                                                    lItensRelGravidade[position].CorB);
            cHolder.txtNome.SetTextColor(cor);
            cHolder.txtPercentual.SetTextColor(cor);

            // A zero value hides both drill-down buttons, and Invisible keeps their space so the
            // row layout does not shift. The else branch must set Visible again because holders
            // are recycled and may come from a hidden row.
            if (lItensRelGravidade[position].Valor == 0)
            {
                cHolder.btnSexo.Visibility = ViewStates.Invisible;
                cHolder.btnTipoSocorro.Visibility = ViewStates.Invisible;
            }
            else
            {
                cHolder.btnSexo.Visibility = ViewStates.Visible;
                cHolder.btnTipoSocorro.Visibility = ViewStates.Visible;
                // A new listener is created on each bind and replaces the one left on a recycled
                // button, so a click always acts on the item now shown at this position.
                cHolder.btnSexo.SetOnClickListener(new ClickListener(lItensRelGravidade[position], ma, EnumTipoEventoMotivoCH.sexo));
                cHolder.btnTipoSocorro.SetOnClickListener(new ClickListener(lItensRelGravidade[position], ma, EnumTipoEventoMotivoCH.tipoSocorro));
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // attachToRoot is false because the RecyclerView adds the card itself. The parent is
            // still passed so the card's layout parameters are resolved against it.
            View itemView = LayoutInflater.From(parent.Context).
               Inflate(Resource.Layout.relgravidadecard_view, parent, false);
            return new RelGravidadeViewHolder(itemView);
        }

        /// <summary>
        /// Derives from Java.Lang.Object so that Android can hold it as a Java click listener.
        /// </summary>
        class ClickListener : Java.Lang.Object, View.IOnClickListener
        {
            private ItemRelatorioDTO info;
            private Activity ma;
            private EnumTipoEventoMotivoCH tipoEventoClique;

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
                    case EnumTipoEventoMotivoCH.sexo:
                        // Narrows the shared filter by this row's severity before the next report
                        // is created with it. A later click starts from the filter this one left
                        // behind.
                        filtro = new FiltroRelatorioDTO(filtro) { Gravidade = info.Codigo };
                        FragmentHandlers.EmpilharFragment(ma, Resource.Id.mainContainer, new RelSexoFragment(filtro), Resource.String.title_session_relatorios, RelSexoFragment.TAG);
                        break;
                    case EnumTipoEventoMotivoCH.tipoSocorro:
                        filtro = new FiltroRelatorioDTO(filtro) { Gravidade = info.Codigo };
                        FragmentHandlers.EmpilharFragment(ma, Resource.Id.mainContainer, new RelTipoSocorroFragment(filtro), Resource.String.title_session_relatorios, RelTipoSocorroFragment.TAG);
                        break;
                    // Any other value, such as gravidade, does nothing here.
                    default:
                        break;
                }
            }
        }
    }
}
