/*
 * Shows report rows grouped by reason for call in a RecyclerView, and each row offers three
 * drill-downs: by sex, by severity and by type of assistance. The adapter binds name, percentage
 * and color from each item and gives each button a ClickListener that knows its item and the
 * target report. On a click, the listener builds a new filter from the static filtro with the
 * row's Codigo as MotivoChamado, stores it back in filtro and pushes the target fragment into
 * mainContainer. In that way the chosen reason carries into the next report. The static filtro is
 * shared by all instances and listeners.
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
    internal class RelMotivoCHViewHolder : RecyclerView.ViewHolder
    {
        public TextView txtNome { get; set; }
        public TextView txtPercentual { get; set; }
        public Button btnTipoSocorro { get; set; }
        public Button btnSexo { get; set; }
        public Button btnGravidade { get; set; }

        public RelMotivoCHViewHolder(View itemView) : base(itemView)
        {
            // The text views use ids with a _MotivoCH suffix, while the buttons use plain ids. If
            // the card layout lacks one of them, FindViewById returns null and binding then
            // throws.
            txtNome = itemView.FindViewById<TextView>(Resource.Id.txtNome_MotivoCH);
            txtPercentual = itemView.FindViewById<TextView>(Resource.Id.txtPercentual_MotivoCH);
            btnTipoSocorro = itemView.FindViewById<Button>(Resource.Id.btnTipoSocorro);
            btnSexo = itemView.FindViewById<Button>(Resource.Id.btnSexo);
            btnGravidade = itemView.FindViewById<Button>(Resource.Id.btnGravidade);
        }
    }

    public class AdapterRelMotivoCH : RecyclerView.Adapter
    {
        List<ItemRelatorioDTO> lItensRelMotivoCH = new List<ItemRelatorioDTO>();
        private Activity ma;
        private EnumTipoEventoMotivoCH enumTipoTela;
        /// <summary>
        /// This is static, so each new AdapterRelMotivoCH resets the starting filter for the clicks
        /// of all instances.
        /// </summary>
        public static FiltroRelatorioDTO filtro;

        public AdapterRelMotivoCH(List<ItemRelatorioDTO> itensRelMotivoCH, Activity ma, EnumTipoEventoMotivoCH enumTipoTela, FiltroRelatorioDTO _filtro)
        {
            lItensRelMotivoCH = itensRelMotivoCH; 
            this.enumTipoTela = enumTipoTela; 
            this.ma = ma;
            filtro = _filtro;
        }

        /// <summary>
        /// The list must not be null, because Count() on a null source throws.
        /// </summary>
        public override int ItemCount => lItensRelMotivoCH.Count();

        /// <summary>
        /// Replaces the list and activity used by later binds and clicks, then rebinds every
        /// visible row.
        /// </summary>
        public void AtualizaLista(List<ItemRelatorioDTO> itensRelMotivoCH, Activity ma)
        {
            lItensRelMotivoCH = itensRelMotivoCH;
            this.ma = ma;
            NotifyDataSetChanged();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The as cast gives null for a holder not made by OnCreateViewHolder. The accesses
            // below rely on holders always coming from there.
            RelMotivoCHViewHolder cHolder = holder as RelMotivoCHViewHolder;

            cHolder.txtNome.Text = lItensRelMotivoCH[position].Nome;
            cHolder.txtPercentual.Text = lItensRelMotivoCH[position].GetPercentualComValor();

            // Row color comes from the item's red, green and blue components and is applied to
            // name and percentage alike.
            Android.Graphics.Color cor = new Android.Graphics.Color(lItensRelMotivoCH[position].CorR,
                                                                    lItensRelMotivoCH[position].CorG,
                                                                    lItensRelMotivoCH[position].CorB);
            cHolder.txtNome.SetTextColor(cor);
            cHolder.txtPercentual.SetTextColor(cor);

            // All three buttons get listeners whatever the item's value. Each bind replaces the
            // listener left on a recycled view, so clicks always carry the item at the current
            // position.
            cHolder.btnSexo.SetOnClickListener(new ClickListener(lItensRelMotivoCH[position], ma, EnumTipoEventoMotivoCH.sexo));
            cHolder.btnGravidade.SetOnClickListener(new ClickListener(lItensRelMotivoCH[position], ma, EnumTipoEventoMotivoCH.gravidade));
            cHolder.btnTipoSocorro.SetOnClickListener(new ClickListener(lItensRelMotivoCH[position], ma, EnumTipoEventoMotivoCH.tipoSocorro));
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The RecyclerView attaches the card itself, so attachToRoot is false. The parent only
            // supplies layout parameters.
            View itemView = LayoutInflater.From(parent.Context).
               Inflate(Resource.Layout.relmotivochcard_view, parent, false);
            return new RelMotivoCHViewHolder(itemView);
        }

        /// <summary>
        /// Derives from Java.Lang.Object so Android can keep it as a Java click listener.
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
                        // Each branch sets only MotivoChamado on a new filter built from the
                        // shared one, so filters chosen earlier in the drill-down still come
                        // along.
                        filtro = new FiltroRelatorioDTO(filtro) { MotivoChamado = info.Codigo };
                        FragmentHandlers.EmpilharFragment(ma, Resource.Id.mainContainer, new RelSexoFragment(filtro), Resource.String.title_session_relatorios, RelSexoFragment.TAG);
                        break;
                    case EnumTipoEventoMotivoCH.gravidade:
                        filtro = new FiltroRelatorioDTO(filtro) { MotivoChamado = info.Codigo };
                        FragmentHandlers.EmpilharFragment(ma, Resource.Id.mainContainer, new RelGravidadeFragment(filtro), Resource.String.title_session_relatorios, RelGravidadeFragment.TAG);
                        break;
                    case EnumTipoEventoMotivoCH.tipoSocorro:
                        filtro = new FiltroRelatorioDTO(filtro) { MotivoChamado = info.Codigo };
                        FragmentHandlers.EmpilharFragment(ma, Resource.Id.mainContainer, new RelTipoSocorroFragment(filtro), Resource.String.title_session_relatorios, RelTipoSocorroFragment.TAG);
                        break;
                    // Values other than sexo, gravidade and tipoSocorro do nothing here.
                    default:
                        break;
                }
            }
        }
    }
}
