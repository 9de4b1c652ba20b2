// A tela do telefone em texto: título, cada view visível com o seu nome e estado, linhas das listas, mapa, gráficos, diálogos e avisos.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content.Res;
using Android.Gms.Maps;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Microcharts.Droid;

namespace Dispositivo
{
    internal static class Tela
    {
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        // Exemplo:
        //   == Login ==
        //   mainContainer[0][0]: TextView "SELDEBEX Gestão"
        //   editTextUser: EditText "" dica "Usuário"
        //   checkBoxLembrar: CheckBox [x] "Lembrar"
        //   -- diálogo: Atenção --
        //     Usuário ou senha inválidos.
        //     [OK]
        //   >> aviso: Operação cancelada
        internal static string Descreve()
        {
            var sb = new StringBuilder();
            var activity = Host.Current;
            if (activity == null || activity.Finished) sb.AppendLine("== (aplicativo fechado) ==");
            else
            {
                sb.AppendLine("== " + activity.Title + " ==");
                Escreve(activity.Window.DecorView, activity.Window.DecorView, "tela", "", sb);
            }
            foreach (var d in Host.Dialogs.ToList())
            {
                var alerta = d as AlertDialog;
                if (d is ProgressDialog) { sb.AppendLine(("-- progresso: " + Junta(alerta.Title, alerta.Message)).TrimEnd(' ', ':') + " --"); continue; }
                sb.AppendLine("-- diálogo" + (alerta?.Title != null ? ": " + alerta.Title : "") + " --");
                if (alerta?.Message != null) sb.AppendLine("  " + alerta.Message.Replace("\n", "\n  "));
                if (alerta?.Content != null) Escreve(alerta.Content, alerta.Content, "diálogo", "  ", sb);
                if (alerta?.Buttons.Count > 0) sb.AppendLine("  " + string.Join(" ", alerta.Buttons.Select(b => "[" + b.Text + "]")));
            }
            lock (Host.Toasts) { foreach (var t in Host.Toasts) sb.AppendLine(">> aviso: " + t); Host.Toasts.Clear(); }
            lock (Host.Opened)
            {
                foreach (var i in Host.Opened)
                    sb.AppendLine(i.Data?.Path != null ? ">> abre o arquivo: " + i.Data.Path + " (" + i.Type + ")" : ">> intent: " + i.Action + " " + i.Data + " (" + i.Type + ")");
                Host.Opened.Clear();
            }
            lock (Host.Failures) { foreach (var e in Host.Failures) sb.AppendLine("!! exceção: " + e); Host.Failures.Clear(); }
            return sb.ToString();
        }

        static void Escreve(View v, View raiz, string nomeRaiz, string recuo, StringBuilder sb)
        {
            if (v.Visibility != ViewStates.Visible) return;
            string nome = Nome(v, raiz, nomeRaiz);
            switch (v)
            {
                case RecyclerView lista:
                    sb.AppendLine(recuo + nome + ": lista, " + lista.ChildCount + (lista.ChildCount == 1 ? " linha" : " linhas"));
                    for (int i = 0; i < lista.ChildCount; i++)
                        sb.AppendLine(recuo + "  linha " + (i + 1) + ": " + Linha(lista.GetChildAt(i), "linha"));
                    return;
                case MapView mapa:
                    var m = mapa.Map;
                    sb.AppendLine(recuo + nome + ": mapa, câmera " + Ponto(m.CameraPosition.Target) + " zoom " + m.CameraPosition.Zoom.ToString(inv));
                    foreach (var k in m.Markers)
                        sb.AppendLine(recuo + "  marcador " + Q(k.Title) + " " + Ponto(k.Position) + " ícone " + (k.Icon?.Name ?? "padrão"));
                    if (m.InfoWindow != null) sb.AppendLine(recuo + "  janela de " + Q(m.InfoMarker.Title) + ": " + Linha(m.InfoWindow, "janela"));
                    return;
                case ChartView grafico:
                    var g = grafico.Chart;
                    sb.AppendLine(recuo + nome + ": gráfico " + (g?.GetType().Name ?? "(nenhum)"));
                    foreach (var e in g?.Entries ?? Enumerable.Empty<Microcharts.Entry>())
                        sb.AppendLine(recuo + "  - " + e.Value.ToString(inv) + (e.Label != null ? " " + Q(e.Label) : "")
                            + (e.ValueLabel != null ? " (" + e.ValueLabel + ")" : "") + " " + Cor(e.Color));
                    return;
            }
            string estado = Estado(v);
            if (estado != null) sb.AppendLine(recuo + nome + ": " + estado);
            if (v is ViewGroup grupo && !(v is SearchView))
                for (int i = 0; i < grupo.ChildCount; i++) Escreve(grupo.GetChildAt(i), raiz, nomeRaiz, recuo, sb);
        }

        // As views de uma linha de lista (ou de uma janela do mapa), numa linha só; nomes relativos à linha
        static string Linha(View linha, string nomeRaiz) =>
            string.Join(" | ", Arvore(linha).Where(x => !(x.ParentGroup is SearchView)).Select(x => new { x, e = Estado(x) })
                .Where(p => p.e != null).Select(p => Nome(p.x, linha, nomeRaiz) + ": " + p.e));

