/*
 * Shows teams as markers on a Google Map and keeps them current, narrowed by activated filter
 * codes, a team-name query and optional all-regions/all-services switches. OnResume loads the
 * filter definitions in a background task, then on the UI thread copies them into filtro,
 * registers a local broadcast receiver, starts a periodic timer and rebuilds the filter buttons
 * before the first map load. Every reload goes through CarregaAtualizacaoMapa: it cancels any
 * running task, queries the teams off the UI thread, then updates markers and camera on the UI
 * thread. The fields timer, bt, filtro, lInfoEquipes and lMarker are shared by the timer callback,
 * the receiver and the UI handlers, and a name search briefly shortens the refresh interval.
 */
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using CyvoVia.FacadeStub;
using CyvoVia.Implementations;
using Utils;
using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Exceptions;
using SELDEBEXGestaoCore.Utils.Enums;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Timers;

namespace CyvoVia.Interface.Fragments
{
    /// <summary>
    /// The fragment is its own map-ready callback; the map arrives asynchronously, so marker and
    /// camera methods check oMapa for null and do nothing until OnMapReady has run.
    /// </summary>
    [Obsolete]
    public class AmbulanciasFragment : Android.App.Fragment, IOnMapReadyCallback
    {
        public const string TAG = "Ambulancias";
        /// <summary>
        /// Fixed text shown by the last task handler in CarregaAtualizacaoMapa; the message that
        /// handler receives is not displayed.
        /// </summary>
        private const string permissaoException = "As informações foram alteradas. Atualiza a página.";

        private Android.Views.View view;

        /// <summary>
        /// Markers currently on the map; each Tag has the form "Codigo#R#G#B", read back by
        /// SetMarkers for color comparison and by AtualizaMarcadoresMapa to find stale teams.
        /// </summary>
        private List<Marker> lMarker = new List<Marker>();
        private AmbulanciasReceiver receiver;

        private ParametrizacaoDTO parametrizacao;
        /// <summary>
        /// Default refresh interval in milliseconds, used when the parameter is missing, zero or
        /// cannot be read.
        /// </summary>
        private const int TIMER_ELAPSED = 60000;
        private FiltroEquipeDTO filtro = new FiltroEquipeDTO();
        private System.Timers.Timer timer;
        /// <summary>
        /// Guards the stop-and-replace of timer in InicializaTimer so two calls cannot interleave.
        /// </summary>
        private object lockToken = new object();
        private System.TimeSpan intervaloAmb;
        /// <summary>
        /// True while the shortened name-search interval is active; dtVeiculoFiltro records when it
        /// started and the timer callback compares elapsed seconds against
        /// PeriodoAtualizacaoAmbulancia.
        /// </summary>
        private bool acelaraTime;
        private DateTime dtVeiculoFiltro;

        /// <summary>
        /// The single outstanding background task; each new load interrupts the previous one so
        /// only the latest query updates the screen.
        /// </summary>
        private BackgroundTask bt;

        private MapFragment oMapFragment;
        private GoogleMap oMapa;

        private SearchView svEquipe;

        private LinearLayout llFiltros;

        private ImageButton imgcmdRefresh;
        private Button cmdFiltro;

