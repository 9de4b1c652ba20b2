/*
 * Shows one row per InfoPosicaoDTO in a RecyclerView. OnCreateViewHolder inflates the row layout
 * and the holder looks up its container and nine text views once; OnBindViewHolder then fills
 * those views by index from the DTO's nine strings and paints the row with the DTO's background
 * and text colours. AtualizaLista replaces the list and makes every row bind again, and a null
 * list shows as empty.
 */
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SELDEBEXGestaoCore.DTO;

namespace CyvoVia.Interface.Fragments.Adapters
{
    class AdapterAtendimentosViewHolder : RecyclerView.ViewHolder
    {
        public LinearLayout llPosicaoAtendimento { get; set; }
        public TextView[] Campos { get; set; }

        public AdapterAtendimentosViewHolder(View itemView) : base(itemView)
        {
            llPosicaoAtendimento = itemView.FindViewById<LinearLayout>(Resource.Id.llPosicaoAtendimento);
            // Order matters: OnBindViewHolder pairs these views with its values array by index, so
            // both must list the same fields in the same order.
            Campos = new TextView[]
            {
                itemView.FindViewById<TextView>(Resource.Id.txtRamal),
                itemView.FindViewById<TextView>(Resource.Id.txtAgente),
                itemView.FindViewById<TextView>(Resource.Id.txtLogado),
                itemView.FindViewById<TextView>(Resource.Id.txtTelefone),
                itemView.FindViewById<TextView>(Resource.Id.txtUsuario),
                itemView.FindViewById<TextView>(Resource.Id.txtEstacao),
                itemView.FindViewById<TextView>(Resource.Id.txtAtendidas),
                itemView.FindViewById<TextView>(Resource.Id.txtTempoUltimaAtendida),
                itemView.FindViewById<TextView>(Resource.Id.txtTempoTotal)
            };
        }
    }

    /// <summary>
    /// Lista das posições de atendimento.
    /// </summary>
    public class AdapterAtendimentos : RecyclerView.Adapter
    {
        private List<InfoPosicaoDTO> lPosicoes;
        private Activity ma;

        public override int ItemCount => lPosicoes.Count;

        public AdapterAtendimentos(List<InfoPosicaoDTO> lista, Activity ma)
        {
            // A null list becomes empty, so ItemCount is 0 instead of failing.
            lPosicoes = lista ?? new List<InfoPosicaoDTO>();
            this.ma = ma;
        }

        public void AtualizaLista(List<InfoPosicaoDTO> lista)
        {
            lPosicoes = lista ?? new List<InfoPosicaoDTO>();
            // The caller's list is kept by reference, so later changes to it show only after
            // another notify.
            NotifyDataSetChanged();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            AdapterAtendimentosViewHolder linha = holder as AdapterAtendimentosViewHolder;
            InfoPosicaoDTO posicao = lPosicoes[position];
            string[] valores = { posicao.Ramal, posicao.Agente, posicao.Logado, posicao.Telefone, posicao.Usuario,
                                 posicao.Estacao, posicao.Atendidas, posicao.TempoUltimaAtendida, posicao.TempoTotal };

            // The three-argument Color is opaque (alpha 255).
            linha.llPosicaoAtendimento.SetBackgroundColor(new Color(posicao.CorFundoR, posicao.CorFundoG, posicao.CorFundoB));
            for (int i = 0; i < valores.Length; i++)
            {
                linha.Campos[i].Text = valores[i];
                linha.Campos[i].SetTextColor(new Color(posicao.CorR, posicao.CorG, posicao.CorB));
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Not attached to the parent, since RecyclerView adds the row itself; passing parent
            // still applies the item layout's size parameters.
            View linhaLista = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_posicao_atendimento, parent, false);
            return new AdapterAtendimentosViewHolder(linhaLista);
        }
    }
}
