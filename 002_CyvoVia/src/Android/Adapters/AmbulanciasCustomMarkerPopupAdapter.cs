/*
 * Builds the popup that a Google Map shows for an ambulance marker, filled with that team's
 * details. GetInfoWindow takes the numeric team id from the marker's tag and looks it up through
 * StubEquipes. It then writes the title, crew names, event, event colour and destination into a
 * freshly inflated layout. Errors are shown inside the popup, except a credential error, which
 * logs off and opens the login screen.
 */
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using SELDEBEXGestaoCore.Exceptions;
using CyvoVia;
using CyvoVia.FacadeStub;
using CyvoVia.Interface.Fragments;
using static Utils.Interface;
using static Utils.Mensagem;
using System;
using System.Linq;

public class AmbulanciasCustomMarkerPopupAdapter : Java.Lang.Object, GoogleMap.IInfoWindowAdapter
{
    Android.Views.LayoutInflater layoutInflater;
    Android.App.Activity activity;

    public AmbulanciasCustomMarkerPopupAdapter(LayoutInflater inflater, Android.App.Activity activity)
    {
        layoutInflater = inflater;
        this.activity = activity;
    }

    public View GetInfoContents(Marker marker)
    {
        // The map falls back to this bare layout only when GetInfoWindow returns null, and
        // GetInfoWindow returns the inflated popup instead.
        return layoutInflater.Inflate(Resource.Layout.custom_info_window, null);
    }

    public View GetInfoWindow(Marker marker)
    {
        View popup = layoutInflater.Inflate(Resource.Layout.custom_info_window, null);
        TextView lPopupInformacaoAmbulancia = popup.FindViewById<TextView>(Resource.Id.lPopupInformacaoAmbulancia);
        TextView lPopupInformacaoTripulacao = popup.FindViewById<TextView>(Resource.Id.lPopupInformacaoTripulacao);
        TextView lPopupInformacaoDestino = popup.FindViewById<TextView>(Resource.Id.lPopupInformacaoDestino);
        TextView lPopupInformacaoEvento = popup.FindViewById<TextView>(Resource.Id.lPopupInformacaoEvento);
        try
        {
            lPopupInformacaoAmbulancia.Text = marker.Title;
            // The team id is the text before the first '#', so a tag of "17#abc" looks up team 17.
            var cDTO = StubEquipes.ConsultaDetalhesEquipes(int.Parse(marker.Tag.ToString().Split('#')[0]));
            // With no crew members, the crew row is hidden rather than left blank.
            if (cDTO.Integrantes.Length == 0)
                lPopupInformacaoTripulacao.Visibility = ViewStates.Gone;
            else
                lPopupInformacaoTripulacao.Text = string.Join(Environment.NewLine, cDTO.Integrantes.ToList().Select(l => l.Nome).ToArray());
            lPopupInformacaoEvento.Text = cDTO.Evento;

            // The event text takes the team's colour from the three components in the DTO.
            lPopupInformacaoEvento.SetTextColor(new Color(cDTO.CorR, cDTO.CorG, cDTO.CorB));

            if (!string.IsNullOrEmpty(cDTO.Destino))
                lPopupInformacaoDestino.Text = cDTO.Destino;
            else
                lPopupInformacaoDestino.Visibility = ViewStates.Gone;
        }
        catch (CredencialException cex)
        {
            // After logoff, the alert and the swap to LoginFragment are posted with RunOnUiThread.
            StubCredencial.Logoff();
            activity.RunOnUiThread(() => {
                Dialogs.AlertaSimples(activity, cex.Message);
                FragmentHandlers.ResolveChamadaFragment(activity, Resource.Id.mainContainer, new LoginFragment(), Resource.String.title_session_login, LoginFragment.TAG);                
            });
        }
        catch (PermissaoException)
        {
            // In the error cases the crew row carries the message and the destination row is
            // hidden.
            lPopupInformacaoTripulacao.Text = "As informações foram alteradas. Atualize a página.";
            lPopupInformacaoDestino.Visibility = ViewStates.Gone;
        }
        catch (ValidationException vex)
        {
            lPopupInformacaoTripulacao.Text = vex.Message;
            lPopupInformacaoDestino.Visibility = ViewStates.Gone;
        }
        catch (Exception)
        {
            lPopupInformacaoTripulacao.Text = "Ocorreu um erro na busca dos detalhes da Equipe.";
            lPopupInformacaoDestino.Visibility = ViewStates.Gone;
        }
        // The popup is returned even after an error, so it shows whatever was filled in.
        return popup;
    }
}