        private List<InfoEquipesDTO> lInfoEquipes;
        private CheckBox checkRegioes;
        private CheckBox checkServicos;

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // The view is kept in a field because LoadScreenControls looks up every control
            // through it.
            view = inflater.Inflate(Resource.Layout.ambulancias_fragment, null);
            LoadScreenControls();
            return view;
        }

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);
            }
            catch (SELDEBEXGestaoCore.Exceptions.ValidationException vex)
            {
                if (!StubUtilidades.AppEmProducao())
                {
                    Mensagem.Erro(vex.Message);
                }
            }
            catch (Exception ex)
            {
                if (!StubUtilidades.AppEmProducao())
                {
                    Mensagem.Erro(ex.ToString());
                }
            }
        }

        public override void OnResume()
        {
            try
            {
                base.OnResume();
                // Restores the last name query kept in StubEquipes without submitting it, so the
                // text box matches the filter applied when the task completes.
                svEquipe.SetQuery(StubEquipes.FiltroNomeEquipe ?? string.Empty, false);
                if (bt != null && bt.IsActive)
                {
                    bt.Interrupt();
                }
                // Filter definitions are fetched before anything else so FiltroAtivados and
                // FiltrosEquipes are filled when the buttons are built.
                bt = new BackgroundTask(Activity, false,
               delegate () { return; },
               delegate (CancellationToken ct)
               {
                   StubEquipes.ConsultaFiltrosEquipes();
                   StubEquipes.InicializaFiltro();
                   StubEquipes.InicializaFiltroAtivados();
               },
               delegate ()
               {
                   Activity.RunOnUiThread(delegate ()
                   {
                       // Order matters: InicializaTimer must run before CarregaAtualizacaoMapa,
                       // which returns at once while timer is null.
                       filtro = StubEquipes.FiltroAtivados;
                       filtro.NomeEquipe = svEquipe.Query;
                       InicializaReceiver();
                       InicializaTimer();
                       ResetaBotoesFiltro();
                       AdicionaBotoesFiltro();
                       CarregaAtualizacaoMapa(true, false);
                   });
               },
               delegate ()
               {
                   if (!StubUtilidades.AppEmProducao())
                   {
                       Activity.RunOnUiThread(() => Mensagem.Erro("Operação cancelada!"));
                   }
               },
               delegate (String msg)
               {
                   if (!StubUtilidades.AppEmProducao())
                   {
                       Activity.RunOnUiThread(() => Mensagem.Erro(msg));
                   }
               },
               delegate (String msg)
               {
                   if (!StubUtilidades.AppEmProducao())
                   {
                       Activity.RunOnUiThread(() => Mensagem.Dialogs.AlertaSimples(Activity, msg));
                   }
               },
               delegate (String msg)
               {
                   if (!StubUtilidades.AppEmProducao())
                   {
                       Activity.RunOnUiThread(() => Mensagem.Dialogs.AlertaSimples(Activity, msg));
                   }
               },
               delegate (String msg)
               {
                   if (!StubUtilidades.AppEmProducao())
                   {
                       Activity.RunOnUiThread(() => Mensagem.Dialogs.AlertaSimples(Activity, msg));
                   }
               });

                bt.Execute();
            }
            catch (SELDEBEXGestaoCore.Exceptions.ValidationException vex)
            {
                if (!StubUtilidades.AppEmProducao())
                {
                    Mensagem.Erro(vex.Message);
                }
            }
            catch (Exception ex)
            {
                if (!StubUtilidades.AppEmProducao())
                {
                    Mensagem.Erro(ex.ToString());
                }
            }
        }

        /// <summary>
        /// The interval comes from parametrizacao in seconds: TempoAtualizacao 30 gives 30000 ms;
        /// null, zero or an exception from GetParametros falls back to TIMER_ELAPSED (60000 ms).
        /// </summary>
        private void InicializaTimer()
        {
            lock (lockToken)
            {
                EncerraTimer();
                timer = new System.Timers.Timer();
                try
                {
                    parametrizacao = StubParametrizacao.GetParametros();
                    timer.Interval = (parametrizacao?.TempoAtualizacao > 0) ? (parametrizacao.TempoAtualizacao * 1000) : TIMER_ELAPSED;
                }
                catch
                {
                    timer.Interval = TIMER_ELAPSED;
                }
                // Elapsed runs on a pool thread, so the map reload is marshalled with
                // RunOnUiThread; every exception in the callback is swallowed so the timer keeps
                // firing.
                timer.Elapsed +=
                    new System.Timers.ElapsedEventHandler((s, e) =>
                    {
                        // executa a cada x segundos. tempo definido no aplicativo
                        try
                        {
                            intervaloAmb = DateTime.Now - dtVeiculoFiltro;
                            // Ends a name-search acceleration once it has lasted longer than
                            // PeriodoAtualizacaoAmbulancia seconds, e.g. started at 10:00:00 with
                            // a 120 s period, the first tick after 10:02:00 restores the normal
                            // interval.
                            if (acelaraTime && (intervaloAmb.TotalSeconds > parametrizacao.PeriodoAtualizacaoAmbulancia))
                            {
                                acelaraTime = false;
                                MudaTempoAtualizacao(true);
                            }

                            Activity.RunOnUiThread(() =>
                            {
                                try
                                {
                                    CarregaAtualizacaoMapa(false, false);
                                }
                                catch
                                {
                                }
                            });
                        }
                        catch
                        {
                        }
                    });

                timer.Start();
            }
        }

        public override void OnDestroy()
        {
            if (bt != null && bt.IsActive)
            {
                bt.Interrupt();
            }
            // The receiver is removed only here, so broadcasts still arrive while paused; their
            // reload then stops early because OnPause has nulled timer.
            EncerraReceiver();
            EncerraTimer();
            base.OnDestroy();
        }

        public override void OnPause()
        {
            // Desliga a task agendada
            EncerraTimer();
            base.OnPause();
        }

        /// <summary>
        /// Stops, disposes and clears timer; any exception is ignored so lifecycle callbacks
        /// continue.
        /// </summary>
        private void EncerraTimer()
        {
            try
            {
                if (timer != null)
                {
                    timer.Stop();
                    timer.Dispose();
                    timer = null;
                }
            }
            catch
            { }
        }
        private void InicializaReceiver()
        {
            // Registers only once per fragment even though OnResume reaches here on every resume;
            // the LocalBroadcastManager delivers only broadcasts sent inside this app process.
            if (receiver is null)
            {
                receiver = new AmbulanciasReceiver(this);

                var filter = new IntentFilter(Utils.Utils.Atualizacao);
                filter.Priority = 1000;

                Android.Support.V4.Content.LocalBroadcastManager
                    .GetInstance(Activity)
                    .RegisterReceiver(receiver, filter);
            }
        }

        private void EncerraReceiver()
        {
            if (receiver != null)
            {
                Android.Support.V4.Content.LocalBroadcastManager
                    .GetInstance(Activity)
                    .UnregisterReceiver(receiver);

                receiver.Dispose();
                receiver = null;
            }
        }

        /// <summary>
        /// Receiver que envia liberação para atualizar as equipes que estão na tela.
        /// </summary>
        private class AmbulanciasReceiver : BroadcastReceiver
        {
            private AmbulanciasFragment af;

            public AmbulanciasReceiver(AmbulanciasFragment af)
            {
                this.af = af;
            }

            public override void OnReceive(Context context, Intent intent)
            {
                // Only intents whose int extra "tipo" equals 5 cause a refresh; a missing extra
                // reads as 0 and is ignored.
                if (intent.GetIntExtra("tipo", 0) == 5)
                {
                    // Rebuilds buttons from StubEquipes.FiltroAtivados and reloads with filtrar
                    // true so markers and camera are recomputed.
                    af.ResetaBotoesFiltro();
                    af.AdicionaBotoesFiltro();
                    af.CarregaAtualizacaoMapa(true, false);
                }
            }
        }

        /// <summary>
        /// Adds one removable button per activated code, in group order situation, team type, call
        /// type.
        /// </summary>
        private void AdicionaBotoesFiltro()
        {

            foreach (int codigo in StubEquipes.FiltroAtivados.SituacaoEquipe)
            {
                AdicionaBotaoFiltro(eTipoFiltroEquipe.SituacaoEquipe, codigo);
            }
            foreach (int codigo in StubEquipes.FiltroAtivados.TipoEquipe)
            {
                AdicionaBotaoFiltro(eTipoFiltroEquipe.TipoEquipe, codigo);
            }
            foreach (int codigo in StubEquipes.FiltroAtivados.TipoChamado)
            {
                AdicionaBotaoFiltro(eTipoFiltroEquipe.TipoChamado, codigo);
            }
        }

        private void ResetaBotoesFiltro()
        {
            // Repeats FindViewWithTag until no row with the shared tag is left, because it returns
            // just one match per call.
            var filtroTag = true;
            while (filtroTag)
            {
                var view = llFiltros.FindViewWithTag("CustomFiltro1");
                filtroTag = view != null;

                if (filtroTag)
                {
                    llFiltros.RemoveView(view);
                }
            }
        }

        private void AdicionaBotaoFiltro(eTipoFiltroEquipe grupo, int codigo)
        {
            var linhaFiltro = Activity.LayoutInflater.Inflate(Resource.Layout.ambulancias_custom_filtro, null);
            // This tag is what ResetaBotoesFiltro searches for, so every filter row must carry it.
            linhaFiltro.Tag = "CustomFiltro1";

            Button custombutton = linhaFiltro.FindViewById<Button>(Resource.Id.cmdFiltroListagem);
            // Looks up the short label by code within its group; if the code is missing from
            // FiltrosEquipes, Find returns null and reading NomeCurto throws.
            custombutton.Text = StubEquipes.FiltrosEquipes[grupo].Find(l => l.Codigo == codigo).NomeCurto;
            // Tapping the button removes its row, drops the code from the local filtro and reloads
            // with marker reset.
            custombutton.Click += delegate (object s, EventArgs e)
            {
                llFiltros.RemoveView(linhaFiltro);
                AtualizaRemocaoFiltro(grupo, codigo);
                CarregaAtualizacaoMapa(true, false);
            };
            llFiltros.AddView(linhaFiltro);
        }

        /// <summary>
        /// Arrays are rebuilt through a List because they cannot shrink; List.Remove drops only the
        /// first matching code and leaves the array unchanged when the code is absent.
        /// </summary>
        private void AtualizaRemocaoFiltro(eTipoFiltroEquipe grupo, int codigo)
        {
            switch (grupo)
            {
                case eTipoFiltroEquipe.SituacaoEquipe:
                    var situacoesEquipe = filtro.SituacaoEquipe.ToList();
                    situacoesEquipe.Remove(codigo);
                    filtro.SituacaoEquipe = situacoesEquipe.ToArray();
                    break;

                case eTipoFiltroEquipe.TipoEquipe:
                    var tiposEquipe = filtro.TipoEquipe.ToList();
                    tiposEquipe.Remove(codigo);
                    filtro.TipoEquipe = tiposEquipe.ToArray();
                    break;
                case eTipoFiltroEquipe.TipoChamado:
                    var tiposChamados = filtro.TipoChamado.ToList();
                    tiposChamados.Remove(codigo);
                    filtro.TipoChamado = tiposChamados.ToArray();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// With reinicia true the normal interval is restored; otherwise, if not already
        /// accelerated, the interval becomes TempoAtualizacaoAmbulancia seconds and the start time
        /// is stamped. Stop followed by Start restarts the countdown from the new interval.
        /// </summary>
        private void MudaTempoAtualizacao(bool reinicia)
        {
            if (timer != null && reinicia) // devolve o tempo de atualização para o padrão.
            {
                timer.Interval = (parametrizacao.TempoAtualizacao > 0) ? (parametrizacao.TempoAtualizacao * 1000) : TIMER_ELAPSED;
                timer.Stop();
                timer.Start();
                acelaraTime = false;
            }
            else if (timer != null && acelaraTime == false) // chama a primeira vez que o usuário aplica o filtro de nome.
            {
                timer.Interval = (parametrizacao.TempoAtualizacaoAmbulancia > 0) ? (parametrizacao.TempoAtualizacaoAmbulancia * 1000) : TIMER_ELAPSED;
                timer.Stop();
                timer.Start();
                dtVeiculoFiltro = DateTime.Now;
                acelaraTime = true;
            }
        }

        /// <summary>
        /// filtrar clears markers and recenters the camera before drawing; aceleraTimer lets a name
        /// search with results switch to the faster interval.
        /// </summary>
        private void CarregaAtualizacaoMapa(bool filtrar, bool aceleraTimer)
        {
            try
            {
                // Returns while no timer exists, so nothing loads before OnResume finishes or
                // after OnPause.
                if (timer is null) return;
                if (bt != null && bt.IsActive)
                {
                    bt.Interrupt();
                }
                bt = new BackgroundTask(Activity, false,
                        delegate () { return; },
                        delegate (CancellationToken ct)
                        {
                            // Runs off the UI thread; lInfoEquipes is replaced as a whole and read
                            // later only on the UI thread.
                            lInfoEquipes = StubEquipes.ConsultaEquipes(filtro);
                        },
                        delegate ()
                        {
                            Activity.RunOnUiThread(delegate ()
                            {
                                try
                                {
                                    if (filtrar)
                                    {
                                        ResetMarkers();
                                        ResolvePosicaoMapa();
                                        // Acceleration starts only when all hold: a non-empty
                                        // name, the caller asked for it and the query returned at
                                        // least one team.
                                        if (!string.IsNullOrEmpty(filtro.NomeEquipe) & aceleraTimer && lInfoEquipes.Count() > 0)
                                        {
                                            MudaTempoAtualizacao(false);
                                        }
                                    }
                                    // While accelerated, each refresh recenters on the current
                                    // results so the camera follows the searched team as it moves.
                                    if (acelaraTime)
                                    {
                                        ResolvePosicaoMapa();
                                    }
                                    AtualizaMarcadoresMapa();
                                }
                                catch
                                { // mapa sem inicialização
                                }
                            });
                        },
                        delegate ()
                        {
                            return;
                        },
                        delegate (String msg)
                        {
                            if (!StubUtilidades.AppEmProducao())
                            {
                                Activity.RunOnUiThread(() => Mensagem.Erro("Ocorreu um erro."));
                            }
                        },
                        delegate (String msg)
                        {
                            if (!StubUtilidades.AppEmProducao())
                            {
                                Activity.RunOnUiThread(() => Mensagem.Aviso(msg));
                            }
                        },
                        delegate (String msg)
                        {
                            // This handler logs the user off, shows the message and replaces the
                            // main container with LoginFragment.
                            StubCredencial.Logoff();
                            Activity.RunOnUiThread(() =>
                            {
                                Mensagem.Dialogs.AlertaSimples(Activity, msg);
                                Utils.Interface.FragmentHandlers.ResolveChamadaFragment(Activity, Resource.Id.mainContainer, new LoginFragment(), Resource.String.title_session_login, LoginFragment.TAG);
                            });
                        },
               delegate (String msg)
               {
                   Activity.RunOnUiThread(() => Mensagem.Dialogs.AlertaSimples(Activity, permissaoException));
               });
                bt.Execute();
            }
            catch (SELDEBEXGestaoCore.Exceptions.ValidationException vex)
            {
                Mensagem.Dialogs.AlertaSimples(Activity, vex.Message);
            }
            catch (CredencialException)
            {
                // busca credencial
            }
            catch (PermissaoException)
            {
                // usuario sem configuração
            }
            catch (Exception ex)
            {
                if (!StubUtilidades.AppEmProducao())
                {
                    Mensagem.Dialogs.AlertaSimples(Activity, ex.ToString());
                }
            }
        }

        private void AtualizaMarcadoresMapa()
        {
            // Adds or refreshes markers for every returned team first, then removes markers whose
            // code prefix in Tag matches no returned team.
            foreach (InfoEquipesDTO ieDTO in lInfoEquipes)
            {
                SetMarkers(ieDTO);
            }

            var markersParaDelete = lMarker.FindAll(l => !lInfoEquipes.Exists(ll => ll.Codigo.ToString() == l.Tag.ToString().Split('#')[0]));
            markersParaDelete.ForEach(marker => lMarker.Remove(marker));
            markersParaDelete.ForEach(marker => marker.Remove());
        }

        private void ResolvePosicaoMapa()
        {
            // With no teams the camera stays where it is; with one, it zooms to 18 on that team.
            if (lInfoEquipes.Count < 1)
            {
                return;
            }

            if (lInfoEquipes.Count == 1)
            {
                PosicionaMapa(new CoordenadaDTO(lInfoEquipes[0].Coordenada.Latitude, lInfoEquipes[0].Coordenada.Longitude), 18f);
                return;
            }

            // pontoN holds the largest latitude and longitude and pontoS the smallest, so they are
            // opposite corners of the bounding box, its midpoint is the new center and its
            // diagonal drives the zoom.
            var pontos = lInfoEquipes.Select(l => l.Coordenada).ToList();
            CoordenadaDTO pontoN = new CoordenadaDTO(pontos.Max(s => s.Latitude), pontos.Max(s => s.Longitude));
            CoordenadaDTO pontoS = new CoordenadaDTO(pontos.Min(s => s.Latitude), pontos.Min(s => s.Longitude));

            double novaLatitude = (pontoN.Latitude + pontoS.Latitude) / 2;
            double novaLongitude = (pontoN.Longitude + pontoS.Longitude) / 2;

            var novoCentro = new CoordenadaDTO(novaLatitude, novaLongitude);

            var distancia = DistanciaKm(pontoS, pontoN);


            var zoom = ResolveZoom(distancia);

            PosicionaMapa(novoCentro, zoom);

        }

        /// <summary>
        /// Starts at zoom 16 for spans up to 0.8 km and loses one level each time the threshold
        /// doubles; 3 km passes 0.8, 1.6 and 3.2 and yields 14, while 111 km stops at 204.8 and
        /// yields 8.
        /// </summary>
        private float ResolveZoom(double distancia)
        {
            double baseComparacao = 0.8d;
            double baseZoom = 16d;

            while (distancia > baseComparacao)
            {
                baseComparacao = baseComparacao * 2;
                baseZoom--;
            }

            return Convert.ToSingle(baseZoom);
        }

        /// <summary>
        /// Spherical law of cosines gives the central angle, converted to degrees, then 60 nautical
        /// miles per degree, 1.1515 statute miles per nautical mile and 1.609344 km per mile; one
        /// degree of latitude gives about 111.19 km.
        /// </summary>
        private double DistanciaKm(CoordenadaDTO ponto, CoordenadaDTO ponto2)
        {
            double degtorad = Math.PI * ponto2.Latitude / 180.0d;
            double degtoradLocal = Math.PI * ponto.Latitude / 180.0d;
            double theta = ponto2.Longitude - ponto.Longitude;

            double radtheta = Math.PI * theta / 180.0d;

            double dist = Math.Acos(Math.Sin(degtorad) * Math.Sin(degtoradLocal) + Math.Cos(degtorad) * Math.Cos(degtoradLocal) * Math.Cos(radtheta));

            dist = dist * 180.0d / Math.PI;
            dist = dist * 60.0d;
            dist = dist * 1.1515d;
            dist = dist * 1.609344d;
            return dist;
        }

        private void ResetMarkers()
        {
            if (oMapa == null)
            {
                return;
            }
            foreach (Marker marker in lMarker)
            {
                marker.Remove();
            }

            lMarker.Clear();
        }

        private void SetMarkers(InfoEquipesDTO infoAtendimento)
        {
            if (oMapa == null)
            {
                return;
            }

            // Markers are matched by title (team name), not by code, so two teams with the same
            // name share one marker slot.
            var marker = lMarker.Find(l => l.Title == infoAtendimento.Nome);

            if (marker != null)
            {
                // The tag parts after the code hold the RGB used last time, e.g. "12#0#0#255"; an
                // unchanged position and color keeps the marker as it is.
                var tag = marker.Tag.ToString().Split('#');
                int oldr = int.Parse(tag[1]);
                int oldg = int.Parse(tag[2]);
                int oldb = int.Parse(tag[3]);
                // Se a posição for a mesma, não remove o marcador e segue
                if (marker.Position.Latitude != infoAtendimento.Coordenada.Latitude || marker.Position.Longitude != infoAtendimento.Coordenada.Longitude
                    || oldr != infoAtendimento.CorR || oldg != infoAtendimento.CorG || oldb != infoAtendimento.CorB)
                {
                    lMarker.Remove(marker);
                    marker.Remove();
                }
                else
                {
                    return;
                }
            }

            var oMarker = new MarkerOptions();
            var lat = new LatLng(infoAtendimento.Coordenada.Latitude, infoAtendimento.Coordenada.Longitude);

            oMarker.SetPosition(lat);
            oMarker.SetTitle(infoAtendimento.Nome);

            var color = new Color(infoAtendimento.CorR, infoAtendimento.CorG, infoAtendimento.CorB);
            Bitmap bmp = null;
            // Pure colors pick a prepared drawable: (0,0,200) gives the blue icon; any mix such as
            // (255,128,0) tints a generic icon instead.
            if (infoAtendimento.CorR == 0 && infoAtendimento.CorG == 0 && infoAtendimento.CorB == 0) // pretro
            {
                bmp = BitmapFactory.DecodeResource(Resources, Resource.Drawable.icon_ambulancia_preto);
            }
            else if (infoAtendimento.CorR == 0 && infoAtendimento.CorG == 0 && infoAtendimento.CorB > 0) // azul
            {
                bmp = BitmapFactory.DecodeResource(Resources, Resource.Drawable.icon_ambulancia_azul);
            }
            else if (infoAtendimento.CorR > 0 && infoAtendimento.CorG == 0 && infoAtendimento.CorB == 0) // vermelho
            {
                bmp = BitmapFactory.DecodeResource(Resources, Resource.Drawable.icon_ambulancia_vermelho);
            }
            else if (infoAtendimento.CorR == 0 && infoAtendimento.CorG > 0 && infoAtendimento.CorB == 0) // verde
            {
                bmp = BitmapFactory.DecodeResource(Resources, Resource.Drawable.icon_ambulancia_verde);
            }
            else
            {
                bmp = BitmapFactory.DecodeResource(Resources, Resource.Drawable.icon_checkin);
                bmp = Utils.Interface.ChangeBitmapColor(bmp, color);
            }
            var icon = BitmapDescriptorFactory.FromBitmap(bmp);

            oMarker.SetIcon(icon);

            // The custom info-window adapter is set on the map for every marker added; it applies
            // to the whole map, not just this marker.
            var adapter = new AmbulanciasCustomMarkerPopupAdapter(Activity.LayoutInflater, Activity);
            oMapa.SetInfoWindowAdapter(adapter);

            marker = oMapa.AddMarker(oMarker);
            // This tag format is what SetMarkers and AtualizaMarcadoresMapa split on '#', so the
            // order code, R, G, B must stay.
            marker.Tag = string.Format("{0}#{1}#{2}#{3}", infoAtendimento.Codigo, infoAtendimento.CorR, infoAtendimento.CorG, infoAtendimento.CorB);
            lMarker.Add(marker);
        }

        private void LoadScreenControls()
        {
            // Mapa
            oMapFragment = (MapFragment)ChildFragmentManager.FindFragmentById(Resource.Id.EquipesMapa);
            // Map setup continues in OnMapReady; until then oMapa stays null.
            oMapFragment.GetMapAsync(this);

            svEquipe = view.FindViewById<SearchView>(Resource.Id.svEquipe);
            svEquipe.SetQueryHint("Busca por nome da Equipe.");
            svEquipe.QueryTextSubmit += SvEquipe_QueryTextSubmit;
            svEquipe.QueryTextFocusChange += Sv_QueryTextFocusChange;
            svEquipe.QueryTextChange += SvEquipe_QueryTextChange;

            TrataAparenciaSearchView();

            llFiltros = view.FindViewById<LinearLayout>(Resource.Id.llFiltrosAtivados);

            imgcmdRefresh = view.FindViewById<ImageButton>(Resource.Id.imgcmdRefresh);
            imgcmdRefresh.Click += ImgcmdRefresh_Click;

            cmdFiltro = view.FindViewById<Button>(Resource.Id.cmdFiltroEquipes);
            cmdFiltro.Click += CmdFiltro_Click;

            var llRegioesEServicos = view.FindViewById<LinearLayout>(Resource.Id.llRegioesEServicos);
            // The regions/services switches stay hidden and unchecked unless the user has rights
            // to all of them; only then are change handlers attached.
            llRegioesEServicos.Visibility = ViewStates.Gone;

            checkRegioes = view.FindViewById<CheckBox>(Resource.Id.checkRegioesNovo);
            checkServicos = view.FindViewById<CheckBox>(Resource.Id.checkServicosNovo);
            checkRegioes.Checked = false;
            checkServicos.Checked = false;

            if (StubConsultaAcessos.TemDireitoTodasRegioesEServicos)
            {
                llRegioesEServicos.Visibility = ViewStates.Visible;
                checkRegioes.Checked = true;
                checkServicos.Checked = true;
                checkRegioes.Visibility = ViewStates.Visible;
                checkServicos.Visibility = ViewStates.Visible;
                checkRegioes.CheckedChange += BuscaRegioesEServicos;
                checkServicos.CheckedChange += BuscaRegioesEServicos;
            }
            // Pushes the switch state so queries use it from the start: both true with the right,
            // otherwise both false.
            StubConsultaAcessos.TodasRegioesEServicos(checkRegioes.Checked, checkServicos.Checked);
        }

        private void BuscaRegioesEServicos(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            StubConsultaAcessos.TodasRegioesEServicos(checkRegioes.Checked, checkServicos.Checked);
            CarregaAtualizacaoMapa(true, false);
        }

        private void TrataAparenciaSearchView()
        {
            Color colorPrimaryDark = Resources.GetColor(Resource.Color.colorPrimaryDark);
            Color hintColor = Resources.GetColor(Resource.Color.colorAccentOpacity);

            // The SearchView's internal text, close and search-icon views are found by platform id
            // names so their colors can match the theme.
            var searchTextId = svEquipe.Context.Resources.GetIdentifier("android:id/search_src_text", null, null);
            TextView txtSearch = (TextView)svEquipe.FindViewById(searchTextId);
            txtSearch.SetTextColor(colorPrimaryDark);
            txtSearch.SetHintTextColor(hintColor);

            svEquipe.SetIconifiedByDefault(false);
            svEquipe.SetImeOptions(ImeAction.Done);

            var searchCloseId = svEquipe.Context.Resources.GetIdentifier("android:id/search_close_btn", null, null);
            ImageView imgSearchClose = (ImageView)svEquipe.FindViewById(searchCloseId);
            var drawableClose = imgSearchClose.Drawable;
            drawableClose.SetTint(colorPrimaryDark);
            imgSearchClose.SetImageDrawable(drawableClose);

            var searchIconId = svEquipe.Context.Resources.GetIdentifier("android:id/search_mag_icon", null, null);
            ImageView imgSearchIcon = (ImageView)svEquipe.FindViewById(searchIconId);
            var drawableIcon = imgSearchIcon.Drawable;
            drawableIcon.SetTint(colorPrimaryDark);
            imgSearchIcon.SetImageDrawable(drawableIcon);
        }

        private void SvEquipe_QueryTextChange(object sender, SearchView.QueryTextChangeEventArgs e)
        {
            // Clearing the text reloads immediately without waiting for submit, so all teams
            // reappear.
            if (svEquipe.Query.Length == 0)
            {
                AtualizaFiltroNome();
            }
        }

        private void Sv_QueryTextFocusChange(object sender, View.FocusChangeEventArgs e)
        {
            // Losing focus applies the current text as a filter, the same as submitting it.
            if (!e.HasFocus)
            {
                AtualizaFiltroNome();
                Utils.Interface.EscondeTeclado(Activity);
            }
        }

        private void SvEquipe_QueryTextSubmit(object sender, SearchView.QueryTextSubmitEventArgs e)
        {
            AtualizaFiltroNome();
            Utils.Interface.EscondeTeclado(Activity);
        }

        private void AtualizaFiltroNome()
        {
            // Stored both locally and in StubEquipes so OnResume can restore the query later.
            filtro.NomeEquipe = svEquipe.Query;
            StubEquipes.FiltroNomeEquipe = svEquipe.Query;
            // Passes aceleraTimer true, the only caller that can start the faster interval.
            CarregaAtualizacaoMapa(true, true);
        }

        private void ImgcmdRefresh_Click(object sender, EventArgs e)
        {
            // Clears the query without submitting it, then reloads with a marker reset.
            svEquipe.SetQuery(string.Empty, false);
            CarregaAtualizacaoMapa(true, false);
            Utils.Interface.EscondeTeclado(Activity);
            svEquipe.ClearFocus();
        }

        private void CmdFiltro_Click(object sender, EventArgs e)
        {
            var fragment = new AmbulanciasFiltroFragment();
            // Pushes the filter screen onto the container; on return OnResume reloads the
            // activated filters.
            Utils.Interface.FragmentHandlers.EmpilharFragment(Activity, Resource.Id.mainContainer, fragment,
                Resource.String.title_session_ambulancias, AmbulanciasFiltroFragment.TAG);
        }

        public void OnMapReady(GoogleMap googleMap)
        {
            try
            {
                oMapa = googleMap;
                oMapa.UiSettings.ZoomControlsEnabled = true;
                oMapa.UiSettings.TiltGesturesEnabled = false;
                oMapa.UiSettings.MapToolbarEnabled = false;
                // Fixed starting camera at zoom 13, used until the first load with results
                // recenters the map.
                var updateCam = CameraUpdateFactory.NewLatLngZoom(
            new LatLng(-30.0467093, -51.2112257), 13f);
                oMapa.MoveCamera(updateCam);
            }
            catch (Exception ex)
            {
                // This error is shown whether or not the app is in production, unlike most
                // handlers here.
                Mensagem.Erro(ex.ToString());
            }
        }

        private void PosicionaMapa(CoordenadaDTO coordenada, float zoom)
        {
            if (oMapa != null)
            {
                var updateCam = CameraUpdateFactory.NewLatLngZoom(
                new LatLng(coordenada.Latitude, coordenada.Longitude), zoom);
                // Animates rather than jumps, so frequent accelerated refreshes pan smoothly.
                oMapa.AnimateCamera(updateCam);
            }
        }
    }
}
