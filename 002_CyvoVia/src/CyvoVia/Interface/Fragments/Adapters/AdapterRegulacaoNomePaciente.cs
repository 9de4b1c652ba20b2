/*
 * Lists the patient names of a call as tappable rows and reports the chosen row's index to a
 * callback. The adapter keeps the caller's list itself, and OnBindViewHolder only sets the name
 * text. OnCreateViewHolder wires the single click handler, which passes the row's current position
 * to escolhePaciente as an index into that list.
 */
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SELDEBEXGestaoCore.DTO;
using CyvoVia.FacadeStub;
using CyvoVia.Implementations;
using Utils;
using SELDEBEXGestaoCore.Exceptions;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.Graphics.Drawables;

namespace CyvoVia.Interface.Fragments.Adapters
{
    /// <summary>
    /// Holds the name text and the clickable layout that wraps it, both looked up once per inflated
    /// row.
    /// </summary>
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

namespace CyvoVia.Interface.Fragments.Adapters
{
    /// <summary>
    /// Lista dos nomes dos pacientes de um chamado, para a escolha do paciente.
    /// </summary>
    public class AdapterRegulacaoNomePaciente : RecyclerView.Adapter
    {
        /// <summary>
        /// This is the caller's own list, not a copy, so changes the caller makes to it show once
        /// the adapter is notified.
        /// </summary>
        private List<string> lNomes;
        private System.Action<int> escolhePaciente;

        public override int ItemCount => lNomes.Count;

        public AdapterRegulacaoNomePaciente(List<string> nomes, System.Action<int> escolhePaciente)
        {
            lNomes = nomes;
            this.escolhePaciente = escolhePaciente;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            AdapterRegulacaoNomePacienteViewHolder linha = holder as AdapterRegulacaoNomePacienteViewHolder;
            // No listener is touched here, which is why the handler added at creation must read
            // the position at click time.
            linha.txtNomePaciente.Text = lNomes[position];
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View linhaLista = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_regulacao_nome_paciente, parent, false);
            AdapterRegulacaoNomePacienteViewHolder linha = new AdapterRegulacaoNomePacienteViewHolder(linhaLista);
            // Um só tratador por linha: a linha reaproveitada escolhe o paciente da posição em que está agora
            linha.llNomePaciente.Click += (s, e) => escolhePaciente(linha.AdapterPosition);
            return linha;
        }
    }
}
