/*
 * Binds report items to RecyclerView rows, showing each item's name and percentage in the item's
 * own RGB color. For items with a nonzero value, it wires two buttons that open a drill-down
 * report. OnCreateViewHolder inflates the row layout, OnBindViewHolder fills it, and AtualizaLista
 * swaps in a new list and forces a full rebind. A click copies the shared static filter, sets the
 * clicked item's Codigo as CodTipoSocorro, stores the copy back, and pushes RelSexoFragment or
 * RelGravidadeFragment onto the main container.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.App;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SELDEBEXGestaoCore.DTO;
using CyvoVia.EnumsDroid;
using static Utils.Interface;

namespace CyvoVia.Interface.Fragments
{
    public class AdapterTipoSocorro : RecyclerView.Adapter
    {
        private Activity ma;
        private List<ItemRelatorioDTO> lItensRelTipoSocorro = new List<ItemRelatorioDTO>();
        private EnumTipoEventoMotivoCH enumTipoTela;
        /// <summary>
        /// Static, so every instance of this adapter and every ClickListener share one filter; the
        /// latest constructor call or click replaces it for all of them.
        /// </summary>
        public static FiltroRelatorioDTO filtro;
        public AdapterTipoSocorro(List<ItemRelatorioDTO> itensRelTipoSocorro, Activity ma, EnumTipoEventoMotivoCH enumTipoTela, FiltroRelatorioDTO _filtro)
        {
            lItensRelTipoSocorro = itensRelTipoSocorro;
            this.ma = ma;
            this.enumTipoTela = enumTipoTela;
            filtro = _filtro;
        }

        public override int ItemCount
        {
            get
            {
                return lItensRelTipoSocorro.Count();
            }
        }

        /// <summary>
        /// Keeps the caller's list object itself, so changes made to it later show up on the next
        /// bind; NotifyDataSetChanged makes every visible row rebind.
        /// </summary>
        public void AtualizaLista(List<ItemRelatorioDTO> itensRelTipoSocorro, Activity ma)
        {
            this.lItensRelTipoSocorro = itensRelTipoSocorro;
            this.ma = ma;
            NotifyDataSetChanged();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // OnCreateViewHolder only ever creates RelTipoSocorroViewHolder, which is the type
            // this cast expects.
            RelTipoSocorroViewHolder rs = holder as RelTipoSocorroViewHolder;

            rs.txtNome.Text = lItensRelTipoSocorro[position].Nome;
            rs.txtPercentual.Text = lItensRelTipoSocorro[position].GetPercentualComValor();

            var color = new Color(lItensRelTipoSocorro[position].CorR, lItensRelTipoSocorro[position].CorG, lItensRelTipoSocorro[position].CorB);

            rs.txtNome.SetTextColor(color);
            rs.txtPercentual.SetTextColor(color);

            // Rows whose value is 0 hide both buttons and return before any listener is set;
            // Invisible, unlike Gone, keeps the buttons' space so rows stay aligned.
            if (lItensRelTipoSocorro[position].Valor == 0)
            {
                rs.btnGravidade.Visibility = ViewStates.Invisible;
                rs.btnSexo.Visibility = ViewStates.Invisible;
                return;
            }

            rs.btnGravidade.Visibility = ViewStates.Visible;
            rs.btnSexo.Visibility = ViewStates.Visible;
            // A new listener is made on every bind and captures the item now at this position, so
            // a recycled row acts for the item it currently shows.
            rs.btnSexo.SetOnClickListener(new ClickListener(lItensRelTipoSocorro[position], ma, EnumTipoEventoMotivoCH.sexo));
            rs.btnGravidade.SetOnClickListener(new ClickListener(lItensRelTipoSocorro[position], ma, EnumTipoEventoMotivoCH.gravidade));
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View v = LayoutInflater.From(parent.Context).
                    Inflate(Resource.Layout.layout_relatorio_tipo_socorro, parent, false);
            return new RelTipoSocorroViewHolder(v);
        }

        class ClickListener : Java.Lang.Object, View.IOnClickListener
        {
            ItemRelatorioDTO info;
            Activity ma;
            EnumTipoEventoMotivoCH tipoEventoClique;
            public ClickListener(ItemRelatorioDTO _info, Activity _ma, EnumTipoEventoMotivoCH tipoEventoClique)
            {
                this.info = _info;
                this.ma = _ma;
                this.tipoEventoClique = tipoEventoClique;
            }

            public void OnClick(View v)
            {
                switch (tipoEventoClique)
                {
                    case EnumTipoEventoMotivoCH.sexo:
                        // Example: for an item whose Codigo is 7, the shared filter becomes a new
                        // FiltroRelatorioDTO built from it with CodTipoSocorro 7, RelSexoFragment
                        // receives it, and the next click from any row starts from this filter.
                        filtro = new FiltroRelatorioDTO(filtro) { CodTipoSocorro = info.Codigo };
                        FragmentHandlers.EmpilharFragment(ma, Resource.Id.mainContainer, new RelSexoFragment(filtro), Resource.String.title_session_relatorios, RelSexoFragment.TAG);
                        break;
                    case EnumTipoEventoMotivoCH.gravidade:
                        filtro = new FiltroRelatorioDTO(filtro) { CodTipoSocorro = info.Codigo };
                        FragmentHandlers.EmpilharFragment(ma, Resource.Id.mainContainer, new RelGravidadeFragment(filtro), Resource.String.title_session_relatorios, RelGravidadeFragment.TAG);
                        break;
                }
            }
        }
    }
}
