/*
 * Holds the views of one report row card: a name, a percentage and two drill-down buttons, looked
 * up once when the holder is created.
 */
using Android.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SELDEBEXGestaoCore.DTO;
using CyvoVia.EnumsDroid;
using CyvoVia.Interface.Fragments;
using Utils;

namespace CyvoVia.Interface.Fragments
{
    internal class RelSexoViewHolder : RecyclerView.ViewHolder
    {
        public TextView txtNome { get; set; }
        public TextView txtPercentual { get; set; }
        public Button btnGravidade { get; set; }
        public Button btnTipoSocorro { get; set; }

        public RelSexoViewHolder(View itemView) : base(itemView)
        {
            // The _Sexo ids differ from the plain text ids of the severity card. FindViewById
            // returns null if the layout lacks them.
            txtNome = itemView.FindViewById<TextView>(Resource.Id.txtNome_Sexo);
            txtPercentual = itemView.FindViewById<TextView>(Resource.Id.txtPercentual_Sexo);
            btnGravidade = itemView.FindViewById<Button>(Resource.Id.btnGravidade);
            btnTipoSocorro = itemView.FindViewById<Button>(Resource.Id.btnTipoSocorro);
        }
    }
}
