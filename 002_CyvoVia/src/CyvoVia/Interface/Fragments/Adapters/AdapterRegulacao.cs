/*
 * Binds the open-call list to a RecyclerView. Each row shows five fields in the call's text color
 * over its background color. Tapping a row loads that call's details on a BackgroundTask, and only
 * one such task runs at a time. The hosting screen's controlaTimer action is invoked before the
 * request and again in most of the task's outcome callbacks. A call with more than one patient
 * first shows a dialog to pick the patient, then the details fragment is pushed onto the main
 * container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CyvoVia.FacadeStub;
using CyvoVia.Implementations;
using SELDEBEXGestaoCore.DTO;
using Utils;

namespace CyvoVia.Interface.Fragments.Adapters
{
    /// <summary>
    /// Holds the row container and its five text views.
    /// </summary>
    class AdapterRegulacaoViewHolder : RecyclerView.ViewHolder
    {
        public LinearLayout llChamado { get; set; }
        public TextView[] Campos { get; set; }

        public AdapterRegulacaoViewHolder(View itemView) : base(itemView)
        {
            llChamado = itemView.FindViewById<LinearLayout>(Resource.Id.llChamado);
            // The order here must match the valores array in OnBindViewHolder (Codigo, Situacao,
            // Hora, Equipe, Tempo), since binding pairs them by index.
            Campos = new TextView[]
            {
                itemView.FindViewById<TextView>(Resource.Id.txtCodigo),
                itemView.FindViewById<TextView>(Resource.Id.txtSituacao),
                itemView.FindViewById<TextView>(Resource.Id.txtHora),
                itemView.FindViewById<TextView>(Resource.Id.txtEquipe),
                itemView.FindViewById<TextView>(Resource.Id.txtTempo)
            };
        }
    }

    /// <summary>
    /// Lista dos chamados em aberto; o toque no chamado abre os seus detalhes.
    /// </summary>
    public class AdapterRegulacao : RecyclerView.Adapter
    {
        private List<InfoChamadoDTO> lChamados;
        private Activity ma;
        /// <summary>
        /// Supplied by the hosting screen and invoked around the details request; see AbreChamado.
        /// </summary>
        private Action controlaTimer;
        /// <summary>
        /// Holds the last details task started, kept so that a tap is ignored while that task is
        /// still active.
        /// </summary>
        private BackgroundTask bt;

        /// <summary>
        /// Never null: both the constructor and AtualizaLista replace a null list with an empty
        /// one.
        /// </summary>
        public override int ItemCount => lChamados.Count;

        public AdapterRegulacao(List<InfoChamadoDTO> lista, Activity ma, Action controlaTimer)
        {
            lChamados = lista ?? new List<InfoChamadoDTO>();
            this.ma = ma;
            this.controlaTimer = controlaTimer;
        }

        /// <summary>
        /// Replaces the whole list and redraws every row; a null list shows as empty.
        /// </summary>
        public void AtualizaLista(List<InfoChamadoDTO> lista)
        {
            lChamados = lista ?? new List<InfoChamadoDTO>();
            NotifyDataSetChanged();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            AdapterRegulacaoViewHolder linha = holder as AdapterRegulacaoViewHolder;
            InfoChamadoDTO chamado = lChamados[position];
            // One value per entry of Campos. Adding a column needs a matching view in the holder
            // at the same index.
            string[] valores = { chamado.Codigo.ToString(), chamado.Situacao, chamado.Hora, chamado.Equipe, chamado.Tempo };

            // The background uses the CorFundo components and the text the Cor components;
            // Android's three-argument Color is fully opaque.
            linha.llChamado.SetBackgroundColor(new Color(chamado.CorFundoR, chamado.CorFundoG, chamado.CorFundoB));
            for (int i = 0; i < valores.Length; i++)
            {
                linha.Campos[i].Text = valores[i];
                linha.Campos[i].SetTextColor(new Color(chamado.CorR, chamado.CorG, chamado.CorB));
            }
            // The listener is set again on every bind because holders are recycled. The lambda
            // captures this row's chamado, so a tap opens the call currently shown.
            linha.llChamado.SetOnClickListener(new ClickListener(() => AbreChamado(chamado)));
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // With attachToRoot false, the RecyclerView adds the row itself while parent still
            // supplies the layout parameters.
            View linhaLista = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_regulacao, parent, false);
            return new AdapterRegulacaoViewHolder(linhaLista);
        }

        #region Detalhes do chamado

        // Consulta os detalhes do chamado, com a atualização da lista pausada
        private void AbreChamado(InfoChamadoDTO chamado)
        {
            // A second tap while the previous task is active is dropped.
            if (bt != null && bt.IsActive)
            {
                return;
            }

            // Assigned by the background work and read afterwards by the success callback.
            DetalhesChamadoDTO detalhes = null;
            // Invoked before the task starts. Every later callback invokes it again except the one
            // that logs off.
            controlaTimer();

            bt = new BackgroundTask(ma, true, () => { },
                (ct) => detalhes = StubChamados.ConsultaDetalhesChamado(chamado.Codigo),
                () =>
                {
                    // With two or more patients, the user picks one. With zero or one, the details
                    // open with patient index 0.
                    if (detalhes.Pacientes.Count() > 1)
                        EscolhePaciente(chamado, detalhes);
                    else
                        AbreDetalhes(chamado, detalhes, 0);
                },
                () => controlaTimer(),
                (msg) =>
                {
                    // The technical message is shown only when StubUtilidades.AppEmProducao
                    // returns false.
                    controlaTimer();
                    if (!StubUtilidades.AppEmProducao())
                        Mensagem.Erro(msg);
                },
                (msg) =>
                {
                    controlaTimer();
                    Mensagem.Dialogs.AlertaSimples(ma, msg);
                },
                (msg) =>
                {
                    // Ends the session, then opens the login fragment the same way
                    // MainActivity.Navegador does; controlaTimer is not invoked on this path.
                    StubCredencial.Logoff();
                    Mensagem.Dialogs.AlertaSimples(ma, msg);
                    Utils.Interface.FragmentHandlers.ResolveChamadaFragment(ma, Resource.Id.mainContainer, new LoginFragment(), Resource.String.title_session_login, LoginFragment.TAG);
                },
                (msg) =>
                {
                    controlaTimer();
                    Mensagem.Dialogs.AlertaSimples(ma, msg);
                }, "Carregando o chamado, aguarde...");
            bt.Execute();
        }

        // Chamado com vários pacientes: o usuário escolhe o paciente pelo nome
        private void EscolhePaciente(InfoChamadoDTO chamado, DetalhesChamadoDTO detalhes)
        {
            // The content is inflated without a parent, since the dialog supplies the container.
            View conteudo = LayoutInflater.From(ma).Inflate(Resource.Layout.dialog_nome_paciente, null);
            RecyclerView lista = conteudo.FindViewById<RecyclerView>(Resource.Id.rcvNomePaciente);
            lista.SetLayoutManager(new LinearLayoutManager(ma));

            // Not cancelable by back or an outside tap, so the only exits are Cancelar, which
            // invokes controlaTimer, and choosing a patient.
            AlertDialog dialogo = new AlertDialog.Builder(ma)
                .SetTitle("Selecione o paciente")
                .SetView(conteudo)
                .SetCancelable(false)
                .SetNegativeButton("Cancelar", (s, e) => controlaTimer())
                .Show();

            // The tapped position is used directly as the patient index, so the names keep the
            // order of detalhes.Pacientes; tapping the second name passes 1.
            lista.SetAdapter(new AdapterRegulacaoNomePaciente(detalhes.Pacientes.Select(p => p.Nome).ToList(), (posicao) =>
            {
                dialogo.Dismiss();
                AbreDetalhes(chamado, detalhes, posicao);
            }));
        }

        /// <summary>
        /// Pushes the details fragment with EmpilharFragment, so going back returns to this list;
        /// posicaoPaciente selects the patient within detalhes.
        /// </summary>
        private void AbreDetalhes(InfoChamadoDTO chamado, DetalhesChamadoDTO detalhes, int posicaoPaciente)
        {
            Utils.Interface.FragmentHandlers.EmpilharFragment(ma, Resource.Id.mainContainer, new RegulacaoDetalhesFragment(chamado, detalhes, posicaoPaciente),
                Resource.String.title_session_regulacao, RegulacaoDetalhesFragment.TAG);
        }

        #endregion

        /// <summary>
        /// Wraps an Action as an Android click listener; it derives from Java.Lang.Object so it can
        /// be handed to the Java side.
        /// </summary>
        class ClickListener : Java.Lang.Object, View.IOnClickListener
        {
            private readonly Action acao;

            public ClickListener(Action acao)
            {
                this.acao = acao;
            }

            public void OnClick(View v)
            {
                acao();
            }
        }
    }
}
