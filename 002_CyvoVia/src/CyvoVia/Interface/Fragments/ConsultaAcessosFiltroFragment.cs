/*
 * Builds a filter screen for access queries. On creation it loads the query data from
 * StubConsultaAcessos and fills one radio group with services and another with regions, then
 * checks the buttons that match the filter already stored in StubConsultaAcessos. Clicking a radio
 * button records its code in servicoSelect or regiaoSelect. On OK those codes are turned back into
 * DTOs, a new filter is saved, a broadcast is sent and the main menu fragment replaces this one.
 */
using System;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using SELDEBEXGestaoCore.Utils.Enums;
using CyvoVia.FacadeStub;
using Utils;

namespace CyvoVia.Interface.Fragments
{
    // Diretivas do fragmento
    public class ConsultaAcessosFiltroFragment : Fragment
    {
        #region "   Diretivas   "

        public const String TAG = "ConsultaAcessosFiltro";

        #endregion

        #region "   Atributos   "

        // Atributos
        private View view;

        // Componentes
        private Button cmd_ok;

        private SELDEBEXGestaoCore.DTO.ConsultaAcessosDTO dados;
        private RadioGroup rGroupServico, rGroupRegiao;
        private TextView tRegiao, tServico;
        /// <summary>
        /// Hold the codes of the chosen service and region. They stay 0 until the user clicks a
        /// button or a stored filter matches one. CmdOk_Click looks up the DTO with this code, so a
        /// code that matches no item yields null.
        /// </summary>
        private Int32 servicoSelect, regiaoSelect;

        #endregion

        #region "   Rotinas do fragmento   "

        #region "  Ciclo de vida  "

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Carrega o layout deste fragmento
            base.OnCreateView(inflater, container, savedInstanceState);
            // Keeps the inflated layout in view, because LoadScreen looks up the radio groups and
            // labels through it.
            view = inflater.Inflate(Resource.Layout.consulta_acessos_filtros, null);

            // Captura os elementos
            this.cmd_ok = view.FindViewById<Button>(CyvoVia.Resource.Id.filtro_acessos_fragment_OK);

            // Inicia variaveis
            this.servicoSelect = 0;
            this.regiaoSelect = 0;

            // Carrega os componentes da tela
            LoadScreen();
            // Must run after LoadScreen, because it walks the radio buttons that LoadScreen adds
            // to each group.
            this.AtualizaFiltro();

            // Evento de click
            this.cmd_ok.Click += CmdOk_Click;

            // Retorna o layout
            return view;
        }

        #endregion

        #region "  Tela  "