        // O que a view mostra; null para as que não mostram nada por si (layouts, imagens que não se tocam)
        static string Estado(View v)
        {
            string texto;
            switch (v)
            {
                case SearchView s: texto = Q(s.Query) + (s.Query.Length == 0 && s.QueryHint != null ? " dica " + Q(s.QueryHint) : ""); break;
                case CheckBox c: texto = (c.Checked ? "[x] " : "[ ] ") + Q(c.Text); break;
                case RadioButton r: texto = (r.Checked ? "(o) " : "( ) ") + Q(r.Text); break;
                case EditText e: texto = Q(e.Text) + (e.Text.Length == 0 && e.Hint != null ? " dica " + Q(e.Hint) : ""); break;
                case TextView t: texto = Q(t.Text); break;
                case ImageButton _: texto = v.ContentDescription != null ? Q(v.ContentDescription) : null; break;
                case ImageView _ when v.Clickable: texto = v.ContentDescription != null ? Q(v.ContentDescription) : null; break;
                default: return null;
            }
            var cor = (v as TextView)?.TextColor;
            return v.GetType().Name + (texto != null ? " " + texto : "") + (cor != null ? " cor " + cor : "") + (v.Enabled ? "" : " (desabilitado)");
        }

        // O id da view, ou o caminho de filhos a partir do ancestral com id mais próximo (ou da raiz)
        internal static string Nome(View v, View raiz, string nomeRaiz)
        {
            string caminho = "";
            for (; v != raiz; v = v.ParentGroup)
            {
                string id = NomeDoId(v.Id);
                if (id != null) return id + caminho;
                var pai = v.ParentGroup;
                if (pai == null) break;
                caminho = "[" + Enumerable.Range(0, pai.ChildCount).First(i => pai.GetChildAt(i) == v) + "]" + caminho;
            }
            return (NomeDoId(raiz.Id) ?? nomeRaiz) + caminho;
        }

        static string NomeDoId(int id)
        {
            string n = Resources.Instance.NameOf(id);
            return n != null && n.StartsWith("id/") ? n.Substring(3) : null;
        }

        // As views visíveis, em ordem de árvore
        internal static IEnumerable<View> Arvore(View v)
        {
            if (v.Visibility != ViewStates.Visible) yield break;
            yield return v;
            if (v is ViewGroup g)
                for (int i = 0; i < g.ChildCount; i++)
                    foreach (var x in Arvore(g.GetChildAt(i))) yield return x;
        }

        // nome do id, caminho como a tela imprime (nome[i][j], tela[i]) ou texto visível
        internal static View Localiza(string alvo, View raiz)
        {
            var m = Regex.Match(alvo, @"^(.*?)((?:\[\d+\])+)$");
            if (m.Success)
            {
                var v = m.Groups[1].Value.Length == 0 || m.Groups[1].Value == "tela" || m.Groups[1].Value == "diálogo" ? raiz : PorId(m.Groups[1].Value, raiz);
                foreach (Match i in Regex.Matches(m.Groups[2].Value, @"\d+")) v = (v as ViewGroup)?.GetChildAt(int.Parse(i.Value));
                return v != null && v.Shown ? v : null;
            }
            return PorId(alvo, raiz)
                ?? Arvore(raiz).FirstOrDefault(v => (v as TextView)?.Text == alvo || v.ContentDescription == alvo)
                ?? Arvore(raiz).FirstOrDefault(v => string.Equals((v as TextView)?.Text ?? v.ContentDescription, alvo, StringComparison.OrdinalIgnoreCase));
        }

        static View PorId(string nome, View raiz)
        {
            int id = Resources.Instance.GetIdentifier(nome, "id", null);
            return id == 0 ? null : Arvore(raiz).FirstOrDefault(v => v.Id == id);
        }

        internal static string Botao(Dialog d, string texto)
        {
            var botoes = (d as AlertDialog)?.Buttons;
            int i = botoes?.FindIndex(b => b.Text == texto) ?? -1;
            if (i < 0) i = botoes?.FindIndex(b => string.Equals(b.Text, texto, StringComparison.OrdinalIgnoreCase)) ?? -1;
            if (i < 0) return "?? botão não encontrado: " + texto + "\n";
            ((AlertDialog)d).Press(i);
            return "";
        }

        static string Q(string s) => s == null ? "\"\"" : "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n") + "\"";

        static string Junta(string a, string b) =>
            string.IsNullOrEmpty(a) ? b : string.IsNullOrEmpty(b) ? a : a + ": " + b;

        static string Ponto(Android.Gms.Maps.Model.LatLng p) => "(" + p.Latitude.ToString(inv) + ", " + p.Longitude.ToString(inv) + ")";

        static string Cor(SkiaSharp.SKColor c) => c.Alpha == 255 ? $"#{c.Red:X2}{c.Green:X2}{c.Blue:X2}" : $"#{c.Alpha:X2}{c.Red:X2}{c.Green:X2}{c.Blue:X2}";
    }
}
