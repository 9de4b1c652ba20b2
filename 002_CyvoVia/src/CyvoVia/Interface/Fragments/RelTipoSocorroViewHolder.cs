/*
 * Caches the views of one RecyclerView row: the constructor looks up two text fields and two
 * buttons in the inflated row once, so an adapter can fill them on each rebind without searching
 * the view tree again.
 */
using Android.OS;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using Microcharts;
using Microcharts.Droid;
using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Exceptions;
using CyvoVia.FacadeStub;
using CyvoVia.Implementations;
using SkiaSharp;
using Utils;
using Color = Android.Graphics.Color;
using Environment = System.Environment;
using Exception = System.Exception;

namespace CyvoVia.Interface.Fragments
{
    class RelTipoSocorroViewHolder : RecyclerView.ViewHolder
    {
        public TextView txtNome { get; set; }
        public TextView txtPercentual { get; set; }
        public Button btnSexo { get; set; }
        public Button btnGravidade { get; set; }
        public RelTipoSocorroViewHolder(View itemView) : base(itemView)
        {
            // FindViewById returns null when the row layout has no view with that id, so any of
            // these four properties may be null.
            txtNome = itemView.FindViewById<TextView>(Resource.Id.txtNomeTipoSocorro);
            txtPercentual = itemView.FindViewById<TextView>(Resource.Id.txtPercentualTipoSocorro);
            btnSexo = itemView.FindViewById<Button>(Resource.Id.btnSexo);
            btnGravidade = itemView.FindViewById<Button>(Resource.Id.btnGravidade);
        }
    }
}
