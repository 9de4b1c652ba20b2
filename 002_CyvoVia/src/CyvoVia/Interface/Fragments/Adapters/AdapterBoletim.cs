/*
 * Shows the patients of a bulletin query as a RecyclerView list, one row per patient with the call
 * code and the name. Tapping a row can download that patient's bulletin. The adapter keeps its own
 * list of the query's patients, and AtualizaLista replaces or empties that list and redraws.
 * OnBindViewHolder fills each row and attaches a ClickListener that carries the patient code and
 * the Activity. That listener checks storage permission and asks for a Yes/No confirmation before
 * it starts the download.
 */
using Android.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SELDEBEXGestaoCore.DTO;
using System.Collections.Generic;
using System.Linq;

namespace CyvoVia.Interface.Fragments.Adapters
{
    /// <summary>
    /// Holds the three views of a row, looked up once when the row is inflated, so binding does no
    /// further FindViewById calls.
    /// </summary>
    class AdapterBoletimViewHolder : RecyclerView.ViewHolder
    {
        public LinearLayout llBoletimPaciente { get; set; }
        public TextView txtChamado { get; set; }
        public TextView txtPaciente { get; set; }

        public AdapterBoletimViewHolder(View itemView) : base(itemView)
        {
            llBoletimPaciente = itemView.FindViewById<LinearLayout>(Resource.Id.llBoletimPaciente);
            txtChamado = itemView.FindViewById<TextView>(Resource.Id.txtChamado);
            txtPaciente = itemView.FindViewById<TextView>(Resource.Id.txtPaciente);
        }
    }

    public class AdapterBoletim : RecyclerView.Adapter
    {
        private List<InfoPacientesBoletinsDTO> lPacientes;
        private Activity ma;
        /// <summary>
        /// Counts the adapter's own list, so it follows AtualizaLista and not later changes to the
        /// query object.
        /// </summary>
        public override int ItemCount => lPacientes.Count();
        public AdapterBoletim(ConsultaBoletinsDTO consulta, Activity ma)
        {
            lPacientes = consulta.Pacientes.ToList();
            this.ma = ma;
        }

        public void AtualizaLista(ConsultaBoletinsDTO consulta, Activity ma)
        {
            // A null query, null Pacientes or zero patients all make the lifted comparison false,
            // so the list is emptied. The Activity is replaced only when patients arrive.
            if (consulta?.Pacientes?.Count() > 0)
            {
                lPacientes = consulta.Pacientes.ToList();
                this.ma = ma;
            }
            else
            {
                lPacientes.Clear();
            }
            NotifyDataSetChanged();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var linha = holder as AdapterBoletimViewHolder;

            linha.txtChamado.Text = lPacientes[position].CodigoChamado.ToString();
            linha.txtPaciente.Text = lPacientes[position].Nome + "";

            // SetOnClickListener replaces the row's previous listener, so a recycled row downloads
            // the bulletin of the patient it now shows.
            linha.llBoletimPaciente.SetOnClickListener(new ClickListener(lPacientes[position].CodigoPaciente, ma));
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var linhaLista = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.adapter_boletim, parent, false);

            return new AdapterBoletimViewHolder(linhaLista);
        }

        class ClickListener : Java.Lang.Object, View.IOnClickListener
        {
            int codPaciente;
            Activity ma;
            public ClickListener(int codPaciente, Activity _ma)
            {
                this.codPaciente = codPaciente;
                ma = _ma;
            }

            public void OnClick(View v)
            {
                if (Utils.Ferramentas.VerificaPermissaoStorage(ma))
                {
                    Utils.Mensagem.Dialogs.AlertaSimNao(ma, "Atenção", "Deseja fazer download deste boletim?", "Sim", "Não",
                                                                        () => BaixarBoletim(),
                                                                        () => { });
                }
            }

            /// <summary>
            /// Runs only after the user answers Sim. The permission is checked again at that
            /// moment, before the download starts.
            /// </summary>
            private void BaixarBoletim()
            {
                if (Utils.Ferramentas.VerificaPermissaoStorage(ma))
                {
                    Utils.Ferramentas.BaixarBoletim(codPaciente);
                }
            }
        }
    }
}
