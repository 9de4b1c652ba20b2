// O telefone: inicia a activity marcada MainLauncher, executa os comandos do usuário na thread da tela e devolve a tela impressa.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Android.App;
using Android.Gms.Maps;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace Dispositivo
{
    /// <summary>
    /// Comandos (um por linha):
    ///   type &lt;alvo&gt; &lt;texto&gt;   digita no campo (limpa e digita caractere a caractere)
    ///   ime &lt;alvo&gt;            tecla Concluir do teclado (EditText) ou pesquisa (SearchView)
    ///   tap &lt;alvo&gt;            toca a view
    ///   row &lt;lista&gt; &lt;n&gt; [&lt;alvo&gt;]  toca a linha n (1 = primeira) da lista, ou a view alvo dentro dela
    ///   marker &lt;título&gt;       toca o marcador do mapa
    ///   dialog &lt;botão&gt;        toca o botão do diálogo aberto
    ///   gira                  gira o aparelho: a activity é destruída e recriada com o estado que os fragmentos salvam
    ///   back | wait [segundos] | screen | quit
    /// O alvo é o nome do id (editTextUser; repetido, vale a primeira view visível); uma view sem id é o caminho a partir
    /// do ancestral com id mais próximo (mainContainer[0][2]: índices de GetChildAt; "tela" é a raiz da activity e
    /// "diálogo" a do diálogo aberto), como a tela a imprime, ou o seu texto visível (Button "Entrar" → tap Entrar).
    /// Com um diálogo aberto, só as views dele se alcançam, como no aparelho.
    /// </summary>
    public sealed class Telefone
    {
        readonly Assembly app;
        bool iniciado;

        public Telefone() : this(Assembly.Load("CyvoVia")) { }

        public Telefone(Assembly app) { this.app = app; }

        public string Iniciar(string dados)
        {
            dados = Path.GetFullPath(dados ?? "dados-dispositivo");
            string cartao = Path.Combine(dados, "sdcard");
            Directory.CreateDirectory(Path.Combine(dados, "data"));
            Directory.CreateDirectory(Path.Combine(cartao, "Download"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(dados, "data"));
            Host.Start(app, cartao);
            iniciado = true;
            var tipo = app.GetTypes().First(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Protegido(() =>
            {
                var activity = (Activity)Activator.CreateInstance(tipo);
                Host.Current = activity;
                activity.Launch();
                return "";
            });
            Host.Drain();
            return Host.Invoke(() => Tela.Descreve());
        }

        public string Executar(string comando)
        {
            var partes = (comando ?? "").Trim().Split(new[] { ' ' }, 2);
            string verbo = partes[0], resto = partes.Length > 1 ? partes[1].Trim() : "";
            string mensagem = "";
            if (verbo == "quit") { Fechar(); return ""; }
            if (!iniciado) return "?? o telefone está desligado\n";
            if (verbo == "wait")
            {
                int segundos = int.TryParse(resto, out int s) ? s : 90;
                if (!Host.WaitIdle(segundos * 1000)) mensagem = "?? ainda ocupado após " + segundos + " s\n";
            }
            else if (verbo != "screen") mensagem = Protegido(() => Comando(verbo, resto));
            Host.Drain();
            return mensagem + Host.Invoke(() => Tela.Descreve());
        }

        public void Fechar()
        {
            if (!iniciado) return;
            iniciado = false;
            Protegido(() => { Host.Current?.Finish(); return ""; });
            Host.Drain();
            Host.Stop();
        }

        // Uma exceção do aplicativo na thread da tela derrubaria o app no Android: aqui ela aparece na tela.
        static string Protegido(Func<string> acao)
        {
            try { return Host.Invoke(acao); }
            catch (TargetInvocationException e)
            {
                lock (Host.Failures) Host.Failures.Add(e.InnerException);
                return "";
            }
        }

        static string Comando(string verbo, string resto)
        {
            var activity = Host.Current;
            if (activity == null || activity.Finished) return "?? o aplicativo está fechado\n";
            var dialogo = Host.Dialogs.LastOrDefault();
            switch (verbo)
            {
                case "back":
                    if (dialogo == null) activity.OnBackPressed();
                    else if (dialogo.Cancelable) dialogo.Dismiss();
                    else return "?? o diálogo não se fecha com voltar\n";
                    return "";
                case "dialog":
                    return dialogo == null ? "?? nenhum diálogo aberto\n" : Tela.Botao(dialogo, resto);
                case "gira":
                    Host.Current = activity.Recreate();
                    return "";
            }
            View raiz = dialogo == null ? activity.Window.DecorView : (dialogo as AlertDialog)?.Content;
            if (raiz == null) return "?? há um diálogo aberto: use dialog <botão>\n";
            switch (verbo)
            {
                case "tap":
                    return Alvo(resto, raiz, out var v) ?? Toca(v);
                case "type":
                    {
                        var m = Regex.Match(resto, @"^(\S+)(?: (.*))?$");
                        var erro = Alvo(m.Groups[1].Value, raiz, out var campo);
                        if (erro != null) return erro;
                        if (!campo.Enabled) return "?? desabilitado: " + m.Groups[1].Value + "\n";
                        campo.RequestFocus();
                        if (campo is SearchView busca) busca.Type(m.Groups[2].Value);
                        else if (campo is EditText texto) texto.Type(m.Groups[2].Value);
                        else return "?? não é um campo de texto: " + m.Groups[1].Value + "\n";
                        return "";
                    }
                case "ime":
                    {
                        var erro = Alvo(resto, raiz, out var campo);
                        if (erro != null) return erro;
                        if (campo is SearchView busca) busca.Ime();
                        else if (campo is EditText texto) texto.Ime();
                        else return "?? não é um campo de texto: " + resto + "\n";
                        return "";
                    }
                case "row":
                    {
                        var m = Regex.Match(resto, @"^(\S+) (\d+)(?: (.+))?$");
                        if (!m.Success) return "?? uso: row <lista> <n> [<alvo>]\n";
                        var erro = Alvo(m.Groups[1].Value, raiz, out var lista);
                        if (erro != null) return erro;
                        var linha = (lista as RecyclerView)?.GetChildAt(int.Parse(m.Groups[2].Value) - 1);
                        if (linha == null) return "?? linha não encontrada: " + resto + "\n";
                        if (m.Groups[3].Success) return Alvo(m.Groups[3].Value, linha, out var dentro) ?? Toca(dentro);
                        return Toca(Tela.Arvore(linha).FirstOrDefault(x => x.Clickable) ?? linha);
                    }
                case "marker":
                    {
                        var mapa = Tela.Arvore(raiz).OfType<MapView>().FirstOrDefault();
                        var marcador = mapa?.Map.Markers.FirstOrDefault(x => x.Title == resto);
                        if (marcador == null) return "?? marcador não encontrado: " + resto + "\n";
                        marcador.ShowInfoWindow();
                        return "";
                    }
            }
            return "?? comando desconhecido: " + verbo + "\n";
        }

        static string Alvo(string alvo, View raiz, out View view)
        {
            view = Tela.Localiza(alvo, raiz);
            return view == null ? "?? não encontrado: " + alvo + "\n" : null;
        }

        static string Toca(View v)
        {
            if (!v.Enabled) return "?? desabilitado\n";
            v.PerformClick();
            return "";
        }
    }
}