        private void LoadScreen()
        {
            // The service and region lists that build the radio groups come from this object, and
            // CmdOk_Click reuses it to map the selected codes back to DTOs.
            this.dados = StubConsultaAcessos.RecuperaConsultaAcessos();

            this.rGroupServico = view.FindViewById<RadioGroup>(CyvoVia.Resource.Id.rGroup_servico);
            this.rGroupRegiao = view.FindViewById<RadioGroup>(CyvoVia.Resource.Id.rGroup_regiao);
            tRegiao = view.FindViewById<TextView>(CyvoVia.Resource.Id.textView_regiao);
            tServico = view.FindViewById<TextView>(CyvoVia.Resource.Id.textView_servico);

            // montando o Radio Group do servico
            if (this.dados.Servicos?.Length > 1)
            {
                foreach (SELDEBEXGestaoCore.DTO.ServicoDTO ser in this.dados.Servicos)
                {
                    RadioButton rdoServico = new RadioButton(this.Activity);
                    rdoServico.Text = ser.Nome;
                    // The code is stored boxed in Tag. AtualizaFiltro and Service_Click unbox it
                    // with an (Int32) cast, so the Tag must stay an Int32.
                    rdoServico.Tag = ser.Codigo;
                    rdoServico.SetPadding(6, 25, 6, 25);
                    rdoServico.Click += Service_Click;
                    this.rGroupServico.AddView(rdoServico);
                }
            }
            else
            {
                this.rGroupServico.Visibility = ViewStates.Gone;
                this.tServico.Visibility = ViewStates.Gone;
            }

            //montando o Radio Group da regiao
            if (StubConsultaAcessos.EhFiltroCidade == false)
            {
                if ((this.dados.Regioes?.Length > 1))
                {
                    foreach (SELDEBEXGestaoCore.DTO.RegiaoDTO ser in this.dados.Regioes)
                    {
                        RadioButton rdoRegiao = new RadioButton(this.Activity);
                        rdoRegiao.Text = ser.Nome;
                        rdoRegiao.Tag = ser.Codigo;
                        rdoRegiao.SetPadding(6, 25, 6, 25);
                        rdoRegiao.Click += Regiao_Click;
                        this.rGroupRegiao.AddView(rdoRegiao);
                    }
                    this.rGroupRegiao.Visibility = ViewStates.Visible;
                    this.tRegiao.Visibility = ViewStates.Visible;
                }
                else
                {
                    this.rGroupRegiao.Visibility = ViewStates.Gone;
                    this.tRegiao.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                this.rGroupRegiao.Visibility = ViewStates.Gone;
                this.tRegiao.Visibility = ViewStates.Gone;
            }
        }

        private void AtualizaFiltro()
        {
            try
            {
                if (StubConsultaAcessos.FiltroConsultaAcessos != null)
                {
                    if (StubConsultaAcessos.FiltroConsultaAcessos.Servicos != null)
                    {
                        for (Int32 i = 0; i < this.rGroupServico.ChildCount; i++)
                        {
                            RadioButton rdoServico = (RadioButton)this.rGroupServico.GetChildAt(i);

                            // Compares each button's code with the stored service code. A hidden
                            // group has no children, so the loop does nothing and servicoSelect
                            // stays 0.
                            if ((Int32)rdoServico.Tag == StubConsultaAcessos.FiltroConsultaAcessos.Servicos.Codigo)
                            {
                                rdoServico.Checked = true;
                                servicoSelect = (Int32)rdoServico.Tag;
                            }
                        }
                    }
                    if (StubConsultaAcessos.FiltroConsultaAcessos.Regioes != null)
                    {
                        for (Int32 i = 0; i < this.rGroupRegiao.ChildCount; i++)
                        {
                            RadioButton rdoRegiao = (RadioButton)this.rGroupRegiao.GetChildAt(i);
                            if ((Int32)rdoRegiao.Tag == StubConsultaAcessos.FiltroConsultaAcessos.Regioes.Codigo)
                            {
                                rdoRegiao.Checked = true;
                                regiaoSelect = (Int32)rdoRegiao.Tag;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Outside production the full exception text is shown in a dialog. In production
                // the error is swallowed and the screen stays as it is.
                if (!StubUtilidades.AppEmProducao())
                { Mensagem.Dialogs.AlertaSimples(Activity, ex.ToString()); }
            }
        }

        private void Regiao_Click(object sender, System.EventArgs e)
        {
            RadioButton rRegiao = sender as RadioButton;

            // This handler is attached only to region buttons, so sender is a RadioButton whose
            // Tag holds an Int32 code.
            regiaoSelect = (Int32)rRegiao.Tag;
        }

        private void Service_Click(object sender, System.EventArgs e)
        {
            RadioButton rServico = sender as RadioButton;

            servicoSelect = (Int32)rServico.Tag;
        }

        #endregion

        #region "  Eventos  "

        /// <summary>
        /// Evento do botão OK
        /// </summary>
        private void CmdOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                SELDEBEXGestaoCore.DTO.ServicoDTO servicoS;
                SELDEBEXGestaoCore.DTO.RegiaoDTO regiaoS;

                // With one service no group is shown, so that item is taken directly. With several
                // services, a selection of 0 that matches no code gives null.
                if(this.dados.Servicos?.Length == 1)
                {
                    servicoS = this.dados.Servicos[0];
                }
                else
                {
                    // When Servicos is null, the ?. makes servicoS null instead of throwing.
                    servicoS = this.dados.Servicos?.Where(p => p.Codigo == servicoSelect).FirstOrDefault();

                }

                if (StubConsultaAcessos.EhFiltroCidade == false)
                {
                    if (this.dados.Regioes?.Length == 1)
                    {
                        regiaoS = this.dados.Regioes[0];
                    }
                    else
                    {
                        // Same lookup as for services. With two regions and nothing clicked or
                        // restored, regiaoSelect is 0, so regiaoS is null unless a region has code
                        // 0.
                        regiaoS = this.dados.Regioes?.Where(p => p.Codigo == regiaoSelect).FirstOrDefault();
                    }

                }
                else
                { regiaoS = null; }

               
                    // Direitos and Cidades are passed on as loaded. Only the service and region
                    // depend on what the user picked.
                    StubConsultaAcessos.AtualizaFiltro(new SELDEBEXGestaoCore.DTO.FiltroConsultaAcessosDTO(this.dados.Direitos, servicoS,
                                                                    regiaoS, this.dados.Cidades));
                    // The filter is saved before the broadcast and the navigation, so anything
                    // reacting to the broadcast or the menu can read the new filter.
                    Ferramentas.EnviaBroadcast((int)Broadcast.ConsultaAcessos);

                    // Carrega o menu principal
                    Utils.Interface.FragmentHandlers.ResolveChamadaFragment(this.Activity, Resource.Id.mainContainer,
                                                    new MenuFragment(), Resource.String.title_session_main, MenuFragment.TAG);                
            }
            catch (SELDEBEXGestaoCore.Exceptions.ValidationException exception)
            {
                // A ValidationException raised while saving the filter shows its message and keeps
                // the user on this screen, because navigation is skipped.
                Mensagem.Dialogs.AlertaSimples(Activity, exception.Message);
            }
            catch (Exception ex)
            {
                if (!StubUtilidades.AppEmProducao())
                { Mensagem.Dialogs.AlertaSimples(Activity, ex.ToString()); }
            }
        }

        #endregion

        #endregion
    }
}
