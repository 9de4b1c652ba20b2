using Android.App;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.DTO.LannoRio;
using CyvoVia.FacadeStub;
using Java.Text;
using CyvoVia.Implementations;
using CyvoVia.Utils;
using SELDEBEXGestaoCore.Exceptions;
using SELDEBEXGestaoCore.DTO.CCO_Novo;
using Android.Content;
using Android.Provider;
using Android.Content.PM;
using Android.Net;
using Android.Graphics.Drawables;

namespace CyvoVia.Interface.Fragments.Adapters
{
    public class AdapterRegulacaoNomePacienteViewHolder : RecyclerView.ViewHolder
    {
        public TextView txtNomePaciente { get; set; }
        public LinearLayout llNomePaciente { get; set; }
        public AdapterRegulacaoNomePacienteViewHolder(View itemView) : base(itemView)
        {
            txtNomePaciente = itemView.FindViewById<TextView>(Resource.Id.txtNomePaciente);
            llNomePaciente = itemView.FindViewById<LinearLayout>(Resource.Id.llNomePaciente);
        }
    }
}
