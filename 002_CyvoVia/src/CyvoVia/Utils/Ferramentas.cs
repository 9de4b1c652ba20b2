using System;
using System.IO;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Webkit;
using CyvoVia.FacadeStub;
using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Utils.Enums;

namespace Utils
{
    /// <summary>
    /// Ferramentas de uso geral do aplicativo.
    /// </summary>
    public static class Ferramentas
    {
        #region Broadcast

        /// <summary>
        /// Envia um broadcast local de atualização às telas.
        /// </summary>
        public static void EnviaBroadcast(int tipo)
        {
            Envia(new Intent(Utils.Atualizacao).PutExtra("tipo", tipo));
        }

        /// <summary>
        /// Envia um broadcast local de atualização às telas, com uma mensagem.
        /// </summary>
        public static void EnviaBroadcast(int tipo, string info)
        {
            Envia(new Intent(Utils.Atualizacao).PutExtra("tipo", tipo).PutExtra("info", info));
        }

        /// <summary>
        /// Envia um broadcast local de atualização às telas, com uma indicação.
        /// </summary>
        public static void EnviaBroadcast(Broadcast tipo, bool info)
        {
            Envia(new Intent(Utils.Atualizacao).PutExtra("tipo", (int)tipo).PutExtra("info", info));
        }

        private static void Envia(Intent intent)
        {
            LocalBroadcastManager.GetInstance(Application.Context).SendBroadcast(intent);
        }

        #endregion

        #region Boletim

        /// <summary>
        /// Verifica se o app pode gravar no armazenamento do aparelho; se não puder, pede a permissão.
        /// </summary>
        public static bool VerificaPermissaoStorage(Activity activity)
        {
            if (ContextCompat.CheckSelfPermission(activity, Manifest.Permission.WriteExternalStorage) == Permission.Granted)
            {
                return true;
            }

            ActivityCompat.RequestPermissions(activity, new string[] { Manifest.Permission.WriteExternalStorage }, 0);
            return false;
        }

        /// <summary>
        /// Baixa o boletim do paciente, grava no armazenamento do aparelho e o abre.
        /// </summary>
        public static void BaixarBoletim(int codigoPaciente)
        {
            try
            {
                ArquivoBoletimDTO arquivo = StubBoletins.DownloadBoletim(codigoPaciente);

                string pasta = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).AbsolutePath;
                Directory.CreateDirectory(pasta);
                string caminho = Path.Combine(pasta, arquivo.Nome);
                File.WriteAllBytes(caminho, arquivo.Conteudo);

                string tipo = MimeTypeMap.Singleton.GetMimeTypeFromExtension(Path.GetExtension(caminho).TrimStart('.').ToLower());
                Intent intent = new Intent(Intent.ActionView);
                intent.SetDataAndType(Android.Net.Uri.FromFile(new Java.IO.File(caminho)), tipo);
                intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.GrantReadUriPermission);
                Application.Context.StartActivity(intent);
            }
            catch (Exception ex)
            {
                Mensagem.Aviso(ex.Message);
            }
        }

        #endregion
    }
}
