/*
 * Launches TeamViewer when the user asks for remote help. It first looks for an installed
 * executable under the ProgramFiles folder, then the ProgramFilesX86 folder. Otherwise it uses a
 * copy in the temp folder, downloading it through AjudaApi first if none is there. The Load
 * handler only replaces the heading texts with localized resources.
 */
using System;
using System.Windows.Forms;
using Talsaria.Helpdesk.Dominio.Servico.Ajuda;
using Talsaria.Helpdesk.Infraestrutura;
using Talsaria.Helpdesk.Linguagem;
using System.IO;
using System.Threading.Tasks;
using Bunifu.Framework.UI;

namespace Talsaria.Helpdesk.Agente.Interface
{
    public partial class ajuda : UserControl
    {
        public ajuda()
        {
            InitializeComponent();
        }

        private async void bunifuImageButton2_Click(object sender, EventArgs e)
        {
            
            try
            {
                _lblProgress.Text = Resources.MSG_INICIO_TV;

                string caminhoArquivo86 = (Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\TeamViewer\\");
                string caminhoArquivo64 = (Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + "\\TeamViewer\\");


                // When an installed copy is found, the bar is set to 100 but never made visible,
                // and the label keeps MSG_INICIO_TV.
                if (File.Exists(Path.Combine(caminhoArquivo86, "TeamViewer.exe")) == true)
                {
                    System.Diagnostics.Process.Start(Path.Combine(caminhoArquivo86, "TeamViewer.exe"));
                    _progressDownload.Value = 100;
                    return;
                }

                if (File.Exists(Path.Combine(caminhoArquivo64, "TeamViewer.exe")) == true)
                {
                    System.Diagnostics.Process.Start(Path.Combine(caminhoArquivo64, "TeamViewer.exe"));
                    _progressDownload.Value = 100;
                    return;
                }
               
                // A copy left in the temp folder by an earlier click is started again without
                // downloading.
                if (File.Exists(Path.Combine(Path.GetTempPath(), "TeamViewer.exe")) == false)
                {

                    _progressDownload.Visible = true;
                    _lblProgress.Text = Resources.MSG_INICIO_DOWNLOAD_TV;
                    var ajudaApi = new AjudaApi();
                    // The download runs on a worker thread. The continuation after await returns
                    // to the UI thread, so the controls can be updated directly. The values 80 and
                    // then 100 are fixed steps, not measured progress.
                    byte[] file = await Task.Run(() => ajudaApi.DownloadTeamViewer());
                    _progressDownload.Value = 80;
                    File.WriteAllBytes(Path.Combine(Path.GetTempPath(), "TeamViewer.exe"), file);
                }
                
                System.Diagnostics.Process.Start(Path.Combine(Path.GetTempPath(), "TeamViewer.exe"));

                _progressDownload.Value = 100;
                // Shows the full bar for one second and hides it, then restores the label one
                // second later.
                await Task.Delay(1000);
                _progressDownload.Visible = false;
                await Task.Delay(1000);
                _lblProgress.Text = Resources.MSG_INICIO_TV;
            }
            catch(Exception ex)
            {
                // The handler is async void, so any download, file write or launch failure must be
                // caught here. It is only logged, and the user sees no message.
                Logger.Corrente.Erro(ex);
            }
        }

        /// <summary>
        /// Called from the Load handler.
        /// </summary>
        private void alteraTextosTela()
        {
            this.lblAjuda.Text = Resources.AJUDA;
            txtSubtituloAjuda.Text = Resources.AJUDA_SUBTITULO;
        }

        private void ajuda_Load(object sender, EventArgs e)
        {
            alteraTextosTela();
        }
    }
}
